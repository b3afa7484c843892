/*
 * Writes 45 to a fresh temporary settings file and reads it back; because the default 30 differs,
 * a read that misses the value fails.
 */
using System.IO;
using SeltaTro.Utility;
using Xunit;

namespace SeltaTro.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void WrittenValuesReadBack()
        {
            LocalSettings.FileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".config");
            LocalSettings.WriteInt("Keyboard", "TimeOut", 45);
            Assert.Equal(45, LocalSettings.ReadInt("Keyboard", "TimeOut", 30));
        }
    }
}
