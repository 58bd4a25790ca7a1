using System;
using System.Security.Cryptography;
using System.Text;

namespace image_translate
{
    /// <summary>
    /// AES-256 (ECB, PKCS7) of UTF-8 text to Base64. The same text and key always give the same
    /// result, so the server can compare the stored password with the one sent.
    /// </summary>
    public static class AES
    {
        /// <summary>32 characters, the 256-bit key.</summary>
        public const string AES_KEY = "image_translate_password_key_32b";

        public static string Encrypt(string text, string key)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(key);
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.PKCS7;
                byte[] plain = Encoding.UTF8.GetBytes(text);
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
                }
            }
        }
    }
}
