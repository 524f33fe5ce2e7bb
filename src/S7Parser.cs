/*
 * Converts a signed 16-bit raw analog value into a scaled 32-bit integer plus four status flags,
 * with one method per measuring range. Each method maps the raw value linearly; the higher-current
 * range uses a separate segment below zero. The scaled value is truncated into result. The
 * untruncated float is then classified against fixed thresholds, so that at most one flag is set:
 * underflow, lower threshold region, upper threshold region, overflow, or none for the nominal
 * band. Ranges that reject negative raw values replace them with -1 so they fall into the
 * underflow branch, which also forces result to 0. On an exception every output is zeroed and
 * false is returned.
 */
using System;

namespace DORRELIO.Test.IO_Link_Adapter
{
    /// <summary>
    /// Umrechnung der SIMATIC-S7-Formatschreibweise 
    /// </summary>
    public class S7Parser
    {
        /// <summary>
        /// Methode konvertiert SIMATIC-S7-Formatschreibweise INT (16Bit mit 3BitStatus) in den bipolaren Spannungswert INT (32Bit mit 32BitStatus).
        /// </summary>
        /// <param name="value"></param>
        /// <param name="result"></param>
        /// <param name="IsOverflow"></param>
        /// <param name="IsUnderflow"></param>
        /// <param name="IsUpperThresholdRegion"></param>
        /// <param name="IsLowerThresholdRegion"></param>
        /// <returns>True, wenn die Berechnung erfolgreich war bzw. False, wenn die Berechnung fehlerhaft war.</returns>
        public bool ParseS7toInt_BipolarVoltage(Int16 value
                                         , out int result
                                         , out bool IsOverflow
                                         , out bool IsUnderflow
                                         , out bool IsUpperThresholdRegion
                                         , out bool IsLowerThresholdRegion)
        {
            try
            {
                float lHelper = value;

                // Negative and non-negative raw values use the divisors 32512 and 32511, so both
                // ends map to the same magnitude: -32512 and 32511 give exactly -1.17589E7 and
                // +1.17589E7.
                if (lHelper < 0)
                { lHelper = lHelper * (float)1.17589E7 / 32512; }
                else
                { lHelper = lHelper * (float)1.17589E7 / 32511; }

                // Truncates toward zero. The status below is judged on the untruncated float.
                result = (int)lHelper;

                // Mögliche Stati beschreiben
                if (lHelper < -1.17589E7f)
                {
                    // Below -11,758,900. Raw -32513, which scales to about -11,759,262, lands
                    // here.
                    IsLowerThresholdRegion = false;
                    IsUpperThresholdRegion = false;
                    IsOverflow = false;
                    IsUnderflow = true;
                }
                else if (lHelper < -1.000005E+7f)
                {
                    // Between -11,758,900 and -10,000,050. Raw -32512 lands exactly on -1.17589E7,
                    // which is not below it, so it counts here rather than as underflow.
                    IsLowerThresholdRegion = true;
                    IsUpperThresholdRegion = false;
                    IsOverflow = false;
                    IsUnderflow = false;
                }
                else if (lHelper < 1.000005E+7f)
                {
                    // Nominal band from -10,000,050 up to but excluding 10,000,050. Raw 27648
                    // scales to about 10,000,000 and lands here.
                    IsLowerThresholdRegion = false;
                    IsUpperThresholdRegion = false;
                    IsOverflow = false;
                    IsUnderflow = false;
                }
                else if (lHelper <= 1.175895E+7f)
                {
                    // The upper bound is inclusive, so raw 32511, which scales to exactly
                    // 11,758,900, is reported here.
                    IsLowerThresholdRegion = false;
                    IsUpperThresholdRegion = true;
                    IsOverflow = false;
                    IsUnderflow = false;
                }
                else
                {
                    // Anything above 11,758,950, for example raw 32767 at about 11,851,490.
                    IsLowerThresholdRegion = false;
                    IsUpperThresholdRegion = false;
                    IsOverflow = true;
                    IsUnderflow = false;
                }
                return true;
            }
            catch
            {
                // Every output gets a defined value on failure, as the out parameters require.
                result = 0;
                IsOverflow = false;
                IsUnderflow = false;
                IsUpperThresholdRegion = false;
                IsLowerThresholdRegion = false;
                return false;
            }
        }
        /// <summary>
        /// Methode konvertiert SIMATIC-S7-Formatschreibweise INT (16Bit mit 3BitStatus) in den unipolaren Spannungswert INT (32Bit mit 32BitStatus)
        /// </summary>
        /// <param name="value"></param>
        /// <param name="result"></param>
        /// <param name="IsOverflow"></param>
        /// <param name="IsUnderflow"></param>
        /// <param name="IsUpperThresholdRegion"></param>
        /// <param name="IsLowerThresholdRegion"></param>
        /// <returns>True, wenn die Berechnung erfolgreich war bzw. False, wenn die Berechnung fehlerhaft war.</returns>
        public bool ParseS7toInt_UnipolarVoltage(Int16 value
                                        , out int result
                                        , out bool IsOverflow
                                        , out bool IsUnderflow
                                        , out bool IsUpperThresholdRegion
                                        , out bool IsLowerThresholdRegion)
        {
            try
            {
                float lHelper = value;
                // Negative raw values are out of range for this method. The -1 routes them into
                // the underflow branch.
                if (lHelper < 0)
                { lHelper = -1; }
                else
                { lHelper = lHelper * (float)1.17589E7 / 32511; }

                // Truncated before classification. The underflow branch overwrites this value.
                result = (int)lHelper;

                // Mögliche Stati beschreiben
                if (lHelper < 0)
                {
                    // Only reached for negative raw input, through the -1 substitute.
                    IsLowerThresholdRegion = false;
                    IsUpperThresholdRegion = false;
                    IsOverflow = false;
                    IsUnderflow = true;
                    result = 0;  //underflow=0
                }
                else if (lHelper < 1.000035E+7f)
                {
                    // Nominal band from 0 up to but excluding 10,000,350. Raw 27648 gives about
                    // 10,000,000.
                    IsLowerThresholdRegion = false;
                    IsUpperThresholdRegion = false;
                    IsOverflow = false;
                    IsUnderflow = false;
                }
                else if (lHelper < 1.175895E+7f)
                {
                    // Raw 32511 gives exactly 11,758,900, which is below the exclusive bound
                    // 11,758,950, so it is upper-threshold. Raw 32512 scales to about 11,759,262
                    // and is overflow.
                    IsLowerThresholdRegion = false;
                    IsUpperThresholdRegion = true;
                    IsOverflow = false;
                    IsUnderflow = false;
                }
                else
                {
                    IsLowerThresholdRegion = false;
                    IsUpperThresholdRegion = false;
                    IsOverflow = true;
                    IsUnderflow = false;
                }
                return true;
            }
            catch
            {
                result = 0;
                IsOverflow = false;
                IsUnderflow = false;
                IsUpperThresholdRegion = false;
                IsLowerThresholdRegion = false;
                return false;
            }

        }
        /// <summary>
        /// Methode konvertiert SIMATIC-S7-Formatschreibweise INT (16Bit mit 3BitStatus) in den höheren-Strombereich-Wert INT (32Bit mit 32BitStatus)
        /// </summary>
        /// <param name="value"></param>
        /// <param name="result"></param>
        /// <param name="IsOverflow"></param>
        /// <param name="IsUnderflow"></param>
        /// <param name="IsUpperThresholdRegion"></param>
        /// <param name="IsLowerThresholdRegion"></param>
        /// <returns>True, wenn die Berechnung erfolgreich war bzw. False, wenn die Berechnung fehlerhaft war.</returns>
        public bool ParseS7toInt_HigherCurrent(Int16 value
                                               , out int result
                                               , out bool IsOverflow
                                               , out bool IsUnderflow
                                               , out bool IsUpperThresholdRegion
                                               , out bool IsLowerThresholdRegion)
        {
            float lHelper = value;
            try
            {
                // There are three segments. Below -6912 the value is replaced by -1 (underflow).
                // From -6912 to -1 it maps onto 0..4,000,000 at 4,000,000/6912 per count, so -3456
                // gives 2,000,000. From 0 upward, 18,810,000/32511 per count is added to
                // 4,000,000, so raw 0 gives 4,000,000 and 32511 gives 22,810,000.
                if (lHelper < -6912)
                { lHelper = -1; }
                else if (lHelper < 0)
                { lHelper = 4000000 + lHelper * 4000000 / 6912; }
                else
                { lHelper = 4000000 + lHelper * (float)1.881E7 / 32511; }

                // Truncated into result. The underflow branch overwrites it.
                result = (int)lHelper;

                // Mögliche Stati beschreiben
                if (lHelper < 0)
                {
                    // Only raw values below -6912 reach here. Raw -6912 itself scales to exactly 0
                    // and is lower-threshold.
                    IsLowerThresholdRegion = false;
                    IsUpperThresholdRegion = false;
                    IsOverflow = false;
                    IsUnderflow = true;
                    result = 0;  //underflow=0
                }
                else if (lHelper < 4000000f)
                {
                    // Covers the negative raw segment, with scaled values from 0 up to but
                    // excluding 4,000,000.
                    IsLowerThresholdRegion = true;
                    IsUpperThresholdRegion = false;
                    IsOverflow = false;
                    IsUnderflow = false;
                }
                else if (lHelper < 2.000007E+7f)
                {
                    // Nominal band from 4,000,000 up to but excluding 20,000,070. Raw 0 sits on
                    // its lower edge, and raw 27648 gives about 19,996,400.
                    IsLowerThresholdRegion = false;
                    IsUpperThresholdRegion = false;
                    IsOverflow = false;
                    IsUnderflow = false;
                }
                else if (lHelper < 2.281007E+7f)
                {
                    // Runs up to but excluding 22,810,070, so raw 32511 at exactly 22,810,000
                    // lands here.
                    IsLowerThresholdRegion = false;
                    IsUpperThresholdRegion = true;
                    IsOverflow = false;
                    IsUnderflow = false;
                }
                else
                {
                    // For example, raw 32767 at about 22,958,100.
                    IsLowerThresholdRegion = false;
                    IsUpperThresholdRegion = false;
                    IsOverflow = true;
                    IsUnderflow = false;
                }
                return true;
            }
            catch
            {
                result = 0;
                IsOverflow = false;
                IsUnderflow = false;
                IsUpperThresholdRegion = false;
                IsLowerThresholdRegion = false;
                return false;
            }

        }
        /// <summary>
        /// Methode konvertiert SIMATIC-S7-Formatschreibweise INT (16Bit mit 3BitStatus) in den niederen/höheren Strombereich-Wert INT (32Bit mit 32BitStatus)
        /// </summary>
        /// <param name="value"></param>
        /// <param name="result"></param>
        /// <param name="IsOverflow"></param>
        /// <param name="IsUnderflow"></param>
        /// <param name="IsUpperThresholdRegion"></param>
        /// <param name="IsLowerThresholdRegion"></param>
        /// <returns>True, wenn die Berechnung erfolgreich war bzw. False, wenn die Berechnung fehlerhaft war.</returns>
        public bool ParseS7toInt_CompleteCurrent(Int16 value
                                               , out int result
                                               , out bool IsOverflow
                                               , out bool IsUnderflow
                                               , out bool IsUpperThresholdRegion
                                               , out bool IsLowerThresholdRegion)
        {
            try
            {
                float lHelper = value;
                // Negative raw values become -1 and are sent to the underflow branch below.
                if (lHelper < 0)
                { lHelper = -1; }
                else
                { lHelper = lHelper * (float)2.0E+07 / 27648; }

                // The scale 2.0E7 / 27648 maps raw 27648 to exactly 20,000,000. Result takes the
                // truncated value.
                result = (int)lHelper;

                // Mögliche Stati beschreiben
                if (lHelper < 0)
                {
                    // Underflow here means negative raw input only.
                    IsLowerThresholdRegion = false;
                    IsUpperThresholdRegion = false;
                    IsOverflow = false;
                    IsUnderflow = true;
                    result = 0;  //underflow=0
                }
                else if (lHelper < 2.000005E+7f)
                {
                    // Nominal band from 0 up to but excluding 20,000,050, which includes raw
                    // 27648.
                    IsLowerThresholdRegion = false;
                    IsUpperThresholdRegion = false;
                    IsOverflow = false;
                    IsUnderflow = false;
                }
                else if (lHelper < 2.3518E+7f)
                {
                    // Runs up to but excluding 23,518,000. Raw 32511 gives about 23,517,800 and is
                    // upper-threshold; 32512 gives about 23,518,520 and is overflow.
                    IsLowerThresholdRegion = false;
                    IsUpperThresholdRegion = true;
                    IsOverflow = false;
                    IsUnderflow = false;
                }
                else
                {
                    IsLowerThresholdRegion = false;
                    IsUpperThresholdRegion = false;
                    IsOverflow = true;
                    IsUnderflow = false;
                }
                return true;
            }
            catch
            {
                // Every output gets a defined value on failure.
                result = 0;
                IsOverflow = false;
                IsUnderflow = false;
                IsUpperThresholdRegion = false;
                IsLowerThresholdRegion = false;
                return false;
            }

        }

    }
}
