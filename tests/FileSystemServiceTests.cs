/*
 * Checks that GetFileSize returns a file's length in bytes, 12345 for a 12345-byte file, and
 * throws GetFileSizeException once the file has been deleted.
 */
using System.IO;
using ElveRel.Exceptions;
using ElveRel.Services;
using Xunit;

namespace ElveRel.Tests
{
    public class FileSystemServiceTests
    {
        [Fact]
        public void GetFileSizeGivesTheLengthAndFailsForAMissingFile()
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, new byte[12345]);

            Assert.Equal(12345, new FileSystemService().GetFileSize(path));
            File.Delete(path);
            Assert.Throws<GetFileSizeException>(() => new FileSystemService().GetFileSize(path));
        }
    }
}
