/*
 * Holds state shared across screens. ReadSettings fills the five connection settings from
 * key=value lines in a file beside the executable, and SaveSettings writes them back.
 * SetSqlConnection builds and opens the connection from them, so the settings must be read or
 * assigned first, and DALHelper relies on that open connection. SetupForm gives each screen the
 * same borderless, maximized layout.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Symbol.Barcode;

namespace PelveRix
{
    /// <summary>
    /// Общие объекты терминала: настройки соединения, соединение с базой и считыватель
    /// </summary>
    internal static class MainStaticObject
    {
        /// <summary>
        /// Файл настроек рядом с программой
        /// </summary>
        public static readonly string SettingsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PelveRix.settings");

        /// <summary>
        /// Start as empty strings, not null, so the Length checks and concatenations below work
        /// before any file is read.
        /// </summary>
        public static string Server { get; set; } = "";
        public static string Port { get; set; } = "";
        public static string Database { get; set; } = "";
        public static string User { get; set; } = "";
        public static string Password { get; set; } = "";

        /// <summary>
        /// Соединение с базой терминала, через которое работает DALHelper
        /// </summary>
        public static SqlConnection Connection { get; private set; }

        /// <summary>
        /// Считыватель открытого экрана
        /// </summary>
        public static BarcodeReader BarcodeReader { get; set; }

        /// <summary>
        /// Чтение настроек соединения из файла
        /// </summary>
        public static bool ReadSettings()
        {
            try
            {
                foreach (string line in File.ReadAllLines(SettingsPath))
                {
                    // Splits at the first '=' and trims both sides, so 'Password = a=b' gives key
                    // 'Password' and value 'a=b'.
                    int i = line.IndexOf('=');
                    // Lines without '=' are skipped, unknown keys fall through the switch, and a
                    // repeated key keeps its last value.
                    if (i < 0) continue;
                    string value = line.Substring(i + 1).Trim();
                    switch (line.Substring(0, i).Trim())
                    {
                        case "Server": Server = value; break;
                        case "Port": Port = value; break;
                        case "Database": Database = value; break;
                        case "User": User = value; break;
                        case "Password": Password = value; break;
                    }
                }
                // Success needs only Server and Database. Keys missing from the file leave their
                // properties as they were.
                return Server.Length != 0 && Database.Length != 0;
            }
            catch (Exception)
            {
                // A missing or unreadable file fails inside ReadAllLines, before any property is
                // assigned, and gives false.
                return false;
            }
        }

        /// <summary>
        /// Запись настроек соединения в файл
        /// </summary>
        public static void SaveSettings()
        {
            File.WriteAllLines(SettingsPath, new[]
            {
                "Server=" + Server, "Port=" + Port, "Database=" + Database, "User=" + User, "Password=" + Password
            });
        }

        /// <summary>
        /// Открытие соединения с базой по настройкам
        /// </summary>
        public static bool SetSqlConnection()
        {
            // Port is joined with a comma, so Server 'db' with Port '1433' gives DataSource
            // 'db,1433', and an empty port gives just 'db'. The timeout is 5 seconds.
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = Port.Length == 0 ? Server : Server + "," + Port,
                InitialCatalog = Database,
                UserID = User,
                Password = Password,
                ConnectTimeout = 5
            };
            try
            {
                var connection = new SqlConnection(builder.ConnectionString);
                connection.Open();
                // The old connection is disposed only after the new one opens, so a failed attempt
                // keeps the previous one.
                if (Connection != null) Connection.Dispose();
                Connection = connection;
                return true;
            }
            catch (Exception)
            {
                // Any failure, such as unreachable server or bad login, gives false and leaves
                // Connection unchanged.
                return false;
            }
        }

        /// <summary>
        /// Общая настройка окна терминала: экран целиком, как на терминале
        /// </summary>
        public static void SetupForm(Form form)
        {
            form.FormBorderStyle = FormBorderStyle.None;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = Point.Empty;
            form.WindowState = FormWindowState.Maximized;
        }
    }
}
