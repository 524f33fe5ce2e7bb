/*
 * Derives gain and offset words for correcting an analog output from values measured at known
 * target settings. Here the ratio is measured span over target span, and the gain word is 32768
 * divided by it, so an output that overshoots gets a gain word below 32768. Offsets come from
 * scaling a measured or extrapolated value by -32768/1200. The bipolar method computes separate
 * gains above and below a midpoint, and the two current methods share one computation that
 * extrapolates to a target of zero. Exceptions are caught, and the method returns false with its
 * outputs zeroed.
 */
using System;

namespace DORRELIO.Test.IO_Link_Adapter
{
    /// <summary>
    /// Klasse beinhaltet Methoden zur Erzeugung von Korrekturdaten für den Analog-Ausgang
    /// </summary>
    public class AnalogOut
    {
        /// <summary>
        /// Holds the last ratio assigned. In the bipolar method this ends up being the lower-half
        /// ratio, because the upper-half ratio is overwritten.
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
                // Throws for an infinite ratio, meaning a zero target span with a nonzero measured
                // span. The calculation methods catch this and return false.
                if(float.IsInfinity(value)) { throw new DivideByZeroException(); } else { mGainCorrection = value; }
            }

        }

        /// <summary>
        /// Berechnet die Gain-Offset-Korrektur für den bipolaren Spannungbereich
        /// </summary>
        /// <param name="minTargetValue"></param>
        /// <param name="midTargetValue"></param>
        /// <param name="maxTargetValue"></param>
        /// <param name="minMeasValue"></param>
        /// <param name="midMeasValue"></param>
        /// <param name="maxMeasValue"></param>
        /// <param name="gainPositivValue"></param>
        /// <param name="gainNegativeValue"></param>
        /// <param name="offsetValue"></param>
        /// <returns>Berechnung valide oder fehlerhaft</returns>
        public bool CalcAdjustBipolarVoltage(float minTargetValue
                                                 , float midTargetValue
                                                 , float maxTargetValue
                                                 , float minMeasValue
                                                 , float midMeasValue
                                                 , float maxMeasValue
                                                 , out ushort gainPositivValue
                                                 , out ushort gainNegativeValue
                                                 , out short offsetValue)
        {
            try
            {
                // Upper half: the slope of measured against target between the midpoint and the
                // maximum.
                GainCorrection = (maxMeasValue - midMeasValue) / (maxTargetValue-midTargetValue);
                // 32768 stands for a ratio of 1.0. A slope of 1.01 gives 32768 / 1.01 = 32443.56,
                // truncated to 32443.
                gainPositivValue = (ushort)(32768 / GainCorrection);
                // Lower half, between the minimum and the midpoint. This reuses GainCorrection, so
                // the upper-half ratio is no longer held after this line.
                GainCorrection = (midMeasValue - minMeasValue) / (midTargetValue -minTargetValue);
                gainNegativeValue = (ushort)(32768 / GainCorrection);
                // Only the midpoint reading feeds the offset. Convert.ToInt16 rounds to the
                // nearest integer (ties to even) and throws OverflowException outside the short
                // range, which the catch turns into false. For example, midMeas 3 gives -98304 /
                // 1200 = -81.92, rounded to -82.
                offsetValue = Convert.ToInt16(((midMeasValue * -32768) / 1200f));
                return true;
            }
            catch
            {
                gainPositivValue = 0;
                gainNegativeValue = 0;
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
        public bool CalcAdjustUnipolarVoltage(float minTargetValue
                                                    , float maxTargetValue
                                                    , float minMeasValue
                                                    , float maxMeasValue
                                                    , out ushort gainValue
                                                    , out short offsetValue)
        {
            try
            {
                // A single slope over the whole range: measured span divided by target span.
                GainCorrection = (maxMeasValue - minMeasValue) / (maxTargetValue - minTargetValue);
                gainValue = (ushort)(32768 / GainCorrection);
                // Unlike the bipolar method, a plain cast truncates toward zero instead of
                // rounding. minMeas 12 gives -393216 / 1200 = -327.68, stored as -327.
                offsetValue = (short)((minMeasValue * -32768) / 1200f);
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
        public bool CalcAdjustHigherCurrent(float minTargetValue
                                                  , float maxTargetValue
                                                  , float minMeasValue
                                                  , float maxMeasValue
                                                  , out ushort gainValue
                                                  , out short offsetValue)
        {
            float lcHelper;
            try
            {
                GainCorrection = (maxMeasValue - minMeasValue) / (maxTargetValue - minTargetValue);
                gainValue = (ushort)(32768 / GainCorrection);
                // Intercept b of the line measured = gain · target + b through the maximum point,
                // i.e. the measured value extrapolated to a target of zero. Targets 4..20 with
                // measured 4.1..20.1 give gain 1 and b = 20.1 − 20 = 0.1.
                lcHelper = maxMeasValue - GainCorrection * maxTargetValue;
                // 0.1 · -32768 / 1200 = -2.73, truncated to -2.
                offsetValue = (short)((lcHelper * -32768) / 1200f);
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
        public bool CalcAdjustCompleteCurrent(float minTargetValue
                                             , float maxTargetValue
                                             , float minMeasValue
                                             , float maxMeasValue
                                             , out ushort gainValue
                                             , out short offsetValue)
        {
            float lcHelper;
            try
            {
                // Same steps as CalcAdjustHigherCurrent. The offset again comes from the
                // zero-target intercept rather than the minimum reading, so a range whose minimum
                // target is not zero is still handled.
                GainCorrection = (maxMeasValue - minMeasValue) / (maxTargetValue - minTargetValue);
                gainValue = (ushort)(32768 / GainCorrection);
                lcHelper = maxMeasValue - GainCorrection * maxTargetValue;
                offsetValue = (short)((lcHelper * -32768) / 1200f);
                return true;
            }
            catch
            {
                // Reached when the setter throws for a zero target span.
                gainValue = 0;
                offsetValue = 0;
                return false;
            }
        }

    }
}
