// Stand-in for SQL Server: just enough of the TDS protocol (7.4, no encryption) for the SqlClient
// that runs here to log in and call the terminal database's stored procedures, which
// TerminalDatabase serves from memory. Any login is accepted. shared/TDS.md has the facts.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServer
{
    public sealed class TdsServer : IDisposable
    {
        // Cyrillic collation (LCID 0x0419, code page 1251), so Russian varchar text survives.
        private static readonly byte[] Collation = { 0x19, 0x04, 0xD0, 0x00, 0x00 };
        private static readonly Encoding Ansi = Encoding.GetEncoding(1251);
        private readonly TcpListener _listener;
        private readonly TerminalDatabase _database;

        public TdsServer(TerminalDatabase database, int port)
        {
            _database = database;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(AcceptClients) { IsBackground = true }.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        private void AcceptClients()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            int packetSize = 4096;
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    byte type;
                    byte[] message;
                    while ((message = ReadMessage(stream, out type)) != null)
                    {
                        var reply = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
                        switch (type)
                        {
                            case 0x12: // PRELOGIN
                                reply.Write(new byte[]
                                {
                                    0x00, 0, 26, 0, 6, 0x01, 0, 32, 0, 1, 0x02, 0, 33, 0, 1, 0x03, 0, 34, 0, 0,
                                    0x04, 0, 34, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 0x02, 0x00, 0x00
                                });
                                break;
                            case 0x10: // LOGIN7
                                packetSize = BitConverter.ToInt32(message, 8);
                                reply.Write(new byte[] { 0xE3, 8, 0, 7, 5 });
                                reply.Write(Collation);
                                reply.Write((byte)0);
                                string program = "SqlServer stand-in";
                                reply.Write((byte)0xAD);
                                reply.Write((ushort)(10 + 2 * program.Length));
                                reply.Write(new byte[] { 1, 0x74, 0x00, 0x00, 0x04 });
                                WriteBVarChar(reply, program);
                                reply.Write(new byte[] { 16, 0, 0, 0 });
                                WriteDone(reply, 0xFD, 0, 0, 0);
                                break;
                            case 0x03: // RPC
                                Call(message, reply);
                                break;
                            case 0x06: // attention
                                WriteDone(reply, 0xFD, 0x20, 0, 0);
                                break;
                            default: // SQL batch and the rest: done, nothing run
                                WriteDone(reply, 0xFD, 0, 0, 0);
                                break;
                        }
                        WriteMessage(stream, ((MemoryStream)reply.BaseStream).ToArray(), packetSize);
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        private static byte[] ReadMessage(Stream stream, out byte type)
        {
            var message = new MemoryStream();
            var header = new byte[8];
            type = 0;
            do
            {
                if (!ReadExactly(stream, header, 8)) return null;
                type = header[0];
                var body = new byte[(header[2] << 8 | header[3]) - 8];
                if (!ReadExactly(stream, body, body.Length)) return null;
                message.Write(body, 0, body.Length);
            } while ((header[1] & 0x01) == 0);
            return message.ToArray();
        }

        private static bool ReadExactly(Stream stream, byte[] buffer, int count)
        {
            for (int read = 0, n; read < count; read += n)
            {
                n = stream.Read(buffer, read, count - read);
                if (n == 0) return false;
            }
            return true;
        }

        private static void WriteMessage(Stream stream, byte[] payload, int packetSize)
        {
            int offset = 0;
            byte packetId = 1;
            do
            {
                int size = Math.Min(packetSize - 8, payload.Length - offset);
                bool last = offset + size == payload.Length;
                var packet = new byte[size + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)(packet.Length >> 8);
                packet[3] = (byte)packet.Length;
                packet[6] = packetId++;
                Buffer.BlockCopy(payload, offset, packet, 8, size);
                stream.Write(packet, 0, packet.Length);
                offset += size;
            } while (offset < payload.Length);
        }

        /// <summary>
        /// Reads the procedure call, runs it and writes its result set, output parameters and
        /// status, or an ERROR token when it fails.
        /// </summary>
        private void Call(byte[] message, BinaryWriter reply)
        {
            var reader = new BinaryReader(new MemoryStream(message), Encoding.Unicode);
            reader.BaseStream.Position = reader.ReadInt32();
            int nameLength = reader.ReadUInt16();
            string procedure = nameLength == 0xFFFF
                ? "#" + reader.ReadUInt16()
                : Encoding.Unicode.GetString(reader.ReadBytes(nameLength * 2));
            reader.ReadUInt16();
            var parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            var outputs = new List<string>();
            while (reader.BaseStream.Position < message.Length)
            {
                string name = Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadByte() * 2));
                byte status = reader.ReadByte();
                object value = ReadValue(reader);
                // An argument flagged as default reaches TerminalDatabase as null, whereas SQL
                // Server would use the procedure's own default value.
                parameters[name.TrimStart('@')] = (status & 0x02) != 0 ? null : value;
                if ((status & 0x01) != 0) outputs.Add(name);
            }

            var outputValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            DataTable result;
            try
            {
                result = _database.Call(procedure, parameters, outputValues);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(procedure + ": " + ex);
                string server = "127.0.0.1";
                reply.Write((byte)0xAA);
                reply.Write((ushort)(14 + 2 * (ex.Message.Length + server.Length + procedure.Length)));
                // An unknown procedure gets 2812, as in SQL Server, but every other failure is
                // sent as 50000, whereas SQL Server gives each error its own number.
                reply.Write(ex is MissingMethodException ? 2812 : 50000);
                reply.Write((byte)1);
                reply.Write((byte)16);
                reply.Write((ushort)ex.Message.Length);
                reply.Write(Encoding.Unicode.GetBytes(ex.Message));
                WriteBVarChar(reply, server);
                WriteBVarChar(reply, procedure);
                reply.Write(1);
                WriteDone(reply, 0xFE, 0x02, 0xE0, 0);
                return;
            }

            if (result != null) WriteTable(reply, result);
            reply.Write((byte)0x79);
            // The return status is always sent as 0, whereas SQL Server sends the value the
            // procedure returns.
            reply.Write(0);
            for (int i = 0; i < outputs.Count; i++)
            {
                object value;
                outputValues.TryGetValue(outputs[i].TrimStart('@'), out value);
                reply.Write((byte)0xAC);
                reply.Write((ushort)i);
                WriteBVarChar(reply, outputs[i]);
                reply.Write((byte)1);
                reply.Write(0);
                reply.Write((ushort)0x0009);
                // Every output parameter goes back as nvarchar text whatever its declared type,
                // whereas SQL Server keeps the declared type.
                WriteTypeInfo(reply, typeof(string));
                WriteValue(reply, typeof(string), value);
            }
            WriteDone(reply, 0xFE, 0, 0xE0, 0);
        }

        private static object ReadValue(BinaryReader reader)
        {
            byte type = reader.ReadByte();
            switch (type)
            {
                case 0x26: // INTN
                case 0x68: // BITN
                {
                    reader.ReadByte();
                    int length = reader.ReadByte();
                    byte[] data = reader.ReadBytes(length);
                    if (length == 0) return null;
                    var full = new byte[8];
                    Buffer.BlockCopy(data, 0, full, 0, length);
                    long number = BitConverter.ToInt64(full, 0);
                    return type == 0x68 ? (object)(number != 0) : (int)number;
                }
                case 0x6A: // NUMERICN
                case 0x6C: // DECIMALN
                {
                    reader.ReadByte();
                    reader.ReadByte();
                    byte scale = reader.ReadByte();
                    int length = reader.ReadByte();
                    if (length == 0) return null;
                    bool positive = reader.ReadByte() == 1;
                    var magnitude = new byte[16];
                    Buffer.BlockCopy(reader.ReadBytes(length - 1), 0, magnitude, 0, length - 1);
                    return new decimal(BitConverter.ToInt32(magnitude, 0), BitConverter.ToInt32(magnitude, 4),
                        BitConverter.ToInt32(magnitude, 8), !positive, scale);
                }
                case 0xE7: // NVARCHAR
                case 0xEF: // NCHAR
                case 0xA7: // VARCHAR
                case 0xAF: // CHAR
                {
                    reader.ReadUInt16();
                    reader.ReadBytes(5);
                    int length = reader.ReadUInt16();
                    if (length == 0xFFFF) return null;
                    byte[] data = reader.ReadBytes(length);
                    return (type == 0xE7 || type == 0xEF ? Encoding.Unicode : Ansi).GetString(data);
                }
                default:
                    // Only integer, bit, decimal and character parameters are read; any other type
                    // throws here, whereas SQL Server accepts all its types.
                    throw new NotSupportedException("TDS type 0x" + type.ToString("X2"));
            }
        }

        private static void WriteTable(BinaryWriter reply, DataTable table)
        {
            reply.Write((byte)0x81);
            reply.Write((ushort)table.Columns.Count);
            foreach (DataColumn column in table.Columns)
            {
                reply.Write(0);
                reply.Write((ushort)0x0009);
                WriteTypeInfo(reply, column.DataType);
                WriteBVarChar(reply, column.ColumnName);
            }
            foreach (DataRow row in table.Rows)
            {
                reply.Write((byte)0xD1);
                foreach (DataColumn column in table.Columns) WriteValue(reply, column.DataType, row[column]);
            }
            WriteDone(reply, 0xFF, 0x11, 0xC1, table.Rows.Count);
        }

        private static void WriteTypeInfo(BinaryWriter reply, Type type)
        {
            if (type == typeof(int)) reply.Write(new byte[] { 0x26, 4 });
            else if (type == typeof(bool)) reply.Write(new byte[] { 0x68, 1 });
            else if (type == typeof(decimal)) reply.Write(new byte[] { 0x6A, 9, 18, 2 });
            else
            {
                // Any column type other than int, bool and decimal is sent as nvarchar holding its
                // ToString text, whereas SQL Server sends the real type, such as datetime.
                reply.Write((byte)0xE7);
                reply.Write((ushort)8000);
                reply.Write(Collation);
            }
        }

        private static void WriteValue(BinaryWriter reply, Type type, object value)
        {
            if (value == null || value is DBNull)
            {
                if (type == typeof(string)) reply.Write((ushort)0xFFFF);
                else reply.Write((byte)0);
            }
            else if (value is int)
            {
                reply.Write((byte)4);
                reply.Write((int)value);
            }
            else if (value is bool)
            {
                reply.Write((byte)1);
                reply.Write((bool)value ? (byte)1 : (byte)0);
            }
            else if (value is decimal)
            {
                // Decimals are rounded to two places and sent with one fixed precision and scale,
                // not the column's own as in SQL Server.
                decimal number = Math.Round((decimal)value, 2);
                reply.Write((byte)9);
                reply.Write(number >= 0 ? (byte)1 : (byte)0);
                reply.Write((long)(Math.Abs(number) * 100));
            }
            else
            {
                byte[] data = Encoding.Unicode.GetBytes(value.ToString());
                reply.Write((ushort)data.Length);
                reply.Write(data);
            }
        }

        private static void WriteBVarChar(BinaryWriter reply, string text)
        {
            reply.Write((byte)text.Length);
            reply.Write(Encoding.Unicode.GetBytes(text));
        }

        private static void WriteDone(BinaryWriter reply, byte token, ushort status, ushort command, long rows)
        {
            reply.Write(token);
            reply.Write(status);
            reply.Write(command);
            reply.Write(rows);
        }
    }
}
