/*
 * Tests Authentification.GenerateHashCode, which maps a zero-terminated ID char array and serial
 * char array to a uint. One method needs hashes made with a key kept outside the repository and is
 * skipped. The other checks the same two hashes through their XOR, and checks that inputs over the
 * length limits give 0.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace DORRELIO.Test.IO_Link_Adapter.UnitTest
{
    [TestClass]
    public class Test_Authentification
    {
        char[] TestID = new char[19];
        char[] TestSerial = new char[15];
        private uint TestResult;
        
        public Authentification UnitUnderTest = new Authentification();

        [TestMethod]
        [Ignore("Expects hashes made with the manufacturer's key, which is not part of the repository.")]
        public void Test_GenerateHashKey()
        {
            // With the appended '\0' this ID is 19 chars and the serial 17, exactly the largest
            // lengths the other test's limits allow.
            TestID = ("5000-00501-1300001" + '\0').ToCharArray();
            TestSerial = ("0000000000001207" + '\0').ToCharArray();
            TestResult = UnitUnderTest.GenerateHashCode(TestID, TestSerial);
            Assert.AreEqual< uint >(2838157797, TestResult, "Test8a");
        
            // Null ID and serial are expected to give 0.
            TestID = null;
            TestSerial = null;
            TestResult = UnitUnderTest.GenerateHashCode(TestID, TestSerial);
            Assert.AreEqual< uint >(0, TestResult, "Test9");
       
            TestID = ("70128166" + '\0').ToCharArray();
            TestSerial = ("0000000000000001" + '\0').ToCharArray();
            TestResult = UnitUnderTest.GenerateHashCode(TestID, TestSerial);
            Assert.AreEqual< uint >(1781002254, TestResult, "Test10");
        }

        [TestMethod]
        public void Test_GenerateHashKeyWithoutKey()
        {
            // CRC-32 is linear: for inputs of equal length the XOR of two hashes does not depend on
            // the key, so the two hashes of Test_GenerateHashKey can be checked without it.
            TestID = ("5000-00501-1300001" + '\0').ToCharArray();
            TestSerial = ("0000000000001207" + '\0').ToCharArray();
            TestResult = UnitUnderTest.GenerateHashCode(TestID, TestSerial);
            // TestResult still holds the first hash here, so the next line XORs both results.
            TestID = ("70128166" + '\0').ToCharArray();
            TestSerial = ("0000000000000001" + '\0').ToCharArray();
            TestResult ^= UnitUnderTest.GenerateHashCode(TestID, TestSerial);
            Assert.AreEqual< uint >(2838157797 ^ 1781002254, TestResult, "Test11");

            // An ID longer than 19 chars or a serial longer than 17 chars gives 0.
            TestID = new char[20];
            // Twenty '\0' chars exceed the ID limit even though empty as text; TestSerial still
            // holds the valid 17-char serial, so only the ID is out of range.
            TestResult = UnitUnderTest.GenerateHashCode(TestID, TestSerial);
            Assert.AreEqual< uint >(0, TestResult, "Test12");

            TestID = ("70128166" + '\0').ToCharArray();
            // The ID is valid again, so the 18-char serial alone must produce the 0.
            TestSerial = new char[18];
            TestResult = UnitUnderTest.GenerateHashCode(TestID, TestSerial);
            Assert.AreEqual< uint >(0, TestResult, "Test13");
        }
    }
}
