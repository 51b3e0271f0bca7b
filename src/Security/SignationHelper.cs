/*
 * Produces and verifies RSA signatures over the SHA-1 hash of a string's UTF-16 bytes. Signatures
 * travel as lowercase hex text, converted by the two private helpers.
 */
using System.Security.Cryptography;
using System.Text;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Security
{
    internal static class SignationHelper
    {
        // methods
        public static string Sign(string data, RSAParameters parameters)
        {
            var ByteConverter = new UnicodeEncoding();
            byte[] dataBytes = ByteConverter.GetBytes(data);

            var SHhash = new SHA1CryptoServiceProvider();

            // ComputeHash leaves its result in SHhash.Hash, which SignHash reads next.
            SHhash.ComputeHash(dataBytes);

            var RSAalg = new RSACryptoServiceProvider();
            RSAalg.ImportParameters(parameters);

            return ByteArrayToString(RSAalg.SignHash(SHhash.Hash, CryptoConfig.MapNameToOID("SHA1")));
        }

        public static bool CheckSign(RSAParameters exportParameters, string data, string signatureString)
        {
            byte[] signature = StringToByteArray(signatureString);

            var ByteConverter = new UnicodeEncoding();
            byte[] dataBytes = ByteConverter.GetBytes(data);

            var SHhash = new SHA1CryptoServiceProvider();
            SHhash.ComputeHash(dataBytes);

            var RSA = new RSACryptoServiceProvider();
            RSA.ImportParameters(exportParameters);
            // Verification only succeeds if the data was hashed with the same UTF-16 encoding and
            // SHA-1 as in Sign. The public key parameters are enough here.
            return (RSA.VerifyHash(SHhash.Hash, CryptoConfig.MapNameToOID("SHA1"), signature));
        }

        private static string ByteArrayToString(byte[] ba)
        {
            var hex = new StringBuilder(ba.Length*2);
            foreach (byte b in ba)
            {
                // Each byte becomes two lowercase hex digits; for example 0x0A becomes "0a", so a
                // 128-byte signature yields 256 characters.
                hex.AppendFormat("{0:x2}", b);
            }

            return hex.ToString();
        }

        private static byte[] StringToByteArray(string hex)
        {
            int NumberChars = hex.Length;
            var bytes = new byte[NumberChars/2];
            for (int i = 0; i < NumberChars; i += 2)
            {
                // Reads two characters per byte; an odd-length string makes the final Substring
                // call throw.
                bytes[i/2] = System.Convert.ToByte(hex.Substring(i, 2), 16);
            }

            return bytes;
        }
    }
}
