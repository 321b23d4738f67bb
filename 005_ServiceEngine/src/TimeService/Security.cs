/*
 * Turns strings into Base64 ciphertext and back, using a Rijndael cipher in CBC mode with a
 * 256-bit key and a fixed initialization vector. The key comes from PasswordDeriveBytes, fed a
 * fixed key, salt, hash name and iteration count. Encrypt and Decrypt each hold their own copy of
 * these constants, so a value round-trips only while both copies agree. Encrypt swaps every '+' in
 * the Base64 text for the marker "~`~`~" through Replace, and Decrypt swaps it back before
 * decoding. Both methods catch every exception and return an empty string instead.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

/// <summary>
/// This Class used for Encrypt and Decrypt strings
/// </summary>
/// 

namespace TimeService
{
    /// <summary>
    /// All members are static, so an instance carries no state.
    /// </summary>
    public class Security
    {
        public Security()
        {
        }

        /// <summary>
        /// This Method used for Replace item in string
        /// </summary>
        /// <param name="pOriginalString"></param>
        /// <param name="pSearchString"></param>
        /// <param name="pReplaceString"></param>
        /// <returns></returns>
        public static String Replace(String pOriginalString, String pSearchString, String pReplaceString)
        {
            // All three arguments are trimmed before replacing, so surrounding whitespace in the
            // search or replacement text is dropped. A null argument throws NullReferenceException
            // here, which Encrypt and Decrypt catch as a failure.
            return pOriginalString.ToString().Trim().Replace(pSearchString.ToString().Trim(), pReplaceString.ToString().Trim());
        }

        /// <summary>
        /// This Method used for Encrypt the string
        /// </summary>
        /// <param name="pTextToEncrypt"></param>
        /// <returns></returns>
        public static String Encrypt(String pTextToEncrypt)
        {
            String lKey = String.Empty;
            String lSaltValue;
            String lHashProcedure = String.Empty;
            String lPasswordIterations = String.Empty;
            String lEncodedData = String.Empty;
            String lEncryptedString = String.Empty;
            Int32 lPasswordIteration = 0;
            Int32 lKeySize = 0;
            PasswordDeriveBytes lPasswordDeriveBytes = default(PasswordDeriveBytes);
            RijndaelManaged lAESKey = default(RijndaelManaged);
            ICryptoTransform lEncryptor = default(ICryptoTransform);
            CryptoStream lCryptoStream = default(CryptoStream);
            MemoryStream lMemoryStream = default(MemoryStream);
            Byte[] lBytesInitializationVector, lSaltData, lTextInBytes, lDerivedPassword, lEncryptedData;
            try
            {
                // These values must match the ones in Decrypt byte for byte. Any difference yields
                // a different key or IV, and decryption then fails or returns wrong text.
                lKey = "KEY_PLACEHOLDER";
                lSaltValue = "SALT_PLACEHOLDER";
                lHashProcedure = "SHA1";
                lPasswordIteration = 27;
                // The ASCII bytes of this string become the IV, not an iteration count. The
                // cipher's default block size is 128 bits, so the string must encode to exactly 16
                // bytes or CreateEncryptor throws.
                lPasswordIterations = "IV_PLACEHOLDER16";
                lKeySize = 256;
                // Convert the initialization vector, salt, text, encrypted data to byte arrays
                lBytesInitializationVector = System.Text.Encoding.ASCII.GetBytes(lPasswordIterations);
                lSaltData = System.Text.Encoding.ASCII.GetBytes(lSaltValue);
                // The plaintext is UTF-8 encoded, so non-ASCII text survives the round trip. A
                // null pTextToEncrypt throws here, and the method returns an empty string.
                lTextInBytes = System.Text.Encoding.UTF8.GetBytes(pTextToEncrypt);
                // Create the password and initialization vector
                lPasswordDeriveBytes = new PasswordDeriveBytes(lKey, lSaltData, lHashProcedure, lPasswordIteration);
                // 256 / 8 = 32, so 32 derived bytes form the AES-256 key. The same salt, hash and
                // 27 iterations always reproduce the same key, which is what lets Decrypt rebuild
                // it.
                lDerivedPassword = lPasswordDeriveBytes.GetBytes(lKeySize / 8);
                // Create the encryptor and decryption objects
                lAESKey = new RijndaelManaged();
                lAESKey.Mode = CipherMode.CBC;
                // Padding stays at the default PKCS7, so the output length is the plaintext length
                // rounded up to the next multiple of 16. For example, 5 bytes become 16, 16 bytes
                // become 32, and empty input becomes 16.
                lEncryptor = lAESKey.CreateEncryptor(lDerivedPassword, lBytesInitializationVector);
                // Set up stream to write the memory
                lMemoryStream = new MemoryStream();
                lCryptoStream = new CryptoStream(lMemoryStream, lEncryptor, CryptoStreamMode.Write);
                lCryptoStream.Write(lTextInBytes, 0, lTextInBytes.Length);
                // FlushFinalBlock writes the padded last block. Reading the memory stream before
                // this call would lose that final block.
                lCryptoStream.FlushFinalBlock();
                //memorystream writes the secret message to the array so we need to extract that array
                lEncryptedData = lMemoryStream.ToArray();
                lMemoryStream.Close();
                lMemoryStream = null;
                lCryptoStream.Close();
                lCryptoStream = null;
                lEncodedData = Convert.ToBase64String(lEncryptedData);
                lEncryptedString = lEncodedData;
                // Base64 output can contain '+', which is replaced with the marker, so "ab+c="
                // becomes "ab~`~`~c=". Decrypt reverses this step.
                return Replace(lEncryptedString.Trim(), "+", "~`~`~");
            }
            catch (Exception)
            {
                // Every failure maps to an empty string. A successful call never returns empty,
                // because the ciphertext is at least 16 bytes, which is 24 Base64 characters.
                return String.Empty;
            }
            finally
            {
                if ((lPasswordDeriveBytes != null))
                {
                    lPasswordDeriveBytes = null;
                }
                if ((lAESKey != null))
                {
                    lAESKey = null;
                }
                if ((lEncryptor != null))
                {
                    lEncryptor = null;
                }
                // The try block nulls each stream after closing it, so these Close calls run only
                // when an exception left a stream open.
                if ((lCryptoStream != null))
                {
                    lCryptoStream.Close();
                    lCryptoStream = null;
                }
                if ((lMemoryStream != null))
                {
                    lMemoryStream.Close();
                    lMemoryStream = null;
                }
            }
        }

        /// <summary>
        /// This Method used for Decrypt the String
        /// </summary>
        /// <param name="pTextToDecrypt"></param>
        /// <returns></returns>
        public static String Decrypt(String pTextToDecrypt)
        {
            String lKey = String.Empty;
            String lSaltValue = String.Empty;
            String lHashProcedure = String.Empty;
            String lPasswordIterations = String.Empty;
            String lStringData = String.Empty;
            String lDecryptedData = String.Empty;
            Int32 lPasswordIteration = 0;
            Int32 lKeySize = 0;
            Int32 lBytesDecrypted = 0;

            PasswordDeriveBytes lPasswordDeriveBytes = default(PasswordDeriveBytes);
            RijndaelManaged lAESKey = default(RijndaelManaged);
            ICryptoTransform lDecryptor = default(ICryptoTransform);
            CryptoStream lCryptoStream = default(CryptoStream);
            MemoryStream lMemoryStream = default(MemoryStream);
            Byte[] lBytesInitializationVector, lSaltData, lEncryptedData, lDerivedPassword, lStringDataArray;

            try
            {
                // The marker is turned back into '+' first. Without this, FromBase64String would
                // reject the '~' and '`' characters and the method would return empty.
                pTextToDecrypt = Replace(pTextToDecrypt.Trim(), "~`~`~", "+");
                lKey = "KEY_PLACEHOLDER";
                lSaltValue = "SALT_PLACEHOLDER";
                lHashProcedure = "SHA1";
                lPasswordIteration = 27;
                lPasswordIterations = "IV_PLACEHOLDER16";
                lKeySize = 256;

                // Convert the salt, encrypted data, and initialization vector to a byte arrays
                lBytesInitializationVector = System.Text.Encoding.ASCII.GetBytes(lPasswordIterations);
                lSaltData = System.Text.Encoding.ASCII.GetBytes(lSaltValue);
                // Text that is not valid Base64 throws FormatException here, and the method
                // returns an empty string.
                lEncryptedData = Convert.FromBase64String(pTextToDecrypt);
                // Create the password and initialization vector from
                lPasswordDeriveBytes = new PasswordDeriveBytes(lKey, lSaltData, lHashProcedure, lPasswordIteration);
                lDerivedPassword = lPasswordDeriveBytes.GetBytes(lKeySize / 8);
                // Create the encryptor and decryptor objects
                lAESKey = new RijndaelManaged();
                lAESKey.Mode = CipherMode.CBC;
                // The key and IV are derived exactly as in Encrypt. With a wrong key, the padding
                // check usually fails during the read below, and that exception is caught.
                lDecryptor = lAESKey.CreateDecryptor(lDerivedPassword, lBytesInitializationVector);
                // Create memory streams to read the string
                lMemoryStream = new MemoryStream(lEncryptedData);
                lCryptoStream = new CryptoStream(lMemoryStream, lDecryptor, CryptoStreamMode.Read);
                // Prepare to receive the decrypted data
                lStringDataArray = new Byte[lEncryptedData.Length];
                // Read the decrypted data from the decrypted file stream and
                // place it in the decrypted byte array
                lBytesDecrypted = lCryptoStream.Read(lStringDataArray, 0, lStringDataArray.Length);
                lMemoryStream.Close();
                lMemoryStream = null;
                lCryptoStream.Close();
                lCryptoStream = null;
                // Only the first lBytesDecrypted bytes are decoded, so the unused zero bytes of
                // the oversized buffer don't turn into characters.
                lDecryptedData = System.Text.Encoding.UTF8.GetString(lStringDataArray, 0, lBytesDecrypted);
                return lDecryptedData;
            }
            catch (Exception lExp)
            {
                string lErrMsg = lExp.ToString();
                lErrMsg = lErrMsg.ToString();
                // As in Encrypt, any failure yields an empty string. An empty plaintext also
                // decrypts to an empty string, so callers can't tell the two apart.
                return String.Empty;
            }
            finally
            {
                if ((lPasswordDeriveBytes != null))
                {
                    lPasswordDeriveBytes = null;
                }
                if ((lAESKey != null))
                {
                    lAESKey = null;
                }
                if ((lDecryptor != null))
                {
                    lDecryptor = null;
                }
                // These Close calls run only on the exception path, since the try block closes and
                // nulls both streams when it succeeds.
                if ((lCryptoStream != null))
                {
                    lCryptoStream.Close();
                    lCryptoStream = null;
                }
                if ((lMemoryStream != null))
                {
                    lMemoryStream.Close();
                    lMemoryStream = null;
                }
            }
        }
    }
}
