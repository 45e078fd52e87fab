/*
 * Hashes a file's full contents with SHA-256 and returns the digest as lowercase hex.
 */
using System.IO;
using System.Security.Cryptography;

public static class StringExtensions
{
    public static string GetHashSha256OfFile(this string filename)
    {
        return BytesToString(ComputeHashSha256OfFile(filename));
    }

    /// <summary>
    /// Computes the hash SHA256 of file
    /// </summary>
    /// <param name="filename">The filename.</param>
    /// <returns>byte[].</returns>
    private static byte[] ComputeHashSha256OfFile(this string filename)
    {
        using (FileStream stream = System.IO.File.OpenRead(filename))
        {
            var sha = SHA256.Create();
            return sha.ComputeHash(stream);
        }
    }

    private static string BytesToString(this byte[] bytes)
    {
        string result = "";
        foreach (var b in bytes)
        {
            // Each byte becomes two lowercase hex digits, so 10 gives "0a" and a 32-byte digest
            // gives 64 characters.
            result += b.ToString("x2");
        }
        return result;
    }
}
