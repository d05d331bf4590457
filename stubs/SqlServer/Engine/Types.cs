// Stand-in for Microsoft SQL Server's T-SQL engine (not the real product): data types, conversions, comparisons, arithmetic.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn.Engine
{
    /// <summary>A T-SQL data type. Runtime values are int, long, short, byte, bool, decimal, double, DateTime, string, byte[], Guid.</summary>
    public sealed class DT
    {
        public SqlType T; public int Len; public byte P = 18, S; public bool Fixed, Unicode;
        public DT(SqlType t, int len = 0, byte p = 18, byte s = 0) { T = t; Len = len; P = p; S = s; Unicode = t == SqlType.NVarChar || t == SqlType.NText; }
        public bool IsString => T is SqlType.NVarChar or SqlType.VarChar or SqlType.NText;
        public bool IsNumeric => T is SqlType.Int or SqlType.BigInt or SqlType.SmallInt or SqlType.TinyInt or SqlType.Bit or SqlType.Decimal or SqlType.Money or SqlType.Float or SqlType.Real;
        public static DT Str(int len, bool n = true) => new DT(n ? SqlType.NVarChar : SqlType.VarChar, len);
        public static readonly DT Int = new(SqlType.Int), BigInt = new(SqlType.BigInt), Bit = new(SqlType.Bit), Float = new(SqlType.Float),
            Date = new(SqlType.DateTime), Guid = new(SqlType.UniqueIdentifier), Bin = new(SqlType.VarBinary, 8000), Name = Str(128);
        public string Sql()
        {
            string n = T switch { SqlType.NVarChar => Fixed ? "nchar" : "nvarchar", SqlType.VarChar => Fixed ? "char" : "varchar", _ => T.ToString().ToLowerInvariant() };
            if (T == SqlType.UniqueIdentifier) n = "uniqueidentifier";
            if (IsString || T == SqlType.VarBinary) return n + "(" + (Len < 0 ? "max" : Len.ToString()) + ")";
            return T == SqlType.Decimal ? $"decimal({P},{S})" : n;
        }
        public Column ToColumn(string name)
        {
            var c = new Column { Name = name, Type = T, Precision = P, Scale = S, Length = Len };
            if (IsString) c.Length = Len < 0 || Len > (Unicode ? 4000 : 8000) ? -1 : Len == 0 ? (Unicode ? 4000 : 8000) : Len;
            if (T == SqlType.VarBinary) c.Length = Len <= 0 || Len > 8000 ? -1 : Len;
            if (T == SqlType.Money) { c.Precision = 19; c.Scale = 4; }
            return c;
        }
        public static DT From(DataTypeReference? r)
        {
            if (r == null) return Str(4000);
            var ps = (r as ParameterizedDataTypeReference)?.Parameters ?? new List<Literal>();
            int A(int i, int d) => ps.Count > i ? (ps[i] is MaxLiteral ? -1 : int.Parse(ps[i].Value)) : d;
            if (r is SqlDataTypeReference s)
            {
                switch (s.SqlDataTypeOption)
                {
                    case SqlDataTypeOption.Int: return Int;
                    case SqlDataTypeOption.BigInt: return BigInt;
                    case SqlDataTypeOption.SmallInt: return new DT(SqlType.SmallInt);
                    case SqlDataTypeOption.TinyInt: return new DT(SqlType.TinyInt);
                    case SqlDataTypeOption.Bit: return Bit;
                    case SqlDataTypeOption.Decimal: case SqlDataTypeOption.Numeric: return new DT(SqlType.Decimal, 0, (byte)A(0, 18), (byte)A(1, 0));
                    // smallmoney gets money's precision 19 and scale 4 here, while SQL Server's
                    // smallmoney is a smaller type with precision 10 and a range of about plus or
                    // minus 214,748.
                    case SqlDataTypeOption.Money: case SqlDataTypeOption.SmallMoney: return new DT(SqlType.Money, 0, 19, 4);
                    case SqlDataTypeOption.Float: return Float;
                    case SqlDataTypeOption.Real: return new DT(SqlType.Real);
                    // date, time, datetime2, datetimeoffset and smalldatetime all become the one
                    // datetime type here, so their own ranges, precisions and offsets are lost,
                    // unlike SQL Server, where they stay separate types.
                    case SqlDataTypeOption.DateTime: case SqlDataTypeOption.SmallDateTime: case SqlDataTypeOption.Date: case SqlDataTypeOption.DateTime2:
                    case SqlDataTypeOption.Time: case SqlDataTypeOption.DateTimeOffset: return Date;
                    case SqlDataTypeOption.Char: return new DT(SqlType.VarChar, A(0, 1)) { Fixed = true };
                    case SqlDataTypeOption.NChar: return new DT(SqlType.NVarChar, A(0, 1)) { Fixed = true };
                    case SqlDataTypeOption.VarChar: return new DT(SqlType.VarChar, A(0, 1));
                    case SqlDataTypeOption.NVarChar: return new DT(SqlType.NVarChar, A(0, 1));
                    case SqlDataTypeOption.Text: return new DT(SqlType.VarChar, -1);
                    // sql_variant becomes nvarchar(max) in this stub, so the base type of a stored
                    // value is not kept as it is in SQL Server.
                    case SqlDataTypeOption.NText: case SqlDataTypeOption.Sql_Variant: case SqlDataTypeOption.Json: return new DT(SqlType.NVarChar, -1);
                    // binary(n) is treated as varbinary(n), so short values are not padded with
                    // zero bytes as SQL Server pads fixed-length binary.
                    case SqlDataTypeOption.Binary: case SqlDataTypeOption.VarBinary: return new DT(SqlType.VarBinary, A(0, 1));
                    // timestamp and rowversion become plain varbinary(max) here, with no
                    // automatically generated 8-byte value as in SQL Server.
                    case SqlDataTypeOption.Image: case SqlDataTypeOption.Timestamp: case SqlDataTypeOption.Rowversion: return new DT(SqlType.VarBinary, -1);
                    case SqlDataTypeOption.UniqueIdentifier: return Guid;
                }
            }
            var nm = r.Name.BaseIdentifier.Value.ToLowerInvariant();
            // Any other type name, such as an unknown or user-defined type, falls back to
            // nvarchar(4000) here, while SQL Server raises an error for a type it cannot find.
            return nm switch { "sysname" => Name, "dec" => new DT(SqlType.Decimal, 0, (byte)A(0, 18), (byte)A(1, 0)), _ => Str(4000) };
        }
    }

    public static class V
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        public static SqlError Err(int n, string msg, byte cls = 16) => new SqlError(n, cls, 1, msg);

        public static DT TypeOfValue(object? v) => v switch
        {
            int => DT.Int, long => DT.BigInt, short => new DT(SqlType.SmallInt), byte => new DT(SqlType.TinyInt), bool => DT.Bit,
            decimal d => new DT(SqlType.Decimal, 0, 38, (byte)Math.Min(38, (decimal.GetBits(d)[3] >> 16) & 0xFF)), double => DT.Float, float => new DT(SqlType.Real),
            DateTime => DT.Date, byte[] => DT.Bin, Guid => DT.Guid, _ => DT.Str(4000)
        };
        static int Rank(object v) => v switch
        {
            DateTime => 12, double => 11, float => 10, decimal => 9, long => 7, int => 6, short => 5, byte => 4, bool => 3, Guid => 2, string => 1, _ => 0
        };
        public static int Rank(SqlType t) => t switch
        {
            SqlType.DateTime => 12, SqlType.Float => 11, SqlType.Real => 10, SqlType.Decimal => 9, SqlType.Money => 8, SqlType.BigInt => 7, SqlType.Int => 6,
            SqlType.SmallInt => 5, SqlType.TinyInt => 4, SqlType.Bit => 3, SqlType.UniqueIdentifier => 2, SqlType.NVarChar or SqlType.NText => 1, SqlType.VarChar => 0, _ => -1
        };
        static string TName(object v) => v is string ? "nvarchar" : TypeOfValue(v).Sql().Split('(')[0];

        // ---------- conversions ----------
        public static object? Conv(object? v, DT t, int style = -1, DT? src = null)
        {
            if (v == null) return null;
            switch (t.T)
            {
                case SqlType.Int: { long l = ToLong(v, "int"); if (l < int.MinValue || l > int.MaxValue) throw Overflow("int"); return (int)l; }
                case SqlType.BigInt: return ToLong(v, "bigint");
                case SqlType.SmallInt: { long l = ToLong(v, "smallint"); if (l < short.MinValue || l > short.MaxValue) throw Overflow("smallint"); return (short)l; }
                case SqlType.TinyInt: { long l = ToLong(v, "tinyint"); if (l < 0 || l > 255) throw Overflow("tinyint"); return (byte)l; }
                case SqlType.Bit: return ToBool(v);
                case SqlType.Decimal: case SqlType.Money:
                    {
                        decimal d = ToDec(v); int s = t.T == SqlType.Money ? 4 : t.S;
                        d = Math.Round(d, Math.Min(s, 28), MidpointRounding.AwayFromZero);
                        if (t.T == SqlType.Decimal && t.P - t.S < 29 && Math.Abs(Math.Truncate(d)) >= Pow10(t.P - t.S)) throw Err(8115, "Arithmetic overflow error converting numeric to data type numeric.");
                        return t.T == SqlType.Decimal ? SetScale(d, s) : d;
                    }
                case SqlType.Float: case SqlType.Real: return ToDouble(v);
                case SqlType.DateTime: return ToDate(v);
                case SqlType.UniqueIdentifier:
                    if (v is Guid) return v;
                    if (v is byte[] gb && gb.Length == 16) return new Guid(gb);
                    if (v is string gs && System.Guid.TryParse(gs.Trim().Trim('{', '}'), out var g)) return g;
                    throw Err(8169, "Conversion failed when converting from a character string to uniqueidentifier.");
                case SqlType.VarBinary:
                    {
                        byte[] b = v switch
                        {
                            byte[] x => x, string s => (src?.Unicode ?? true) ? Encoding.Unicode.GetBytes(s) : Encoding.Latin1.GetBytes(s),
                            Guid g2 => g2.ToByteArray(), int i => BitConverter.GetBytes(i).Reverse().ToArray(), long l2 => BitConverter.GetBytes(l2).Reverse().ToArray(),
                            _ => Encoding.Latin1.GetBytes(Str(v))
                        };
                        return t.Len > 0 && b.Length > t.Len ? b.Take(t.Len).ToArray() : b;
                    }
                default:
                    {
                        string s = v is byte[] bs ? (t.Unicode ? Encoding.Unicode.GetString(bs.Length % 2 == 1 ? bs[..^1] : bs) : Encoding.Latin1.GetString(bs)) : Str(v, style);
                        if (t.Len > 0 && s.Length > t.Len) s = s.Substring(0, t.Len);
                        if (t.Fixed && t.Len > 0 && s.Length < t.Len) s = s.PadRight(t.Len);
                        return s;
                    }
            }
        }
        static decimal Pow10(int n) { decimal r = 1; for (int i = 0; i < n; i++) r *= 10; return r; }
        static decimal SetScale(decimal d, int s) { if (s > 28) s = 28; return Math.Round(d, s, MidpointRounding.AwayFromZero) + new decimal(0, 0, 0, false, (byte)s); }
        static SqlError Overflow(string t) => Err(8115, $"Arithmetic overflow error converting expression to data type {t}.");
        static SqlError ConvFail(object v, string to) => Err(245, $"Conversion failed when converting the {TName(v)} value '{Str(v)}' to data type {to}.");

        public static long ToLong(object v, string to = "int")
        {
            switch (v)
            {
                case int i: return i; case long l: return l; case short s: return s; case byte b: return b; case bool bo: return bo ? 1 : 0;
                case decimal d: if (d > long.MaxValue || d < long.MinValue) throw Overflow(to); return (long)decimal.Truncate(d);
                case double f: if (double.IsNaN(f) || f > long.MaxValue || f < long.MinValue) throw Overflow(to); return (long)Math.Truncate(f);
                case float f2: return (long)Math.Truncate(f2);
                case DateTime dt: return (long)Math.Round((dt - new DateTime(1900, 1, 1)).TotalDays);
                case string str:
                    var t = str.Trim();
                    if (t.Length == 0) return 0;
                    if (long.TryParse(t, NumberStyles.AllowLeadingSign, Inv, out var r)) return r;
                    throw ConvFail(v, to);
                case byte[] bb: { long r2 = 0; foreach (var x in bb.TakeLast(8)) r2 = (r2 << 8) | x; return r2; }
            }
            throw ConvFail(v, to);
        }
        public static bool ToBool(object v)
        {
            if (v is bool b) return b;
            if (v is string s)
            {
                var t = s.Trim();
                if (t.Equals("true", StringComparison.OrdinalIgnoreCase)) return true;
                if (t.Equals("false", StringComparison.OrdinalIgnoreCase)) return false;
                if (decimal.TryParse(t, NumberStyles.Float, Inv, out var d)) return d != 0;
                if (t.Length == 0) return false;
                throw ConvFail(v, "bit");
            }
            return ToDec(v) != 0;
        }
        public static decimal ToDec(object v)
        {
            switch (v)
            {
                case decimal d: return d; case int i: return i; case long l: return l; case short s: return s; case byte b: return b; case bool bo: return bo ? 1 : 0;
                case double f: return (decimal)f; case float f2: return (decimal)f2;
                case DateTime dt: return (decimal)(dt - new DateTime(1900, 1, 1)).TotalDays;
                case string str:
                    if (decimal.TryParse(str.Trim(), NumberStyles.Float, Inv, out var r)) return r;
                    throw Err(8114, "Error converting data type nvarchar to numeric.");
            }
            throw Err(8114, $"Error converting data type {TName(v)} to numeric.");
        }
        public static double ToDouble(object v)
        {
            switch (v)
            {
                case double d: return d; case float f: return f;
                case string s:
                    if (double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var r)) return r;
                    throw Err(8114, "Error converting data type nvarchar to float.");
                case DateTime dt: return (dt - new DateTime(1900, 1, 1)).TotalDays;
            }
            return (double)ToDec(v);
        }
        static readonly string[] DateFormats = {
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyyMMdd HH:mm:ss.FFF",
            "M/d/yyyy h:mm:ss tt", "M/d/yyyy H:mm:ss", "M/d/yyyy H:mm:ss.FFF", "M/d/yyyy h:mm tt", "M/d/yyyy H:mm", "M/d/yyyy", "M-d-yyyy", "M.d.yyyy",
            "MMM d yyyy h:mmtt", "MMM d yyyy h:mm:ss:ffftt", "MMM d yyyy", "d MMM yyyy", "d MMM yyyy HH:mm:ss", "dd MMM yyyy HH:mm:ss:fff", "HH:mm:ss", "HH:mm" };
        public static DateTime ToDate(object v)
        {
            switch (v)
            {
                case DateTime d: return TrimMs(d);
                case string s:
                    var t = Regex.Replace(s.Trim(), @"\s+", " ");
                    // Strings that match no listed format are parsed with invariant culture and
                    // then the machine's current culture, whereas SQL Server reads ambiguous dates
                    // by the session's DATEFORMAT and LANGUAGE settings.
                    if (DateTime.TryParseExact(t, DateFormats, Inv, DateTimeStyles.AllowWhiteSpaces, out var r) ||
                        DateTime.TryParse(t, Inv, DateTimeStyles.AllowWhiteSpaces, out r) || DateTime.TryParse(t, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out r))
                        return TrimMs(r);
                    if (t.Length == 0) return new DateTime(1900, 1, 1);
                    throw Err(241, "Conversion failed when converting date and/or time from character string.");
                case int or long or short or byte or decimal or double or float:
                    return new DateTime(1900, 1, 1).AddDays(ToDouble(v));
            }
            throw Err(529, $"Explicit conversion from data type {TName(v)} to datetime is not allowed.");
        }
        /// <summary>
        /// Values are cut down to whole milliseconds, whereas SQL Server's datetime rounds to
        /// increments of .000, .003 or .007 seconds.
        /// </summary>
        static DateTime TrimMs(DateTime d) => new DateTime(d.Ticks - d.Ticks % 10000, DateTimeKind.Unspecified);

        public static string Str(object? v, int style = -1)
        {
            switch (v)
            {
                case null: return "";
                case string s: return s;
                case bool b: return b ? "1" : "0";
                case decimal d: return style >= 0 ? Money(d, style) : d.ToString(Inv);
                case double f: return Float(f);
                case float f2: return Float(f2);
                case DateTime dt: return DateStr(dt, style < 0 ? 0 : style);
                case Guid g: return g.ToString("D").ToUpperInvariant();
                case byte[] bs: return "0x" + Convert.ToHexString(bs);
                case IFormattable fm: return fm.ToString(null, Inv);
            }
            return v.ToString() ?? "";
        }
        static string Money(decimal d, int style)
        {
            if (style == 1) return d.ToString("#,0.00", Inv);
            if (style == 2) return d.ToString("0.0000", Inv);
            return Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString("0.00", Inv);
        }
        static string Float(double f)
        {
            if (f == Math.Floor(f) && Math.Abs(f) < 1e6) return f.ToString("0", Inv);
            var s = f.ToString("G6", Inv);
            var m = Regex.Match(s, @"E([+-])(\d+)$");
            return m.Success ? s.Substring(0, m.Index) + "e" + m.Groups[1].Value + m.Groups[2].Value.PadLeft(3, '0') : s;
        }
        public static string DateStr(DateTime d, int style)
        {
            string F(string f) => d.ToString(f, Inv);
            switch (style)
            {
                case 1: return F("MM/dd/yy"); case 101: return F("MM/dd/yyyy"); case 2: return F("yy.MM.dd"); case 102: return F("yyyy.MM.dd");
                case 3: return F("dd/MM/yy"); case 103: return F("dd/MM/yyyy"); case 4: return F("dd.MM.yy"); case 104: return F("dd.MM.yyyy");
                case 5: return F("dd-MM-yy"); case 105: return F("dd-MM-yyyy"); case 8: case 108: return F("HH:mm:ss"); case 10: return F("MM-dd-yy"); case 110: return F("MM-dd-yyyy");
                case 11: return F("yy/MM/dd"); case 111: return F("yyyy/MM/dd"); case 12: return F("yyMMdd"); case 112: return F("yyyyMMdd");
                case 20: case 120: return F("yyyy-MM-dd HH:mm:ss"); case 21: case 121: case 25: return F("yyyy-MM-dd HH:mm:ss.fff"); case 23: return F("yyyy-MM-dd");
                case 126: case 127: return F("yyyy-MM-ddTHH:mm:ss.fff"); case 106: return F("dd MMM yyyy"); case 107: return F("MMM dd, yyyy");
                case 9: case 109: return $"{F("MMM")} {d.Day,2} {d.Year} {(d.Hour % 12 == 0 ? 12 : d.Hour % 12),2}:{F("mm:ss:fff")}{F("tt")}";
                case 13: case 113: return F("dd MMM yyyy HH:mm:ss:fff");
                default: return $"{F("MMM")} {d.Day,2} {d.Year} {(d.Hour % 12 == 0 ? 12 : d.Hour % 12),2}:{F("mm")}{F("tt")}";
            }
        }

        // ---------- comparison ----------
        public static int? Cmp(object? a, object? b)
        {
            if (a == null || b == null) return null;
            if (a is string sa && b is string sb) return CmpStr(sa, sb);
            if (a is byte[] ba && b is byte[] bb) { for (int i = 0; i < Math.Min(ba.Length, bb.Length); i++) if (ba[i] != bb[i]) return ba[i].CompareTo(bb[i]); return ba.Length.CompareTo(bb.Length); }
            var hi = Rank(a) >= Rank(b) ? a : b;
            switch (hi)
            {
                case DateTime: return ToDate(a).CompareTo(ToDate(b));
                case double or float: return ToDouble(a).CompareTo(ToDouble(b));
                case decimal: return ToDec(a).CompareTo(ToDec(b));
                case long or int or short or byte: return ToLong(a, hi is long ? "bigint" : "int").CompareTo(ToLong(b, hi is long ? "bigint" : "int"));
                case bool: return ToBool(a).CompareTo(ToBool(b));
                // Guids are ordered by their text form here, while SQL Server orders
                // uniqueidentifier by byte groups, starting with the last six bytes.
                case Guid: return ((Guid)Conv(a, DT.Guid)!).ToString().CompareTo(((Guid)Conv(b, DT.Guid)!).ToString());
            }
            return CmpStr(Str(a), Str(b));
        }
        /// <summary>
        /// Strings compare ordinally ignoring case and trailing spaces, while SQL Server compares
        /// by the collation in effect, so case sensitivity and the order of accents and punctuation
        /// can differ.
        /// </summary>
        public static int CmpStr(string a, string b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase);
        /// <summary>Sort order: NULLs first.</summary>
        public static int Order(object? a, object? b) => a == null ? (b == null ? 0 : -1) : b == null ? 1 : Cmp(a, b)!.Value;
        /// <summary>Grouping/DISTINCT key: values equal under T-SQL comparison map to equal keys.</summary>
        public static object? Key(object? v) => v switch
        {
            null => null, string s => s.TrimEnd(' ').ToUpperInvariant(), bool b => b ? 1m : 0m, int or long or short or byte => ToDec(v), decimal d => d / 1.000000000000000000000m,
            float f => (double)f, byte[] bs => Convert.ToHexString(bs), _ => v
        };

        // ---------- arithmetic ----------
        public static object? Arith(BinaryExpressionType op, object? a, object? b)
        {
            if (a == null || b == null) return null;
            if (op == BinaryExpressionType.Add && a is string sa && b is string sb) return sa + sb;
            if (op == BinaryExpressionType.Add && a is byte[] xa && b is byte[] xb) return xa.Concat(xb).ToArray();
            if (a is string) a = Conv(a, TypeOfValue(b))!; else if (b is string) b = Conv(b, TypeOfValue(a))!;
            if (a is DateTime || b is DateTime)
            {
                var d0 = new DateTime(1900, 1, 1);
                double x = a is DateTime da ? (da - d0).TotalDays : ToDouble(a), y = b is DateTime db ? (db - d0).TotalDays : ToDouble(b);
                return op switch { BinaryExpressionType.Add => d0.AddDays(x + y), BinaryExpressionType.Subtract => d0.AddDays(x - y), _ => throw Err(8117, "Operand data type datetime is invalid for this operator.") };
            }
            int ra = Math.Max(Rank(a), 6), rb = Math.Max(Rank(b), 6), r = Math.Max(ra, rb);
            try
            {
                if (r >= 10)
                {
                    double x = ToDouble(a), y = ToDouble(b);
                    if ((op == BinaryExpressionType.Divide || op == BinaryExpressionType.Modulo) && y == 0) throw DivZero();
                    return op switch { BinaryExpressionType.Add => x + y, BinaryExpressionType.Subtract => x - y, BinaryExpressionType.Multiply => x * y, BinaryExpressionType.Divide => x / y, BinaryExpressionType.Modulo => x % y, _ => throw BadOp() };
                }
                if (r == 9)
                {
                    decimal x = ToDec(a), y = ToDec(b);
                    if ((op == BinaryExpressionType.Divide || op == BinaryExpressionType.Modulo) && y == 0) throw DivZero();
                    // The quotient's scale here is the larger of 6 and the dividend's scale plus
                    // 6, whereas SQL Server derives it as the larger of 6 and s1 + p2 + 1, using
                    // the divisor's precision too.
                    return op switch { BinaryExpressionType.Add => x + y, BinaryExpressionType.Subtract => x - y, BinaryExpressionType.Multiply => x * y, BinaryExpressionType.Divide => Math.Round(x / y, Math.Max(6, Scale(x) + 6)), BinaryExpressionType.Modulo => x % y, _ => throw BadOp() };
                }
                long p = ToLong(a, "bigint"), q = ToLong(b, "bigint");
                if ((op == BinaryExpressionType.Divide || op == BinaryExpressionType.Modulo) && q == 0) throw DivZero();
                long res = checked(op switch
                {
                    BinaryExpressionType.Add => p + q, BinaryExpressionType.Subtract => p - q, BinaryExpressionType.Multiply => p * q, BinaryExpressionType.Divide => p / q,
                    BinaryExpressionType.Modulo => p % q, BinaryExpressionType.BitwiseAnd => p & q, BinaryExpressionType.BitwiseOr => p | q, BinaryExpressionType.BitwiseXor => p ^ q, _ => throw BadOp()
                });
                if (r == 7) return res;
                if (res < int.MinValue || res > int.MaxValue) throw Overflow("int");
                return (int)res;
            }
            catch (OverflowException) { throw Overflow(r == 7 ? "bigint" : "int"); }
        }
        static int Scale(decimal d) => (decimal.GetBits(d)[3] >> 16) & 0xFF;
        static SqlError DivZero() => Err(8134, "Divide by zero error encountered.");
        static SqlError BadOp() => Err(8117, "Operand data type is invalid for this operator.");

        static readonly Dictionary<string, Regex> likeCache = new();
        public static bool Like(string s, string pattern, char? esc = null)
        {
            Regex? rx;
            lock (likeCache)
                if (!likeCache.TryGetValue(pattern + "\u0001" + esc, out rx))
                {
                    var sb = new StringBuilder("^");
                    for (int i = 0; i < pattern.Length; i++)
                    {
                        char c = pattern[i];
                        if (esc != null && c == esc && i + 1 < pattern.Length) { sb.Append(Regex.Escape(pattern[++i].ToString())); continue; }
                        if (c == '%') sb.Append(".*");
                        else if (c == '_') sb.Append('.');
                        else if (c == '[')
                        {
                            int j = pattern.IndexOf(']', i + 1);
                            if (j < 0) { sb.Append("\\["); continue; }
                            var inner = pattern.Substring(i + 1, j - i - 1);
                            sb.Append('[').Append(inner.StartsWith("^") ? "^" + Regex.Escape(inner[1..]).Replace("\\-", "-") : Regex.Escape(inner).Replace("\\-", "-")).Append(']');
                            i = j;
                        }
                        else sb.Append(Regex.Escape(c.ToString()));
                    }
                    // Patterns always match case-insensitively in this stub, whereas in SQL Server
                    // LIKE follows the collation and is case-sensitive under a case-sensitive
                    // collation.
                    likeCache[pattern + "\u0001" + esc] = rx = new Regex(sb.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
                }
            return rx.IsMatch(s) || rx.IsMatch(s.TrimEnd(' '));
        }
    }

    /// <summary>Row key with T-SQL equality (case-insensitive strings, numeric equality across types).</summary>
    public sealed class RowKey : IEquatable<RowKey>
    {
        readonly object?[] k;
        public RowKey(IEnumerable<object?> vals) { k = vals.Select(V.Key).ToArray(); }
        public bool Equals(RowKey? o) => o != null && k.Length == o.k.Length && k.Zip(o.k).All(p => Equals(p.First, p.Second));
        public override bool Equals(object? o) => Equals(o as RowKey);
        public override int GetHashCode() { int h = 17; foreach (var x in k) h = h * 31 + (x?.GetHashCode() ?? 0); return h; }
    }
}
