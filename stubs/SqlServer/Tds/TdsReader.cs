// Stand-in for Microsoft SQL Server's network protocol (not the real product): reading LOGIN7 and RPC requests.
using System.Buffers.Binary;
using System.Numerics;
using System.Text;
using SqlServerStandIn.Engine;

namespace SqlServerStandIn.Tds
{
    sealed class Login7
    {
        public string Host = "", User = "", Password = "", App = "", Database = "";
        public bool Integrated;
        public int PacketSize, ClientPid;

        public Login7(byte[] m)
        {
            PacketSize = BinaryPrimitives.ReadInt32LittleEndian(m.AsSpan(8));
            ClientPid = BinaryPrimitives.ReadInt32LittleEndian(m.AsSpan(16));
            Integrated = (m[25] & 0x80) != 0;
            // Only the host, user, password, application and database fields of the login are read
            // here. The login's language, attach-file, new-password and SSPI fields are ignored,
            // though SQL Server acts on them.
            Host = Str(m, 36); User = Str(m, 40); App = Str(m, 48); Database = Str(m, 68);
            var pw = Encoding.Unicode.GetBytes(Str(m, 44));   // each byte: nibbles swapped, then XOR 0xA5
            for (int i = 0; i < pw.Length; i++) { int b = pw[i] ^ 0xA5; pw[i] = (byte)((b << 4) | (b >> 4)); }
            Password = Encoding.Unicode.GetString(pw);
        }

        static string Str(byte[] m, int at) =>
            Encoding.Unicode.GetString(m, BinaryPrimitives.ReadUInt16LittleEndian(m.AsSpan(at)), 2 * BinaryPrimitives.ReadUInt16LittleEndian(m.AsSpan(at + 2)));
    }

    /// <summary>One procedure call of an RPC request: sp_executesql (id 10) or a procedure by name.</summary>
    sealed class RpcCall
    {
        public string Name = "";
        public List<Parameter> Parameters = new();
    }

    sealed class TdsReader
    {
        readonly byte[] b;
        int pos;
        static readonly DateTime Epoch = new DateTime(1900, 1, 1);

        public TdsReader(byte[] message) { b = message; }

        bool End => pos >= b.Length;
        byte U8() => b[pos++];
        ushort U16() { var v = BinaryPrimitives.ReadUInt16LittleEndian(b.AsSpan(pos)); pos += 2; return v; }
        int I32() { var v = BinaryPrimitives.ReadInt32LittleEndian(b.AsSpan(pos)); pos += 4; return v; }
        long I64() { var v = BinaryPrimitives.ReadInt64LittleEndian(b.AsSpan(pos)); pos += 8; return v; }
        byte[] Bytes(int n) { var v = b.AsSpan(pos, n).ToArray(); pos += n; return v; }
        string UStr(int chars) => Encoding.Unicode.GetString(Bytes(2 * chars));

        /// <summary>Skips ALL_HEADERS (TDS 7.2 and later) at the start of a SQL batch or RPC request.</summary>
        public void SkipHeaders() { if (b.Length >= 4) pos = BinaryPrimitives.ReadInt32LittleEndian(b); }

        public string BatchText() => Encoding.Unicode.GetString(b, pos, b.Length - pos);

        public List<RpcCall> Rpc()
        {
            var calls = new List<RpcCall>();
            while (!End)
            {
                var call = new RpcCall();
                int n = U16();
                if (n == 0xFFFF)
                {
                    int id = U16();
                    call.Name = id switch { 10 => "sp_executesql", 11 => "sp_prepare", 12 => "sp_execute", 13 => "sp_prepexec", 15 => "sp_unprepare", _ => "sp_procid" + id };
                }
                else call.Name = UStr(n);
                U16();   // option flags
                while (!End && b[pos] != 0x80 && b[pos] != 0xFF && b[pos] != 0xFE) call.Parameters.Add(Param());
                if (!End) pos++;   // batch separator
                calls.Add(call);
            }
            return calls;
        }

        Parameter Param()
        {
            var p = new Parameter { Name = UStr(U8()) };
            p.IsOutput = (U8() & 1) != 0;
            byte type = U8();
            switch (type)
            {
                case 0x30: p.Type = SqlType.TinyInt; p.Value = U8(); break;
                case 0x34: p.Type = SqlType.SmallInt; p.Value = (short)U16(); break;
                case 0x38: p.Type = SqlType.Int; p.Value = I32(); break;
                case 0x7F: p.Type = SqlType.BigInt; p.Value = I64(); break;
                case 0x32: p.Type = SqlType.Bit; p.Value = U8() != 0; break;
                case 0x3B: p.Type = SqlType.Real; p.Value = BitConverter.Int32BitsToSingle(I32()); break;
                case 0x3E: p.Type = SqlType.Float; p.Value = BitConverter.Int64BitsToDouble(I64()); break;
                case 0x3C: case 0x7A: p.Type = SqlType.Money; p.Value = Money(type == 0x3C ? 8 : 4); break;
                case 0x3D: case 0x3A: p.Type = SqlType.DateTime; p.Value = Date(type == 0x3D ? 8 : 4); break;
                case 0x1F: p.Value = null; break;
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                    {
                        U8();   // maximum length
                        int len = U8();
                        p.Type = type switch
                        {
                            0x68 => SqlType.Bit, 0x6E => SqlType.Money, 0x6F => SqlType.DateTime, 0x24 => SqlType.UniqueIdentifier,
                            0x6D => len == 4 ? SqlType.Real : SqlType.Float,
                            _ => len == 1 ? SqlType.TinyInt : len == 2 ? SqlType.SmallInt : len == 8 ? SqlType.BigInt : SqlType.Int
                        };
                        p.Value = len == 0 ? null : type switch
                        {
                            0x68 => U8() != 0, 0x6E => Money(len), 0x6F => Date(len), 0x24 => new Guid(Bytes(16)),
                            0x6D => len == 4 ? BitConverter.Int32BitsToSingle(I32()) : (object)BitConverter.Int64BitsToDouble(I64()),
                            _ => len == 1 ? U8() : len == 2 ? (short)U16() : len == 8 ? I64() : (object)I32()
                        };
                        break;
                    }
                case 0x6A: case 0x6C:
                    {
                        U8(); p.Type = SqlType.Decimal; p.Precision = U8(); p.Scale = U8();
                        int len = U8();
                        if (len == 0) break;
                        bool positive = U8() == 1;
                        var mantissa = new BigInteger(Bytes(len - 1), isUnsigned: true);
                        var d = (decimal)mantissa / (decimal)BigInteger.Pow(10, p.Scale);
                        p.Value = positive ? d : -d;
                        break;
                    }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                    {
                        int max = U16();
                        bool binary = type == 0xA5 || type == 0xAD, unicode = type == 0xE7 || type == 0xEF;
                        if (!binary) Bytes(5);   // collation
                        p.Type = binary ? SqlType.VarBinary : unicode ? SqlType.NVarChar : SqlType.VarChar;
                        p.Length = max == 0xFFFF ? -1 : unicode ? max / 2 : max;
                        byte[]? data = max == 0xFFFF ? Plp() : Short();
                        p.Value = data == null ? null : binary ? data : (unicode ? Encoding.Unicode : TdsWriter.Ansi).GetString(data);
                        break;
                    }
                case 0x63: case 0x23: case 0x22:
                    {
                        I32();
                        if (type != 0x22) Bytes(5);
                        p.Type = type == 0x63 ? SqlType.NText : type == 0x23 ? SqlType.VarChar : SqlType.VarBinary;
                        p.Length = -1;
                        int n = I32();
                        byte[]? data = n == -1 ? null : Bytes(n);
                        p.Value = data == null ? null : type == 0x22 ? data : (type == 0x63 ? Encoding.Unicode : TdsWriter.Ansi).GetString(data);
                        break;
                    }
                // Parameters of types such as date, time, datetime2, datetimeoffset, xml,
                // sql_variant or table-valued parameters reach this error in this stub, whereas
                // SQL Server accepts them.
                default: throw new SqlError(8009, 16, 1, $"The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Parameter \"{p.Name}\": data type 0x{type:X2} is unknown.");
            }
            return p;
        }

        byte[]? Plp()
        {
            long total = I64();
            if (total == -1) return null;
            var data = new MemoryStream();
            for (int n = I32(); n > 0; n = I32()) data.Write(Bytes(n));
            return data.ToArray();
        }

        byte[]? Short() { int n = U16(); return n == 0xFFFF ? null : Bytes(n); }

        decimal Money(int len) => (len == 4 ? I32() : ((long)I32() << 32) | (uint)I32()) / 10000m;

        DateTime Date(int len) => len == 4 ? Epoch.AddDays(U16()).AddMinutes(U16())
            : Epoch.AddDays(I32()).AddTicks((long)Math.Round((uint)I32() * (double)TimeSpan.TicksPerSecond / 300));
    }
}
