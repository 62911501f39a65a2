// A stand-in for SQL Server, for running this project's tests and example where no SQL Server can be
// had. It is not part of the CRM data layer. It listens on 127.0.0.1 (port from its argument, 1433 when
// none is given), speaks as much TDS as Mono's System.Data.SqlClient needs for this project's calls, and
// hands every request on to MariaDB through MySqlConnector: every result comes from MariaDB.
// MariaDB's host and port come from the environment variable CRM_MARIADB ("Server=...;Port=...").
using System.Buffers.Binary;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

// Accepts TDS connections on the loopback address and runs a Session for each one on its own task.
// Each Session reads one client message, runs the SQL it carries on MariaDB, and writes the reply
// tokens into a buffer. It sends that buffer as packets before it reads the next message.
Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
var listener = new TcpListener(IPAddress.Loopback, args.Length > 0 ? int.Parse(args[0]) : 1433);
listener.Start();
while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => new Session(client).Run());
}

class Session
{
    const byte DONE = 0xFD, DONEPROC = 0xFE, DONEINPROC = 0xFF;
    const ushort MORE = 0x01, ERROR = 0x02, COUNT = 0x10;
    // Latin1_General, code page 1252: what the client gets as the collation of the database and of text.
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    readonly TcpClient client;
    readonly Stream stream;
    readonly MemoryStream tokens = new MemoryStream();
    readonly BinaryWriter w;
    MySqlConnection db;
    int packetSize = 4096;
    long transaction;

    public Session(TcpClient client)
    {
        this.client = client;
        stream = client.GetStream();
        w = new BinaryWriter(tokens, Encoding.Unicode);
    }

    public async Task Run()
    {
        using (client)
        {
            try
            {
                byte[] message;
                while ((message = await ReadMessage()) != null)
                {
                    await Answer(message[0], message.AsMemory(1).ToArray());
                    await Send();
                }
            }
            catch (IOException) { }
            catch (Exception e) { Console.Error.WriteLine(e); }
            finally { db?.Dispose(); }
        }
    }

    // One message: the packets up to the one with the end-of-message status bit, behind the type byte.
    async Task<byte[]> ReadMessage()
    {
        var body = new MemoryStream();
        var header = new byte[8];
        while (true)
        {
            try { await stream.ReadExactlyAsync(header); }
            catch (EndOfStreamException) { return null; }
            if (body.Length == 0) body.WriteByte(header[0]);
            var data = new byte[BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2)) - 8];
            await stream.ReadExactlyAsync(data);
            body.Write(data);
            if ((header[1] & 0x01) != 0) return body.ToArray();
        }
    }

    // The answer, as tabular-result packets of the size that the login agreed.
    async Task Send()
    {
        var data = tokens.ToArray();
        tokens.SetLength(0);
        int chunk = packetSize - 8, id = 1;
        for (int at = 0; at == 0 || at < data.Length; at += chunk)
        {
            int length = Math.Min(chunk, data.Length - at);
            var packet = new byte[length + 8];
            packet[0] = 0x04;
            packet[1] = (byte)(at + length >= data.Length ? 1 : 0);
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)packet.Length);
            packet[6] = (byte)id++;
            Array.Copy(data, at, packet, 8, length);
            await stream.WriteAsync(packet);
        }
    }

    async Task Answer(byte type, byte[] data)
    {
        switch (type)
        {
            case 0x12: // PRELOGIN: version 10.50.1600, and encryption not supported
                w.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 10, 50, 0x06, 0x40, 0, 0, 2 });
                break;
            case 0x10:
                await Login(data);
                break;
            case 0x01: // SQL batch
                int at = Headers(data);
                await Execute(TSql(Encoding.Unicode.GetString(data, at, data.Length - at)), new List<MySqlParameter>(), false);
                break;
            case 0x03:
                await Rpc(data);
                break;
            case 0x0E:
                await Transaction(BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(Headers(data))));
                break;
            default:
                // Every other message type gets error 50000 here, the attention message that
                // cancels a request included; SQL Server instead acknowledges an attention by
                // ending the request.
                Error(50000, "The stand-in does not take TDS message type " + type);
                Done(DONE, ERROR, 0);
                break;
        }
    }

    async Task Login(byte[] data)
    {
        byte[] Bytes(int at) => data.AsSpan(BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(at)), BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(at + 2)) * 2).ToArray();
        string Field(int at) => Encoding.Unicode.GetString(Bytes(at));
        var password = Bytes(44);
        for (int i = 0; i < password.Length; i++)
        {
            int b = password[i] ^ 0xA5;
            password[i] = (byte)((b >> 4) | (b << 4));
        }
        var settings = new MySqlConnectionStringBuilder(Environment.GetEnvironmentVariable("CRM_MARIADB") ?? "Server=127.0.0.1;Port=3306")
        {
            UserID = Field(40),
            Password = Encoding.Unicode.GetString(password),
            Database = Field(68),
            SslMode = MySqlSslMode.None,
        };
        try
        {
            db = new MySqlConnection(settings.ConnectionString);
            await db.OpenAsync();
            using var mode = new MySqlCommand("SET sql_mode = CONCAT(@@sql_mode, ',MSSQL')", db);
            await mode.ExecuteNonQueryAsync();
        }
        catch (MySqlException e)
        {
            Error(18456, e.Message, 14);
            Done(DONE, ERROR, 0);
            return;
        }
        packetSize = BinaryPrimitives.ReadInt32LittleEndian(data.AsSpan(8));
        EnvChange(1, VarChar(settings.Database), VarChar("master"));
        EnvChange(7, new byte[] { 5 }.Concat(Collation).ToArray(), new byte[] { 0 });
        EnvChange(4, VarChar(packetSize.ToString()), VarChar("4096"));
        var name = VarChar("CRM stand-in");
        w.Write((byte)0xAD);
        w.Write((ushort)(1 + 4 + name.Length + 4));
        w.Write((byte)1);
        w.Write(new byte[] { 0x73, 0x0B, 0x00, 0x03 }); // TDS 7.3, as SQL Server 2008 answers
        w.Write(name);
        w.Write(new byte[] { 10, 50, 0x06, 0x40 });
        Done(DONE, 0, 0);
    }

    async Task Rpc(byte[] data)
    {
        int at = Headers(data);
        int nameLength = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(at));
        // A procedure named by its ProcID: sp_executesql (10) is the only one that the callers send.
        string procedure = nameLength == 0xFFFF ? "sp_executesql" : Encoding.Unicode.GetString(data, at + 2, nameLength * 2);
        at += 4 + (nameLength == 0xFFFF ? 2 : nameLength * 2);
        var parameters = new List<MySqlParameter>();
        while (at < data.Length)
        {
            string name = Encoding.Unicode.GetString(data, at + 1, data[at] * 2);
            at += 1 + data[at] * 2;
            // Only the default-value bit of the status flags is read, so an output parameter gets
            // no RETURNVALUE token back, where SQL Server returns its value.
            bool useDefault = (data[at++] & 0x02) != 0;
            // A parameter of any other TDS type throws here, outside Execute's catch, so the
            // session ends and the connection closes; SQL Server takes every type.
            object value = Value(data, ref at);
            parameters.Add(new MySqlParameter(name, useDefault ? DBNull.Value : value));
        }
        if (procedure != "sp_executesql")
            await Execute(procedure, parameters, true, CommandType.StoredProcedure);
        else // @stmt and @params come first, unnamed; the values follow, named as in @params
            await Execute(TSql((string)parameters[0].Value), parameters.Skip(2).ToList(), true);
    }

    // What LINQ to SQL writes that MariaDB does not take as written: the dbo schema, and the identity
    // read-back that follows an INSERT with no semicolon.
    static string TSql(string text) =>
        Regex.Replace(text.Replace("[dbo].", ""), @"\s+SELECT CONVERT\(Int,SCOPE_IDENTITY\(\)\)", ";\nSELECT LAST_INSERT_ID()");

    // Begin (5), commit (7) and rollback (8), run as MariaDB's transaction on this session.
    async Task Transaction(int request)
    {
        var descriptor = new byte[] { 8 }.Concat(BitConverter.GetBytes(request == 5 ? ++transaction : transaction)).ToArray();
        if (request == 5) EnvChange(8, descriptor, new byte[] { 0 });
        else EnvChange((byte)(request == 7 ? 9 : 10), new byte[] { 0 }, descriptor);
        await Execute(request == 5 ? "START TRANSACTION" : request == 7 ? "COMMIT" : "ROLLBACK", new List<MySqlParameter>(), false);
    }

    // A parameter's TYPE_INFO and value: INTN for ints, NVARCHAR and VARCHAR (in PLP chunks for MAX) for
    // strings.
    static object Value(byte[] data, ref int at)
    {
        byte type = data[at++];
        if (type == 0x26)
        {
            int length = data[at + 1];
            at += 2 + length;
            return length switch
            {
                0 => DBNull.Value,
                1 => data[at - 1],
                2 => BinaryPrimitives.ReadInt16LittleEndian(data.AsSpan(at - 2)),
                4 => BinaryPrimitives.ReadInt32LittleEndian(data.AsSpan(at - 4)),
                _ => BinaryPrimitives.ReadInt64LittleEndian(data.AsSpan(at - 8)),
            };
        }
        if (type != 0xE7 && type != 0xA7) throw new NotSupportedException("The stand-in does not take parameters of TDS type 0x" + type.ToString("X2"));
        bool chunked = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(at)) == 0xFFFF;
        at += 7;
        var text = new MemoryStream();
        if (chunked)
        {
            at += 8;
            if (BinaryPrimitives.ReadUInt64LittleEndian(data.AsSpan(at - 8)) == ulong.MaxValue) return DBNull.Value;
            for (int length; (length = BinaryPrimitives.ReadInt32LittleEndian(data.AsSpan(at))) > 0; at += 4 + length)
                text.Write(data, at + 4, length);
            at += 4;
        }
        else
        {
            int length = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(at));
            at += 2;
            if (length == 0xFFFF) return DBNull.Value;
            text.Write(data, at, length);
            at += length;
        }
        return (type == 0xE7 ? Encoding.Unicode : Encoding.GetEncoding(1252)).GetString(text.ToArray());
    }

    async Task Execute(string text, List<MySqlParameter> parameters, bool rpc, CommandType type = CommandType.Text)
    {
        byte done = rpc ? DONEINPROC : DONE;
        ushort status = COUNT;
        long count = 0;
        try
        {
            using var command = new MySqlCommand(text, db) { CommandType = type };
            command.Parameters.AddRange(parameters.ToArray());
            using var reader = await command.ExecuteReaderAsync();
            do
            {
                if (reader.FieldCount > 0) await Rows(reader, done);
            } while (await reader.NextResultAsync());
            count = reader.RecordsAffected;
        }
        catch (Exception e) when (e is MySqlException || e is InvalidOperationException || e is ArgumentException || e is NotSupportedException)
        {
            Error(e is MySqlException m ? m.Number : 50000, e.Message);
            status = ERROR;
        }
        if (count < 0) status &= unchecked((ushort)~COUNT);
        if (!rpc)
        {
            Done(DONE, status, count);
            return;
        }
        Done(DONEINPROC, (ushort)(status | MORE), count);
        w.Write((byte)0x79);
        // The return status is always 0 in this stub, where SQL Server sends the value the
        // procedure returned.
        w.Write(0);
        Done(DONEPROC, (ushort)(status & ERROR), 0);
    }

    // COLMETADATA and a ROW a row: integer columns as INTN (bigint table columns 8 bytes wide, the rest 4),
    // everything else as NVARCHAR(MAX).
    async Task Rows(MySqlDataReader reader, byte done)
    {
        // Columns are described only as INTN or NVARCHAR(MAX), so the client reads dates, decimals
        // and every other non-integer column as strings; SQL Server reports each column's own
        // type.
        var columns = reader.GetColumnSchema();
        var wide = columns.Select(c => c.DataType == typeof(long) && !string.IsNullOrEmpty(c.BaseTableName)).ToArray();
        var integer = columns.Select(c => Type.GetTypeCode(c.DataType) is >= TypeCode.SByte and <= TypeCode.UInt64).ToArray();
        w.Write((byte)0x81);
        w.Write((ushort)columns.Count);
        for (int i = 0; i < columns.Count; i++)
        {
            w.Write(0);
            w.Write((ushort)0x0001);
            if (integer[i]) w.Write(new byte[] { 0x26, (byte)(wide[i] ? 8 : 4) });
            else
            {
                w.Write(new byte[] { 0xE7, 0xFF, 0xFF });
                w.Write(Collation);
            }
            w.Write(VarChar(columns[i].ColumnName));
        }
        long rows = 0;
        while (await reader.ReadAsync())
        {
            rows++;
            w.Write((byte)0xD1);
            for (int i = 0; i < columns.Count; i++)
            {
                object value = reader.GetValue(i);
                if (integer[i] && value is DBNull) w.Write((byte)0);
                else if (integer[i] && wide[i]) { w.Write((byte)8); w.Write(Convert.ToInt64(value)); }
                else if (integer[i]) { w.Write((byte)4); w.Write(Convert.ToInt32(value)); }
                else if (value is DBNull) w.Write(ulong.MaxValue);
                else
                {
                    var text = Encoding.Unicode.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                    w.Write((ulong)text.Length);
                    if (text.Length > 0) { w.Write(text.Length); w.Write(text); }
                    w.Write(0);
                }
            }
        }
        Done(done, MORE | COUNT, rows, 0xC1);
    }

    // Where a request's data starts, behind its ALL_HEADERS.
    static int Headers(byte[] data) => BinaryPrimitives.ReadInt32LittleEndian(data);

    static byte[] VarChar(string text) => new[] { (byte)text.Length }.Concat(Encoding.Unicode.GetBytes(text)).ToArray();

    void EnvChange(byte type, byte[] newValue, byte[] oldValue)
    {
        w.Write((byte)0xE3);
        w.Write((ushort)(1 + newValue.Length + oldValue.Length));
        w.Write(type);
        w.Write(newValue);
        w.Write(oldValue);
    }

    void Error(int number, string message, byte severity = 16)
    {
        var server = VarChar("CRM stand-in");
        w.Write((byte)0xAA);
        w.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + server.Length + 1 + 4));
        w.Write(number);
        w.Write((byte)1);
        w.Write(severity);
        w.Write((ushort)message.Length);
        w.Write(Encoding.Unicode.GetBytes(message));
        w.Write(server);
        w.Write((byte)0);
        w.Write(0);
    }

    void Done(byte token, ushort status, long count, ushort command = 0)
    {
        w.Write(token);
        w.Write(status);
        w.Write(command);
        w.Write(count);
    }
}
