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
        private static DateTime _unansweredSince = DateTime.MaxValue;

        private static readonly BlockingCollection<Action> UiWork = new BlockingCollection<Action>();

        static Ui()
        {
            Console.SetIn(Scanner);
            // Mono's WinForms posts to the first UI thread only, so all tests share one.
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                Application.ThreadException += (sender, e) => _failure = _failure ?? e.Exception;
                foreach (Action work in UiWork.GetConsumingEnumerable()) work();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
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
        /// Runs the body on the tests' one UI thread, as Application.Run would, with the stand-in.
        /// </summary>
        public static void Run(Action body)
        {
            Exception failure = null;
            var done = new ManualResetEventSlim();
            UiWork.Add(() =>
            {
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
                done.Set();
            });
            done.Wait();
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
            if (modal == null) return;
            if (Answers.Count == 0)
            {
                // A modal form that the test didn't expect fails the test instead of hanging it.
                if (_unansweredSince == DateTime.MaxValue) _unansweredSince = DateTime.Now;
                if (DateTime.Now - _unansweredSince < TimeSpan.FromSeconds(10)) return;
                Answers.Enqueue(form => throw new Exception("unexpected " + form.GetType().Name + ": " + MessageText(form)));
            }
            _unansweredSince = DateTime.MaxValue;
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
            bool loaded = false;
            form.Load += (sender, e) => loaded = true;
            form.Show();
            Pump(() => loaded);
            return form;
        }

        /// <summary>
        /// A read of the scanner stand-in, waited for until the screen has handled it.
        /// </summary>
        public static void Scan(string code)
        {
            Feed(code);
            Pump(() => Scanner.Idle);
            for (int i = 0; i < 10; i++) Application.DoEvents();
        }

        /// <summary>
        /// A read of the scanner stand-in, not waited for: for a scan while a dialog is open.
        /// </summary>
        public static void Feed(string code)
        {
            Scanner.Add(code);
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
        /// Standard input for the scanner stand-in: lines given by the tests. It is idle when every
        /// line has been read and the reading thread asks for the next one, so the last was handed on.
        /// </summary>
        private sealed class LineReader : TextReader
        {
            private readonly Queue<string> _lines = new Queue<string>();
            private bool _busy;

            public bool Idle
            {
                get { lock (_lines) return _lines.Count == 0 && !_busy; }
            }

            public void Add(string line)
            {
                lock (_lines)
                {
                    _lines.Enqueue(line);
                    Monitor.PulseAll(_lines);
                }
            }

            public override string ReadLine()
            {
                lock (_lines)
                {
                    _busy = false;
                    while (_lines.Count == 0) Monitor.Wait(_lines);
                    _busy = true;
                    return _lines.Dequeue();
                }
            }
        }
    }
}
