/*
 * Checks the program's start: reading the settings, connecting to the server, and the setup
 * screen, which saves the port and opens the main screen once the server answers.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PelveRix.Tests
{
    public class StartTests
    {
        [Fact]
        public void SettingsThatCantBeReadAndAServerThatIsntThereFailTheStart()
        {
            // Moving the settings file away makes ReadSettings return false, and the finally block
            // puts it back even when the assertion fails.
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
            // No server listens on port 1, so SetSqlConnection returns false; Ui.Connect sets the
            // port again at every Ui.Run.
            MainStaticObject.Port = "1";
            Assert.False(MainStaticObject.SetSqlConnection());
        }

        [Fact]
        public void SetupScreenSavesTheSettingsAndOpensTheMainScreenOnceTheServerAnswers()
        {
            // The settings file's text is kept here and written back afterwards, because the setup
            // screen writes the port into it.
            string settings = File.ReadAllText(MainStaticObject.SettingsPath);
            try
            {
                Ui.Run(() =>
                {
                    string port = MainStaticObject.Port;
                    var form = Ui.Open(new SetupForm());
                    var portBox = Ui.Field<TextBox>(form, "textBoxPort");
                    Assert.Equal("14330", portBox.Text);
                    portBox.Text = "1";
                    Ui.WhenMessage("Нет соединения с сервером.");
                    Ui.Press(form, Keys.Enter);
                    Assert.True(form.Visible);

                    portBox.Text = port;
                    Ui.WhenModal(main => Ui.Press(Assert.IsType<MainForm>(main), Keys.Escape));
                    Ui.Press(form, Keys.Enter);
                    Assert.False(form.Visible);
                    Assert.Contains("Port=" + port, File.ReadAllText(MainStaticObject.SettingsPath));
                });
            }
            finally
            {
                File.WriteAllText(MainStaticObject.SettingsPath, settings);
            }
        }
    }
}
