/*
 * Stores an XML settings string as a Deflate-compressed UTF-8 file under the user's roaming
 * application-data folder, and reads it back into an XmlDocument. SaveSettingsCopy creates the
 * target folder if needed and writes the Compress output. LoadXmlDocument reads the bytes and
 * first tries Decompress alone. If that or parsing fails, it tries Decrypt followed by Decompress.
 * Encrypt and Decrypt share one DES key and IV derived by FoldBytes from the UTF-8 product name,
 * so the product name decides which encrypted files can be read. Both public methods catch every
 * exception instead of passing it to the caller.
 */
using System;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace App.Layout
{
    internal class SettingsFile
    {
        /// <summary>
        /// The folder check runs first because File.WriteAllBytes does not create missing
        /// directories. Any exception, such as an I/O or permission error, is caught and ignored,
        /// so the caller cannot tell whether the write happened.
        /// </summary>
        internal static void SaveSettingsCopy(string xml)
        {
            try
            {
                if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), TextDecoder.Decode(new byte[]
                {
                    195, 0, 194, 0, 198, 0, 252, 0, 216, 0, 197, 0, 145, 0, 231, 0,
                    215, 0, 212, 0, 215, 0, 212, 0, 245, 0
                }))))
                {
                    Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), TextDecoder.Decode(new byte[]
                    {
                        195, 0, 194, 0, 198,
                        0, 252, 0, 216, 0, 197, 0, 145, 0, 231, 0, 215, 0, 212, 0, 215, 0, 212, 0,
                        245, 0
                    })));
                }
                // The XML text is encoded as UTF-8 before compression, matching the UTF-8 decoding
                // in LoadXmlDocument. The file is written compressed but not encrypted, and an
                // existing file is overwritten.
                File.WriteAllBytes(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), TextDecoder.Decode(new byte[]
                {
                    214, 0, 194, 0, 215,
                    0, 252, 0, 222, 0, 197, 0, 237, 0, 231, 0, 212, 0, 198, 0, 212, 0, 216, 0,
                    195, 0, 145, 0, 210, 0, 215, 0, 223, 0, 215, 0, 216, 0, 245, 0
                })), SettingsFile.Compress(System.Text.Encoding.UTF8.GetBytes(xml)));
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns an empty XmlDocument with no DocumentElement when the file is missing,
        /// unreadable or in neither accepted format, so callers must check for a root before
        /// reading settings. An empty path selects the default file that SaveSettingsCopy writes. A
        /// null path makes ReadAllBytes throw and likewise yields the empty document.
        /// </summary>
        internal static XmlDocument LoadXmlDocument(string path)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched
            // during parsing.
            xmlDocument.XmlResolver = null;
            byte[] array = null;
            try
            {
                if (path == "")
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), TextDecoder.Decode(new byte[]
                    {
                        214, 0, 194, 0, 215,
                        0, 252, 0, 222, 0, 197, 0, 237, 0, 231, 0, 212, 0, 198, 0, 212, 0, 216, 0,
                        195, 0, 145, 0, 210, 0, 215, 0, 223, 0, 215, 0, 216, 0, 245, 0
                    }));
                }
                array = File.ReadAllBytes(path);
                try
                {
                    // The first attempt expects plain compressed data as written by
                    // SaveSettingsCopy. Invalid Deflate data or malformed XML throws here and
                    // falls through to the decrypting attempt.
                    xmlDocument.LoadXml(System.Text.Encoding.UTF8.GetString(SettingsFile.Decompress(array)));
                }
                catch
                {
                    // The second attempt handles files that were encrypted after compression,
                    // undoing both steps in reverse order. If this also throws, the outer catch
                    // returns the document as it stands.
                    xmlDocument.LoadXml(System.Text.Encoding.UTF8.GetString(SettingsFile.Decompress(SettingsFile.Decrypt(array))));
                }
            }
            catch
            {
            }
            return xmlDocument;
        }
        private static byte[] Compress(byte[] data)
        {
            MemoryStream memoryStream = new MemoryStream();
            System.IO.Compression.DeflateStream deflateStream = new System.IO.Compression.DeflateStream(memoryStream, System.IO.Compression.CompressionMode.Compress);
            deflateStream.Write(data, 0, data.Length);
            // Closing the DeflateStream flushes the final compressed block into memoryStream.
            // Calling ToArray before this point would return truncated data.
            deflateStream.Close();
            deflateStream.Dispose();

            byte[] array = memoryStream.ToArray();
            memoryStream.Close();
            memoryStream.Dispose();

            return array;
        }
        /// <summary>
        /// Encrypts with DES in the provider's default mode and padding. Key and IV both come from
        /// FoldBytes on the product name, and DES uses 8 bytes for each, so the key and IV end up
        /// identical.
        /// </summary>
        private static byte[] Encrypt(byte[] data)
        {
            System.Security.Cryptography.DESCryptoServiceProvider dESCryptoServiceProvider = new System.Security.Cryptography.DESCryptoServiceProvider();
            MemoryStream memoryStream = new MemoryStream();
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(Application.ProductName);
            dESCryptoServiceProvider.Key = SettingsFile.FoldBytes(bytes, dESCryptoServiceProvider.Key.Length);
            dESCryptoServiceProvider.IV = SettingsFile.FoldBytes(bytes, dESCryptoServiceProvider.IV.Length);
            System.Security.Cryptography.ICryptoTransform transform = dESCryptoServiceProvider.CreateEncryptor();
            System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(memoryStream, transform, System.Security.Cryptography.CryptoStreamMode.Write);
            cryptoStream.Write(data, 0, data.Length);
            // Close writes the final padded block, so the array is read only after it.
            cryptoStream.Close();
            byte[] array = memoryStream.ToArray();
            memoryStream.Close();
            cryptoStream.Dispose();
            memoryStream.Dispose();
            return array;
        }
        /// <summary>
        /// Inflates in 1024-byte chunks until Read returns 0, so output of any size is collected
        /// whatever the input length.
        /// </summary>
        private static byte[] Decompress(byte[] data)
        {
            byte[] result = null;
            MemoryStream memoryStream = new MemoryStream(data);
            System.IO.Compression.DeflateStream deflateStream = new System.IO.Compression.DeflateStream(memoryStream, System.IO.Compression.CompressionMode.Decompress);
            MemoryStream output = new MemoryStream();
            byte[] array = new byte[1024];
            int count;
            while ((count = deflateStream.Read(array, 0, array.Length)) > 0)
            {
                output.Write(array, 0, count);
            }
            deflateStream.Close();
            deflateStream.Dispose();

            result = output.ToArray();
            output.Close();
            output.Dispose();
            memoryStream.Dispose();
            return result;

        }
        /// <summary>
        /// Mirrors Encrypt with the same key and IV, so it restores only data encrypted under the
        /// same product name. A wrong key or damaged input usually fails on padding and throws, and
        /// LoadXmlDocument catches that.
        /// </summary>
        private static byte[] Decrypt(byte[] data)
        {
            byte[] result = null;
            System.Security.Cryptography.DESCryptoServiceProvider dESCryptoServiceProvider = new System.Security.Cryptography.DESCryptoServiceProvider();
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(Application.ProductName);
            dESCryptoServiceProvider.Key = SettingsFile.FoldBytes(bytes, dESCryptoServiceProvider.Key.Length);
            dESCryptoServiceProvider.IV = SettingsFile.FoldBytes(bytes, dESCryptoServiceProvider.IV.Length);
            System.Security.Cryptography.ICryptoTransform transform = dESCryptoServiceProvider.CreateDecryptor();
            MemoryStream memoryStream = new MemoryStream(data);
            System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(memoryStream, transform, System.Security.Cryptography.CryptoStreamMode.Read);
            MemoryStream output = new MemoryStream();
            byte[] array = new byte[1024];
            int count;
            while ((count = cryptoStream.Read(array, 0, array.Length)) > 0)
            {
                output.Write(array, 0, count);
            }
            cryptoStream.Close();
            memoryStream.Close();
            cryptoStream.Dispose();
            memoryStream.Dispose();
            result = output.ToArray();
            output.Close();
            output.Dispose();
            return result;
        }
        /// <summary>
        /// Turns source into exactly length bytes. Input no longer than length is copied and padded
        /// with zero bytes. Longer input wraps around and XORs each extra byte into the earlier
        /// positions. Example with length 8 and source bytes 1 to 10: positions 0 to 7 first hold 1
        /// to 8, then 9 is XORed into position 0 giving 8 and 10 into position 1 giving 8, so the
        /// result is 8, 8, 3, 4, 5, 6, 7, 8.
        /// </summary>
        private static byte[] FoldBytes(byte[] source, int length)
        {
            byte[] array = new byte[length];
            if (source.Length <= length)
            {
                for (int i = 0; i < source.Length; i++)
                {
                    array[i] = source[i];
                }
            }
            else
            {
                int position = 0;
                for (int j = 0; j < source.Length; j++)
                {
                    // The array starts as zeros, so the first pass over each position simply
                    // stores the byte. Resetting position to 0 keeps the index inside the array.
                    array[position++] ^= source[j];
                    if (position >= array.Length)
                    {
                        position = 0;
                    }
                }
            }
            return array;
        }
    }
}
