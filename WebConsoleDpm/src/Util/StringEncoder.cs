/*
 * Makes a stored password difficult to read (not encryption): the text is mixed with a key
 * stream derived from a fresh random salt and written as Base64. The salt travels with the
 * encoded text (PasswordStruct.Salt / Pw), and the same salt turns it back.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace WebConsole.Dpm.Util
{
    public static class StringEncoder
    {
        public static class DifficultToRead
        {
            /// <summary>
            /// Returns { encoded text, salt }.
            /// </summary>
            public static string[] StringEncoding(string plain)
            {
                byte[] saltBytes = new byte[16];
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(saltBytes);
                }
                string salt = Convert.ToBase64String(saltBytes);
                byte[] data = Mix(Encoding.UTF8.GetBytes(plain ?? string.Empty), salt);
                return new string[] { Convert.ToBase64String(data), salt };
            }

            /// <summary>
            /// The text StringEncoding was given, from its encoded text and salt.
            /// </summary>
            public static string StringDecoding(string encoded, string salt)
            {
                byte[] data = Mix(Convert.FromBase64String(encoded), salt ?? string.Empty);
                return Encoding.UTF8.GetString(data);
            }

            private static byte[] Mix(byte[] data, string salt)
            {
                byte[] result = new byte[data.Length];
                using (SHA256 sha = SHA256.Create())
                {
                    byte[] block = sha.ComputeHash(Encoding.UTF8.GetBytes(salt));
                    for (int i = 0; i < data.Length; i++)
                    {
                        if (i > 0 && i % block.Length == 0)
                        {
                            block = sha.ComputeHash(block);
                        }
                        result[i] = (byte)(data[i] ^ block[i % block.Length]);
                    }
                }
                return result;
            }
        }
    }
}
