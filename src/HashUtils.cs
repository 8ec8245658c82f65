/*
 * Computes MD5, CRC32 and SHA-1 digests of a file on disk and returns them as lowercase hex with
 * no separators. Each method opens the file read-only, hashes the whole stream, and returns an
 * empty string if the file does not exist.
 */
using System.IO;
using System.Text;
using System.Security.Cryptography;

public sealed class HashUtils
{
    public static string MD5(string fileName)
    {
        string md5 = string.Empty;

        // A missing file gives an empty string rather than an exception; a file that exists but
        // cannot be opened still throws.
        if (File.Exists(fileName))
        {
            using (FileStream fs = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                MD5 mOBJMd5 = System.Security.Cryptography.MD5.Create();
                byte[] fileMd5Bytes = mOBJMd5.ComputeHash(fs);
                mOBJMd5.Clear();

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < fileMd5Bytes.Length; i++)
                {
                    // x2 keeps two digits per byte, so 0x0A becomes "0a", and MD5's 16 bytes give
                    // 32 characters.
                    sb.Append(fileMd5Bytes[i].ToString("x2"));
                }
                md5 = sb.ToString();
            }

        }

        return md5;
    }

    public static string CRC32(string fileName)
    {
        string crc32 = string.Empty;
        if (File.Exists(fileName))
        {
            using (FileStream fs = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                Crc32 mOBJCrc32 = new Crc32();
                // Crc32 is driven through the same ComputeHash and Clear calls as the built-in
                // algorithms.
                byte[] fileCrc32Bytes = mOBJCrc32.ComputeHash(fs);
                mOBJCrc32.Clear();

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < fileCrc32Bytes.Length; i++)
                {
                    sb.Append(fileCrc32Bytes[i].ToString("x2"));
                }
                crc32 = sb.ToString();
            }
        }

        return crc32;
    }

    public static string SHA1(string fileName)
    {
        string sha1 = string.Empty;
        if (File.Exists(fileName))
        {
            using (FileStream fs = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                SHA1 sh = System.Security.Cryptography.SHA1.Create();
                byte[] fileSha1Bytes = sh.ComputeHash(fs);
                sh.Clear();

                StringBuilder sb = new StringBuilder();
                for(int i = 0; i < fileSha1Bytes.Length; i++)
                {
                    // SHA-1's 20 bytes give 40 hex characters.
                    sb.Append(fileSha1Bytes[i].ToString("x2"));
                }
                sha1 = sb.ToString();
            }
        }

        return sha1;
    }
}
