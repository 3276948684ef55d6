/*
 * Runs the private folder walk by reflection on a temporary tree of two folders. It checks the
 * third line of each checksum.csv: a name with a comma is quoted, a plain name is not, and the
 * size and SHA-1 follow.
 */
using System;
using System.IO;
using System.Reflection;
using ElveRel.Enums;
using ElveRel.Services;
using Xunit;

namespace ElveRel.Tests
{
    public class HashCalculateServiceTests
    {
        // CalculateFolderHash itself touches WPF's Application, which Mono can't load, so the walk
        // that it starts is called directly.
        [Fact]
        public void FolderWalkWritesAChecksumCsvInEachFolderWithOneColumnForAName()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "a,b.txt"), "abc");
            File.WriteAllText(Path.Combine(dir, "sub", "c.txt"), "abc");
            // The standard SHA-1 digest of the three ASCII bytes "abc", which is the content of
            // both files.
            const string abcSha1 = "a9993e364706816aba3e25717850c26c9cd0d89d";

            try
            {
                typeof(HashCalculateService).GetMethod("HashAndDescendToDir", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(new HashCalculateService(), new object[] { dir, new[] { VeldetoHashAlgorithm.Sha1 } });

                // Index 2 reads the third line, which must be the row of the only file in that
                // folder.
                Assert.Equal($"\"a,b.txt\", 3, {abcSha1}", File.ReadAllLines(Path.Combine(dir, "checksum.csv"))[2]);
                Assert.Equal($"c.txt, 3, {abcSha1}", File.ReadAllLines(Path.Combine(dir, "sub", "checksum.csv"))[2]);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
