using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SqlServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelveRix.Tests
{
    /// <summary>
    /// Runs the program's screens in a test: the SQL Server stand-in with fresh seed data,
    /// MainStaticObject connected to it, scans fed to the scanner stand-in through standard input,
    /// keys sent to the forms' handlers, and modal dialogs answered in order by a timer.
    /// </summary>
    internal static class Ui
    {
        private static readonly LineReader Scanner = new LineReader();
        private static readonly Queue<Action<Form>> Answers = new Queue<Action<Form>>();
        private static readonly HashSet<Form> Answered = new HashSet<Form>();
        private static Exception _failure;

        static Ui()
        {
            Console.SetIn(Scanner);
        }

        /// <summary>
        /// Starts the stand-in on a free port and connects the program to it the way Program does.
        /// </summary>
        public static TdsServer Connect()
        {
            var server = new TdsServer(new TerminalDatabase(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.xml")), 0);
            Assert.True(MainStaticObject.ReadSettings());
            MainStaticObject.Port = server.Port.ToString();
            Assert.True(MainStaticObject.SetSqlConnection());
            return server;
        }

        /// <summary>
        /// Runs the body on a UI thread of its own, as Application.Run would, with the stand-in.
        /// </summary>
        public static void Run(Action body)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                Application.ThreadException += (sender, e) => _failure = _failure ?? e.Exception;
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (sender, e) => AnswerModal();
                timer.Start();
                try
                {
                    using (Connect()) body();
                    Assert.Empty(Answers);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                timer.Dispose();
                Answers.Clear();
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
                failure = _failure ?? failure;
                _failure = null;
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null) throw new Exception(failure.Message, failure);
        }

        /// <summary>
        /// Queues the answer to the next modal form (a dialog or a message box) that opens.
        /// </summary>
        public static void WhenModal(Action<Form> answer)
        {
            Answers.Enqueue(answer);
        }

        /// <summary>
        /// Queues an answer that checks the message box's text and presses its button.
        /// </summary>
        public static void WhenMessage(string text, DialogResult button = DialogResult.OK)
        {
            WhenModal(box =>
            {
                Assert.Contains(text, MessageText(box));
                box.DialogResult = button;
            });
        }

        /// <summary>
        /// Queues an answer that types the text into the dialog's box and presses Enter.
        /// </summary>
        public static void WhenDialog<T>(string text) where T : Form
        {
            WhenModal(dialog =>
            {
                Assert.IsType<T>(dialog);
                Field<TextBox>(dialog, "textBoxValue").Text = text;
                Press(dialog, Keys.Enter);
            });
        }

        private static void AnswerModal()
        {
            Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal && form.Visible && !Answered.Contains(form));
            if (modal == null || Answers.Count == 0) return;
            Answered.Add(modal);
            try
            {
                Answers.Dequeue()(modal);
            }
            catch (Exception ex)
            {
                _failure = _failure ?? ex;
                modal.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// The text of a message box as Mono's WinForms keeps it.
        /// </summary>
        public static string MessageText(Form box)
        {
            FieldInfo field = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return field == null ? box.Text : (string)field.GetValue(box);
        }

        /// <summary>
        /// Pumps messages until the condition holds.
        /// </summary>
        public static void Pump(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Shows the form, as ShowDialog would, and waits for its Load.
        /// </summary>
        public static T Open<T>(T form) where T : Form
        {
            form.Show();
            Pump(() => form.Visible);
            return form;
        }

        /// <summary>
        /// A read of the scanner stand-in, waited for until the screen has handled it.
        /// </summary>
        public static void Scan(string code)
        {
            Feed(code);
            Pump(() => Scanner.Lines.Count == 0 && Scanner.Waiting);
            for (int i = 0; i < 10; i++) Application.DoEvents();
        }

        /// <summary>
        /// A read of the scanner stand-in, not waited for: for a scan while a dialog is open.
        /// </summary>
        public static void Feed(string code)
        {
            Scanner.Lines.Add(code);
        }

        /// <summary>
        /// A key pressed on the form: its handler first (KeyPreview), then the focused control's.
        /// </summary>
        public static void Press(Form form, Keys key, Control focused = null)
        {
            var e = new KeyEventArgs(key);
            Raise(form, e);
            if (!e.Handled && focused != null) Raise(focused, e);
        }

        private static void Raise(Control control, KeyEventArgs e)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// A private control or field of the form.
        /// </summary>
        public static T Field<T>(object form, string name)
        {
            for (Type type = form.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (field != null) return (T)field.GetValue(form);
            }
            throw new MissingFieldException(form.GetType().Name, name);
        }

        public static string Text(Form form, string label)
        {
            return Field<Control>(form, label).Text;
        }

        /// <summary>
        /// A menu item's click, as the context menu gives it.
        /// </summary>
        public static void Click(Form form, string menuItem)
        {
            Field<MenuItem>(form, menuItem).PerformClick();
        }

        /// <summary>
        /// Standard input for the scanner stand-in: lines given by the tests.
        /// </summary>
        private sealed class LineReader : TextReader
        {
            public readonly BlockingCollection<string> Lines = new BlockingCollection<string>();
            public volatile bool Waiting;

            public override string ReadLine()
            {
                Waiting = true;
                string line = Lines.Take();
                Waiting = false;
                return line;
            }
        }
    }
}
