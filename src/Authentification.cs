using System;
using System.Text;
using Crc32 = Force.Crc32.Crc32Algorithm;

namespace DORRELIO.Test.IO_Link_Adapter
{
    /// <summary>
    /// Klasse zur Authentifizierung der Hardware gegenüber der Software
    /// </summary>
    public class Authentification
    {
        /// <summary>
        /// These three lengths fix the hashed buffer layout: product ID at offset 0, serial number
        /// at 19, key at 36, 44 bytes in total. Changing any of them changes every hash.
        /// </summary>
        int Length_productID = 19;
        int Length_serialNumber = 17;
        int Length_Key = 8;
        /// <summary>
        /// Bit-Sequence des Herstellerschlüssel
        /// </summary>
        byte[] Key = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// Methode generiert einen UINT als HashCode aus ProductID (real: UNICODE-Darstellung der man. ProductID String-Länge 19) und SerialNummer (real: UNICODE-Darstellung der man. SerialNummer String-Länge 17). 
        /// Die Bibliothek arbeitet intern mit UTF-8.
        /// Die Bibliothek erzeugt auch bei Fehlern eine gültige Herstellerschlüssel (Fail-Safe-Prinzip). 
        /// Kompatibel
        /// </summary>
        /// <param name="productID"></param>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public uint GenerateHashCode(char[] productID, char[] serialNumber)
        {

            // Null or over-long input yields 0 instead of an exception.
            if (productID == null || serialNumber == null)
            { 
                return 0; 
            }

            else if (productID.Length > Length_productID) { return 0; }
            else if (serialNumber.Length > Length_serialNumber) { return 0; }

            else
            {
                // Shorter inputs leave zero bytes up to the start of the next field. Each field's
                // position, not only its content, therefore enters the CRC.
                Byte[] bArray = new Byte[Length_productID + Length_serialNumber + Length_Key];
                Array.Clear(bArray, 0, bArray.Length);

                int pos = 0;

                Byte[] byteProductID = Encoding.GetEncoding("UTF-8").GetBytes(productID);
                Array.Copy(byteProductID, 0, bArray, pos, byteProductID.Length);
                pos = pos + Length_productID;

                Byte[] byteSerialID = Encoding.GetEncoding("UTF-8").GetBytes(serialNumber);
                Array.Copy(byteSerialID, 0, bArray, pos, byteSerialID.Length);
                pos = pos + Length_serialNumber;

                Array.Copy(Key, 0, bArray, pos, Key.Length);

                // CRC-32 over all 44 bytes, padding included.
                return Crc32.Compute(bArray);
            }//else
        }


    }
}
