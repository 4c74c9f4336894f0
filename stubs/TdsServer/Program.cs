// Stand-in for SQL Server, which no registry serves: a small TDS 7.4 server on loopback that
// hands every statement to PostgreSQL (through Npgsql), which does the real work. It speaks only
// what the program's System.Data.SqlClient sends: PRELOGIN (answered "encryption not
// supported"), LOGIN7, SQL batches and RPC requests (sp_executesql with parameters, and stored
// procedures by name, whose output parameters come back as return values). The few T-SQL forms
// the screens use that PostgreSQL lacks are translated here or defined in the database at start.
// Usage: TdsServer <port> <npgsql connection string>
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

static class TdsServer
{
    static string pgConn;

    // T-SQL helpers PostgreSQL lacks, defined once at start.
    const string Helpers = @"
CREATE OR REPLACE FUNCTION patindex(p text, s text) RETURNS int LANGUAGE sql IMMUTABLE AS
$$ SELECT regexp_instr(s, replace(replace(regexp_replace(p, '^%|%$', '', 'g'), '%', '.*'), '_', '.')) $$;
CREATE OR REPLACE FUNCTION len(s text) RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT length(rtrim(s)) $$;
DO $$ BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '+' AND oprleft = 'text'::regtype AND oprright = 'text'::regtype) THEN
    CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
  END IF;
END $$;";

    static void Main(string[] args)
    {
        pgConn = args[1];
        using (var c = new NpgsqlConnection(pgConn))
        {
            c.Open();
            new NpgsqlCommand(Helpers, c).ExecuteNonQuery();
        }
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("TDS stand-in listening on " + listener.LocalEndpoint);
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient client)
    {
        using (client)
        using (var stream = client.GetStream())
        using (var pg = new NpgsqlConnection(pgConn))
        {
            try
            {
                pg.Open();
                var session = new Session(stream, pg);
                while (session.Next()) { }
            }
            catch (Exception ex) when (!(ex is IOException || ex is SocketException)) { Console.WriteLine(ex); }
            catch (Exception) { }
        }
    }

    // T-SQL forms PostgreSQL lacks: Convert(DateTime, x, 103) and CONVERT(INT, x).
    public static string Translate(string sql)
    {
        // SQL Server style 103 always reads day/month/year; this CAST parses by PostgreSQL's
        // DateStyle setting, so day and month may be read in the other order.
        sql = Regex.Replace(sql, @"Convert\s*\(\s*DateTime\s*,\s*([^,()]+?)\s*,\s*103\s*\)", "CAST($1 AS timestamp)", RegexOptions.IgnoreCase);
        return Regex.Replace(sql, @"CONVERT\s*\(\s*INT\s*,", "int4(", RegexOptions.IgnoreCase);
    }

    class Param
    {
        public string Name;
        public bool Output;
        public byte Type;
        public object Value;
    }

    class Session
    {
        readonly Stream s;
        readonly NpgsqlConnection pg;
        int packetSize = 4096;
        readonly MemoryStream o = new MemoryStream();

        public Session(Stream stream, NpgsqlConnection conn) { s = stream; pg = conn; }

        // Reads one whole message (all packets up to end-of-message) and answers it.
        public bool Next()
        {
            var msg = new MemoryStream();
            byte type;
            while (true)
            {
                var h = ReadExact(8);
                type = h[0];
                int len = (h[2] << 8) | h[3];
                msg.Write(ReadExact(len - 8));
                if ((h[1] & 1) == 1) break;
            }
            var data = msg.ToArray();
            o.SetLength(0);
            switch (type)
            {
                case 0x12: PreLogin(); break;
                case 0x10: Login(data); break;
                case 0x01: Batch(data); break;
                case 0x03: Rpc(data); break;
                case 0x06: Done(0xFD, 0x20, 0, 0); break;
                default: return false;
            }
            Send(0x04);
            return true;
        }

        byte[] ReadExact(int n)
        {
            var b = new byte[n];
            int got = 0;
            while (got < n)
            {
                int r = s.Read(b, got, n - got);
                if (r <= 0) throw new EndOfStreamException();
                got += r;
            }
            return b;
        }

        void Send(byte type)
        {
            var all = o.ToArray();
            int max = packetSize - 8, pos = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(max, all.Length - pos);
                bool last = pos + n >= all.Length;
                var p = new byte[n + 8];
                p[0] = type; p[1] = (byte)(last ? 1 : 0);
                p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
                p[6] = id++;
                Array.Copy(all, pos, p, 8, n);
                s.Write(p);
                pos += n;
            } while (pos < all.Length);
            s.Flush();
        }

        void U8(int v) => o.WriteByte((byte)v);
        void U16(int v) { U8(v); U8(v >> 8); }
        void U32(long v) { U16((int)(v & 0xFFFF)); U16((int)(v >> 16)); }
        void U64(long v) { U32(v & 0xFFFFFFFF); U32(v >> 32); }
        void BVarChar(string t) { U8(t.Length); o.Write(Encoding.Unicode.GetBytes(t)); }
        void USVarChar(string t) { U16(t.Length); o.Write(Encoding.Unicode.GetBytes(t)); }
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        void PreLogin()
        {
            // VERSION, ENCRYPTION (2 = not supported), INSTOPT, THREADID, MARS
            byte[][] opts = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            int off = opts.Length * 5 + 1;
            for (int i = 0; i < opts.Length; i++)
            {
                U8(i); U8(off >> 8); U8(off); U8(0); U8(opts[i].Length);
                off += opts[i].Length;
            }
            U8(0xFF);
            foreach (var b in opts) o.Write(b);
        }

        void EnvChange(int kind, string now, string was)
        {
            var t = Encoding.Unicode;
            U8(0xE3); U16(3 + t.GetByteCount(now) + t.GetByteCount(was)); U8(kind); BVarChar(now); BVarChar(was);
        }

        void Login(byte[] d)
        {
            packetSize = BitConverter.ToInt32(d, 8);
            if (packetSize < 512 || packetSize > 32767) packetSize = 4096;
            // The database is always reported as AYURVEDA and the LOGIN7 user name and password
            // are never checked, whereas SQL Server authenticates them and rejects a login that
            // fails.
            EnvChange(1, "AYURVEDA", "master");
            U8(0xE3); U16(8); U8(7); U8(5); o.Write(Collation); U8(0);
            const string prog = "TDS stand-in";
            U8(0xAD); U16(10 + prog.Length * 2); U8(1); U8(0x74); U8(0); U8(0); U8(4); BVarChar(prog); U8(15); U8(0); U8(0x07); U8(0xD0);
            EnvChange(4, packetSize.ToString(), "4096");
            Done(0xFD, 0, 0, 0);
        }

        void Done(byte token, int status, int cmd, long count) { U8(token); U16(status); U16(cmd); U64(count); }

        static int SkipHeaders(byte[] d) => BitConverter.ToInt32(d, 0);

        void Batch(byte[] d)
        {
            int start = SkipHeaders(d);
            string sql = Encoding.Unicode.GetString(d, start, d.Length - start);
            Execute(sql, new List<Param>(), 0xFD);
            Done(0xFD, 0, 0xC1, 0);
        }

        void Rpc(byte[] d)
        {
            int p = SkipHeaders(d);
            int nameLen = BitConverter.ToUInt16(d, p); p += 2;
            string proc;
            if (nameLen == 0xFFFF) { proc = BitConverter.ToUInt16(d, p) == 10 ? "sp_executesql" : "proc" + BitConverter.ToUInt16(d, p); p += 2; }
            else { proc = Encoding.Unicode.GetString(d, p, nameLen * 2); p += nameLen * 2; }
            p += 2; // option flags
            var ps = new List<Param>();
            while (p < d.Length && d[p] != 0xFF && d[p] != 0x80)
                ps.Add(ReadParam(d, ref p));
            bool ok;
            if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                ok = Execute((string)ps[0].Value, ps.Skip(2).ToList(), 0xFF) != null;
            }
            else
            {
                var outs = ps.Where(x => x.Output).ToList();
                var ins = ps.Where(x => !x.Output).ToList();
                string call = "SELECT * FROM " + proc + "(" + string.Join(",", ins.Select(x => x.Name)) + ")";
                var row = Execute(call, ins, 0xFF, true);
                ok = row != null;
                if (ok)
                {
                    // The return status is always 0 here; SQL Server sends the procedure's own
                    // RETURN value.
                    U8(0x79); U32(0);
                    for (int i = 0; i < outs.Count; i++)
                    {
                        var v = row.Count > i ? row[i] : DBNull.Value;
                        U8(0xAC); U16(ps.IndexOf(outs[i])); BVarChar(outs[i].Name); U8(1); U32(0); U16(0);
                        WriteType(v is DBNull ? typeof(string) : v.GetType());
                        WriteValue(v);
                    }
                }
            }
            Done(0xFE, ok ? 0 : 2, 0xE0, 0);
        }

        Param ReadParam(byte[] d, ref int p)
        {
            var x = new Param();
            int n = d[p++];
            x.Name = Encoding.Unicode.GetString(d, p, n * 2); p += n * 2;
            x.Output = (d[p++] & 1) == 1;
            x.Type = d[p++];
            if (x.Type == 0xE7 || x.Type == 0xA7)
            {
                bool plp = BitConverter.ToUInt16(d, p) == 0xFFFF;
                p += 2 + 5;
                byte[] raw;
                if (plp)
                {
                    ulong total = BitConverter.ToUInt64(d, p); p += 8;
                    if (total == ulong.MaxValue) { x.Value = DBNull.Value; return x; }
                    var ms = new MemoryStream();
                    for (int c = BitConverter.ToInt32(d, p); c != 0; c = BitConverter.ToInt32(d, p))
                    {
                        ms.Write(d, p + 4, c); p += 4 + c;
                    }
                    p += 4;
                    raw = ms.ToArray();
                }
                else
                {
                    int l = BitConverter.ToUInt16(d, p); p += 2;
                    if (l == 0xFFFF) { x.Value = DBNull.Value; return x; }
                    raw = d.Skip(p).Take(l).ToArray(); p += l;
                }
                // varchar text is always decoded as Latin-1; SQL Server uses the code page of the
                // parameter's collation.
                x.Value = (x.Type == 0xE7 ? Encoding.Unicode : Encoding.Latin1).GetString(raw);
                return x;
            }
            if (x.Type != 0x26 && x.Type != 0x68 && x.Type != 0x6D && x.Type != 0x6F)
                throw new NotSupportedException("TDS type 0x" + x.Type.ToString("X2"));
            p++;
            int len = d[p++];
            if (len == 0) { x.Value = DBNull.Value; return x; }
            switch (x.Type)
            {
                case 0x26: x.Value = len == 1 ? d[p] : len == 2 ? BitConverter.ToInt16(d, p) : len == 4 ? BitConverter.ToInt32(d, p) : (object)BitConverter.ToInt64(d, p); break;
                case 0x68: x.Value = d[p] != 0; break;
                case 0x6D: x.Value = len == 4 ? BitConverter.ToSingle(d, p) : BitConverter.ToDouble(d, p); break;
                case 0x6F:
                    x.Value = len == 4
                        ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(d, p)).AddMinutes(BitConverter.ToUInt16(d, p + 2))
                        : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d, p)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(d, p + 4) * 10 / 3.0));
                    break;
            }
            p += len;
            return x;
        }

        // Runs one statement on PostgreSQL and writes its result. Returns the first row's values
        // (an empty list without rows), or null after writing PostgreSQL's error.
        List<object> Execute(string sql, List<Param> ps, byte doneToken, bool firstRowOnly = false)
        {
            try
            {
                using var cmd = new NpgsqlCommand(Translate(sql), pg);
                foreach (var x in ps)
                {
                    var np = new NpgsqlParameter(x.Name.TrimStart('@'), x.Value is string || x.Value is DBNull ? NpgsqlDbType.Unknown
                        : x.Value is DateTime ? NpgsqlDbType.Timestamp : x.Value is double || x.Value is float ? NpgsqlDbType.Double
                        : x.Value is bool ? NpgsqlDbType.Boolean : NpgsqlDbType.Bigint);
                    np.Value = x.Value is byte b ? (long)b : x.Value is short sh ? (long)sh : x.Value is int i ? (long)i : x.Value;
                    cmd.Parameters.Add(np);
                }
                using var r = cmd.ExecuteReader();
                var first = new List<object>();
                do
                {
                    if (r.FieldCount == 0)
                    {
                        if (!firstRowOnly) Done(doneToken, 0x11, 0xC3, Math.Max(r.RecordsAffected, 0));
                        continue;
                    }
                    // The first spelling of each word in the statement wins, so a column never
                    // written out, as with SELECT *, comes back lower-case instead of as the table
                    // defines it.
                    var names = Spellings(sql);
                    var types = Enumerable.Range(0, r.FieldCount).Select(r.GetFieldType).ToArray();
                    if (!firstRowOnly)
                    {
                        U8(0x81); U16(r.FieldCount);
                        for (int i = 0; i < r.FieldCount; i++)
                        {
                            U32(0); U16(1);
                            WriteType(types[i]);
                            string n = r.GetName(i);
                            BVarChar(names.TryGetValue(n, out var spelled) ? spelled : n);
                        }
                    }
                    long count = 0;
                    while (r.Read())
                    {
                        count++;
                        if (firstRowOnly)
                        {
                            if (count == 1) for (int i = 0; i < r.FieldCount; i++) first.Add(r.GetValue(i));
                            continue;
                        }
                        U8(0xD1);
                        for (int i = 0; i < r.FieldCount; i++) WriteValue(r.IsDBNull(i) ? DBNull.Value : r.GetValue(i), types[i]);
                    }
                    if (!firstRowOnly) Done(doneToken, 0x11, 0xC1, count);
                } while (r.NextResult());
                return first;
            }
            catch (Exception ex) when (ex is PostgresException || ex is NpgsqlException || ex is InvalidCastException || ex is FormatException)
            {
                string m = ex is PostgresException pe ? pe.MessageText : ex.Message;
                U8(0xAA);
                U16(4 + 1 + 1 + 2 + m.Length * 2 + 1 + 2 * "TDS".Length + 1 + 4);
                // Every PostgreSQL failure is reported as error 50000, state 1, severity 16; SQL
                // Server sends the number of the actual error.
                U32(50000); U8(1); U8(16); USVarChar(m); BVarChar("TDS"); BVarChar(""); U32(1);
                Done(doneToken, 0x03, 0xC1, 0);
                return null;
            }
        }

        // PostgreSQL folds unquoted names to lower case; SQL Server keeps the query's spelling.
        static Dictionary<string, string> Spellings(string sql)
        {
            var d = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(sql, @"[A-Za-z_][A-Za-z0-9_]*"))
                d.TryAdd(m.Value.ToLowerInvariant(), m.Value);
            return d;
        }

        /// <summary>
        /// decimal maps to 8-byte float, so decimal and money columns reach the client as double
        /// instead of in their exact form.
        /// </summary>
        static byte Kind(Type t) =>
            t == typeof(int) || t == typeof(short) || t == typeof(long) ? (byte)0x26
            : t == typeof(double) || t == typeof(float) || t == typeof(decimal) ? (byte)0x6D
            : t == typeof(DateTime) ? (byte)0x6F
            : t == typeof(bool) ? (byte)0x68 : (byte)0xE7;

        void WriteType(Type t)
        {
            byte k = Kind(t);
            U8(k);
            if (k == 0xE7) { U16(8000); o.Write(Collation); }
            else U8(k == 0x26 ? (t == typeof(long) ? 8 : 4) : k == 0x68 ? 1 : 8);
        }

        void WriteValue(object v, Type t = null)
        {
            t ??= v.GetType();
            byte k = Kind(t);
            if (k == 0xE7)
            {
                if (v is DBNull) { U16(0xFFFF); return; }
                string text = Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
                // Text is cut to 4000 characters; SQL Server returns an nvarchar(max) value in
                // full.
                if (text.Length > 4000) text = text.Substring(0, 4000);
                U16(text.Length * 2); o.Write(Encoding.Unicode.GetBytes(text));
                return;
            }
            if (v is DBNull) { U8(0); return; }
            switch (k)
            {
                case 0x26: if (t == typeof(long)) { U8(8); U64((long)v); } else { U8(4); U32(Convert.ToInt32(v)); } break;
                case 0x6D: U8(8); o.Write(BitConverter.GetBytes(Convert.ToDouble(v))); break;
                case 0x68: U8(1); U8((bool)v ? 1 : 0); break;
                case 0x6F:
                    var dt = (DateTime)v;
                    var span = dt - new DateTime(1900, 1, 1);
                    U8(8); U32(span.Days); U32((long)Math.Round((dt.TimeOfDay.TotalMilliseconds) * 0.3));
                    break;
            }
        }
    }
}
