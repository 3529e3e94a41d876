// A stand-in for SQL Server, for this project's tests and example only: it is not SQL Server.
// It listens on 127.0.0.1, speaks the part of the TDS protocol that System.Data.SqlClient uses for
// this project's calls (prelogin without TLS, login, SQL batches, sp_executesql RPCs, transaction
// requests) and hands every statement to SQLite through Microsoft.Data.Sqlite.
// Usage: SqlServer <port> <database file> <schema.sql, run when the database file is new>
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

// Accepts loopback connections forever and gives each client a background thread and a Session
// with its own SQLite connection. If the database file does not exist yet, it first runs the
// translated schema. A Session reads each TDS message whole from its packets, and Handle writes
// the reply tokens into a memory buffer, which it clears on a failure and replaces with an error
// token. Flush then cuts that buffer into packets.
var connectionString = new SqliteConnectionStringBuilder { DataSource = args[1] }.ToString();
if (!File.Exists(args[1]))
{
    using var db = new SqliteConnection(connectionString);
    db.Open();
    using var schema = db.CreateCommand();
    schema.CommandText = Session.Translate(File.ReadAllText(args[2]));
    schema.ExecuteNonQuery();
}
var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
Console.WriteLine($"SQL Server stand-in on 127.0.0.1:{args[0]}, database {args[1]}");
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() => new Session(connectionString).Serve(client)) { IsBackground = true }.Start();
}

class Session
{
    const int PacketSize = 4096;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static long transactions;
    readonly SqliteConnection db;
    readonly MemoryStream output = new();
    readonly BinaryWriter w;
    SqliteTransaction tx;
    byte[] descriptor = new byte[8];
    Stream net;

    public Session(string connectionString)
    {
        db = new SqliteConnection(connectionString);
        w = new BinaryWriter(output);
    }

    /// <summary>
    /// Unlike SQL Server, T-SQL is not parsed. Only these three text rewrites are made, for
    /// identity columns, identity functions and max lengths, so any other T-SQL syntax reaches
    /// SQLite as written.
    /// </summary>
    public static string Translate(string sql)
    {
        const RegexOptions I = RegexOptions.IgnoreCase;
        sql = Regex.Replace(sql, @"\bint\s+identity\s*\(\s*1\s*,\s*1\s*\)", "integer", I);
        sql = Regex.Replace(sql, @"\bscope_identity\s*\(\s*\)|@@identity\b", "last_insert_rowid()", I);
        return Regex.Replace(sql, @"(char|binary)\s*\(\s*max\s*\)", "$1", I);
    }

    public void Serve(TcpClient client)
    {
        using (client)
        using (db)
        {
            db.Open();
            net = client.GetStream();
            try
            {
                while (true)
                {
                    var message = new MemoryStream();
                    var head = new byte[8];
                    do
                    {
                        net.ReadExactly(head);
                        var body = new byte[(head[2] << 8 | head[3]) - 8];
                        net.ReadExactly(body);
                        message.Write(body);
                    } while ((head[1] & 1) == 0);
                    Handle(head[0], message.ToArray());
                    Flush();
                }
            }
            catch (IOException) { } // EndOfStreamException too: the client has gone
        }
    }

    void Handle(byte type, byte[] m)
    {
        try
        {
            switch (type)
            {
                case 0x12: // PRELOGIN: version 11.0, encryption NOT_SUP
                    w.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 11, 0, 0, 0, 0, 0, 2 });
                    break;
                case 0x10: Login(m); break;
                case 0x01: // SQL batch, after its ALL_HEADERS
                    int headers = BitConverter.ToInt32(m, 0);
                    Done(0xFD, Run(Encoding.Unicode.GetString(m, headers, m.Length - headers), new(), 0xFD) ? 0 : 2, 0, 0);
                    break;
                case 0x03: Rpc(m); break;
                case 0x0E: Transaction(m); break;
                default: throw new NotSupportedException($"TDS message type {type} is not supported");
            }
        }
        catch (Exception e)
        {
            output.SetLength(0);
            Error(e.Message);
            Done(0xFD, 2, 0, 0);
        }
    }

    /// <summary>
    /// Unlike SQL Server, no user name or password is read or checked, so every login succeeds.
    /// Only the requested database name is taken, defaulting to master, and it is echoed back in
    /// the reply.
    /// </summary>
    void Login(byte[] m)
    {
        int offset = BitConverter.ToUInt16(m, 68), length = BitConverter.ToUInt16(m, 70);
        var database = length > 0 ? Encoding.Unicode.GetString(m, offset, length * 2) : "master";
        Token(0xAD, () =>
        {
            w.Write((byte)1);
            w.Write(new byte[] { 0x74, 0, 0, 4 });
            BVarchar("SQL Server stand-in");
            w.Write(new byte[] { 11, 0, 0, 0 });
        });
        EnvChange(1, () => { BVarchar(database); BVarchar("master"); });
        EnvChange(4, () => { BVarchar(PacketSize.ToString()); BVarchar(PacketSize.ToString()); });
        EnvChange(7, () => { w.Write((byte)5); w.Write(Collation); w.Write((byte)0); });
        Done(0xFD, 0, 0, 0);
    }

    void Rpc(byte[] m)
    {
        int p = BitConverter.ToInt32(m, 0);
        if (BitConverter.ToUInt16(m, p) != 0xFFFF || BitConverter.ToUInt16(m, p + 2) != 10)
            throw new NotSupportedException("only sp_executesql is supported");
        p += 6;
        var parameters = new List<(string Name, bool Output, bool IsInt, object Value)>();
        while (p < m.Length)
        {
            var name = Encoding.Unicode.GetString(m, p + 1, m[p] * 2);
            p += 1 + m[p] * 2;
            bool output = (m[p++] & 1) != 0;
            var value = ReadValue(m, ref p, out bool isInt);
            parameters.Add((name, output, isInt, value));
        }
        var vars = new Dictionary<string, object>();
        foreach (var parameter in parameters.Skip(2))
            vars[parameter.Name] = parameter.Value;
        bool ok = Run((string)parameters[0].Value, vars, 0xFF);
        w.Write((byte)0x79);
        w.Write(0);
        for (int i = 2; i < parameters.Count; i++)
        {
            if (!parameters[i].Output) continue;
            w.Write((byte)0xAC);
            w.Write((ushort)i);
            BVarchar(parameters[i].Name);
            w.Write((byte)1);
            w.Write(0);
            w.Write((ushort)1);
            TypeInfo(parameters[i].IsInt);
            Value(parameters[i].IsInt, vars[parameters[i].Name]);
        }
        Done(0xFE, ok ? 0 : 2, 0, 0);
    }

    object ReadValue(byte[] m, ref int p, out bool isInt)
    {
        byte type = m[p++];
        isInt = type == 0x26;
        if (isInt)
        {
            int n = m[p + 1];
            p += 2 + n;
            if (n == 0) return null;
            return n == 1 ? m[p - 1] : n == 2 ? BitConverter.ToInt16(m, p - 2) : n == 4 ? BitConverter.ToInt32(m, p - 4) : BitConverter.ToInt64(m, p - 8);
        }
        if (type != 0xE7) throw new NotSupportedException($"parameter type 0x{type:X2} is not supported");
        int max = BitConverter.ToUInt16(m, p);
        p += 2 + Collation.Length;
        if (max != 0xFFFF)
        {
            int length = BitConverter.ToUInt16(m, p);
            p += 2;
            if (length == 0xFFFF) return null;
            p += length;
            return Encoding.Unicode.GetString(m, p - length, length);
        }
        if (BitConverter.ToUInt64(m, p) == ulong.MaxValue) { p += 8; return null; }
        var text = new MemoryStream();
        for (p += 8; BitConverter.ToInt32(m, p) is int chunk && chunk != 0; p += 4 + chunk)
            text.Write(m, p + 4, chunk);
        p += 4;
        return Encoding.Unicode.GetString(text.ToArray());
    }

    void Transaction(byte[] m)
    {
        int p = BitConverter.ToInt32(m, 0);
        var request = BitConverter.ToUInt16(m, p);
        if (request == 5)
        {
            tx = db.BeginTransaction();
            descriptor = BitConverter.GetBytes(Interlocked.Increment(ref transactions));
            EnvChange(8, () => { w.Write((byte)8); w.Write(descriptor); w.Write((byte)0); });
        }
        else if (request == 7 || request == 8)
        {
            if (request == 7) tx?.Commit(); else tx?.Rollback();
            tx = null;
            EnvChange((byte)(request == 7 ? 9 : 10), () => { w.Write((byte)0); w.Write((byte)8); w.Write(descriptor); });
        }
        else throw new NotSupportedException($"transaction request {request} is not supported");
        Done(0xFD, 0, 0, 0);
    }

    // Runs each statement of the batch in SQLite; "select @v = x" and "set @v = x" set the variable @v.
    bool Run(string sql, Dictionary<string, object> vars, byte done)
    {
        foreach (var statement in Split(Translate(sql)))
        {
            long mark = output.Length;
            try
            {
                var assign = Regex.Match(statement, @"^\s*(?:select|set)\s+(@\w+)\s*=(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                using var cmd = db.CreateCommand();
                cmd.Transaction = tx;
                cmd.CommandText = assign.Success ? "select " + assign.Groups[2].Value : statement;
                foreach (var v in vars)
                    cmd.Parameters.AddWithValue(v.Key, v.Value ?? DBNull.Value);
                if (assign.Success)
                {
                    var value = cmd.ExecuteScalar();
                    vars[assign.Groups[1].Value] = value is DBNull ? null : value;
                    continue;
                }
                using var r = cmd.ExecuteReader();
                if (r.FieldCount == 0)
                {
                    Done(done, 0x11, 0, Math.Max(r.RecordsAffected, 0));
                    continue;
                }
                var isInt = new bool[r.FieldCount];
                w.Write((byte)0x81);
                w.Write((ushort)r.FieldCount);
                for (int i = 0; i < r.FieldCount; i++)
                {
                    // Unlike SQL Server, which reports each column's own type, the type here is
                    // chosen from SQLite's declared type name alone. Dates, decimals and bits
                    // therefore all reach the client as strings.
                    isInt[i] = r.GetDataTypeName(i).Contains("INT", StringComparison.OrdinalIgnoreCase);
                    w.Write(0);
                    w.Write((ushort)1);
                    TypeInfo(isInt[i]);
                    BVarchar(r.GetName(i));
                }
                long rows = 0;
                for (; r.Read(); rows++)
                {
                    w.Write((byte)0xD1);
                    for (int i = 0; i < r.FieldCount; i++)
                        Value(isInt[i], r.IsDBNull(i) ? null : r.GetValue(i));
                }
                Done(done, 0x11, 0xC1, rows);
            }
            catch (Exception e)
            {
                output.SetLength(mark);
                Error(e.Message);
                Done(done, 0x03, 0, 0);
                return false;
            }
        }
        return true;
    }

    static IEnumerable<string> Split(string sql)
    {
        int start = 0;
        bool quoted = false;
        for (int i = 0; i <= sql.Length; i++)
        {
            if (i < sql.Length && sql[i] == '\'') quoted = !quoted;
            else if (i == sql.Length || sql[i] == ';' && !quoted)
            {
                if (sql[start..i].Trim().Length > 0) yield return sql[start..i];
                start = i + 1;
            }
        }
    }

    // An integer column is sent as int, any other as nvarchar(max).
    void TypeInfo(bool isInt)
    {
        if (isInt) { w.Write((byte)0x26); w.Write((byte)4); return; }
        w.Write((byte)0xE7);
        w.Write((ushort)0xFFFF);
        w.Write(Collation);
    }

    void Value(bool isInt, object value)
    {
        if (isInt)
        {
            w.Write((byte)(value == null ? 0 : 4));
            if (value != null) w.Write(Convert.ToInt32(value, CultureInfo.InvariantCulture));
            return;
        }
        if (value == null) { w.Write(ulong.MaxValue); return; }
        var bytes = Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
        w.Write((ulong)bytes.Length);
        if (bytes.Length > 0) { w.Write(bytes.Length); w.Write(bytes); }
        w.Write(0);
    }

    /// <summary>
    /// Unlike SQL Server, every error carries the same fixed number, state and class, with SQLite's
    /// message as its text, so errors can't be told apart by number.
    /// </summary>
    void Error(string message) => Token(0xAA, () =>
    {
        w.Write(50000);
        w.Write((byte)1);
        w.Write((byte)16);
        w.Write((ushort)message.Length);
        w.Write(Encoding.Unicode.GetBytes(message));
        BVarchar("stand-in");
        BVarchar("");
        w.Write(1);
    });

    void Done(byte token, int status, ushort command, long count)
    {
        w.Write(token);
        w.Write((ushort)status);
        w.Write(command);
        w.Write(count);
    }

    void EnvChange(byte type, Action values) => Token(0xE3, () => { w.Write(type); values(); });

    void Token(byte token, Action body)
    {
        w.Write(token);
        long at = output.Length;
        w.Write((ushort)0);
        body();
        long end = output.Length;
        output.Position = at;
        w.Write((ushort)(end - at - 2));
        output.Position = end;
    }

    void BVarchar(string s)
    {
        w.Write((byte)s.Length);
        w.Write(Encoding.Unicode.GetBytes(s));
    }

    void Flush()
    {
        var data = output.ToArray();
        output.SetLength(0);
        byte id = 1;
        for (int at = 0; at < data.Length;)
        {
            int n = Math.Min(PacketSize - 8, data.Length - at);
            bool last = at + n == data.Length;
            net.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 });
            net.Write(data, at, n);
            at += n;
        }
    }
}
