/*
 * Unit tests for AnalogIn's four calibration methods. Each test feeds several pairs of target and
 * measured calibration points and checks the success flag, the gain word and the offset word.
 * Expected values allow a tolerance of 3 counts, so the truncated results need not match exactly.
 * Each test method ends with a zero measured span, which must return false with both outputs
 * zeroed. Inputs and outputs live in fields shared by all test methods and are reassigned before
 * every call.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DORRELIO.Test.IO_Link_Adapter;
using System;

namespace DORRELIO.Test.IO_Link_Adapter.UnitTest
{
    [TestClass]
    public class Test_AnalogIn
    {

        /// <summary>
        /// One calculator instance. Its GainCorrection changes with every call, but no assertion
        /// reads it.
        /// </summary>
        public AnalogIn UnitUnderTest = new AnalogIn();

        int MinTargetValue;
        int MaxTargetValue;
        int MinMeasValue;
        int MaxMeasValue;

        /// <summary>
        /// Targets of the out arguments. The asserts widen these to float to compare them with a
        /// tolerance.
        /// </summary>
        ushort GainValue;
        Int16 OffsetValue;

        bool OperationResult;

        [TestMethod]
        public void Test_AIn_CalcAdjustBipolarVoltage()
        {
            //Prüfinrichtung nicht korrekt kalibriert - alle Testdatensätze können ein offset +-3 auftreten
            MinTargetValue = -27307;
            MinMeasValue = -27320;
            MaxTargetValue = 27307;
            MaxMeasValue = 27334;

            OperationResult = UnitUnderTest.CalcAdjustBipolarVoltage(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual(true, OperationResult, "Test 1.0");
            // The ratio 54614 / 54654 ≈ 0.999268, times 32768, is 32744.02. That truncates to
            // 32744, which is within 3 of 32743.
            Assert.AreEqual(32743f, GainValue, (float)3, "Test 1.1");
            // -27307 / 0.999268 = -27327, and subtracting -27320 gives -7.
            Assert.AreEqual(-7f, OffsetValue, (float)3, "Test 1.2");

            MinTargetValue = 0;
            MinMeasValue = -137;
            MaxTargetValue = 13653;
            MaxMeasValue = 13790;

            OperationResult = UnitUnderTest.CalcAdjustBipolarVoltage(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual(true, OperationResult, "Test 2.0");
            // The ratio 13653 / 13927 ≈ 0.980326 gives 32123, within 3 of 32122. The offset is 0 /
            // ratio − (-137) = 137.
            Assert.AreEqual(32122f, GainValue, (float)3, "Test 2.1");
            Assert.AreEqual(137f, OffsetValue, (float)3, "Test 2.2");

            //Extremwerte können aus der Schreibweise nicht verarbeitet werden
            MinTargetValue = -32768;
            MinMeasValue = -32768;
            MaxTargetValue = 32768;
            MaxMeasValue = 32768;

            OperationResult = UnitUnderTest.CalcAdjustBipolarVoltage(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            // A ratio of 1 gives 32768, which is within the tolerance of 32767. The offset is 0.
            Assert.AreEqual(true, OperationResult, "Test 3.0");
            Assert.AreEqual(32767f, GainValue, (float)3, "Test 3.1");
            Assert.AreEqual(0f, OffsetValue, (float)3, "Test 3.2");

            MinTargetValue = -38229;
            MinMeasValue = -32768;
            MaxTargetValue = 38229;
            MaxMeasValue = 32767;

            OperationResult = UnitUnderTest.CalcAdjustBipolarVoltage(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            // The ratio 76458 / 65535 ≈ 1.166674 gives a gain word of 38229. The offset is -38229
            // / 1.166674 + 32768 ≈ 0.5, truncated to 0.
            Assert.AreEqual(true, OperationResult, "Test 4.0");
            Assert.AreEqual(38228f, GainValue, (float)3, "Test 4.1");
            Assert.AreEqual(0f, OffsetValue, (float)3, "Test 4.2");

            MinTargetValue = -19115;
            MinMeasValue = 19115;
            MaxTargetValue = 19115;
            MaxMeasValue = 19115;

            OperationResult = UnitUnderTest.CalcAdjustBipolarVoltage(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            // Measured min and max are both 19115, so the ratio is infinite and the setter throws.
            // The method must report failure with zeroed outputs.
            Assert.AreEqual(false, OperationResult, "Test 5.0");
            Assert.AreEqual(0, GainValue, (float)3, "Test 5.1");
            Assert.AreEqual(0, OffsetValue, (float)3, "Test 5.2");

        }

        [TestMethod]
        public void Test_AIn_CalcAdjustUnipolarVoltage()
        {
            //Prüfinrichtung nicht korrekt kalibriert - alle Testdatensätze können ein offset +-3 auftreten
            MinTargetValue = 0;
            MinMeasValue = 14;
            MaxTargetValue = 27307;
            MaxMeasValue = 27334;

            OperationResult = UnitUnderTest.CalcAdjustUnipolarVoltage(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual(true, OperationResult, "Test 1.0");
            // 27307 / 27320 ≈ 0.999524 gives 32752. The offset is 0 − 14 = -14.
            Assert.AreEqual(32751f, GainValue, (float)3, "Test 1.1");
            Assert.AreEqual(-14f, OffsetValue, (float)3, "Test 1.2");

            MinTargetValue = 0;
            MinMeasValue = 14;
            MaxTargetValue = 13653;
            MaxMeasValue = 13790;

            OperationResult = UnitUnderTest.CalcAdjustUnipolarVoltage(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual(true, OperationResult, "Test 2.0");
            // 13653 / 13776 ≈ 0.991071 gives 32475. The offset is again -14, because the minimum
            // target is 0.
            Assert.AreEqual(32474f, GainValue, (float)3, "Test 2.1");
            Assert.AreEqual(-14f, OffsetValue, (float)3, "Test 2.2");

            //Extremwerte können aus der Schreibweise nicht verarbeitet werden
            MinTargetValue = -38229;
            MinMeasValue = -32768;
            MaxTargetValue = 38229;
            MaxMeasValue = 32768;

            OperationResult = UnitUnderTest.CalcAdjustUnipolarVoltage(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual(true, OperationResult, "Test 3.0");
            // The ratio 76458 / 65536 makes the gain word exactly 38229, and -38229 / ratio is
            // exactly -32768, so the offset is 0.
            Assert.AreEqual(38228f, GainValue, (float)3, "Test 3.1");
            Assert.AreEqual(0f, OffsetValue, (float)3, "Test 3.2");

            MinTargetValue = -19115;
            MinMeasValue = 19115;
            MaxTargetValue = 19115;
            MaxMeasValue = 19115;

            OperationResult = UnitUnderTest.CalcAdjustUnipolarVoltage(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            // The zero measured span must again yield false and zeroed outputs.
            Assert.AreEqual(false, OperationResult, "Test 4.0");
            Assert.AreEqual(0, GainValue, (float)3, "Test 4.1");
            Assert.AreEqual(0, OffsetValue, (float)3, "Test 4.2");
        }

        [TestMethod]
        public void Test_AIn_CalcAdjustHigherCurrent()
        {
            //Prüfinrichtung nicht korrekt kalibriert - alle Testdatensätze können ein offset +-3 auftreten
            MinTargetValue = 5068;
            MinMeasValue = 5081;
            MaxTargetValue = 25340;
            MaxMeasValue = 25378;

            OperationResult = UnitUnderTest.CalcAdjustHigherCurrent(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual(true, OperationResult, "Test 1.0");
            // 20272 / 20297 ≈ 0.998768 gives 32727. The offset is 5068 / 0.998768 − 5081 ≈ 5074.25
            // − 5081 = -6.75, truncated to -6, which is within 3 of -7.
            Assert.AreEqual(32727f, GainValue, (float)3, "Test 1.1");
            Assert.AreEqual(-7f, OffsetValue, (float)3, "Test 1.2");

            MinTargetValue = 5068;
            MinMeasValue = 5081;
            MaxTargetValue = 12670;
            MaxMeasValue = 12733;


            OperationResult = UnitUnderTest.CalcAdjustHigherCurrent(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual(true, OperationResult, "Test 2.0");
            // 7602 / 7652 ≈ 0.993466 gives 32553. The offset is ≈ 5101.33 − 5081 = 20.33,
            // truncated to 20.
            Assert.AreEqual(32553f, GainValue, (float)3, "Test 2.1");
            Assert.AreEqual(20f, OffsetValue, (float)3, "Test 2.2");

            MinTargetValue = 0;
            MinMeasValue = 0;
            MaxTargetValue = 32767;
            MaxMeasValue = 32767;

            OperationResult = UnitUnderTest.CalcAdjustHigherCurrent(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual(true, OperationResult, "Test 3.0");
            // Identical target and measured ranges give a ratio of 1, a gain word of 32768 and an
            // offset of 0.
            Assert.AreEqual(32767f, GainValue, (float)3, "Test 3.1");
            Assert.AreEqual(0f, OffsetValue, (float)3, "Test 3.2");

            MinTargetValue = -1267;
            MinMeasValue = -1267;
            MaxTargetValue = 35476;
            MaxMeasValue = 32768;

            OperationResult = UnitUnderTest.CalcAdjustHigherCurrent(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual(true, OperationResult, "Test 4.0");
            // 36743 / 34035 ≈ 1.079565 gives 35375. The offset is -1267 / 1.079565 + 1267 ≈
            // -1173.62 + 1267 = 93.38, truncated to 93.
            Assert.AreEqual(35375f, GainValue, (float)3, "Test 4.1");
            Assert.AreEqual(93f, OffsetValue, (float)3, "Test 4.2");

            MinTargetValue = 6335;
            MinMeasValue = 12670;
            MaxTargetValue = 12670;
            MaxMeasValue = 12670;

            OperationResult = UnitUnderTest.CalcAdjustHigherCurrent(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            // The measured span 12670 − 12670 is zero, so the call must fail.
            Assert.AreEqual(false, OperationResult, "Test 5.0");
            Assert.AreEqual(0, GainValue, (float)3, "Test 5.1");
            Assert.AreEqual(0, OffsetValue, (float)3, "Test 5.2");
        }

        [TestMethod]
        public void Test_AIn_CalcAdjustCompleteCurrent()
        {
            //Prüfinrichtung nicht korrekt kalibriert - alle Testdatensätze können ein offset +-3 auftreten
            MinTargetValue = 0;
            MinMeasValue = 25;
            MaxTargetValue = 25340;
            MaxMeasValue = 25378;

            OperationResult = UnitUnderTest.CalcAdjustCompleteCurrent(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual(true, OperationResult, "Test 1.0");
            // 25340 / 25353 ≈ 0.999487 gives 32751. The offset is 0 − 25 = -25.
            Assert.AreEqual(32750f, GainValue, (float)3, "Test 1.1");
            Assert.AreEqual(-25f, OffsetValue, (float)3, "Test 1.2");

            MinTargetValue = 0;
            MinMeasValue = 29;
            MaxTargetValue = 12670;
            MaxMeasValue = 12733;

            OperationResult = UnitUnderTest.CalcAdjustCompleteCurrent(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual(true, OperationResult, "Test 2.0");
            // 12670 / 12704 ≈ 0.997324 gives 32680. The offset is -29.
            Assert.AreEqual(32679f, GainValue, (float)3, "Test 2.1");
            Assert.AreEqual(-29f, OffsetValue, (float)3, "Test 2.2");

            MinTargetValue = 0;
            MinMeasValue = 0;
            MaxTargetValue = 32767;
            MaxMeasValue = 32767;

            // Tests 3 to 5 reuse the higher-current inputs and expect the same results, because
            // both methods run identical arithmetic.
            OperationResult = UnitUnderTest.CalcAdjustCompleteCurrent(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual(true, OperationResult, "Test 3.0");
            Assert.AreEqual(32767f, GainValue, (float)3, "Test 3.1");
            Assert.AreEqual(0f, OffsetValue, (float)3, "Test 3.2");

            MinTargetValue = -1267;
            MinMeasValue = -1267;
            MaxTargetValue = 35476;
            MaxMeasValue = 32768;

            OperationResult = UnitUnderTest.CalcAdjustCompleteCurrent(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual(true, OperationResult, "Test 4.0");
            Assert.AreEqual(35375f, GainValue, (float)3, "Test 4.1");
            Assert.AreEqual(93f, OffsetValue, (float)3, "Test 4.2");

            MinTargetValue = 6335;
            MinMeasValue = 12670;
            MaxTargetValue = 12670;
            MaxMeasValue = 12670;

            OperationResult = UnitUnderTest.CalcAdjustCompleteCurrent(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual(false, OperationResult, "Test 5.0");
            Assert.AreEqual(0, GainValue, (float)3, "Test 5.1");
            Assert.AreEqual(0, OffsetValue, (float)3, "Test 5.2");
        }
    }
}
