// Stand-in for SQL Server: speaks just enough TDS for GenericUIList's query and hands each
// statement to an in-memory SQLite database loaded from the SQL script named as the argument.
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    class Program
    {
        static SqliteConnection db = new SqliteConnection("Data Source=:memory:");

        static void Main(string[] args)
        {
            db.Open();
            new SqliteCommand(File.ReadAllText(args[0]), db).ExecuteNonQuery();
            TcpListener listener = new TcpListener(IPAddress.Loopback, 1433);
            listener.Start();
            while (true)
            {
                // Pooled connections stay open, so each is served on its own thread.
                NetworkStream stream = listener.AcceptTcpClient().GetStream();
                new Thread(() => Serve(stream)).Start();
            }
        }

        static void Serve(NetworkStream stream)
        {
            byte[] head = new byte[8];
            try
            {
                while (true)
                {
                    // A message is one or more packets; status bit 0x01 marks its last.
                    MemoryStream message = new MemoryStream();
                    do
                    {
                        stream.ReadExactly(head);
                        byte[] body = new byte[(head[2] << 8 | head[3]) - 8];
                        stream.ReadExactly(body);
                        message.Write(body);
                    } while ((head[1] & 1) == 0);
                    MemoryStream reply = new MemoryStream();
                    BinaryWriter w = new BinaryWriter(reply);
                    if (head[0] == 0x12)
                    {
                        // PRELOGIN: VERSION, and ENCRYPTION 0x02 (not supported) so the login comes plain.
                        w.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 2 });
                    }
                    else if (head[0] == 0x10)
                    {
                        // LOGIN7: any login is taken; the client needs the collation before its first command.
                        w.Write(new byte[] { 0xE3, 8, 0, 7, 5, 9, 4, 0xD0, 0, 0x34, 0, 0xAD, 10, 0, 1, 0x74, 0, 0, 4, 0, 0, 0, 0, 0 });
                        Done(w, 0, 0);
                    }
                    else if (head[0] == 0x03)
                    {
                        lock (db)
                        {
                            Execute(new BinaryReader(new MemoryStream(message.ToArray())), w);
                        }
                    }
                    // The page's replies fit in one packet, so each goes out marked last.
                    stream.Write(new byte[] { 4, 1, (byte)((reply.Length + 8) >> 8), (byte)(reply.Length + 8), 0, 0, 1, 0 });
                    stream.Write(reply.ToArray());
                }
            }
            catch (IOException)
            {
                stream.Dispose();
            }
        }

        // Runs an sp_executesql RPC: the statement, its declaration, then the values by name.
        static void Execute(BinaryReader r, BinaryWriter w)
        {
            // Skips ALL_HEADERS, then 0xFFFF, the proc id and the options.
            r.BaseStream.Position = r.ReadInt32() + 6;
            SqliteCommand cmd = db.CreateCommand();
            for (int i = 0; r.BaseStream.Position < r.BaseStream.Length; i++)
            {
                string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                r.ReadByte();
                object value;
                if (r.ReadByte() == 0xE7)
                {
                    r.ReadBytes(7);
                    value = Encoding.Unicode.GetString(r.ReadBytes(r.ReadUInt16()));
                }
                else
                {
                    // INTN's two length bytes, then the page's 4-byte int.
                    r.ReadBytes(2);
                    value = r.ReadInt32();
                }
                if (i == 0)
                {
                    cmd.CommandText = (string)value;
                }
                else if (i > 1)
                {
                    cmd.Parameters.AddWithValue(name, value);
                }
            }
            using (SqliteDataReader rdr = cmd.ExecuteReader())
            {
                bool[] ints = new bool[rdr.FieldCount];
                w.Write((byte)0x81);
                w.Write((ushort)rdr.FieldCount);
                for (int c = 0; c < ints.Length; c++)
                {
                    // User type, flags (nullable, so the client reads INTN's length byte), then INTN or
                    // NVARCHAR(4000) with its collation.
                    w.Write(0);
                    w.Write((short)1);
                    ints[c] = rdr.GetFieldType(c) == typeof(long);
                    w.Write(ints[c] ? new byte[] { 0x26, 8 } : new byte[] { 0xE7, 0x40, 0x1F, 9, 4, 0xD0, 0, 0x34 });
                    w.Write((byte)rdr.GetName(c).Length);
                    w.Write(Encoding.Unicode.GetBytes(rdr.GetName(c)));
                }
                long rows = 0;
                for (; rdr.Read(); rows++)
                {
                    w.Write((byte)0xD1);
                    for (int c = 0; c < ints.Length; c++)
                    {
                        if (ints[c])
                        {
                            w.Write((byte)8);
                            w.Write(rdr.GetInt64(c));
                        }
                        else
                        {
                            byte[] text = Encoding.Unicode.GetBytes(rdr.GetString(c));
                            w.Write((ushort)text.Length);
                            w.Write(text);
                        }
                    }
                }
                Done(w, 0x10, rows);
            }
        }

        static void Done(BinaryWriter w, ushort status, long rows)
        {
            w.Write((byte)0xFD);
            w.Write(status);
            w.Write((ushort)0);
            w.Write(rows);
        }
    }
}
