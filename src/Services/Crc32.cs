using System;
using System.IO;

namespace ElveRel.Services
{
    /// <summary>
    /// Table-driven CRC-32, used to check the native library file against its stored checksum.
    /// </summary>
    public class Crc32
    {
        /// <summary>
        /// The computed CRC-32 table that can be used to compute CRC-32's over byte arrays or streams
        /// </summary>
        private readonly UInt32[] table;

        /// <summary>
        /// Allocates the CRC32 class and pre-computes the CRC-32 table
        /// </summary>
        public Crc32()
        {
            // Reflected CRC-32 polynomial. Bits are processed least significant first, hence the
            // right shifts.
            UInt32 poly = 0xedb88320u;
            table = new UInt32[256];

            for (UInt32 i = 0; i < 256; i++)
            {
                UInt32 temp = i;
                for (int j = 8; j > 0; j--)
                {
                    if ((temp & 1) == 1)
                    {
                        temp = (temp >> 1) ^ poly;
                    }
                    else
                    {
                        temp >>= 1;
                    }
                }
                table[i] = temp;
            }
        }

        /// <summary>
        /// Computes the CRC-32 checksum of the file at the given path
        /// </summary>
        public UInt32 ChecksumFile(string path)
        {
            // The register starts at all ones and is inverted on return, as standard CRC-32 does.
            // Changing either step gives checksums that no longer match the stored values.
            UInt32 crc = 0xffffffff;

            using (FileStream fs = File.OpenRead(path))
            {
                byte[] buffer = new byte[4096];
                int bytesRead = 0;
                while ((bytesRead = fs.Read(buffer, 0, buffer.Length)) > 0)
                {
                    crc = ChecksumInternal(crc, buffer, bytesRead);
                }
            }

            return ~crc;
        }
        
        private UInt32 ChecksumInternal(UInt32 crc, byte[] bytes, int len)
        {
            for (int i = 0; i < len; ++i)
            {
                // The low byte of the register combined with the input byte selects the table
                // entry.
                byte b = (byte)((crc & 0xff ^ bytes[i]) & 0xff);
                crc = (crc >> 8) ^ table[b];
            }
            return crc;
        }
    }
}
