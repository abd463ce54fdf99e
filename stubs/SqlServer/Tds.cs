// Part of the SQL Server stand-in (see Program.cs): the TDS side, packets in and tokens out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// Serves the server side of TDS on one TCP client. Session reads each request message packet
    /// by packet and dispatches it by type to pre-login, login, SQL batch, RPC, transaction or
    /// attention handling, handing SQL text and named parameters to Executor. TokenWriter buffers
    /// the reply tokens, and Send cuts them into packets, marking the final one. ParamReader
    /// decodes RPC parameter values.
    /// </summary>
    public enum ColType { Int, BigInt, Float, NVarChar, DateTime, Bit }

    /// <summary>Builds the tokens of one reply; Send splits them into packets of type 4 (tabular result).</summary>
    public class TokenWriter
    {
        const int PacketSize = 4096;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        readonly Stream stream;
        MemoryStream buf = new MemoryStream();
        long lastDoneStatus = -1;
        public int DoneToken = 0xFD;

        public TokenWriter(Stream stream) { this.stream = stream; }

        public Stream Stream { get { return stream; } }

        public void Byte(int b) { buf.WriteByte((byte)b); }
        public void UShort(int v) { Byte(v); Byte(v >> 8); }
        public void Int(int v) { buf.Write(BitConverter.GetBytes(v), 0, 4); }
        public void Long(long v) { buf.Write(BitConverter.GetBytes(v), 0, 8); }
        public void Bytes(byte[] b) { buf.Write(b, 0, b.Length); }
        public void BVarChar(string s) { Byte(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void EnvChange(int type, byte[] newValue, byte[] oldValue)
        {
            Byte(0xE3); UShort(3 + newValue.Length + oldValue.Length);
            Byte(type); Byte(newValue.Length); Bytes(newValue); Byte(oldValue.Length); Bytes(oldValue);
        }

        public void EnvChange(int type, string newValue, string oldValue)
        {
            Byte(0xE3); UShort(3 + 2 * (newValue.Length + oldValue.Length));
            Byte(type); BVarChar(newValue); BVarChar(oldValue);
        }

        public void Collations() { EnvChange(7, Collation, new byte[0]); }

        /// <summary>ERROR (class over 10) or INFO token.</summary>
        public void Message(int number, int cls, string text)
        {
            Byte(cls > 10 ? 0xAA : 0xAB);
            UShort(4 + 1 + 1 + 2 + 2 * text.Length + 1 + 2 * "dalbevia".Length + 1 + 4);
            Int(number); Byte(1); Byte(cls);
            UShort(text.Length); Bytes(Encoding.Unicode.GetBytes(text));
            BVarChar("dalbevia"); BVarChar(""); Int(1);
        }

        /// <summary>DONE (DONEINPROC, DONEPROC as DoneToken says); its "more" bit is cleared on the last one by Send.</summary>
        public void Done(int status, int curCmd, long rows)
        {
            Byte(DoneToken);
            lastDoneStatus = buf.Position;
            UShort(status | 1); UShort(curCmd); Long(rows);
        }

        public void Result(List<string> names, List<ColType> types, List<object[]> rows)
        {
            Byte(0x81); UShort(names.Count);
            for (int c = 0; c < names.Count; c++)
            {
                Int(0); UShort(1);
                switch (types[c])
                {
                    case ColType.Int: Byte(0x26); Byte(4); break;
                    case ColType.BigInt: Byte(0x26); Byte(8); break;
                    case ColType.Float: Byte(0x6D); Byte(8); break;
                    case ColType.Bit: Byte(0x68); Byte(1); break;
                    case ColType.DateTime: Byte(0x6F); Byte(8); break;
                    default: Byte(0xE7); UShort(8000); Bytes(Collation); break;
                }
                BVarChar(names[c]);
            }
            foreach (object[] row in rows)
            {
                Byte(0xD1);
                for (int c = 0; c < names.Count; c++)
                    Value(types[c], row[c]);
            }
            Done(0x10, 0xC1, rows.Count);
        }

        void Value(ColType type, object v)
        {
            if (v == null)
            {
                if (type == ColType.NVarChar) UShort(0xFFFF); else Byte(0);
                return;
            }
            switch (type)
            {
                case ColType.Int: Byte(4); Int((int)v); break;
                case ColType.BigInt: Byte(8); Long((long)v); break;
                case ColType.Float: Byte(8); Bytes(BitConverter.GetBytes((double)v)); break;
                case ColType.Bit: Byte(1); Byte((bool)v ? 1 : 0); break;
                case ColType.DateTime:
                    TimeSpan t = (DateTime)v - new DateTime(1900, 1, 1);
                    Byte(8); Int(t.Days); Int((int)Math.Round(t.Subtract(TimeSpan.FromDays(t.Days)).TotalMilliseconds * 0.3));
                    break;
                default:
                    string s = (string)v;
                    // Strings over 4000 characters are cut here, while SQL Server returns an
                    // nvarchar(max) value whole.
                    if (s.Length > 4000) s = s.Substring(0, 4000);
                    UShort(2 * s.Length); Bytes(Encoding.Unicode.GetBytes(s));
                    break;
            }
        }

        /// <summary>Sends what is written as one whole message with no DONE token (the pre-login answer).</summary>
        public void SendRaw()
        {
            Packets(buf.ToArray(), true);
        }

        /// <summary>Sends what is written so far; last ends the message (and clears DONE_MORE on its last DONE).</summary>
        public void Send(bool last)
        {
            if (stream == null) { buf.SetLength(0); lastDoneStatus = -1; return; }
            if (last && lastDoneStatus < 0) Done(0, 0, 0);
            byte[] data = buf.ToArray();
            if (last) data[lastDoneStatus] &= 0xFE;
            Packets(data, last);
        }

        void Packets(byte[] data, bool last)
        {
            int offset = 0;
            do
            {
                int n = Math.Min(PacketSize - 8, data.Length - offset);
                bool end = last && offset + n == data.Length;
                stream.Write(new byte[] { 4, (byte)(end ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, 1, 0 }, 0, 8);
                stream.Write(data, offset, n);
                offset += n;
            } while (offset < data.Length);
            stream.Flush();
            buf = new MemoryStream();
            lastDoneStatus = -1;
        }
    }

    /// <summary>One client connection.</summary>
    public class Session
    {
        readonly TcpClient client;
        readonly Databases data;
        readonly NetworkStream stream;
        readonly TokenWriter w;
        SqliteConnection db;
        Executor exec;
        long transactionId;

        public Session(TcpClient client, Databases data)
        {
            this.client = client;
            this.data = data;
            stream = client.GetStream();
            w = new TokenWriter(stream);
        }

        public void Run()
        {
            try
            {
                byte type, status;
                byte[] msg;
                while ((msg = ReadMessage(out type, out status)) != null)
                {
                    // This rolls back on either reset bit, while SQL Server keeps the open
                    // transaction when the reset carries the skip-transaction bit (0x10).
                    if ((status & 0x18) != 0 && exec != null)
                    {
                        if (exec.InTransaction) exec.Transaction("ROLLBACK");
                        w.EnvChange(18, new byte[0], new byte[0]);
                    }
                    w.DoneToken = 0xFD;
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: if (!Login(msg)) return; break;
                        case 0x01: Batch(msg); break;
                        case 0x03: Rpc(msg); break;
                        case 0x0E: TransactionRequest(msg); break;
                        case 0x06: w.Done(0x20, 0, 0); w.Send(true); break;
                        default: w.Message(50000, 16, "Unsupported TDS message type " + type); w.Done(2, 0, 0); w.Send(true); break;
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                if (db != null) db.Dispose();
                client.Close();
            }
        }

        byte[] ReadMessage(out byte type, out byte status)
        {
            var msg = new MemoryStream();
            type = status = 0;
            byte[] header = new byte[8];
            do
            {
                if (!ReadFully(header, 8)) return null;
                type = header[0];
                status = (byte)(status | header[1]);
                int len = (header[2] << 8 | header[3]) - 8;
                byte[] body = new byte[len];
                if (!ReadFully(body, len)) return null;
                msg.Write(body, 0, len);
            } while ((header[1] & 1) == 0);
            return msg.ToArray();
        }

        bool ReadFully(byte[] b, int n)
        {
            for (int got = 0, r; got < n; got += r)
                if ((r = stream.Read(b, got, n - got)) <= 0) return false;
            return true;
        }

        void PreLogin()
        {
            // VERSION, ENCRYPTION (2: not supported, so no TLS), INSTOPT, THREADID, MARS; terminator
            byte[][] options = { new byte[] { 15, 0, 7, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0, 0, 0, 0 }, new byte[] { 0 } };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                w.Byte(i); w.Byte(offset >> 8); w.Byte(offset); w.Byte(0); w.Byte(options[i].Length);
                offset += options[i].Length;
            }
            w.Byte(0xFF);
            foreach (byte[] o in options) w.Bytes(o);
            w.SendRaw();
        }

        bool Login(byte[] m)
        {
            // Only the database name is read from LOGIN7. User name and password are ignored, so
            // any credentials log in, unlike SQL Server, which authenticates them.
            string name = Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, 68), 2 * BitConverter.ToUInt16(m, 70));
            // An empty database name is refused with error 4060 here, where SQL Server would open
            // the login's default database.
            string path = name == "" ? null : data.PathOf(name);
            if (path == null)
            {
                w.Message(4060, 11, "Cannot open database \"" + name + "\" requested by the login. The login failed.");
                w.Done(2, 0, 0);
                w.Send(true);
                return false;
            }
            db = data.Open(path);
            exec = new Executor(data, db, w);
            w.EnvChange(1, name, "master");
            w.Collations();
            // Packet size is always reported as 4096 whatever the client requested, while SQL
            // Server reports the negotiated size.
            w.EnvChange(4, "4096", "4096");
            const string prog = "Microsoft SQL Server";
            w.Byte(0xAD); w.UShort(1 + 4 + 1 + 2 * prog.Length + 4);
            w.Byte(1); w.Bytes(new byte[] { 0x74, 0, 0, 4 }); w.BVarChar(prog); w.Bytes(new byte[] { 15, 0, 7, 0xD0 });
            w.Done(0, 0, 0);
            w.Send(true);
            return true;
        }

        static int SkipHeaders(byte[] m)
        {
            return BitConverter.ToInt32(m, 0);
        }

        void Batch(byte[] m)
        {
            int start = SkipHeaders(m);
            exec.RunBatch(Encoding.Unicode.GetString(m, start, m.Length - start), null);
            w.Send(true);
        }

        void Rpc(byte[] m)
        {
            var r = new ParamReader(m, SkipHeaders(m));
            int nameLen = r.UShort();
            string proc = nameLen == 0xFFFF ? (r.UShort() == 10 ? "sp_executesql" : "?") : r.Chars(nameLen);
            r.UShort();
            var values = new List<object>();
            var names = new List<string>();
            while (r.More)
            {
                names.Add(r.Chars(r.Byte()));
                // Parameter status flags are skipped, so output parameters are never returned,
                // unlike SQL Server, which sends their values back.
                r.Byte();
                values.Add(r.Value());
            }
            w.DoneToken = 0xFF;
            // Only sp_executesql runs. Any other procedure name gets error 2812, even one that
            // exists on SQL Server.
            if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || values.Count == 0)
                w.Message(2812, 16, "Could not find stored procedure '" + proc + "'.");
            else
            {
                var vars = new Dictionary<string, object>();
                for (int i = 2; i < values.Count; i++)
                    vars[names[i].ToLowerInvariant()] = values[i];
                exec.RunBatch((string)values[0], vars);
            }
            w.Byte(0x79); w.Int(0);
            w.DoneToken = 0xFE;
            w.Done(0, 0xE0, 0);
            w.Send(true);
        }

        void TransactionRequest(byte[] m)
        {
            int request = BitConverter.ToUInt16(m, SkipHeaders(m));
            byte[] id = BitConverter.GetBytes(transactionId);
            // Only begin (5), commit (7) and rollback (8) take effect. Other requests, such as
            // save points, get a plain DONE, while SQL Server carries them out.
            switch (request)
            {
                case 5:
                    exec.Transaction("BEGIN");
                    id = BitConverter.GetBytes(++transactionId);
                    w.EnvChange(8, id, new byte[0]);
                    break;
                case 7:
                case 8:
                    exec.Transaction(request == 7 ? "COMMIT" : "ROLLBACK");
                    w.EnvChange(request == 7 ? 9 : 10, new byte[0], id);
                    break;
            }
            w.Done(0, 0, 0);
            w.Send(true);
        }
    }

    /// <summary>Reads RPC parameter values (TYPE_INFO followed by the value).</summary>
    class ParamReader
    {
        readonly byte[] m;
        int p;

        public ParamReader(byte[] m, int start) { this.m = m; p = start; }

        public bool More { get { return p < m.Length && m[p] != 0x80 && m[p] != 0xFF && m[p] != 0xFE; } }
        public int Byte() { return m[p++]; }
        public int UShort() { p += 2; return BitConverter.ToUInt16(m, p - 2); }
        public string Chars(int n) { p += 2 * n; return Encoding.Unicode.GetString(m, p - 2 * n, 2 * n); }
        byte[] Take(int n) { var b = new byte[n]; Array.Copy(m, p, b, 0, n); p += n; return b; }

        public object Value()
        {
            int type = Byte();
            switch (type)
            {
                case 0x30: return (long)Byte();
                case 0x34: return (long)BitConverter.ToInt16(Take(2), 0);
                case 0x38: return (long)BitConverter.ToInt32(Take(4), 0);
                case 0x7F: return BitConverter.ToInt64(Take(8), 0);
                case 0x32: return Byte() != 0;
                case 0x26: case 0x68: case 0x6D: case 0x6F:
                    {
                        Byte();
                        int len = Byte();
                        if (len == 0) return null;
                        byte[] b = Take(len);
                        if (type == 0x68) return b[0] != 0;
                        if (type == 0x6D) return len == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                        if (type == 0x6F)
                            return len == 4
                                ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2))
                                : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(BitConverter.ToUInt32(b, 4) / 0.3);
                        return len == 1 ? b[0] : len == 2 ? BitConverter.ToInt16(b, 0) : len == 4 ? BitConverter.ToInt32(b, 0) : BitConverter.ToInt64(b, 0);
                    }
                case 0x6A: case 0x6C:
                    {
                        Byte(); Byte();
                        int scale = Byte();
                        int len = Byte();
                        if (len == 0) return null;
                        int sign = Byte();
                        byte[] b = Take(len - 1);
                        decimal v = 0;
                        for (int i = b.Length - 1; i >= 0; i--) v = v * 256 + b[i];
                        for (int i = 0; i < scale; i++) v /= 10;
                        return sign == 1 ? v : -v;
                    }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                    {
                        int max = UShort();
                        if (type != 0xA5 && type != 0xAD) Take(5);
                        byte[] b;
                        if (max == 0xFFFF)
                        {
                            if (BitConverter.ToUInt64(Take(8), 0) == ulong.MaxValue) return null;
                            var all = new MemoryStream();
                            for (int n; (n = BitConverter.ToInt32(Take(4), 0)) > 0;) all.Write(Take(n), 0, n);
                            b = all.ToArray();
                        }
                        else
                        {
                            int len = UShort();
                            if (len == 0xFFFF) return null;
                            b = Take(len);
                        }
                        if (type == 0xA5 || type == 0xAD) return b;
                        return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(b) : Encoding.UTF8.GetString(b);
                    }
                default:
                    throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
            }
        }
    }
}
