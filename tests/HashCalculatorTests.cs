/*
 * Tests HashCalculator against reference values. Process must return one hex digest per requested
 * algorithm, in the order requested; SHA digests are compared with .NET's and the GOST digests
 * with fixed strings. A missing file must surface as a HashCalculatorException inside the task's
 * AggregateException. VerifyIntegrity must pass with the stored CRC-32 file and fail once that
 * file is changed. Crc32 must give the standard check value.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using ElveRel.Enums;
using ElveRel.Exceptions;
using ElveRel.Services;
using Xunit;

namespace ElveRel.Tests
{
    public class HashCalculatorTests
    {
        // RFC 6986: message M1 and its hashes, in the byte order that the library gives.
        private const string M1 = "012345678901234567890123456789012345678901234567890123456789012";
        private const string M1GostR256 = "9d151eefd8590b89daa6ba6cb74af9275dd051026bb149a452fd84e5e57b5500";
        private const string M1GostR512 = "1b54d01a4af5b9d5cc3d86d68d285462b19abc2475222f35c085122be4ba1ffa" +
                                          "00ad30f8767b3a82384c6574f024c311e2a481332b08ef7f41797891c1646f48";

        /// <summary>
        /// Writes two lower-case hex digits per byte, so {0x0A, 0xFF} becomes "0aff", the text form
        /// the assertion compares with the library's output.
        /// </summary>
        private static string Hex(byte[] bytes) => string.Concat(bytes.Select(b => b.ToString("x2")));

        [Fact]
        public void ProcessGivesEachAlgorithmsHashInTheOrderAsked()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, M1);
            byte[] bytes = Encoding.ASCII.GetBytes(M1);
            // The algorithms are not in enum order, so the assertion also shows that the results
            // follow the order of the request.
            var algs = new[]
            {
                VeldetoHashAlgorithm.Sha512, VeldetoHashAlgorithm.GostR256, VeldetoHashAlgorithm.Sha1,
                VeldetoHashAlgorithm.GostR512, VeldetoHashAlgorithm.Sha384, VeldetoHashAlgorithm.Sha256
            };

            try
            {
                Assert.Equal(new[]
                {
                    Hex(SHA512.Create().ComputeHash(bytes)), M1GostR256, Hex(SHA1.Create().ComputeHash(bytes)),
                    M1GostR512, Hex(SHA384.Create().ComputeHash(bytes)), Hex(SHA256.Create().ComputeHash(bytes))
                }, new HashCalculator().Process(path, algs).Result);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ProcessOfAMissingFileFailsWithItsStatusAndPath()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

            // Reading Result of a faulted task throws an AggregateException, so the service's own
            // exception is its InnerException.
            var failure = Assert.Throws<AggregateException>(() => new HashCalculator().Process(path, new[] { VeldetoHashAlgorithm.Sha256 }).Result);

            var inner = Assert.IsType<HashCalculatorException>(failure.InnerException);
            Assert.Contains(nameof(Status.FileNotFound), inner.Message);
            Assert.Contains(path, inner.Message);
        }

        [Fact]
        public void VerifyIntegrityComparesTheLibraryWithItsStoredCrc32()
        {
            string crcPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hc_wrapper.dll.crc32");
            string stored = File.ReadAllText(crcPath);
            HashCalculator.Instance().VerifyIntegrity();

            try
            {
                // XOR with 1 flips the lowest bit, so the stored value always changes; for
                // example, 1A2B3C4D becomes 1A2B3C4C. It is then written back as eight hex digits.
                uint other = uint.Parse(stored, NumberStyles.HexNumber) ^ 1;
                File.WriteAllText(crcPath, other.ToString("X8"));
                Assert.Throws<IntegrityCheckFailedException>(() => HashCalculator.Instance().VerifyIntegrity());
            }
            finally
            {
                // Restores the original text even when the assertion fails, so later integrity
                // checks still pass.
                File.WriteAllText(crcPath, stored);
            }
        }

        [Fact]
        public void Crc32GivesTheStandardCheckValue()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "123456789");

            try
            {
                // 0xCBF43926 is the well-known CRC-32 check value for the nine ASCII digits
                // "123456789".
                Assert.Equal(0xCBF43926u, new Crc32().ChecksumFile(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
