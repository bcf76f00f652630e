/*
 * The first screen lets the user edit the connection settings kept in MainStaticObject. The fields
 * are filled from the settings file when the form loads. Enter saves the settings to the file and
 * then tries to connect. When both succeed, the form hides, runs MainForm modally, and closes once
 * MainForm returns. Either failure shows a message and leaves the user here to correct the fields.
 * Escape closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelveRix
{
    /// <summary>
    /// Настройка соединения с базой терминала
    /// </summary>
    public class SetupForm : Form
    {
        private readonly TextBox textBoxServer = new TextBox();
        private readonly TextBox textBoxPort = new TextBox();
        private readonly TextBox textBoxDatabase = new TextBox();
        private readonly TextBox textBoxUser = new TextBox();
        private readonly TextBox textBoxPassword = new TextBox();

        public SetupForm()
        {
            AddLabel("[ESC] - ВЫХОД", 3, Color.FromArgb(0, 0, 192));
            AddLabel("Настройка соединения", 27, Color.Black);
            // Each field places its caption at the given top and its box 16 pixels lower, in
            // 36-pixel steps, so Server's caption at 52 has its box at 68.
            AddField("Сервер", textBoxServer, 52);
            AddField("Порт", textBoxPort, 88);
            AddField("База данных", textBoxDatabase, 124);
            AddField("Пользователь", textBoxUser, 160);
            AddField("Пароль", textBoxPassword, 196);
            // Masked on screen only; SaveSettings writes the password to the settings file as
            // typed.
            textBoxPassword.PasswordChar = '*';
            AddLabel("[ENTER] - СОХРАНИТЬ", 302, Color.FromArgb(0, 0, 192));
            BackColor = Color.LightGray;
            ClientSize = new Size(240, 320);
            KeyPreview = true;
            Text = "Parts Terminal";
            Load += SetupFormLoad;
            KeyDown += SetupFormKeyDown;
            MainStaticObject.SetupForm(this);
        }

        private void AddLabel(string text, int top, Color color)
        {
            Controls.Add(new Label
            {
                Font = new Font("Tahoma", 8F, FontStyle.Bold),
                ForeColor = color,
                Location = new Point(3, top),
                Size = new Size(234, 18),
                Text = text
            });
        }

        private void AddField(string caption, TextBox textBox, int top)
        {
            AddLabel(caption, top, Color.Black);
            textBox.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            textBox.Location = new Point(3, top + 16);
            textBox.Size = new Size(234, 20);
            Controls.Add(textBox);
        }

        /// <summary>
        /// Загрузка формы: поля заполняются из файла настроек
        /// </summary>
        private void SetupFormLoad(object sender, EventArgs e)
        {
            // The result is ignored. With no file or missing keys, the boxes show what
            // MainStaticObject already holds, which is empty strings at first.
            MainStaticObject.ReadSettings();
            textBoxServer.Text = MainStaticObject.Server;
            textBoxPort.Text = MainStaticObject.Port;
            textBoxDatabase.Text = MainStaticObject.Database;
            textBoxUser.Text = MainStaticObject.User;
            textBoxPassword.Text = MainStaticObject.Password;
        }

        private void SetupFormKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
            if (e.KeyCode != Keys.Enter) return;
            e.Handled = true;
            MainStaticObject.Server = textBoxServer.Text.Trim();
            MainStaticObject.Port = textBoxPort.Text.Trim();
            MainStaticObject.Database = textBoxDatabase.Text.Trim();
            MainStaticObject.User = textBoxUser.Text.Trim();
            // Only the password is left untrimmed here, though ReadSettings trims it when the file
            // is read back.
            MainStaticObject.Password = textBoxPassword.Text;
            try
            {
                // Saving comes before connecting, so the settings are kept even when the server
                // cannot be reached.
                MainStaticObject.SaveSettings();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка записи настроек: " + ex.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            if (!MainStaticObject.SetSqlConnection())
            {
                MessageBox.Show("Нет соединения с сервером.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            // MainForm runs modally while this form is hidden, and once MainForm returns, Close
            // ends this screen too.
            Hide();
            new MainForm().ShowDialog();
            Close();
        }
    }
}
