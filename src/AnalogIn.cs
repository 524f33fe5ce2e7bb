/*
 * Computes a gain word and an offset word for correcting an analog input from two calibration
 * points, each pairing a target reading with the value actually measured. All four public methods
 * run the same arithmetic. The ratio of target span to measured span is stored through
 * GainCorrection and scaled by 32768 into an unsigned gain word. The same ratio turns the minimum
 * target back into measured units to form the offset. A zero measured span gives an infinite
 * ratio, which the property setter rejects by throwing; each method catches that and reports false
 * with both outputs zeroed.
 */
using System;


namespace DORRELIO.Test.IO_Link_Adapter
{
    public class AnalogIn
    {
        /// <summary>
        /// Holds the ratio from the most recent successful calculation. A failed calculation leaves
        /// the previous value in place, because the setter throws before assigning.
        /// </summary>
        private float mGainCorrection;
        public float GainCorrection
        {
            get
            {
                return mGainCorrection;
            }

            private set
            {
                // Infinity arises when a nonzero target span is divided by a zero measured span.
                // Float division does not throw on its own, so this exception is how the
                // calculation methods detect that case and return false.
                if (float.IsInfinity(value)) { throw new DivideByZeroException(); } else { mGainCorrection = value; }
            }

        }
        /// <summary>
        /// Berechnet die Gain-Offset-Korrektur für den bipolaren Spannungbereich
        /// </summary>
        /// <param name="minTargetValue"></param>
        /// <param name="maxTargetValue"></param>
        /// <param name="minMeasValue"></param>
        /// <param name="maxMeasValue"></param>
        /// <param name="gainValue"></param>
        /// <param name="offsetValue"></param>
        /// <returns>Berechnung valide oder fehlerhaft</returns>
        public bool CalcAdjustBipolarVoltage(int minTargetValue
                                                 , int maxTargetValue
                                                 , int minMeasValue
                                                 , int maxMeasValue
                                                 , out ushort gainValue
                                                 , out short offsetValue)
        {
            try
            {
                // The cast to float before dividing keeps the fraction of the ratio. For example,
                // targets -27307..27307 against measured -27320..27334 give 54614 / 54654 ≈
                // 0.999268.
                GainCorrection = (float)(maxTargetValue - minTargetValue) / (maxMeasValue - minMeasValue);
                // 0x8000 stands for a ratio of 1.0, so 0.999268 becomes 32744.02, truncated to
                // 32744.
                gainValue = (ushort)(0x8000 * GainCorrection);
                // The offset is minTarget / gain − minMeas. With the numbers above, -27307 /
                // 0.999268 = -27327, and -27327 − (-27320) = -7. The short cast truncates toward
                // zero.
                offsetValue = (short)(-1 * ((float)minMeasValue - ((float)minTargetValue / (float)GainCorrection)));
                return true;
            }
            catch
            {
                // Reached when the setter throws for a zero measured span. The zeroed outputs and
                // false let the caller reject the calibration.
                gainValue = 0;
                offsetValue = 0;
                return false;
            }
        }
        /// <summary>
        /// Berechnet die Gain-Offset-Korrektur für den unipolaren Spannungbereich
        /// </summary>
        /// <param name="minTargetValue"></param>
        /// <param name="maxTargetValue"></param>
        /// <param name="minMeasValue"></param>
        /// <param name="maxMeasValue"></param>
        /// <param name="gainValue"></param>
        /// <param name="offsetValue"></param>
        /// <returns>Berechnung valide oder fehlerhaft</returns>
        public bool CalcAdjustUnipolarVoltage(int minTargetValue
                                                    , int maxTargetValue
                                                    , int minMeasValue
                                                    , int maxMeasValue
                                                    , out ushort gainValue
                                                    , out short offsetValue)
        {
            try
            {
                // Same arithmetic as the bipolar method. Targets 0..27307 against measured
                // 14..27334 give a ratio ≈ 0.999524, a gain word of 32752 and an offset of 0 − 14
                // = -14.
                GainCorrection = (float)(maxTargetValue - minTargetValue) / (maxMeasValue - minMeasValue);
                gainValue = (ushort)(0x8000 * GainCorrection);
                offsetValue = (short)(-1 * ((float)minMeasValue - ((float)minTargetValue / (float)GainCorrection)));
                return true;
            }
            catch
            {
                gainValue = 0;
                offsetValue = 0;
                return false;
            }
        }
        /// <summary>
        /// Berechnet die Gain-Offset-Korrektur für den höheren Strombereich
        /// </summary>
        /// <param name="minTargetValue"></param>
        /// <param name="maxTargetValue"></param>
        /// <param name="minMeasValue"></param>
        /// <param name="maxMeasValue"></param>
        /// <param name="gainValue"></param>
        /// <param name="offsetValue"></param>
        /// <returns>Berechnung valide oder fehlerhaft</returns>
        public bool CalcAdjustHigherCurrent(int minTargetValue
                                                  , int maxTargetValue
                                                  , int minMeasValue
                                                  , int maxMeasValue
                                                  , out ushort gainValue
                                                  , out short offsetValue)
        {
            try
            {
                // Same arithmetic again. Targets 5068..12670 against measured 5081..12733 give
                // 7602 / 7652 ≈ 0.993466 and a gain word of 32553.
                GainCorrection = (float)(maxTargetValue - minTargetValue) / (maxMeasValue - minMeasValue);
                gainValue = (ushort)(0x8000 * GainCorrection);
                // 5068 / 0.993466 ≈ 5101.33, minus 5081 gives 20.33, truncated to 20.
                offsetValue = (short)(-1 * ((float)minMeasValue - ((float)minTargetValue / (float)GainCorrection)));
                return true;
            }
            catch
            {
                gainValue = 0;
                offsetValue = 0;
                return false;
            }
        }
        /// <summary>
        /// Berechnet die Gain-Offset-Korrektur für den vollständigen (inkl. niederen) Strombereich
        /// </summary>
        /// <param name="minTargetValue"></param>
        /// <param name="maxTargetValue"></param>
        /// <param name="minMeasValue"></param>
        /// <param name="maxMeasValue"></param>
        /// <param name="gainValue"></param>
        /// <param name="offsetValue"></param>
        /// <returns>Berechnung valide oder fehlerhaft</returns>
        public bool CalcAdjustCompleteCurrent(int minTargetValue
                                                 , int maxTargetValue
                                                 , int minMeasValue
                                                 , int maxMeasValue
                                                 , out ushort gainValue
                                                 , out short offsetValue)
        {
            try
            {
                // Identical to the other three methods. When the minimum target is 0, the offset
                // reduces to the negated minimum measurement.
                GainCorrection = (float)(maxTargetValue - minTargetValue) / (maxMeasValue - minMeasValue);
                gainValue = (ushort)(0x8000 * GainCorrection);
                offsetValue = (short)(-1 * ((float)minMeasValue - ((float)minTargetValue / (float)GainCorrection)));
                return true;
            }
            catch
            {
                gainValue = 0;
                offsetValue = 0;
                return false;
            }
        }


    }
}
