/*
 * Runs four adapter helpers once on fixed sample inputs and prints each result to the console: two
 * calculations that yield a gain and offset, a parse of one raw value into an integer with four
 * range flags, and a hash of two strings. Each call uses a fresh instance, so no state is shared.
 */
using System;
using DORRELIO.Test.IO_Link_Adapter;

namespace DORRELIO.Test.IO_Link_Adapter.Example
{
    class Program
    {
        static void Main()
        {
            bool ok = new AnalogIn().CalcAdjustUnipolarVoltage(0, 27648, 12, 27700, out ushort gainIn, out short offsetIn);
            Console.WriteLine($"AnalogIn unipolar voltage: {ok}, gain {gainIn}, offset {offsetIn}");

            ok = new AnalogOut().CalcAdjustHigherCurrent(4f, 20f, 4.05f, 19.9f, out ushort gainOut, out short offsetOut);
            Console.WriteLine($"AnalogOut higher current: {ok}, gain {gainOut}, offset {offsetOut}");

            ok = new S7Parser().ParseS7toInt_BipolarVoltage(30000, out int value, out bool overflow, out bool underflow, out bool upper, out bool lower);
            Console.WriteLine($"S7Parser bipolar voltage: {ok}, value {value}, overflow {overflow}, underflow {underflow}, upper threshold {upper}, lower threshold {lower}");

            // A trailing '\0' is appended to each string before conversion, so the method receives
            // null-terminated character arrays.
            uint hash = new Authentification().GenerateHashCode(("70128166" + '\0').ToCharArray(), ("0000000000000001" + '\0').ToCharArray());
            Console.WriteLine($"Authentification hash: {hash}");
        }
    }
}
