/*
 * Checks the calibration arithmetic of AnalogOut. Each test passes target values, and the values
 * actually measured at them, to one CalcAdjust method, then checks the returned flag and the gain
 * and offset written to out parameters. The expected gains equal 32768 times the target span over
 * the measured span. The expected offsets are about minus 27.3 counts per unit of the measured
 * value extrapolated to target 0. Matching target and measured values give 32768 and 0, and a zero
 * target span (one half, for the bipolar method) is expected to return false with all outputs 0.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace DORRELIO.Test.IO_Link_Adapter.UnitTest
{
    [TestClass]
    public class Test_AnalogOut
    {
        /// <summary>
        /// Every case reassigns all inputs its call uses, and each call's out parameters overwrite
        /// the previous results, so the cases inside one method carry no leftovers into each other.
        /// </summary>
        private float MinTargetValue;
        private float MidTargetValue;
        private float MaxTargetValue;
        private float MinMeasValue;
        private float MidMeasValue;
        private float MaxMeasValue;
        /// <summary>
        /// The gains are unsigned 16-bit, with 32768 expected when the measurement already matches
        /// its target. The offset is signed and is expected negative when the measurement reads
        /// high.
        /// </summary>
        private ushort GainValue;
        private ushort Gain2Value;
        private short  OffsetValue;
        private bool   OperationResult;
        /// <summary>
        /// MSTest creates a new instance of the test class per test method, so this object does not
        /// carry state between methods.
        /// </summary>
        public AnalogOut UnitUnderTest = new AnalogOut();

        [TestMethod]
        public void Test_AOut_CalcAdjustBipolarVoltage()
        {
            // Case 1: the lower half spans 2 − (−9982) = 9984 measured units for 10000 target
            // units, the upper half 9995 − 2 = 9993, and the midpoint reads 2 high.
            MinTargetValue = -10000;
            MinMeasValue   = -9982;
            MidTargetValue = 0;
            MidMeasValue   = 2;
            MaxTargetValue = +10000;
            MaxMeasValue   = 9995;
            OperationResult = UnitUnderTest.CalcAdjustBipolarVoltage(MinTargetValue, MidTargetValue, MaxTargetValue, MinMeasValue, MidMeasValue, MaxMeasValue, out GainValue, out Gain2Value, out OffsetValue);
            Assert.AreEqual< bool >(true, OperationResult, "Test 1.0");
            // 32768 × 10000 / 9993 ≈ 32790.9, so Gain tracks the upper half; this AreEqual
            // overload accepts a difference up to its third argument, here 3.
            Assert.AreEqual(32790, (float)GainValue, 3, "Test 1.1");
            // 32768 × 10000 / 9984 ≈ 32820.5, so Gain2 tracks the lower half.
            Assert.AreEqual(32820, (float)Gain2Value, 3, "Test 1.2");
            // The midpoint error of +2 gives about −27.3 × 2 ≈ −54.
            Assert.AreEqual(-54, (float)OffsetValue, 3, "Test 1.3");
            // 2
            MinTargetValue = -5000;
            // Case 2 measures too wide: the upper half spans 5050 − 10 = 5040 and the lower half
            // 10 + 5050 = 5060, so 32768 × 5000 / 5040 ≈ 32507.9, 32768 × 5000 / 5060 ≈ 32379.2,
            // and the offset is about −27.3 × 10.
            MinMeasValue   = -5050;
            MidTargetValue = 0;
            MidMeasValue   = 10;
            MaxTargetValue = +5000;
            MaxMeasValue   = 5050;
            OperationResult = UnitUnderTest.CalcAdjustBipolarVoltage(MinTargetValue, MidTargetValue, MaxTargetValue, MinMeasValue, MidMeasValue, MaxMeasValue, out GainValue, out Gain2Value, out OffsetValue);
            Assert.AreEqual< bool >(true, OperationResult, "Test 2.0");
            Assert.AreEqual(32507, (float)GainValue, 3, "Test 2.1");
            Assert.AreEqual(32379, (float)Gain2Value, 3, "Test 2.2");
            Assert.AreEqual(-273, (float)OffsetValue, 3, "Test 2.3");
            // 3
            MinTargetValue = -12000;
            // Case 3 measures exactly the targets, so both gains are expected at 32768 and the
            // offset at 0.
            MinMeasValue   = -12000;
            MidTargetValue = 0;
            MidMeasValue   = 0;
            MaxTargetValue = +12000;
            MaxMeasValue   = 12000;
            OperationResult = UnitUnderTest.CalcAdjustBipolarVoltage(MinTargetValue, MidTargetValue, MaxTargetValue, MinMeasValue, MidMeasValue, MaxMeasValue, out GainValue, out Gain2Value, out OffsetValue);
            Assert.AreEqual< bool >(true, OperationResult, "Test 3.0");
            Assert.AreEqual(32768, (float)GainValue, 3, "Test 3.1");
            Assert.AreEqual(32768, (float)Gain2Value, 3, "Test 3.2");
            Assert.AreEqual(0, (float)OffsetValue, 3, "Test 3.3");
            // 4
            MinTargetValue = -14000;
            // Case 4 reads 12000 where 14000 is wanted on both sides: 32768 × 14000 / 12000 ≈
            // 38229.3 for both gains, and offset 0 since the midpoint is exact.
            MinMeasValue   = -12000;
            MidTargetValue = 0;
            MidMeasValue   = 0;
            MaxTargetValue = 14000;
            MaxMeasValue   = 12000;
            OperationResult = UnitUnderTest.CalcAdjustBipolarVoltage(MinTargetValue, MidTargetValue, MaxTargetValue, MinMeasValue, MidMeasValue, MaxMeasValue, out GainValue, out Gain2Value, out OffsetValue);
            Assert.AreEqual< bool >(true, OperationResult, "Test 4.0");
            Assert.AreEqual(38229, (float)GainValue, 3, "Test 4.1");
            Assert.AreEqual(38229, (float)Gain2Value, 3, "Test 4.2");
            Assert.AreEqual(0, (float)OffsetValue, 3, "Test 4.3");
            // 5 Values are incorrect 
            MinTargetValue = -7000;
            // The midpoint target equals the upper target, so the upper half has zero target span;
            // the call must return false and write 0 to all three outputs, replacing case 4's
            // 38229.
            MinMeasValue   = -7000;
            MidTargetValue = 7000;
            MidMeasValue   = 0;
            MaxTargetValue = 7000;
            MaxMeasValue   = 7000;
            OperationResult = UnitUnderTest.CalcAdjustBipolarVoltage(MinTargetValue, MidTargetValue, MaxTargetValue, MinMeasValue, MidMeasValue, MaxMeasValue, out GainValue, out Gain2Value, out OffsetValue);
            Assert.AreEqual< bool >(false, OperationResult, "Test 5.0");
            Assert.AreEqual(0, (float)GainValue, 3, "Test 5.1");
            Assert.AreEqual(0, (float)Gain2Value, 3, "Test 5.2");
            Assert.AreEqual(0, (float)OffsetValue, 3, "Test 5.3");
        }

        [TestMethod]
        public void Test_AOut_CalcAdjustUnipolarVoltage()
        {
            // Unipolar case 1: measured span 9995 − 5 = 9990 for a target span of 10000 gives
            // 32768 × 10000 / 9990 ≈ 32800.8, and the low end reading 5 high gives about −136.
            MinTargetValue = 0;
            MinMeasValue   = 5;
            MaxTargetValue = +10000;
            MaxMeasValue = 9995;
            OperationResult = UnitUnderTest.CalcAdjustUnipolarVoltage(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual< bool >(true, OperationResult, "Test 1.0");
            Assert.AreEqual(32800, (float)GainValue, 3, "Test 1.1");
            Assert.AreEqual(-136, (float)OffsetValue, 3, "Test 1.2");
            // 2
            MinTargetValue = 0;
            // Case 2: measured span 5050 − 5 = 5045 for 5000 gives 32768 × 5000 / 5045 ≈ 32475.7;
            // its low end also reads 5, so the offset repeats −136.
            MinMeasValue   = 5;
            MaxTargetValue = 5000;
            MaxMeasValue   = 5050;
            OperationResult = UnitUnderTest.CalcAdjustUnipolarVoltage(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual< bool >(true, OperationResult, "Test 2.0");
            Assert.AreEqual(32475, (float)GainValue, 3, "Test 2.1");
            Assert.AreEqual(-136, (float)OffsetValue, 3, "Test 2.2");
            // 3
            MinTargetValue = 0;
            MinMeasValue   = 0;
            // Same 14000-over-12000 ratio as bipolar case 4, hence 38229.
            MaxTargetValue = 14000;
            MaxMeasValue   = 12000;
            OperationResult = UnitUnderTest.CalcAdjustUnipolarVoltage(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual< bool >(true, OperationResult, "Test 3.0");
            Assert.AreEqual(38229, (float)GainValue, 3, "Test 3.1");
            Assert.AreEqual(0, (float)OffsetValue, 3, "Test 3.2");
            // 4
            MinTargetValue = 7000;
            // Equal min and max targets give a zero target span, which is expected to fail with
            // gain and offset 0.
            MinMeasValue   = 7000;
            MaxTargetValue = 7000;
            MaxMeasValue   = 9000;
            OperationResult = UnitUnderTest.CalcAdjustUnipolarVoltage(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual< bool >(false, OperationResult, "Test 4.0");
            Assert.AreEqual(0, (float)GainValue, 3, "Test 4.1");
            Assert.AreEqual(0, (float)OffsetValue, 3, "Test 4.2");
        }

        [TestMethod]
        public void Test_AOut_CalcAdjustHigherCurrent()
        {
            // Current case 1: measured span 19986 − 4011 = 15975 over 16000 gives 32768 × 16000 /
            // 15975 ≈ 32819.3; the tolerance in this method is 1 until case 4.
            MinTargetValue =  4000;
            MinMeasValue   =  4011;
            MaxTargetValue = 20000;
            MaxMeasValue   = 19986;
            OperationResult = UnitUnderTest.CalcAdjustHigherCurrent(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual< bool >(true, OperationResult, "Test 1.0");
            Assert.AreEqual(32819, (float)GainValue, 1, "Test 1.1");
            // The measured line extrapolated to target 0 reads 4011 − 4000 × 15975 / 16000 =
            // 17.25, and −27.3 × 17.25 ≈ −471, so the offset follows this intercept, not the
            // 11-unit error at 4000.
            Assert.AreEqual(-471, (float)OffsetValue, 1, "Test 1.2");
            // 2
            MinTargetValue =  4000;
            // Case 2 reads steep: span 6039 over 6000 gives ≈ 32556.4, and the intercept 4011 −
            // 4000 × 6039 / 6000 = −15 gives a positive offset of about +410.
            MinMeasValue   =  4011;
            MaxTargetValue = 10000;
            MaxMeasValue   = 10050;
            OperationResult = UnitUnderTest.CalcAdjustHigherCurrent(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual< bool >(true, OperationResult, "Test 2.0");
            Assert.AreEqual(32556, (float)GainValue, 1, "Test 2.1");
            Assert.AreEqual(410, (float)OffsetValue, 1, "Test 2.2");
            // 3
            MinTargetValue =      0;
            MinMeasValue   =      0;
            MaxTargetValue = 25862;
            MaxMeasValue   = 25862;
            OperationResult = UnitUnderTest.CalcAdjustHigherCurrent(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual< bool >(true, OperationResult, "Test 3.0");
            Assert.AreEqual(32768, (float)GainValue, 1, "Test 3.1");
            Assert.AreEqual(0, (float)OffsetValue, 1, "Test 3.2");
            // 4
            MinTargetValue =  -1000;
            // A negative endpoint: span 26862 over 29000 gives 32768 × 29000 / 26862 ≈ 35376.1,
            // and the intercept −1000 + 1000 × 26862 / 29000 ≈ −73.7 gives about +2014, with
            // tolerance 3.
            MinMeasValue   =  -1000;
            MaxTargetValue =  28000;
            MaxMeasValue   =  25862;
            OperationResult = UnitUnderTest.CalcAdjustHigherCurrent(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual< bool >(true, OperationResult, "Test 4.0");
            Assert.AreEqual(35376, (float)GainValue, 3, "Test 4.1");
            Assert.AreEqual(2014, (float)OffsetValue, 3, "Test 4.2");
            // 5 Values are incorrect 
            MinTargetValue =  5000;
            // Zero target span again, expected to fail with both outputs 0.
            MinMeasValue   =  5000;
            MaxTargetValue =  5000;
            MaxMeasValue   = 10000;
            OperationResult = UnitUnderTest.CalcAdjustHigherCurrent(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual< bool >(false, OperationResult, "Test 5.0");
            Assert.AreEqual(0, (float)GainValue, 3, "Test 5.1");
            Assert.AreEqual(0, (float)OffsetValue, 3, "Test 5.2");
        }

        [TestMethod]
        public void Test_AOut_CalcAdjustCompleteCurrent()
        {
            // Starting at target 0: span 19986 − 20 = 19966 gives 32768 × 20000 / 19966 ≈ 32823.8,
            // and the 20-unit reading at target 0 gives about −546.
            MinTargetValue =      0;
            MinMeasValue   =     20;
            MaxTargetValue =  20000;
            MaxMeasValue   =  19986;
            OperationResult = UnitUnderTest.CalcAdjustCompleteCurrent(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual< bool >(true, OperationResult, "Test 1.0");
            Assert.AreEqual(32823, (float)GainValue, 3, "Test 1.1");
            Assert.AreEqual(-546, (float)OffsetValue, 3, "Test 1.2");
            // 2
            MinTargetValue =      0;
            // Span 10042 over 10000 gives ≈ 32630.9, and the low end reading 8 gives about −218.
            MinMeasValue   =      8;
            MaxTargetValue =  10000;
            MaxMeasValue   =  10050;
            OperationResult = UnitUnderTest.CalcAdjustCompleteCurrent(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual< bool >(true, OperationResult, "Test 2.0");
            Assert.AreEqual(32630, (float)GainValue, 3, "Test 2.1");
            Assert.AreEqual(-218, (float)OffsetValue, 3, "Test 2.2");
            // 3
            MinTargetValue =      0;
            // Cases 3 to 5 repeat the higher-current inputs and expect identical results,
            // including the negative endpoint and the zero-span failure.
            MinMeasValue   =      0;
            MaxTargetValue =  25862;
            MaxMeasValue   =  25862;
            OperationResult = UnitUnderTest.CalcAdjustCompleteCurrent(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual< bool >(true, OperationResult, "Test 3.0");
            Assert.AreEqual(32768, (float)GainValue, 3, "Test 3.1");
            Assert.AreEqual(0, (float)OffsetValue, 3, "Test 3.2");
            // 4
            MinTargetValue =  -1000;
            MinMeasValue   =  -1000;
            MaxTargetValue =  28000;
            MaxMeasValue   =  25862;
            OperationResult = UnitUnderTest.CalcAdjustCompleteCurrent(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual< bool >(true, OperationResult, "Test 4.0");
            Assert.AreEqual(35376, (float)GainValue, 3, "Test 4.1");
            Assert.AreEqual(2014, (float)OffsetValue, 3, "Test 4.2");
            // 5 Values are incorrect 
            MinTargetValue =  5000;
            MinMeasValue   =  5000;
            MaxTargetValue =  5000;
            MaxMeasValue   = 10000;
            OperationResult = UnitUnderTest.CalcAdjustCompleteCurrent(MinTargetValue, MaxTargetValue, MinMeasValue, MaxMeasValue, out GainValue, out OffsetValue);
            Assert.AreEqual< bool >(false, OperationResult, "Test 5.0");
            Assert.AreEqual(0, (float)GainValue, 3, "Test 5.1");
            Assert.AreEqual(0, (float)OffsetValue, 3, "Test 5.2");
        }
    }
}
