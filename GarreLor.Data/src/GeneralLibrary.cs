/*
 * Provides static helpers that turn a password into Base64 of its MD5 hex text, encrypt and
 * decrypt strings with DES for database storage, and compute a lowercase hex MD5 of a file. The
 * DES pair shares one key, built lazily from the constant by GetKeyBytes and cached in a static
 * field, so text encrypted by one method decrypts with the other. GetMd5 works on its own.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
 

namespace GarreLor
{
    public class GeneralLibrary
    {
       

        private const string EncryptionKey = "CHANGEME";

        /// <summary>
        /// Holds the cached ASCII bytes of EncryptionKey and stays null until GetKeyBytes first
        /// runs.
        /// </summary>
        private static byte[] keyBytes;

  



        public static string EncodePWD_For_Service(string original_password)
        {
            // Encrypt using System.Security.Cryptography.MD5
            byte[] original, result;

            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();

            // The bytes that get hashed depend on Encoding.Default.
            original = System.Text.Encoding.Default.GetBytes(original_password);
            result = md5.ComputeHash(original);
            // BitConverter yields dash-separated uppercase hex, so bytes 0x0A,0xFF become "0A-FF",
            // and those characters, not the raw hash, are what gets Base64-encoded.
            string strResult = BitConverter.ToString(result);


            // Convert MD5 password to UTF8 Format - Required for Service Passing
            byte[] myBinaryUTF8Data;
            myBinaryUTF8Data = System.Text.Encoding.UTF8.GetBytes(strResult);
            return Convert.ToBase64String(myBinaryUTF8Data);
        }



        private static byte[] GetKeyBytes()
        {
            if (keyBytes == null)
            {
                // ASCII gives one byte per character, so the constant's length sets the key
                // length, and DES takes an 8-byte key.
                keyBytes = System.Text.Encoding.ASCII.GetBytes(EncryptionKey);

            }



            return keyBytes;


        }




        public static string Encrypt_For_Server_DB(string password)
        {

            byte[] key = GetKeyBytes();

            using (var ms = new MemoryStream())
            {

                var algorithm = new DESCryptoServiceProvider();

                // The same bytes serve as key and IV, matching Decrypt_From_Server_DB.
                var transform = algorithm.CreateEncryptor(key, key);
                using (var cs = new CryptoStream(ms, transform, CryptoStreamMode.Write))
                {

                    using (var writer = new StreamWriter(cs))
                    {
                        writer.Write(password);
                        writer.Flush();
                        // The padded last block is only written here, so reading ms before this
                        // would lose it.
                        cs.FlushFinalBlock();
                        // GetBuffer returns the whole internal buffer, so only the first ms.Length
                        // bytes are encoded.
                        return Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);


                    }
                }


            }
        }

        public static string Decrypt_From_Server_DB(string encryptedPassword)
        {

            byte[] key = GetKeyBytes();

            try
            {
                using (var ms = new MemoryStream(Convert.FromBase64String(encryptedPassword)))
                {

                    var algorithm = new DESCryptoServiceProvider();

                    var transform = algorithm.CreateDecryptor(key, key);
                    using (var cs = new CryptoStream(ms, transform, CryptoStreamMode.Read))
                    {
                        using (var reader = new StreamReader(cs))
                        {
                            return reader.ReadToEnd();
                        }


                    }

                }
            }
            catch (System.FormatException)
            {
                // Input that is not valid Base64 comes back unchanged, while other decryption
                // errors still propagate.
                return encryptedPassword;
            }

        }


        public static bool GetMd5(string fileName, out string md5)
        {
            // md5 remains empty on every false return.
            md5 = "";
            if (!File.Exists(fileName))
            {
                return false;
            }

            try
            {
                // FileShare.ReadWrite lets the file be hashed while another handle has it open for
                // writing.
                FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                MD5 md5Hasher = new MD5CryptoServiceProvider();
                byte[] retVal = md5Hasher.ComputeHash(file);
                file.Close();

                // Removing the dashes and lowercasing gives 32 hex characters.
                md5 = BitConverter.ToString(retVal).Replace("-", "").ToLower();


                return true;
            }
            catch
            {
                // Any open, read or hashing error returns false.
                return false;
            }

        }
    }
}
