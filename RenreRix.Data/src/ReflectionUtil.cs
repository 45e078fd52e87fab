using System.IO;
using System.Reflection;

public static class ReflectionUtil
{
    public static string GetEmbeddedResourceFromResourcesAsString(this string fileName)
    {
        // The resource name is the fixed "RenreRix.Data.Resources." prefix plus the file name; a
        // name that does not match exactly gives a null stream.
        using (Stream resFileStream = typeof(ReflectionUtil).GetTypeInfo().Assembly.GetManifestResourceStream("RenreRix.Data.Resources." + fileName))
        {
            using (StreamReader myStreamReader = new StreamReader(resFileStream))
            {
                return myStreamReader.ReadToEnd();
            }
        }
    }

    public static Stream GetEmbeddedResourceFromResourcesAsStream(this string fileName)
    {
        using (Stream resFileStream = typeof(ReflectionUtil).GetTypeInfo().Assembly.GetManifestResourceStream("RenreRix.Data.Resources." + fileName))
        {
            // The resource is copied into memory so the returned stream stays readable after the
            // manifest stream is disposed.
            var memStream = new MemoryStream();
            resFileStream.CopyTo(memStream);
            memStream.Position = 0;

            memStream.Seek(0, SeekOrigin.Begin);

            return memStream;
        }
    }
}
