// Stand-in for Microsoft SQL Server's network protocol (not the real product): the TDS tokens of a server response.
using System.Buffers.Binary;
using System.Globalization;
using System.Numerics;
using System.Text;
using SqlServerStandIn.Engine;

namespace SqlServerStandIn.Tds
{
    sealed class TdsWriter
    {
        public const ushort DoneMore = 0x1, DoneError = 0x2, DoneCount = 0x10, DoneAttn = 0x20;
        public const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
        // SQL_Latin1_General_CP1_CI_AS: LCID 0x409, case/kana/width insensitive, sort id 52 (code page 1252)
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        public static readonly Encoding Ansi;
        static readonly DateTime Epoch = new DateTime(1900, 1, 1);
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        static TdsWriter()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            Ansi = Encoding.GetEncoding(1252);
        }

        public readonly MemoryStream Buffer = new();

        public void U8(int v) => Buffer.WriteByte((byte)v);
        public void U16(int v) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(b, (ushort)v); Buffer.Write(b); }
        public void I32(int v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(b, v); Buffer.Write(b); }
        public void I64(long v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(b, v); Buffer.Write(b); }
        public void Bytes(byte[] b) => Buffer.Write(b);
        public void BStr(string s) { if (s.Length > 255) s = s[..255]; U8(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsStr(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void EnvChange(int type, string newValue, string oldValue)
        {
            U8(0xE3); U16(3 + 2 * (newValue.Length + oldValue.Length)); U8(type); BStr(newValue); BStr(oldValue);
        }

        /// <summary>
        /// Every collation ENVCHANGE here carries the one fixed Collation, whereas SQL Server
        /// reports the collation of the database the session has moved to.
        /// </summary>
        public void CollationChange() { U8(0xE3); U16(8); U8(7); U8(5); Bytes(Collation); U8(0); }

        public void LoginAck(string program, int major, int minor, int build)
        {
            U8(0xAD); U16(1 + 4 + 1 + 2 * program.Length + 4);
            // The TDS version is fixed at 7.4 in this stub, whatever the client's login asked for;
            // SQL Server answers with the version it agrees on with that client.
            U8(1); Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });   // TDS 7.4, sent high byte first
            BStr(program); U8(major); U8(minor); U8(build >> 8); U8(build);
        }

        public void DoneToken(byte token, int status, int curCmd, long count) { U8(token); U16(status); U16(curCmd); I64(count); }

        /// <summary>ERROR (0xAA) or INFO (0xAB) token.</summary>
        public void Message(bool error, int number, int state, int @class, string text, string server, string proc, int line)
        {
            if (text.Length > 4000) text = text[..4000];
            U8(error ? 0xAA : 0xAB);
            U16(4 + 1 + 1 + 2 + 2 * text.Length + 1 + 2 * Math.Min(server.Length, 255) + 1 + 2 * proc.Length + 4);
            I32(number); U8(state); U8(@class); UsStr(text); BStr(server); BStr(proc); I32(line);
        }

        public void ColMetadata(List<Column> columns)
        {
            U8(0x81); U16(columns.Count);
            foreach (var c in columns)
            {
                I32(0); U16(c.Nullable ? 1 : 0);
                TypeInfo(c.Type, c.Length, c.Precision, c.Scale);
                if (c.Type == SqlType.NText) U8(0);   // table name: no parts
                BStr(c.Name);
            }
        }

        public void Row(List<Column> columns, object?[] row)
        {
            U8(0xD1);
            for (int i = 0; i < columns.Count; i++) Value(columns[i].Type, columns[i].Length, columns[i].Scale, i < row.Length ? row[i] : null);
        }

        public void ReturnStatus(int value) { U8(0x79); I32(value); }

        public void ReturnValue(int ordinal, Parameter p)
        {
            U8(0xAC); U16(ordinal); BStr(p.Name); U8(1); I32(0); U16(1);
            var type = p.Type == SqlType.NText ? SqlType.NVarChar : p.Type;
            int length = p.Type == SqlType.NText ? -1 : p.Length;
            TypeInfo(type, length, p.Precision, p.Scale);
            Value(type, length, p.Scale, p.Value);
        }

        static bool IsMax(SqlType t, int length) => length == -1 || length > (t == SqlType.NVarChar ? 4000 : 8000);
        static int DecimalSize(byte precision) => precision <= 9 ? 5 : precision <= 19 ? 9 : precision <= 28 ? 13 : 17;

        void TypeInfo(SqlType t, int length, byte precision, byte scale)
        {
            switch (t)
            {
                case SqlType.Int: U8(0x26); U8(4); break;
                case SqlType.BigInt: U8(0x26); U8(8); break;
                case SqlType.SmallInt: U8(0x26); U8(2); break;
                case SqlType.TinyInt: U8(0x26); U8(1); break;
                case SqlType.Bit: U8(0x68); U8(1); break;
                case SqlType.Decimal: U8(0x6A); U8(DecimalSize(precision)); U8(precision); U8(scale); break;
                case SqlType.Float: U8(0x6D); U8(8); break;
                case SqlType.Real: U8(0x6D); U8(4); break;
                case SqlType.Money: U8(0x6E); U8(8); break;
                case SqlType.DateTime: U8(0x6F); U8(8); break;
                case SqlType.UniqueIdentifier: U8(0x24); U8(16); break;
                case SqlType.NText: U8(0x63); I32(0x7FFFFFFE); Bytes(Collation); break;
                case SqlType.VarBinary: U8(0xA5); U16(IsMax(t, length) ? 0xFFFF : length < 1 ? 8000 : length); break;
                case SqlType.VarChar: U8(0xA7); U16(IsMax(t, length) ? 0xFFFF : length < 1 ? 8000 : length); Bytes(Collation); break;
                default: U8(0xE7); U16(IsMax(t, length) ? 0xFFFF : length < 1 ? 8000 : 2 * length); Bytes(Collation); break;
            }
        }

        void Value(SqlType t, int length, byte scale, object? v)
        {
            if (v is DBNull) v = null;
            switch (t)
            {
                case SqlType.Int: if (v == null) U8(0); else { U8(4); I32(Convert.ToInt32(v, Inv)); } break;
                case SqlType.BigInt: if (v == null) U8(0); else { U8(8); I64(Convert.ToInt64(v, Inv)); } break;
                case SqlType.SmallInt: if (v == null) U8(0); else { U8(2); U16(Convert.ToInt16(v, Inv)); } break;
                case SqlType.TinyInt: if (v == null) U8(0); else { U8(1); U8(Convert.ToByte(v, Inv)); } break;
                case SqlType.Bit: if (v == null) U8(0); else { U8(1); U8(Convert.ToBoolean(v, Inv) ? 1 : 0); } break;
                case SqlType.Float: if (v == null) U8(0); else { U8(8); I64(BitConverter.DoubleToInt64Bits(Convert.ToDouble(v, Inv))); } break;
                case SqlType.Real: if (v == null) U8(0); else { U8(4); I32(BitConverter.SingleToInt32Bits(Convert.ToSingle(v, Inv))); } break;
                case SqlType.Money:
                    if (v == null) { U8(0); break; }
                    long m = (long)Math.Round(Convert.ToDecimal(v, Inv) * 10000m);
                    U8(8); I32((int)(m >> 32)); I32((int)m); break;
                case SqlType.DateTime:
                    if (v == null) { U8(0); break; }
                    var d = Convert.ToDateTime(v, Inv);
                    int days = (d.Date - Epoch).Days;
                    long ticks = (long)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                    if (ticks >= 300L * 86400) { days++; ticks = 0; }
                    U8(8); I32(days); I32((int)ticks); break;
                case SqlType.UniqueIdentifier:
                    if (v == null) { U8(0); break; }
                    U8(16); Bytes(v is Guid g ? g.ToByteArray() : v is byte[] gb ? gb : Guid.Parse(v.ToString()!).ToByteArray()); break;
                case SqlType.Decimal: DecimalValue(v, scale); break;
                case SqlType.NText:
                    if (v == null) { U8(0); break; }
                    var text = Encoding.Unicode.GetBytes(Convert.ToString(v, Inv)!);
                    // The 16-byte text pointer and 8-byte timestamp are sent as zeros in this
                    // stub, whereas SQL Server sends values that point at the stored text.
                    U8(16); Bytes(new byte[16]); Bytes(new byte[8]); I32(text.Length); Bytes(text); break;
                default:
                    byte[]? data = v == null ? null : t == SqlType.VarBinary ? (v as byte[] ?? Encoding.Unicode.GetBytes(v.ToString()!))
                        : (t == SqlType.VarChar ? Ansi : Encoding.Unicode).GetBytes(Convert.ToString(v, Inv)!);
                    if (!IsMax(t, length)) { U16(data == null ? 0xFFFF : data.Length); if (data != null) Bytes(data); break; }
                    if (data == null) { I64(-1); break; }
                    I64(data.Length);
                    if (data.Length > 0) { I32(data.Length); Bytes(data); }
                    I32(0); break;
            }
        }

        void DecimalValue(object? v, byte scale)
        {
            if (v == null) { U8(0); return; }
            var d = Math.Round(Convert.ToDecimal(v, Inv), Math.Min((int)scale, 28), MidpointRounding.AwayFromZero);
            int[] bits = decimal.GetBits(d);
            var mantissa = ((BigInteger)(uint)bits[2] << 64) | ((BigInteger)(uint)bits[1] << 32) | (uint)bits[0];
            mantissa *= BigInteger.Pow(10, scale - ((bits[3] >> 16) & 0xFF));
            var digits = mantissa.ToByteArray(true);
            var bytes = new byte[digits.Length <= 4 ? 4 : digits.Length <= 8 ? 8 : digits.Length <= 12 ? 12 : 16];
            digits.AsSpan().CopyTo(bytes);
            U8(bytes.Length + 1); U8(d < 0 ? 0 : 1); Bytes(bytes);
        }
    }
}
