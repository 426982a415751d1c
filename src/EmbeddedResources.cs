using System.IO;

namespace MBOXConverterWizard.Properties
{
}

namespace EmbeddedResources
{
    /// <summary>The standard CRC-32 of the ZIP format (reflected polynomial 0xEDB88320).</summary>
    internal static class Crc32
    {
        public static uint Compute(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }
    }

    /// <summary>
    /// The program's hidden strings. They stay hidden in this build: every lookup gives an empty
    /// string.
    /// </summary>
    internal static class StringLookup
    {
        public static string Get(int id)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Reads the program's hidden resources. They stay hidden in this build: the stream's bytes are
    /// returned as they are and the key is not used.
    /// </summary>
    internal static class ByteStreamHelper
    {
        public static byte[] ReadBytes(long key, Stream stream)
        {
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }
    }
}
