using System.IO;
using Xunit;

namespace PelveRix.Tests
{
    public class StartTests
    {
        [Fact]
        public void SettingsThatCantBeReadAndAServerThatIsntThereFailTheStart()
        {
            string moved = MainStaticObject.SettingsPath + ".moved";
            File.Move(MainStaticObject.SettingsPath, moved);
            try
            {
                Assert.False(MainStaticObject.ReadSettings());
            }
            finally
            {
                File.Move(moved, MainStaticObject.SettingsPath);
            }
            Assert.True(MainStaticObject.ReadSettings());
            MainStaticObject.Port = "1";
            Assert.False(MainStaticObject.SetSqlConnection());
        }
    }
}
