/*
 * Encrypts and decrypts strings with RijndaelManaged, using a key and IV given as strings, and
 * passes ciphertext as Base64 text. The key, the IV and the data are turned into bytes as UTF-16,
 * the same encoding Decrypt uses to read the plaintext back. An Encrypt result therefore decrypts
 * to the same string only with the same key and IV.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace LORDENIX.Payments.Configuration
{
    public class RijndaelSimple
    {
        private string key = "";
        private string initVector = "";

        public RijndaelSimple(string Key, string IV)
        {
            this.key = Key;
            this.initVector = IV;
        }

        public string Key
        {
            get
            {
                return this.key;
            }
            set
            {
                this.key = value;
            }
        }

        public string IV
        {
            get
            {
                return this.initVector;
            }
            set
            {
                this.initVector = value;
            }
        }

        /* Encrypts a given value*/
        public string Encrypt(string input)
        {

            //check that the key or init vector have values.
            if (key == "" || initVector == "")
                throw new Exception("Key and Initial Vector must have values.");

            //MemoryStream is needed to store the encrypted value
            using (MemoryStream memoryStream = new MemoryStream())
            {

                //create the required byte data.
                byte[] keyBytes = System.Text.Encoding.Unicode.GetBytes(key);
                // UTF-16 gives two bytes per character, so the key must be 8, 12 or 16 characters
                // (16, 24 or 32 bytes) and the IV 8 characters (16 bytes, the default 128-bit
                // block); other lengths make CreateEncryptor throw.
                byte[] initVectorBytes = System.Text.Encoding.Unicode.GetBytes(initVector);
                byte[] dataToEncrypt = System.Text.Encoding.Unicode.GetBytes(input);


                //Does the encrypting
                using (RijndaelManaged rijndaelManaged = new RijndaelManaged())
                    using (ICryptoTransform cryptoTransform = rijndaelManaged.CreateEncryptor(keyBytes, initVectorBytes))
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(dataToEncrypt, 0, dataToEncrypt.Length);
                            // FlushFinalBlock writes the last padded block before the stream is
                            // read. For example, a 3-character input is 6 bytes and becomes one
                            // 16-byte block, 24 Base64 characters.
                            cryptoStream.FlushFinalBlock();
                            byte[] encrypted = memoryStream.ToArray();

                            return Convert.ToBase64String(encrypted);
                        }
                //end encypticing
            }

            
        }

        /* Decrypts a given value*/
        public string Decrypt(string input)
        {
            //KEY AND IV MUST HAVE VALUES PRIOR CALL THIS.
            if (key == "" || initVector == "")
                throw new Exception("Key and Initial Vector must have values.");

            //MemoryStream is needed to read the encrypted value
            using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(input)))
            {


                //create the required byte data.
                byte[] keyBytes = Encoding.Unicode.GetBytes(key);
                // These must match the key and IV used by Encrypt. Convert.FromBase64String throws
                // FormatException on non-Base64 input, and a wrong key usually throws
                // CryptographicException on bad padding.
                byte[] initVectorBytes = Encoding.Unicode.GetBytes(initVector);

                //Does the decrypting
                using (RijndaelManaged rijndaelManaged = new RijndaelManaged())
                using (ICryptoTransform cryptoTransform = rijndaelManaged.CreateDecryptor(keyBytes, initVectorBytes))
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Read))
                using (StreamReader streamReader = new StreamReader(cryptoStream, Encoding.Unicode))
                {
                    // Reading as UTF-16 mirrors the encoding Encrypt applied to the plaintext.
                    return streamReader.ReadToEnd();
                }

            //end decrypting
            }
          
          
        }

    }
}
