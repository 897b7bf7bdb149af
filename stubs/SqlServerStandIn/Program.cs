// Stand-in for MS SQL Server (not part of Exp2PSS): a small TDS 7.4 server on 127.0.0.1 that
// accepts the login of System.Data.SqlClient, hands every SQL batch and every sp_executesql call
// on to MariaDB through MySqlConnector and returns MariaDB's answer as TDS tokens.
//
// Settings: --port N (default 1433), --mariadb "connection string" (default below).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MySqlConnector;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 1433;
            string mariaDb = "Server=127.0.0.1;Port=3306;User ID=exp2pss;Password=exp2pss;Database=subiekt;TreatTinyAsBoolean=false;CharacterSet=utf8mb4";

            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port")
                {
                    port = int.Parse(args[i + 1]);
                }
                else if (args[i] == "--mariadb")
                {
                    mariaDb = args[i + 1];
                }
            }

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in: 127.0.0.1:" + port + " -> MariaDB");
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                TdsSession session = new TdsSession(client, mariaDb);
                Thread thread = new Thread(session.Run);
                thread.IsBackground = true;
                thread.Start();
            }
        }
    }

    /// <summary>
    /// One client connection: reads TDS messages and answers them.
    /// </summary>
    public class TdsSession
    {
        const byte PacketSqlBatch = 0x01;
        const byte PacketRpc = 0x03;
        const byte PacketReply = 0x04;
        const byte PacketAttention = 0x06;
        const byte PacketLogin7 = 0x10;
        const byte PacketPrelogin = 0x12;

        const ushort DoneMore = 0x01;
        const ushort DoneError = 0x02;
        const ushort DoneCount = 0x10;
        const ushort DoneAttention = 0x20;

        const int PacketSize = 4096;

        // Polish_CI_AS: LCID 0x0415, ignore case, kana and width
        static readonly byte[] Collation = { 0x15, 0x04, 0xD0, 0x00, 0x00 };
        static readonly DateTime SqlEpoch = new DateTime(1900, 1, 1);

        readonly TcpClient m_Client;
        readonly Stream m_Stream;
        readonly string m_MariaDbConnectionString;
        MySqlConnection m_MariaDb;

        public TdsSession(TcpClient client, string mariaDbConnectionString)
        {
            m_Client = client;
            m_Stream = client.GetStream();
            m_MariaDbConnectionString = mariaDbConnectionString;
        }

        public void Run()
        {
            try
            {
                byte type;
                byte[] message;
                while (ReadMessage(out type, out message))
                {
                    switch (type)
                    {
                        case PacketPrelogin:
                            Send(PreloginReply());
                            break;
                        case PacketLogin7:
                            Send(Login());
                            break;
                        case PacketSqlBatch:
                            Send(SqlBatch(message));
                            break;
                        case PacketRpc:
                            Send(Rpc(message));
                            break;
                        case PacketAttention:
                            TokenWriter attention = new TokenWriter();
                            // Attention is acknowledged, but nothing is cancelled, because each
                            // request is answered in full before the next message is read; SQL
                            // Server cancels the request that is running when attention arrives.
                            attention.Done(0xFD, DoneAttention, 0, 0);
                            Send(attention.ToArray());
                            break;
                        default:
                            // Other message types, such as bulk load or transaction manager
                            // requests, get an error here, whereas SQL Server serves them.
                            Send(Failure("Stand-in: unsupported TDS message type " + type, false, 50000));
                            break;
                    }
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                if (m_MariaDb != null)
                {
                    m_MariaDb.Dispose();
                }
                m_Client.Close();
            }
        }

        bool ReadMessage(out byte type, out byte[] message)
        {
            MemoryStream body = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            message = null;
            while (true)
            {
                if (!ReadExactly(header, 8))
                {
                    return false;
                }
                type = header[0];
                int length = (header[2] << 8) | header[3];
                byte[] data = new byte[length - 8];
                if (!ReadExactly(data, data.Length))
                {
                    return false;
                }
                body.Write(data, 0, data.Length);
                if ((header[1] & 0x01) != 0)
                {
                    message = body.ToArray();
                    return true;
                }
            }
        }

        bool ReadExactly(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = m_Stream.Read(buffer, read, count - read);
                if (n <= 0)
                {
                    return false;
                }
                read += n;
            }
            return true;
        }

        void Send(byte[] payload)
        {
            int offset = 0;
            byte packetId = 1;
            do
            {
                int chunk = Math.Min(PacketSize - 8, payload.Length - offset);
                bool last = offset + chunk >= payload.Length;
                int length = chunk + 8;
                // The two header bytes for the session id are always zero here, whereas SQL Server
                // puts the process id of the connection there.
                byte[] header = { PacketReply, (byte)(last ? 0x01 : 0x00), (byte)(length >> 8), (byte)length, 0, 0, packetId++, 0 };
                m_Stream.Write(header, 0, 8);
                m_Stream.Write(payload, offset, chunk);
                offset += chunk;
            }
            while (offset < payload.Length);
            m_Stream.Flush();
        }

        static byte[] PreloginReply()
        {
            // options: VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS
            byte[][] values = { new byte[] { 16, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            byte[] tokens = { 0, 1, 2, 3, 4 };
            MemoryStream ms = new MemoryStream();
            int offset = tokens.Length * 5 + 1;
            for (int i = 0; i < tokens.Length; i++)
            {
                ms.WriteByte(tokens[i]);
                ms.WriteByte((byte)(offset >> 8));
                ms.WriteByte((byte)offset);
                ms.WriteByte((byte)(values[i].Length >> 8));
                ms.WriteByte((byte)values[i].Length);
                offset += values[i].Length;
            }
            ms.WriteByte(0xFF);
            foreach (byte[] value in values)
            {
                ms.Write(value, 0, value.Length);
            }
            return ms.ToArray();
        }

        /// <summary>
        /// The LOGIN7 message is never read: any user name and password are accepted, the database
        /// is the one in the MariaDB connection string, and the packet size and TDS version are
        /// fixed. SQL Server checks the credentials and honours the database and packet size the
        /// client asks for.
        /// </summary>
        byte[] Login()
        {
            TokenWriter w = new TokenWriter();
            try
            {
                m_MariaDb = new MySqlConnection(m_MariaDbConnectionString);
                m_MariaDb.Open();
            }
            catch (Exception ex)
            {
                w.Error(18456, "Stand-in: MariaDB refused the connection: " + ex.Message);
                w.Done(0xFD, DoneError, 0, 0);
                return w.ToArray();
            }
            w.EnvChangeString(1, m_MariaDb.Database, "master");
            w.EnvChangeString(2, "polski", "");
            w.EnvChangeCollation(Collation);
            w.EnvChangeString(4, PacketSize.ToString(), PacketSize.ToString());
            w.LoginAck();
            w.Done(0xFD, 0, 0, 0);
            return w.ToArray();
        }

        byte[] SqlBatch(byte[] message)
        {
            int start = AllHeadersLength(message);
            // The text goes to MariaDB unchanged, so it runs only where MariaDB accepts its
            // syntax, whereas SQL Server parses it as T-SQL.
            string sql = Encoding.Unicode.GetString(message, start, message.Length - start);
            return Execute(sql, new List<KeyValuePair<string, object>>(), false);
        }

        byte[] Rpc(byte[] message)
        {
            TdsReader r = new TdsReader(message, AllHeadersLength(message));
            ushort nameLength = r.UInt16();
            if (nameLength == 0xFFFF)
            {
                ushort procId = r.UInt16();
                // Only procedure id 10, sp_executesql, is run; SQL Server also serves its other
                // special procedures, such as sp_prepare and sp_execute, and stored procedures by
                // name.
                if (procId != 10)
                {
                    return Failure("Stand-in: only sp_executesql is served (procedure id " + procId + ")", true, 50000);
                }
            }
            else
            {
                string name = r.Unicode(nameLength);
                if (!name.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    return Failure("Stand-in: only sp_executesql is served (" + name + ")", true, 50000);
                }
            }
            r.UInt16(); // option flags

            List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
            string statement = null;
            int index = 0;
            while (!r.End)
            {
                string paramName = r.Unicode(r.Byte());
                // The status flags are skipped, so output parameters never come back, whereas SQL
                // Server returns their values in RETURNVALUE tokens.
                r.Byte(); // status flags
                object value;
                try
                {
                    value = r.TypedValue();
                }
                catch (NotSupportedException ex)
                {
                    return Failure(ex.Message, true, 50000);
                }
                if (index == 0)
                {
                    statement = (string)value;
                }
                else if (index > 1)
                {
                    parameters.Add(new KeyValuePair<string, object>(paramName, value));
                }
                index++;
            }
            return Execute(statement, parameters, true);
        }

        static byte[] Failure(string text, bool rpc, int number)
        {
            TokenWriter w = new TokenWriter();
            w.Error(number, text);
            w.Done(rpc ? (byte)0xFE : (byte)0xFD, DoneError, 0, 0);
            return w.ToArray();
        }

        static int AllHeadersLength(byte[] message)
        {
            return BitConverter.ToInt32(message, 0);
        }

        byte[] Execute(string sql, List<KeyValuePair<string, object>> parameters, bool rpc)
        {
            TokenWriter w = new TokenWriter();
            byte doneToken = rpc ? (byte)0xFF : (byte)0xFD;
            bool select = false;
            long count = 0;
            try
            {
                using (MySqlCommand command = new MySqlCommand(sql, m_MariaDb))
                {
                    foreach (KeyValuePair<string, object> p in parameters)
                    {
                        command.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
                    }
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        do
                        {
                            if (reader.FieldCount > 0)
                            {
                                if (select)
                                {
                                    w.Done(doneToken, (ushort)(DoneMore | DoneCount), 0xC1, count);
                                }
                                count = WriteResultSet(w, reader);
                                select = true;
                            }
                        }
                        while (reader.NextResult());
                        if (!select)
                        {
                            count = Math.Max(0, reader.RecordsAffected);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MySqlException mariaDbError = ex as MySqlException;
                // On failure the tokens already built for earlier statements are dropped and only
                // the error is sent, whereas SQL Server also sends the results of the statements
                // that ran before the failing one. The number is 50000 plus MariaDB's error code,
                // not one of SQL Server's own message numbers.
                return Failure(ex.Message, rpc, mariaDbError == null ? 50000 : 50000 + mariaDbError.Number);
            }
            // One DONE closes the whole batch after the last result set, whereas SQL Server sends
            // a DONE, or DONEINPROC inside a procedure, for each statement.
            w.Done(doneToken, DoneCount, select ? (ushort)0xC1 : (ushort)0xC3, count);
            if (rpc)
            {
                w.Done(0xFE, 0, 0, 0);
            }
            return w.ToArray();
        }

        static long WriteResultSet(TokenWriter w, MySqlDataReader reader)
        {
            int columns = reader.FieldCount;
            ColumnKind[] kinds = new ColumnKind[columns];
            w.Byte(0x81); // COLMETADATA
            w.UInt16((ushort)columns);
            for (int i = 0; i < columns; i++)
            {
                Type type = reader.GetFieldType(i);
                w.UInt32(0); // user type
                w.UInt16(0x0001 | 0x0008); // nullable, updatable unknown
                if (type == typeof(long) || type == typeof(uint) || type == typeof(ulong))
                {
                    kinds[i] = ColumnKind.Int8;
                    w.Byte(0x26);
                    w.Byte(8);
                }
                else if (type == typeof(int) || type == typeof(short) || type == typeof(ushort) || type == typeof(byte) || type == typeof(sbyte) || type == typeof(bool))
                {
                    kinds[i] = ColumnKind.Int4;
                    w.Byte(0x26);
                    w.Byte(4);
                }
                else if (type == typeof(decimal) || type == typeof(double) || type == typeof(float))
                {
                    kinds[i] = ColumnKind.Float;
                    w.Byte(0x6D);
                    w.Byte(8);
                }
                else if (type == typeof(DateTime))
                {
                    kinds[i] = ColumnKind.DateTime;
                    w.Byte(0x6F);
                    w.Byte(8);
                }
                else
                {
                    kinds[i] = ColumnKind.Text;
                    w.Byte(0xE7);
                    w.UInt16(8000);
                    w.Bytes(Collation);
                }
                string name = reader.GetName(i);
                w.Byte((byte)name.Length);
                w.Bytes(Encoding.Unicode.GetBytes(name));
            }

            long rows = 0;
            while (reader.Read())
            {
                w.Byte(0xD1); // ROW
                for (int i = 0; i < columns; i++)
                {
                    object value = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    switch (kinds[i])
                    {
                        case ColumnKind.Int4:
                            if (value == null)
                            {
                                w.Byte(0);
                            }
                            else
                            {
                                w.Byte(4);
                                w.UInt32((uint)Convert.ToInt32(value));
                            }
                            break;
                        case ColumnKind.Int8:
                            if (value == null)
                            {
                                w.Byte(0);
                            }
                            else
                            {
                                w.Byte(8);
                                w.Bytes(BitConverter.GetBytes(Convert.ToInt64(value)));
                            }
                            break;
                        case ColumnKind.Float:
                            if (value == null)
                            {
                                w.Byte(0);
                            }
                            else
                            {
                                w.Byte(8);
                                w.Bytes(BitConverter.GetBytes(Convert.ToDouble(value)));
                            }
                            break;
                        case ColumnKind.DateTime:
                            if (value == null)
                            {
                                w.Byte(0);
                            }
                            else
                            {
                                DateTime dt = (DateTime)value;
                                w.Byte(8);
                                w.UInt32((uint)(dt.Date - SqlEpoch).Days);
                                w.UInt32((uint)Math.Round(dt.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond));
                            }
                            break;
                        default:
                            if (value == null)
                            {
                                w.UInt16(0xFFFF);
                            }
                            else
                            {
                                byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                                if (text.Length > 8000)
                                {
                                    // Text over 4000 characters fails here, whereas SQL Server
                                    // sends nvarchar(max) values in length-prefixed chunks.
                                    throw new InvalidDataException("Stand-in: text longer than 4000 characters");
                                }
                                w.UInt16((ushort)text.Length);
                                w.Bytes(text);
                            }
                            break;
                    }
                }
                rows++;
            }
            return rows;
        }

        enum ColumnKind
        {
            Int4,
            Int8,
            Float,
            DateTime,
            Text
        }
    }

    /// <summary>
    /// Builds the tokens of a reply.
    /// </summary>
    public class TokenWriter
    {
        readonly MemoryStream m_Stream = new MemoryStream();

        public void Byte(byte value)
        {
            m_Stream.WriteByte(value);
        }

        public void UInt16(ushort value)
        {
            m_Stream.WriteByte((byte)value);
            m_Stream.WriteByte((byte)(value >> 8));
        }

        public void UInt32(uint value)
        {
            Bytes(BitConverter.GetBytes(value));
        }

        public void Bytes(byte[] value)
        {
            m_Stream.Write(value, 0, value.Length);
        }

        public byte[] ToArray()
        {
            return m_Stream.ToArray();
        }

        void BVarChar(string value)
        {
            Byte((byte)value.Length);
            Bytes(Encoding.Unicode.GetBytes(value));
        }

        public void EnvChangeString(byte type, string newValue, string oldValue)
        {
            Byte(0xE3);
            UInt16((ushort)(3 + 2 * (newValue.Length + oldValue.Length)));
            Byte(type);
            BVarChar(newValue);
            BVarChar(oldValue);
        }

        public void EnvChangeCollation(byte[] collation)
        {
            Byte(0xE3);
            UInt16((ushort)(3 + collation.Length));
            Byte(7);
            Byte((byte)collation.Length);
            Bytes(collation);
            Byte(0);
        }

        public void LoginAck()
        {
            string program = "Microsoft SQL Server";
            Byte(0xAD);
            UInt16((ushort)(1 + 4 + 1 + 2 * program.Length + 4));
            Byte(1); // SQL interface
            Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); // TDS 7.4
            BVarChar(program);
            Bytes(new byte[] { 16, 0, 0x07, 0xD0 });
        }

        public void Error(int number, string message)
        {
            string server = "Exp2PSS-standin";
            Byte(0xAA);
            UInt16((ushort)(4 + 1 + 1 + 2 + 2 * message.Length + 1 + 2 * server.Length + 1 + 4));
            UInt32((uint)number);
            Byte(1); // state
            Byte(16); // class
            UInt16((ushort)message.Length);
            Bytes(Encoding.Unicode.GetBytes(message));
            BVarChar(server);
            BVarChar("");
            UInt32(1); // line
        }

        public void Done(byte token, ushort status, ushort command, long rows)
        {
            Byte(token);
            UInt16(status);
            UInt16(command);
            Bytes(BitConverter.GetBytes(rows));
        }
    }

    /// <summary>
    /// Reads the values of an RPC request.
    /// </summary>
    public class TdsReader
    {
        readonly byte[] m_Data;
        int m_Position;

        public TdsReader(byte[] data, int position)
        {
            m_Data = data;
            m_Position = position;
        }

        public bool End
        {
            get { return m_Position >= m_Data.Length; }
        }

        public byte Byte()
        {
            return m_Data[m_Position++];
        }

        public ushort UInt16()
        {
            ushort value = BitConverter.ToUInt16(m_Data, m_Position);
            m_Position += 2;
            return value;
        }

        public byte[] Bytes(int count)
        {
            byte[] value = new byte[count];
            Array.Copy(m_Data, m_Position, value, 0, count);
            m_Position += count;
            return value;
        }

        public string Unicode(int characters)
        {
            return Encoding.Unicode.GetString(Bytes(2 * characters));
        }

        /// <summary>
        /// Reads TYPE_INFO and the value that follows it.
        /// </summary>
        public object TypedValue()
        {
            byte type = Byte();
            int length;
            byte[] raw;
            switch (type)
            {
                case 0x30: // TINYINT
                    return (int)Byte();
                case 0x34: // SMALLINT
                    return (int)BitConverter.ToInt16(Bytes(2), 0);
                case 0x38: // INT
                    return BitConverter.ToInt32(Bytes(4), 0);
                case 0x7F: // BIGINT
                    return BitConverter.ToInt64(Bytes(8), 0);
                case 0x32: // BIT
                    return Byte() != 0;
                case 0x3E: // FLOAT
                    return BitConverter.ToDouble(Bytes(8), 0);
                case 0x26: // INTN
                    Byte();
                    length = Byte();
                    raw = Bytes(length);
                    switch (length)
                    {
                        case 0: return null;
                        case 1: return (int)raw[0];
                        case 2: return (int)BitConverter.ToInt16(raw, 0);
                        case 4: return BitConverter.ToInt32(raw, 0);
                        default: return BitConverter.ToInt64(raw, 0);
                    }
                case 0x68: // BITN
                    Byte();
                    length = Byte();
                    raw = Bytes(length);
                    return length == 0 ? null : (object)(raw[0] != 0);
                case 0x6D: // FLTN
                    Byte();
                    length = Byte();
                    raw = Bytes(length);
                    if (length == 0)
                    {
                        return null;
                    }
                    return length == 4 ? (double)BitConverter.ToSingle(raw, 0) : BitConverter.ToDouble(raw, 0);
                case 0x6A: // DECIMALN
                case 0x6C: // NUMERICN
                    Byte();
                    Byte();
                    byte scale = Byte();
                    length = Byte();
                    if (length == 0)
                    {
                        return null;
                    }
                    bool positive = Byte() == 1;
                    raw = Bytes(length - 1);
                    decimal magnitude = 0;
                    for (int i = raw.Length - 1; i >= 0; i--)
                    {
                        magnitude = magnitude * 256 + raw[i];
                    }
                    for (int i = 0; i < scale; i++)
                    {
                        magnitude /= 10;
                    }
                    return positive ? magnitude : -magnitude;
                case 0x6F: // DATETIMN
                    Byte();
                    length = Byte();
                    raw = Bytes(length);
                    if (length == 0)
                    {
                        return null;
                    }
                    if (length == 4)
                    {
                        return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(raw, 0)).AddMinutes(BitConverter.ToUInt16(raw, 2));
                    }
                    return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(raw, 0)).AddTicks((long)(BitConverter.ToUInt32(raw, 4) * (TimeSpan.TicksPerSecond / 300.0)));
                case 0xE7: // NVARCHAR
                case 0xEF: // NCHAR
                case 0xA7: // VARCHAR
                case 0xAF: // CHAR
                    ushort maxLength = UInt16();
                    Bytes(5); // collation
                    raw = maxLength == 0xFFFF ? Plp() : ShortLengthBytes();
                    if (raw == null)
                    {
                        return null;
                    }
                    // VARCHAR and CHAR bytes are decoded as Latin-1 whatever collation the client
                    // sent, whereas SQL Server uses the code page of that collation.
                    return (type == 0xE7 || type == 0xEF) ? Encoding.Unicode.GetString(raw) : Encoding.Latin1.GetString(raw);
                case 0x63: // NTEXT
                    BitConverter.ToInt32(Bytes(4), 0);
                    Bytes(5);
                    length = BitConverter.ToInt32(Bytes(4), 0);
                    return length < 0 ? null : Encoding.Unicode.GetString(Bytes(length));
                default:
                    // Parameter types not listed above are refused here, whereas SQL Server
                    // accepts every TDS type, such as date, time, uniqueidentifier and varbinary.
                    throw new NotSupportedException("Stand-in: parameter type 0x" + type.ToString("X2") + " is not served");
            }
        }

        byte[] ShortLengthBytes()
        {
            ushort length = UInt16();
            return length == 0xFFFF ? null : Bytes(length);
        }

        byte[] Plp()
        {
            ulong total = BitConverter.ToUInt64(Bytes(8), 0);
            if (total == ulong.MaxValue)
            {
                return null;
            }
            MemoryStream ms = new MemoryStream();
            while (true)
            {
                int chunk = BitConverter.ToInt32(Bytes(4), 0);
                if (chunk == 0)
                {
                    break;
                }
                byte[] data = Bytes(chunk);
                ms.Write(data, 0, data.Length);
            }
            return ms.ToArray();
        }
    }
}
