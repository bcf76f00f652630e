// Stand-in for the handheld's laser barcode scanner (Symbol.Barcode and Symbol.Results), a device
// that can't be had here. Reads come as lines on the program's standard input: one line is one
// read, an empty line a failed read. One thread reads them for the whole process and hands each
// to the reader that is started at that moment, raising its ListChanged on the thread whose
// SynchronizationContext was current at Start.
using System;
using System.ComponentModel;
using System.Threading;

namespace Symbol
{
    public enum Results
    {
        SUCCESS,
        FAILURE
    }
}

namespace Symbol.Barcode
{
    public class ReaderData
    {
        public ReaderData(Results result, string text)
        {
            Result = result;
            Text = text;
        }

        public Results Result { get; }

        public string Text { get; }
    }

    public class BarcodeReader : IDisposable
    {
        private static readonly object Sync = new object();
        private static BarcodeReader _started;
        private static Thread _readingThread;
        private SynchronizationContext _context;

        public event ListChangedEventHandler ListChanged;

        public ReaderData ReaderData { get; private set; }

        public void Start()
        {
            lock (Sync)
            {
                _context = SynchronizationContext.Current ?? new SynchronizationContext();
                _started = this;
                if (_readingThread != null) return;
                _readingThread = new Thread(ReadLines) { IsBackground = true, Name = "Scanner" };
                _readingThread.Start();
            }
        }

        public void Stop()
        {
            lock (Sync)
            {
                if (_started == this) _started = null;
            }
        }

        public void Dispose()
        {
            Stop();
        }

        private static void ReadLines()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                BarcodeReader reader;
                lock (Sync) reader = _started;
                if (reader != null) reader.Deliver(line.Trim());
            }
        }

        private void Deliver(string line)
        {
            var data = new ReaderData(line.Length == 0 ? Results.FAILURE : Results.SUCCESS, line);
            _context.Post(_ =>
            {
                lock (Sync)
                {
                    if (_started != this) return;
                }
                ReaderData = data;
                ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemAdded, 0));
            }, null);
            // Under Mono a modal loop notices a dialog that the handler closed only at its next
            // message, so one more is posted.
            _context.Post(_ => { }, null);
        }
    }
}
