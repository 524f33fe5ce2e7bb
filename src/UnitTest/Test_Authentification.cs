using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace DORRELIO.Test.IO_Link_Adapter.UnitTest
{
    /// <summary>
    /// Checks the hash computed from a device ID and serial number against fixed expected values.
    /// </summary>
    [TestClass]
    public class Test_Authentification
    {
        char[] TestID = new char[19];
        char[] TestSerial = new char[15];
        private uint TestResult;
        
        public Authentification UnitUnderTest = new Authentification();

        [TestMethod]
        public void Test_GenerateHashKey()
        {
            // Inputs are passed as char arrays ending in '\0', so the trailing terminator is part
            // of what the method receives.
            TestID = ("5000-00501-1300001" + '\0').ToCharArray();
            TestSerial = ("0000000000001207" + '\0').ToCharArray();
            TestResult = UnitUnderTest.GenerateHashCode(TestID, TestSerial);
            Assert.AreEqual< uint >(2838157797, TestResult, "Test8a");
        
            // Null ID and serial must give 0 rather than throw.
            TestID = null;
            TestSerial = null;
            TestResult = UnitUnderTest.GenerateHashCode(TestID, TestSerial);
            Assert.AreEqual< uint >(0, TestResult, "Test9");
       
            // A shorter ID also works; the method does not need the 18-character length of the
            // first case.
            TestID = ("70128166" + '\0').ToCharArray();
            TestSerial = ("0000000000000001" + '\0').ToCharArray();
            TestResult = UnitUnderTest.GenerateHashCode(TestID, TestSerial);
            Assert.AreEqual< uint >(1781002254, TestResult, "Test10");
        }
    }
}
