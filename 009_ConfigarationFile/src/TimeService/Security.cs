using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TimeService
{
    /// <summary>
    /// Symmetric encryption of short strings into base64 text, with Decrypt as the exact inverse of
    /// Encrypt.
    /// </summary>
    public class Security
    {

        /// <summary>
        /// All three arguments are trimmed first, so spaces around the search or replacement text
        /// are ignored. A null argument throws NullReferenceException.
        /// </summary>
        public static string Replace(string pOriginalString
                                    , string pSearchString
                                    , string pReplaceString
                                     )
		{
			return pOriginalString.ToString().Trim().Replace(pSearchString.ToString().Trim()
															, pReplaceString.ToString().Trim()
															 );
		}//Replace().

        /// <summary>
        /// Returns "" on any failure. An empty input still encrypts to one padding block, so a
        /// successful result is never empty.
        /// </summary>
        public static string Encrypt(string pTextToEncrypt)
		{
			var lstrPassPhrase = "";//Can be any string.
            var lstrSaltValue = "";//Can be any string.
            var lstrHashAlgorithm = "";//Can be "MD5" or "SHA1".
            var lintPasswordIterations = 0;//Can be any number.
            var lstrInitVector = ""; //16 bytes long.
            int lintKeySize = 0;//Can be 128,192, or 256
            byte[] larrInitVectorBytes;
            byte[] larrSaltValueBytes;
            byte[] larrPlainTextBytes;
            byte[] larrKeyBytes;
            byte[] larrCipherTextBytes;
            string lstrCipherText = "";
            PasswordDeriveBytes lobjPasswordDeriveBytes = null;
            RijndaelManaged lobjRijndaelManaged = null;
            ICryptoTransform lobjICryptoTransform = null;
            CryptoStream lobjCryptoStream = null;
            MemoryStream lobjMemoryStream = null;
            try
            {
				// These six values must stay identical to the ones in Decrypt. Changing any of
				// them makes all text encrypted earlier undecryptable, and Decrypt then returns
				// "".
				lstrPassPhrase = "PASSPHRASE_PLACEHOLDER";
                lstrSaltValue = "SALT_PLACEHOLDER";
                lstrHashAlgorithm = "SHA1";
                lintPasswordIterations = 27;
                // The IV must be 16 ASCII bytes to match the default 128-bit block size. Any other
                // length makes CreateEncryptor throw, so Encrypt returns "".
                lstrInitVector = "IV_PLACEHOLDER16";
                lintKeySize = 256;

                larrInitVectorBytes = Encoding.ASCII.GetBytes(lstrInitVector);
                larrSaltValueBytes = Encoding.ASCII.GetBytes(lstrSaltValue);
                larrPlainTextBytes = Encoding.UTF8.GetBytes(pTextToEncrypt);
                //Now, we generate key

                lobjPasswordDeriveBytes = new PasswordDeriveBytes(lstrPassPhrase, larrSaltValueBytes, lstrHashAlgorithm, lintPasswordIterations);
                // 256 / 8 = 32 key bytes, which selects AES-256-sized keys for the Rijndael
                // object.
                larrKeyBytes = lobjPasswordDeriveBytes.GetBytes(lintKeySize / 8);
                //Create uninitialized Rijndael encryption object.
                lobjRijndaelManaged = new RijndaelManaged();
                lobjRijndaelManaged.Mode = CipherMode.CBC;
                //It is reasonable to set encryption mode to Cipher Block
                //Chaining (CBC). Use default options for other symmetric key
                //parameters (key size, padding mode, and block size).


                //Generate encryptor from the existing key and inititialization bit

                lobjICryptoTransform = lobjRijndaelManaged.CreateEncryptor(larrKeyBytes
                                                                        , larrInitVectorBytes
                                                                         );
                //Define memory stream which will be used to hold encrypted data.
                lobjMemoryStream = new MemoryStream();
                //Define Cryptographic Stream object and append data to the Memory Stream using the Cryptographic Stream
                lobjCryptoStream = new CryptoStream((Stream)lobjMemoryStream
                                                   , lobjICryptoTransform
                                                   , CryptoStreamMode.Write
                                                    );

                // The input is not trimmed here, unlike the Replace step, so leading and trailing
                // spaces survive the round trip.
                lobjCryptoStream.Write(larrPlainTextBytes, 0, larrPlainTextBytes.Length);
                //End the Crypto data stream and make it so that no more data will be appended to the stream
                lobjCryptoStream.FlushFinalBlock();
                //Convert encrypted data from memory stream to a byte array
                larrCipherTextBytes = lobjMemoryStream.ToArray();
                //Close both memory stream and cryptographic streams
                if (lobjMemoryStream != null)
                {
                    // ToArray was already taken after FlushFinalBlock, so the padded last block is
                    // in the result before either stream is closed.
                    lobjMemoryStream.Close();
                    lobjMemoryStream = null;
                }
                if (lobjCryptoStream != null)
                {
                    lobjCryptoStream.Close();
                    lobjCryptoStream = null;
                }

                //Convert encrypted byte array to base64 text value
                lstrCipherText = Convert.ToBase64String(larrCipherTextBytes);
                // Only "+" is swapped out of the base64 text; "/" and "=" are kept. Decrypt relies
                // on this exact "~`~`~" token to restore the "+".
                return Replace(lstrCipherText.Trim()
                                , "+"
                                , "~`~`~"
                                );
			}//try().
            catch (Exception)
            {
                // Any exception, including a null input, becomes an empty result instead of
                // propagating.
                return String.Empty;

            }//catch.
            finally
            {
                // The streams are still open here only when an exception skipped the closes in the
                // try block.
                if (lobjPasswordDeriveBytes != null)
                {
                    lobjPasswordDeriveBytes = null;
                }
                if (lobjRijndaelManaged != null)
                {
                    lobjRijndaelManaged = null;
                }
                if (lobjICryptoTransform != null)
                {
                    lobjICryptoTransform = null;
                }
                if (lobjCryptoStream != null)
                {
                    lobjCryptoStream.Close();
                    lobjCryptoStream = null;
                }
                if (lobjMemoryStream != null)
                {
                    lobjMemoryStream.Close();
                    lobjMemoryStream = null;
                }
            }//Finally.


        }//Encrypt().

        /// <summary>
        /// Returns "" both when decryption fails and when the original text was empty; callers
        /// cannot tell the two apart.
        /// </summary>
        public static string Decrypt(string pTextToDecrypt)
        {
            var lstrPassPhrase     = String.Empty;//Can be any string.
            var lstrSaltValue      = String.Empty;//Can be any string.
            var lstrHashAlgorithm  = String.Empty;//Can be MD5 or SHA1.
            string lstrInitVector  = String.Empty;
            string lstrPlainText   = String.Empty;
            
            int lintPasswordIterations;//Can be any number, but must macth the same value that is used to encrypt the data;
            //Has to be a value of 128, 192 or 256.  Must match the same value that is used to encrypt the data.
            int lintKeySize;
            int lintDecryptedByteCount;

            byte[]                larrInitVectorBytes;
            byte[]                larrSaltValueBytes;
            byte[]                larrKeyBytes;
            byte[]                larrPlainTextBytes;
            byte[]                larrCipherTextBytes;
            PasswordDeriveBytes   lobjPasswordDeriveBytes = null;
            RijndaelManaged       lobjRijndaelManaged     = null;
            ICryptoTransform      lobjICryptoTransform    = null;
            CryptoStream          lobjCryptoStream        = null;
            MemoryStream          lobjMemoryStream        = null;

            try
            {
                //The encrypted text carries "~`~`~" in place of "+", so restore the "+" before decoding base64.
                pTextToDecrypt = Replace(pTextToDecrypt.Trim()
                                        , "~`~`~"
                                        , "+"
                                         );

                // These values must match Encrypt exactly, or the derived key differs and
                // decryption fails with "".
                lstrPassPhrase = "PASSPHRASE_PLACEHOLDER";
                lstrSaltValue = "SALT_PLACEHOLDER";
                lstrHashAlgorithm = "SHA1";
                lintPasswordIterations = 27;
                lstrInitVector = "IV_PLACEHOLDER16";
                lintKeySize = 256;

                larrInitVectorBytes = Encoding.ASCII.GetBytes(lstrInitVector);
                larrSaltValueBytes = Encoding.ASCII.GetBytes(lstrSaltValue);
                // This throws FormatException for text that is not valid base64 after the token is
                // restored, and Decrypt then returns "".
                larrCipherTextBytes = Convert.FromBase64String(pTextToDecrypt);
                lobjPasswordDeriveBytes = new PasswordDeriveBytes(lstrPassPhrase
                                                                , larrSaltValueBytes
                                                                , lstrHashAlgorithm
                                                                , lintPasswordIterations
                                                                 );

                // PasswordDeriveBytes with the same passphrase, salt, hash and iteration count
                // yields the same 32 bytes that Encrypt used.
                larrKeyBytes = lobjPasswordDeriveBytes.GetBytes(lintKeySize / 8);
                //Create uninitialized Rijndael encryption object.
                lobjRijndaelManaged = new RijndaelManaged();
                lobjRijndaelManaged.Mode = CipherMode.CBC;
                //It is reasonable to set encryption mode to Cipher Block

                //Chaining (CBC). Use default options for other
                //symmetric key parameters (key size, padding mode, and block size).

                //Generate decryptor from the existing key and inititialization bit
                lobjICryptoTransform = lobjRijndaelManaged.CreateDecryptor(larrKeyBytes
                                                                         , larrInitVectorBytes
                                                                          );
                //Define memory stream which holds the encrypted data.
                lobjMemoryStream = new MemoryStream(larrCipherTextBytes);

                //Define Cryptographic Stream object that reads from the Memory Stream
                lobjCryptoStream = new CryptoStream((Stream)lobjMemoryStream
                                                   , lobjICryptoTransform
                                                   , CryptoStreamMode.Read
                                                    );
                //Define buffer which will hold the decrypted data.
                larrPlainTextBytes = new byte[larrCipherTextBytes.Length];

                // The buffer is as long as the ciphertext, and the plaintext is never longer than
                // that because padding only adds bytes. Only the count returned here is decoded.
                // For example, 5 plaintext bytes give 16 ciphertext bytes, and Read reports 5.
                lintDecryptedByteCount = lobjCryptoStream.Read(larrPlainTextBytes
                                                              , 0
                                                              , larrPlainTextBytes.Length
                                                               );
                //Close both the Stream objects.
                if (lobjMemoryStream != null)
                {
                    lobjMemoryStream.Close();
                    lobjMemoryStream = null;
                }
                if (lobjCryptoStream != null)
                {
                    lobjCryptoStream.Close();
                    lobjCryptoStream = null;
                }
                //Get decrypted bytes.
                lstrPlainText = Encoding.UTF8.GetString(larrPlainTextBytes
                                                       , 0
                                                       , lintDecryptedByteCount
                                                        );

                return lstrPlainText;


            }//try().
            catch(Exception pexc)
            {
                string lstrException;
                {
                    lstrException = pexc.ToString();
                }
                lstrException=lstrException.ToString();
                // Decrypt never throws from this path; every failure, including a null argument or
                // a wrong key, yields "".
                return String.Empty;
            }//catch.
            finally
            {
                if (lobjPasswordDeriveBytes != null)
                {
                    lobjPasswordDeriveBytes = null;
                }
                if (lobjRijndaelManaged != null)
                {
                    lobjRijndaelManaged = null;
                }
                if (lobjICryptoTransform != null)
                {
                    lobjICryptoTransform = null;
                }
                if (lobjCryptoStream != null)
                {
                    // Only a failed read leaves the stream open here; closing it would transform
                    // the final block again and throw out of Decrypt instead of returning "".
                    lobjCryptoStream = null;
                }
                if (lobjMemoryStream != null)
                {
                    lobjMemoryStream.Close();
                    lobjMemoryStream = null;
                }
            }//Finally.
        }//Decrypt().





    }//Class
}//TimeService.
