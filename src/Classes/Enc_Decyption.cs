/*
 * AES encryption of text under a 32-byte key made by hashing the key text with SHA-256. The
 * passkey field holds the configured key text that Common and DBFunctions pass in. Encryption and
 * decryption share one layout, so text decrypts only under the key text it was encrypted with.
 */
using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace EvdaDex.Classes
{
    public class Enc_Decyption
    {
        public string passkey = ConfigurationManager.AppSettings["passkey"].ToString();

        /// <summary>
        /// AES-256 (key from SHA-256 of the key text), a new IV in front of the cipher text, Base64.
        /// </summary>
        public string AES_Encrypt(string text, string key)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(key));
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(text);
                // With the default CBC mode and PKCS7 padding, "42" (2 bytes) fills one 16-byte
                // block, so IV plus ciphertext is 32 bytes, or 44 Base64 characters.
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                MemoryStream ms = new MemoryStream();
                ms.Write(aes.IV, 0, aes.IV.Length);
                ms.Write(cipher, 0, cipher.Length);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public string AES_Decrypt(string text, string key)
        {
            using (Aes aes = Aes.Create())
            {
                byte[] data = Convert.FromBase64String(text);
                aes.Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(key));
                byte[] iv = new byte[16];
                Array.Copy(data, iv, 16);
                aes.IV = iv;
                // Data shorter than 16 bytes throws in Array.Copy. A wrong key usually fails the
                // padding check with a CryptographicException.
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16);
                return Encoding.UTF8.GetString(plain);
            }
        }
    }
}
