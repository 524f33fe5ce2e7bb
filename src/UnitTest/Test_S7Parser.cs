/*
 * Checks S7Parser's four conversions, each from a signed 16-bit count to a scaled integer, with
 * the range reported through four out flags. Each test method walks one conversion through the
 * boundaries of its regions, from overflow down to underflow. After each call it asserts the bool
 * return, the result within a fixed tolerance for that method, and the exact flag pattern. The
 * calls use the class's fields as scratch storage. Every value is an out argument, so each call
 * overwrites all of them and no case depends on the one before it.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;



namespace DORRELIO.Test.IO_Link_Adapter.UnitTest
{
    /// <summary>
    /// MSTest creates a new instance of this class for each test method, so the fields below and
    /// UnitUnderTest start fresh in every test and are not shared between tests.
    /// </summary>
    [TestClass]
	public class Test_S7Parser
    {

        /// <summary>
        /// Raw count passed to the parser. As a short it limits the cases to -32768..32767; the
        /// largest count used is 32512 and the smallest is -32513.
        /// </summary>
        short Input;
        /// <summary>
        /// Scaled value written by each call. It is always compared with a delta, so the parser may
        /// round in any way that stays within that tolerance.
        /// </summary>
        int Result;
        /// <summary>
        /// Every method first expects this flag at count 32512. Every case that expects it also
        /// expects the upper threshold flag false, so the two never overlap here.
        /// </summary>
        bool Overflow;
        /// <summary>
        /// Expected to be set at -1 for unipolar voltage and complete current, at -32513 for
        /// bipolar voltage, and at -6913 for higher current.
        /// </summary>
        bool Underflow;
        /// <summary>
        /// Expected for counts between the top of the normal region and overflow: 27649..32511 for
        /// three methods, and 27655..32511 for higher current.
        /// </summary>
        bool UpperThresholdRegion;
        /// <summary>
        /// Only the bipolar voltage and higher current tests expect this flag set. The unipolar
        /// voltage and complete current tests go straight from count 0 in the normal region to
        /// underflow at -1.
        /// </summary>
        bool LowerThresholdRegion;
        /// <summary>
        /// Asserted true in every case, including overflow and underflow. An out-of-range count is
        /// therefore signalled through the flags, not through this return value.
        /// </summary>
        bool TestResult;

		/// <summary>
		/// Created by the field initializer, so each test method works with its own parser
		/// instance.
		/// </summary>
		public S7Parser UnitUnderTest = new S7Parser();


		/// <summary>
		/// Unipolar voltage maps counts 0..27648 onto 0..10000000, about 361.7 per count. The delta
		/// of 362 lets each expected value be off by up to one count of resolution.
		/// </summary>
		[TestMethod]
		public void Test_S7Parser_UnipolarVoltage()
        {

            // 32512 is the lowest count treated as overflow. 32512 × 10000000 / 27648 ≈ 11759259,
            // within 362 of the expected 11759262, so on overflow the result is still scaled
            // rather than clamped.
            Input = 32512;
            TestResult = UnitUnderTest.ParseS7toInt_UnipolarVoltage(Input, out Result, out Overflow, out Underflow,out UpperThresholdRegion, out LowerThresholdRegion);
            // Each message names the case group and the output being checked, so a failing assert
            // shows which boundary and which output broke.
            Assert.AreEqual(true, TestResult, "Overflow - Result");
            Assert.AreEqual(11759262, Result, 362, "Overflow");
            Assert.AreEqual(true, Overflow, "Overflow - Overflow");
            Assert.AreEqual(false, Underflow, "Overflow - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "Overflow - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "Overflow - LowerThreshold");

            // 32511, one count below overflow, is the top of the upper threshold region. 32511 ×
            // 361.69 ≈ 11758898, expected 11758900.
            Input = 32511;
            TestResult = UnitUnderTest.ParseS7toInt_UnipolarVoltage(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "UpperThresholdRegion - Result");
            Assert.AreEqual(11758900, Result, 362, "UpperThresholdRegion");
            Assert.AreEqual(false, Overflow, "UpperThresholdRegion - Overflow");
            Assert.AreEqual(false, Underflow, "UpperThresholdRegion - Underflow");
            Assert.AreEqual(true, UpperThresholdRegion, "UpperThresholdRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "UpperThresholdRegion - LowerThreshold");

            // 27649 is the first count above the normal region and already counts as upper
            // threshold. Scaled it is about 10000362, within 362 of the expected 10000400.
            Input = 27649;
            TestResult = UnitUnderTest.ParseS7toInt_UnipolarVoltage(Input, out Result, out Overflow,out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "UpperThresholdRegion - Result");
            Assert.AreEqual(10000400, Result, 362, "UpperThresholdRegion");
            Assert.AreEqual(false, Overflow, "UpperThresholdRegion - Overflow");
            Assert.AreEqual(false, Underflow, "UpperThresholdRegion - Underflow");
            Assert.AreEqual(true, UpperThresholdRegion, "UpperThresholdRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "UpperThresholdRegion - LowerThreshold");

            // 27648 is the top of the normal region and must give exactly the full-scale value
            // 10000000.
            Input = 27648;
            TestResult = UnitUnderTest.ParseS7toInt_UnipolarVoltage(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "NormalRegion - Result");
            Assert.AreEqual(10000000, Result, 362, "NormalRegion");
            Assert.AreEqual(false, Overflow, "NormalRegion - Overflow");
            Assert.AreEqual(false, Underflow, "NormalRegion - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "NormalRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "NormalRegion - LowerThreshold");

            // A single count gives about 362, the resolution the delta is built on.
            Input = 1;
            TestResult = UnitUnderTest.ParseS7toInt_UnipolarVoltage(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "NormalRegion - Result");
            Assert.AreEqual(362, Result, 362, "NormalRegion");
            Assert.AreEqual(false, Overflow, "NormalRegion - Overflow");
            Assert.AreEqual(false, Underflow, "NormalRegion - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "NormalRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "NormalRegion - LowerThreshold");

            // Zero is the bottom of the normal region for this unipolar range.
            Input = 0;
            TestResult = UnitUnderTest.ParseS7toInt_UnipolarVoltage(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "NormalRegion - Result");
            Assert.AreEqual(0, Result, 362, "NormalRegion");
            Assert.AreEqual(false, Overflow, "NormalRegion - Overflow");
            Assert.AreEqual(false, Underflow, "NormalRegion - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "NormalRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "NormalRegion - LowerThreshold");

            // For unipolar voltage any negative count is underflow; there is no lower threshold
            // region between 0 and -1.
            Input = -1;
            TestResult = UnitUnderTest.ParseS7toInt_UnipolarVoltage(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "Underflow - Result");
            // With delta 0 the underflow result must be exactly 0. Unlike overflow, underflow here
            // clamps the value instead of scaling it.
            Assert.AreEqual(0, Result, 0, "Underflow");
            Assert.AreEqual(false, Overflow, "Underflow - Overflow");
            Assert.AreEqual(true, Underflow, "Underflow - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "Underflow - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "Underflow - LowerThreshold");

        }

       /// <summary>
       /// Bipolar voltage uses the unipolar scale for positive counts and mirrors it for negative
       /// ones, so ±27648 maps to ±10000000. The normal region spans -27648..27648, a lower
       /// threshold region follows below it, and underflow starts at -32513.
       /// </summary>
       [TestMethod]
		public void Test_S7Parser_BipolarVoltage()
        {

            // The positive half repeats the unipolar expectations case for case: the same counts,
            // results, delta and flags.
            Input = 32512;
            TestResult = UnitUnderTest.ParseS7toInt_BipolarVoltage(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "Overflow - Result");
            Assert.AreEqual(11759262, Result, 362, "Overflow");
            Assert.AreEqual(true, Overflow, "Overflow - Overflow");
            Assert.AreEqual(false, Underflow, "Overflow - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "Overflow - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "Overflow - LowerThreshold");

            Input = 32511;
            TestResult = UnitUnderTest.ParseS7toInt_BipolarVoltage(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "UpperThresholdRegion - Result");
            Assert.AreEqual(11758900, Result, 362, "UpperThresholdRegion");
            Assert.AreEqual(false, Overflow, "UpperThresholdRegion - Overflow");
            Assert.AreEqual(false, Underflow, "UpperThresholdRegion - Underflow");
            Assert.AreEqual(true, UpperThresholdRegion, "UpperThresholdRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "UpperThresholdRegion - LowerThreshold");

            Input = 27649;
            TestResult = UnitUnderTest.ParseS7toInt_BipolarVoltage(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "UpperThresholdRegion - Result");
            Assert.AreEqual(10000400, Result, 362, "UpperThresholdRegion");
            Assert.AreEqual(false, Overflow, "UpperThresholdRegion - Overflow");
            Assert.AreEqual(false, Underflow, "UpperThresholdRegion - Underflow");
            Assert.AreEqual(true, UpperThresholdRegion, "UpperThresholdRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "UpperThresholdRegion - LowerThreshold");

            // 27648 is again the top of the normal region, giving 10000000.
            Input = 27648;
            TestResult = UnitUnderTest.ParseS7toInt_BipolarVoltage(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "NormalRegion - Result");
            Assert.AreEqual(10000000, Result, 362, "NormalRegion");
            Assert.AreEqual(false, Overflow, "NormalRegion - Overflow");
            Assert.AreEqual(false, Underflow, "NormalRegion - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "NormalRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "NormalRegion - LowerThreshold");

            // 20736 is three quarters of 27648, so it scales to 7500000. This mid-range point
            // checks the slope and not only the end points.
            Input = 20736;
            TestResult = UnitUnderTest.ParseS7toInt_BipolarVoltage(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "NormalRegion - Result");
            Assert.AreEqual(7500000, Result, 362, "NormalRegion");
            Assert.AreEqual(false, Overflow, "NormalRegion - Overflow");
            Assert.AreEqual(false, Underflow, "NormalRegion - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "NormalRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "NormalRegion - LowerThreshold");

            Input = 1;
            TestResult = UnitUnderTest.ParseS7toInt_BipolarVoltage(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "NormalRegion - Result");
            Assert.AreEqual(362, Result, 362, "NormalRegion");
            Assert.AreEqual(false, Overflow, "NormalRegion - Overflow");
            Assert.AreEqual(false, Underflow, "NormalRegion - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "NormalRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "NormalRegion - LowerThreshold");

            // Zero lies in the middle of the normal region here rather than at its edge.
            Input = 0;
            TestResult = UnitUnderTest.ParseS7toInt_BipolarVoltage(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "NormalRegion - Result");
            Assert.AreEqual(0, Result, 362, "NormalRegion");
            Assert.AreEqual(false, Overflow, "NormalRegion - Overflow");
            Assert.AreEqual(false, Underflow, "NormalRegion - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "NormalRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "NormalRegion - LowerThreshold");

            // In bipolar mode -1 is in the normal region and scales to about -362, whereas the
            // unipolar parser reports it as underflow.
            Input = -1;
            TestResult = UnitUnderTest.ParseS7toInt_BipolarVoltage(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "NormalRegion - Result");
            Assert.AreEqual(-362, Result, 362, "NormalRegion");
            Assert.AreEqual(false, Overflow, "NormalRegion - Overflow");
            Assert.AreEqual(false, Underflow, "NormalRegion - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "NormalRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "NormalRegion - LowerThreshold");

            // Mirror of the 20736 case: three quarters of negative full scale gives -7500000.
            Input = -20736;
            TestResult = UnitUnderTest.ParseS7toInt_BipolarVoltage(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "NormalRegion - Result");
            Assert.AreEqual(-7500000, Result, 362, "NormalRegion");
            Assert.AreEqual(false, Overflow, "NormalRegion - Overflow");
            Assert.AreEqual(false, Underflow, "NormalRegion - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "NormalRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "NormalRegion - LowerThreshold");

            // -27648 is the bottom of the normal region, negative full scale -10000000.
            Input = -27648;
            TestResult = UnitUnderTest.ParseS7toInt_BipolarVoltage(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "NormalRegion - Result");
            Assert.AreEqual(-10000000, Result, 362, "NormalRegion");
            Assert.AreEqual(false, Overflow, "NormalRegion - Overflow");
            Assert.AreEqual(false, Underflow, "NormalRegion - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "NormalRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "NormalRegion - LowerThreshold");

            // The first count below the normal region is lower threshold, scaling to about
            // -10000362, expected -10000400 within 362.
            Input = -27649;
            TestResult = UnitUnderTest.ParseS7toInt_BipolarVoltage(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "this.LowerThresholdRegion - Result");
            Assert.AreEqual(-10000400, Result, 362, "LowerThresholdRegion");
            Assert.AreEqual(false, Overflow, "LowerThresholdRegion - Overflow");
            Assert.AreEqual(false, Underflow, "LowerThresholdRegion - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "LowerThresholdRegion - UpperThreshold");
            Assert.AreEqual(true, LowerThresholdRegion, "LowerThresholdRegion - LowerThreshold");



            // -32512 is still in the lower threshold region here, while +32512 is overflow, so the
            // negative threshold region reaches one count further than the positive one. -32512
            // scales to about -11759259, within 362 of the expected -11758900.
            Input = -32512;


            TestResult = UnitUnderTest.ParseS7toInt_BipolarVoltage(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "LowerThresholdRegion - Result");
            Assert.AreEqual(-11758900, Result, 362, "LowerThresholdRegion");
            Assert.AreEqual(false, Overflow, "LowerThresholdRegion - Overflow");
            Assert.AreEqual(false, Underflow, "LowerThresholdRegion - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "LowerThresholdRegion - UpperThreshold");
            Assert.AreEqual(true, LowerThresholdRegion, "LowerThresholdRegion - LowerThreshold");

            // -32513 is underflow, yet its result keeps the scaled value: about -11759621, within
            // 362 of the expected -11759262. This differs from the unipolar underflow, which must
            // be exactly 0.
            Input = -32513;
            TestResult = UnitUnderTest.ParseS7toInt_BipolarVoltage(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "Underflow - Result");
            Assert.AreEqual(-11759262, Result, 362, "Underflow");
            Assert.AreEqual(false, Overflow, "Underflow - Overflow");
            Assert.AreEqual(true, Underflow, "Underflow -  Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "Underflow - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "Underflow - LowerThreshold");

        }

        /// <summary>
        /// Complete current maps 0..27648 onto 0..20000000, about 723.4 per count. That is twice
        /// the voltage slope, so the expected values and the delta double, while the region
        /// boundaries match the unipolar voltage test.
        /// </summary>
        [TestMethod]
		public void Test_S7Parser_CompleteCurrent()
        {

            // 32512 × 723.38 ≈ 23518519, within 723 of the expected 23518524, so overflow here
            // also returns the scaled value.
            Input = 32512;
            TestResult = UnitUnderTest.ParseS7toInt_CompleteCurrent(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "Overflow - Result");
            Assert.AreEqual(23518524, Result, 723, "Overflow");
            Assert.AreEqual(true, Overflow, "Overflow - Overflow");
            Assert.AreEqual(false, Underflow, "Overflow - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "Overflow - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "Overflow - LowerThreshold");

            // 32511 × 723.38 ≈ 23517795, expected 23517800, the top of the upper threshold region.
            Input = 32511;
            TestResult = UnitUnderTest.ParseS7toInt_CompleteCurrent(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "UpperThresholdRegion - Result");
            Assert.AreEqual(23517800, Result, 723, "UpperThresholdRegion");
            Assert.AreEqual(false, Overflow, "UpperThresholdRegion - Overflow");
            Assert.AreEqual(false, Underflow, "UpperThresholdRegion - Underflow");
            Assert.AreEqual(true, UpperThresholdRegion, "UpperThresholdRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "UpperThresholdRegion - LowerThreshold");

            // 27649 scales to about 20000723, expected 20000724, the first upper threshold count.
            Input = 27649;
            TestResult = UnitUnderTest.ParseS7toInt_CompleteCurrent(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "UpperThresholdRegion - Result");
            Assert.AreEqual(20000724, Result, 723, "UpperThresholdRegion");
            Assert.AreEqual(false, Overflow, "UpperThresholdRegion - Overflow");
            Assert.AreEqual(false, Underflow, "UpperThresholdRegion - Underflow");
            Assert.AreEqual(true, UpperThresholdRegion, "UpperThresholdRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "UpperThresholdRegion - LowerThreshold");

            // 27648 gives exactly full scale, 20000000.
            Input = 27648;
            TestResult = UnitUnderTest.ParseS7toInt_CompleteCurrent(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "NormalRegion - Result");
            Assert.AreEqual(20000000, Result, 723, "NormalRegion");
            Assert.AreEqual(false, Overflow, "NormalRegion - Overflow");
            Assert.AreEqual(false, Underflow, "NormalRegion - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "NormalRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "NormalRegion - LowerThreshold");

            // A single count gives about 723, which is also the delta used throughout this method.
            Input = 1;
            TestResult = UnitUnderTest.ParseS7toInt_CompleteCurrent(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "NormalRegion - Result");
            Assert.AreEqual(723, Result, 723, "NormalRegion");
            Assert.AreEqual(false, Overflow, "NormalRegion - Overflow");
            Assert.AreEqual(false, Underflow, "NormalRegion - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "NormalRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "NormalRegion - LowerThreshold");

            // Zero is the bottom of the normal region and maps to 0, with no offset.
            Input = 0;
            TestResult = UnitUnderTest.ParseS7toInt_CompleteCurrent(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "NormalRegion - Result");
            Assert.AreEqual(0, Result, 723, "NormalRegion");
            Assert.AreEqual(false, Overflow, "NormalRegion - Overflow");
            Assert.AreEqual(false, Underflow, "NormalRegion - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "NormalRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "NormalRegion - LowerThreshold");

            // As for unipolar voltage, -1 is underflow and the result must be exactly 0.
            Input = -1;
            TestResult = UnitUnderTest.ParseS7toInt_CompleteCurrent(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "Underflow - Result");
            Assert.AreEqual(0, Result, 0, "Underflow");
            Assert.AreEqual(false, Overflow, "Underflow - Overflow");
            Assert.AreEqual(true, Underflow, "Underflow - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "Underflow - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "Underflow - LowerThreshold");

        }

        /// <summary>
        /// Higher current has a live zero: count 0 maps to 4000000, not 0. Its normal region runs
        /// up to 27654, six counts above the other methods. Negative counts down to -6912 are lower
        /// threshold rather than underflow, and the delta is 600.
        /// </summary>
        [TestMethod]
		public void Test_S7Parser_HigherCurrent()
        {

            // 32512 is overflow again, expected 22810600 within 600.
            Input = 32512;
            TestResult = UnitUnderTest.ParseS7toInt_HigherCurrent(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "Overflow - Result");
            Assert.AreEqual(22810600, Result, 600, "Overflow");
            Assert.AreEqual(true, Overflow, "Overflow - Overflow");
            Assert.AreEqual(false, Underflow, "Overflow - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "Overflow - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "Overflow - LowerThreshold");

            // 32511 stays in the upper threshold region, expected 22810000.
            Input = 32511;
            TestResult = UnitUnderTest.ParseS7toInt_HigherCurrent(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "UpperThresholdRegion - Result");
            Assert.AreEqual(22810000, Result, 600, "UpperThresholdRegion");
            Assert.AreEqual(false, Overflow, "UpperThresholdRegion - Overflow");
            Assert.AreEqual(false, Underflow, "UpperThresholdRegion - Underflow");
            Assert.AreEqual(true, UpperThresholdRegion, "UpperThresholdRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "UpperThresholdRegion - LowerThreshold");

            // 27655 is the first upper threshold count here; for the other three methods 27655
            // would already be upper threshold, but 27649 would not be normal.
            Input = 27655;
            TestResult = UnitUnderTest.ParseS7toInt_HigherCurrent(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "UpperThresholdRegion - Result");
            Assert.AreEqual(20000600, Result, 600, "UpperThresholdRegion");
            Assert.AreEqual(false, Overflow, "UpperThresholdRegion - Overflow");
            Assert.AreEqual(false, Underflow, "UpperThresholdRegion - Underflow");
            Assert.AreEqual(true, UpperThresholdRegion, "UpperThresholdRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "UpperThresholdRegion - LowerThreshold");

            // 27654 is the top of the normal region and expects 20000000, the upper end of the
            // 4000000..20000000 span.
            Input = 27654;
            TestResult = UnitUnderTest.ParseS7toInt_HigherCurrent(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "NormalRegion - Result");
            Assert.AreEqual(20000000, Result, 600, "NormalRegion");
            Assert.AreEqual(false, Overflow, "NormalRegion - Overflow");
            Assert.AreEqual(false, Underflow, "NormalRegion - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "NormalRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "NormalRegion - LowerThreshold");

            // One count above the live zero, expected 4000600 within 600.
            Input = 1;
            TestResult = UnitUnderTest.ParseS7toInt_HigherCurrent(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "NormalRegion - Result");
            Assert.AreEqual(4000600, Result, 600, "NormalRegion");
            Assert.AreEqual(false, Overflow, "NormalRegion - Overflow");
            Assert.AreEqual(false, Underflow, "NormalRegion - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "NormalRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "NormalRegion - LowerThreshold");

            // Count 0 is the live zero, 4000000.
            Input = 0;
            TestResult = UnitUnderTest.ParseS7toInt_HigherCurrent(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "NormalRegion - Result");
            Assert.AreEqual(4000000, Result, 600, "NormalRegion");
            Assert.AreEqual(false, Overflow, "NormalRegion - Overflow");
            Assert.AreEqual(false, Underflow, "NormalRegion - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "NormalRegion - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "NormalRegion - LowerThreshold");

            // Below the live zero, negative counts are not underflow but the lower threshold
            // region; -1 is expected to give about 3999400.
            Input = -1;
            TestResult = UnitUnderTest.ParseS7toInt_HigherCurrent(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "LowerThresholdRegion - Result");
            Assert.AreEqual(3999400, Result, 600, "LowerThresholdRegion");
            Assert.AreEqual(false, Overflow, "LowerThresholdRegion - Overflow");
            Assert.AreEqual(false, Underflow, "LowerThresholdRegion - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "LowerThresholdRegion - UpperThreshold");
            Assert.AreEqual(true, LowerThresholdRegion, "LowerThresholdRegion - LowerThreshold");

            // -6912 is a quarter of 27648 and the last lower threshold count. It expects 0,
            // meaning the 4000000 offset is fully used up: 6912 × 16000000 / 27648 = 4000000.
            Input = -6912;
            TestResult = UnitUnderTest.ParseS7toInt_HigherCurrent(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "LowerThresholdRegion - Result");
            Assert.AreEqual(0, Result, 600, "LowerThresholdRegion");
            Assert.AreEqual(false, Overflow, "LowerThresholdRegion - Overflow");
            Assert.AreEqual(false, Underflow, "LowerThresholdRegion - Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "LowerThresholdRegion - UpperThreshold");
            Assert.AreEqual(true, LowerThresholdRegion, "LowerThresholdRegion - LowerThreshold");

            // -6913 is the first underflow count, and with delta 0 the result must be exactly 0.
            Input = -6913;
            TestResult = UnitUnderTest.ParseS7toInt_HigherCurrent(Input, out Result, out Overflow, out Underflow, out UpperThresholdRegion, out LowerThresholdRegion);
            Assert.AreEqual(true, TestResult, "Underflow - Result");
            Assert.AreEqual(0, Result, 0, "Underflow");
            Assert.AreEqual(false, Overflow, "Underflow - Overflow");
            Assert.AreEqual(true, Underflow, "Underflow -  Underflow");
            Assert.AreEqual(false, UpperThresholdRegion, "Underflow - UpperThreshold");
            Assert.AreEqual(false, LowerThresholdRegion, "Underflow - LowerThreshold");

        }
    }

}
