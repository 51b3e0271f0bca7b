/*
 * Encrypts and decrypts strings with Rijndael, using a key and IV derived from a password and the
 * fixed SaltPlaceholder array. The public overloads convert between UTF-16 text, Base64 and bytes.
 * The private byte overloads run the cipher through a CryptoStream that writes into a
 * MemoryStream.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Security
{
    public class Encryption
    {
        // fields
        private static readonly byte[] SaltPlaceholder = {0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c};

        // methods

        private static byte[] EncryptString(byte[] clearText, byte[] key, byte[] iv)
        {
            var ms = new MemoryStream();

            Rijndael alg = Rijndael.Create();
            alg.Key = key;
            alg.IV = iv;

            var cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);

            cs.Write(clearText, 0, clearText.Length);

            // Closing the CryptoStream writes the final padded block, so it must happen before
            // ms.ToArray.
            cs.Close();

            byte[] encryptedData = ms.ToArray();

            return encryptedData;
        }

        public static string EncryptString(string clearText, string password)
        {
            byte[] clearBytes = Encoding.Unicode.GetBytes(clearText);

            var pdb = new PasswordDeriveBytes(password, SaltPlaceholder);

            // Successive GetBytes calls continue the derived byte stream, so the key is the first
            // 32 bytes and the IV the next 16. DecryptString requests them in the same order to
            // get the same pair.
            byte[] encryptedData = EncryptString(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16));

            return Convert.ToBase64String(encryptedData);
        }

        private static byte[] DecryptString(byte[] cipherData, byte[] Key, byte[] IV)
        {
            var ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();

            alg.Key = Key;
            alg.IV = IV;

            var cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);

            cs.Write(cipherData, 0, cipherData.Length);
            // On decryption, closing also checks and strips the padding, so a wrong password or
            // damaged text can surface here as a CryptographicException.
            cs.Close();

            byte[] decryptedData = ms.ToArray();

            return decryptedData;
        }

        public static string DecryptString(string cipherText, string Password)
        {
            // Input must be Base64 as produced by EncryptString, or FromBase64String throws a
            // FormatException.
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            var pdb = new PasswordDeriveBytes(Password, SaltPlaceholder);
            byte[] decryptedData = DecryptString(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));

            return Encoding.Unicode.GetString(decryptedData);
        }
    }
}
