/*
 * Starts the application with the setup form, unless the settings load and the SQL connection
 * succeeds, in which case the main form runs instead.
 */
using System;
using System.Windows.Forms;

namespace PelveRix
{
    internal static class Program
    {
        /// <summary>
        ///     Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Form sf = new SetupForm();
            bool b;
            b = !MainStaticObject.ReadSettings();

            if (!b)
            {
                // Tried only after the settings were read; a false result keeps the setup form.
                b = !MainStaticObject.SetSqlConnection();
                if (!b)
                    sf = new MainForm();
            }

            Application.Run(sf);
        }
    }
}
