// Stand-in for Microsoft SQL Server's T-SQL engine (not the real product): expressions, built-in functions and SELECT evaluation.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn.Engine
{
    public sealed class SCol { public string? Alias; public TCol C = new(); public int Idx; public bool Hidden; }
    /// <summary>Layout of a (joined) row: each source's columns followed by one slot holding its Row (for UPDATE/DELETE).</summary>
    public sealed class Schema
    {
        public List<SCol> Cols = new(); public int Width; public List<(string Alias, Table? Tbl, int Ref)> Srcs = new();
        public Dictionary<TSqlFragment, (int, int)> Cache = new();
        public static Schema Of(string alias, IEnumerable<TCol> cols, Table? t)
        {
            var s = new Schema();
            foreach (var c in cols) s.Cols.Add(new SCol { Alias = alias, C = c, Idx = s.Width++ });
            s.Srcs.Add((alias, t, s.Width));
            s.Cols.Add(new SCol { Alias = alias, C = new TCol("$row", DT.Int), Idx = s.Width++, Hidden = true });
            return s;
        }
        public Schema Join(Schema b)
        {
            var s = new Schema { Width = Width + b.Width };
            s.Cols.AddRange(Cols); s.Srcs.AddRange(Srcs);
            foreach (var c in b.Cols) s.Cols.Add(new SCol { Alias = c.Alias, C = c.C, Idx = c.Idx + Width, Hidden = c.Hidden });
            foreach (var x in b.Srcs) s.Srcs.Add((x.Alias, x.Tbl, x.Ref + Width));
            return s;
        }
    }
    public sealed class RowSet { public Schema S = new(); public List<object?[]> Rows = new(); }
    public sealed class QResult { public List<string> Names = new(); public List<DT> Types = new(); public List<object?[]> Rows = new(); }
    public sealed class Ctx
    {
        public Frame F; public Schema Sch; public object?[] Row; public List<object?[]>? Group; public Ctx? Outer; public Dictionary<string, QResult>? Ctes;
        public Ctx(Frame f, Schema s, object?[] row, Ctx? outer) { F = f; Sch = s; Row = row; Outer = outer; Ctes = outer?.Ctes; }
    }

    public sealed partial class Session
    {
        static readonly HashSet<string> AggNames = new(StringComparer.OrdinalIgnoreCase) { "COUNT", "COUNT_BIG", "SUM", "AVG", "MIN", "MAX" };
        static readonly Schema Empty = new();

        // ---------------- expressions ----------------
        public object? Eval(ScalarExpression e, Ctx c)
        {
            switch (e)
            {
                // An integer literal beyond the int range becomes a long here whenever it fits
                // one, and a decimal only past the long range. SQL Server types any integer
                // constant above the int range as decimal, so 3000000000 is a bigint value in this
                // stub but numeric(10,0) in SQL Server.
                case IntegerLiteral il: { var n = decimal.Parse(il.Value, CultureInfo.InvariantCulture); return n <= int.MaxValue && n >= int.MinValue ? (object)(int)n : n <= long.MaxValue ? (object)(long)n : n; }
                case NumericLiteral nl: return decimal.Parse(nl.Value, NumberStyles.Float, CultureInfo.InvariantCulture);
                case RealLiteral rl: return double.Parse(rl.Value, CultureInfo.InvariantCulture);
                case MoneyLiteral ml: return decimal.Parse(ml.Value.TrimStart('$'), CultureInfo.InvariantCulture);
                case StringLiteral sl: return sl.Value;
                case NullLiteral: return null;
                case BinaryLiteral bl: return Convert.FromHexString(bl.Value.Substring(2).PadLeft((bl.Value.Length - 1) / 2 * 2, '0'));
                case VariableReference vr: return GetVar(c.F, vr.Name).V;
                case GlobalVariableExpression g: return Global(g.Name);
                case ColumnReferenceExpression cr: { var (d, i) = Resolve(cr, c); var x = c; for (; d > 0; d--) x = x.Outer!; return x.Row[i]; }
                case ParenthesisExpression p: return Eval(p.Expression, c);
                case UnaryExpression u:
                    {
                        var v = Eval(u.Expression, c);
                        if (v == null || u.UnaryExpressionType == UnaryExpressionType.Positive) return v;
                        if (u.UnaryExpressionType == UnaryExpressionType.BitwiseNot) return ~V.ToLong(v);
                        return v switch { int i => -i, long l => -l, decimal d => -d, double f => -f, short s => -s, byte b => -b, _ => V.Arith(BinaryExpressionType.Subtract, 0, v) };
                    }
                case BinaryExpression b: return V.Arith(b.BinaryExpressionType, Eval(b.FirstExpression, c), Eval(b.SecondExpression, c));
                case CastCall cc: return V.Conv(Eval(cc.Parameter, c), CastType(cc.DataType), -1, TypeOf(cc.Parameter, c));
                case ConvertCall cv: return V.Conv(Eval(cv.Parameter, c), CastType(cv.DataType), cv.Style == null ? -1 : (int)V.ToLong(Eval(cv.Style, c)!), TypeOf(cv.Parameter, c));
                case SearchedCaseExpression sc:
                    foreach (var w in sc.WhenClauses) if (Pred(w.WhenExpression, c) == true) return Eval(w.ThenExpression, c);
                    return sc.ElseExpression == null ? null : Eval(sc.ElseExpression, c);
                case SimpleCaseExpression sc2:
                    {
                        var input = Eval(sc2.InputExpression, c);
                        foreach (var w in sc2.WhenClauses) if (V.Cmp(input, Eval(w.WhenExpression, c)) == 0) return Eval(w.ThenExpression, c);
                        return sc2.ElseExpression == null ? null : Eval(sc2.ElseExpression, c);
                    }
                case CoalesceExpression co: foreach (var x in co.Expressions) { var v = Eval(x, c); if (v != null) return v; } return null;
                case NullIfExpression ni: { var a = Eval(ni.FirstExpression, c); return V.Cmp(a, Eval(ni.SecondExpression, c)) == 0 ? null : a; }
                case IIfCall ii: return Pred(ii.Predicate, c) == true ? Eval(ii.ThenExpression, c) : Eval(ii.ElseExpression, c);
                case ScalarSubquery sq:
                    {
                        var r = RunQuery(sq.QueryExpression, c);
                        if (r.Rows.Count > 1) throw V.Err(512, "Subquery returned more than 1 value. This is not permitted when the subquery follows =, !=, <, <= , >, >= or when the subquery is used as an expression.");
                        return r.Rows.Count == 0 ? null : r.Rows[0][0];
                    }
                case LeftFunctionCall lf: return Left(Eval(lf.Parameters[0], c), Eval(lf.Parameters[1], c), false);
                case RightFunctionCall rf: return Left(Eval(rf.Parameters[0], c), Eval(rf.Parameters[1], c), true);
                case ParameterlessCall pc:
                    return pc.ParameterlessCallType switch { ParameterlessCallType.CurrentTimestamp => Now(), ParameterlessCallType.SystemUser => LoginName, _ => "dbo" };
                case FunctionCall fc: return Func(fc, c);
                case DefaultLiteral: throw V.Err(102, "Incorrect syntax near the keyword 'DEFAULT'.", 15);
            }
            throw Unsupported(e);
        }
        static object? Left(object? s, object? n, bool right)
        {
            if (s == null || n == null) return null;
            var str = V.Str(s); int k = (int)V.ToLong(n);
            if (k < 0) throw V.Err(536, $"Invalid length parameter passed to the {(right ? "right" : "left")} function.");
            k = Math.Min(k, str.Length);
            return right ? str.Substring(str.Length - k) : str.Substring(0, k);
        }
        static DT CastType(DataTypeReference r)
        {
            var t = DT.From(r);
            if (t.IsString && (r as ParameterizedDataTypeReference)?.Parameters.Count == 0) t = new DT(t.T, 30) { Fixed = t.Fixed };
            return t;
        }
        /// <summary>
        /// Any construct that this stub does not evaluate raises error 40517 naming the fragment's
        /// type without its "Statement" suffix. SQL Server runs these constructs.
        /// </summary>
        public static SqlError Unsupported(TSqlFragment f) => V.Err(40517, $"Keyword or statement option '{f.GetType().Name.Replace("Statement", "")}' is not supported in this version of SQL Server.", 15);
        /// <summary>
        /// The clock is cut to whole milliseconds. SQL Server's datetime from GETDATE is rounded to
        /// increments of .000, .003 or .007 seconds instead.
        /// </summary>
        public static DateTime Now() { var d = DateTime.Now; return new DateTime(d.Ticks - d.Ticks % 10000); }

        (int, int) Resolve(ColumnReferenceExpression cr, Ctx c)
        {
            if (c.Sch.Cache.TryGetValue(cr, out var hit)) return hit;
            var ids = cr.MultiPartIdentifier?.Identifiers;
            if (ids == null || ids.Count == 0) throw V.Err(207, "Invalid column name '*'.");
            string name = ids[^1].Value; string? qual = ids.Count > 1 ? ids[^2].Value : null;
            int depth = 0;
            for (var x = c; x != null; x = x.Outer, depth++)
            {
                int found = -1;
                foreach (var col in x.Sch.Cols)
                    if (!col.Hidden && col.C.Name.Equals(name, StringComparison.OrdinalIgnoreCase) && (qual == null || qual.Equals(col.Alias, StringComparison.OrdinalIgnoreCase)))
                    {
                        if (found >= 0 && found != col.Idx) throw V.Err(209, $"Ambiguous column name '{name}'.");
                        found = col.Idx;
                    }
                if (found >= 0) return c.Sch.Cache[cr] = (depth, found);
            }
            if (qual != null) throw V.Err(4104, $"The multi-part identifier \"{string.Join(".", ids.Select(i => i.Value))}\" could not be bound.");
            throw V.Err(207, $"Invalid column name '{name}'.");
        }

        public bool? Pred(BooleanExpression b, Ctx c)
        {
            switch (b)
            {
                case BooleanComparisonExpression bc:
                    {
                        var r = V.Cmp(Eval(bc.FirstExpression, c), Eval(bc.SecondExpression, c));
                        if (r == null) return null;
                        return bc.ComparisonType switch
                        {
                            BooleanComparisonType.Equals => r == 0, BooleanComparisonType.GreaterThan => r > 0, BooleanComparisonType.LessThan => r < 0,
                            BooleanComparisonType.GreaterThanOrEqualTo or BooleanComparisonType.NotLessThan => r >= 0,
                            BooleanComparisonType.LessThanOrEqualTo or BooleanComparisonType.NotGreaterThan => r <= 0, _ => r != 0
                        };
                    }
                case BooleanBinaryExpression bb:
                    {
                        var l = Pred(bb.FirstExpression, c);
                        if (bb.BinaryExpressionType == BooleanBinaryExpressionType.And) { if (l == false) return false; var r = Pred(bb.SecondExpression, c); return r == false ? false : l == null || r == null ? null : true; }
                        else { if (l == true) return true; var r = Pred(bb.SecondExpression, c); return r == true ? true : l == null || r == null ? null : false; }
                    }
                case BooleanNotExpression bn: return !Pred(bn.Expression, c);
                case BooleanParenthesisExpression bp: return Pred(bp.Expression, c);
                case BooleanIsNullExpression bi: return (Eval(bi.Expression, c) == null) != bi.IsNot;
                case InPredicate ip:
                    {
                        var v = Eval(ip.Expression, c);
                        if (v == null) return null;
                        var vals = ip.Subquery != null ? RunQuery(ip.Subquery.QueryExpression, c).Rows.Select(r => r[0]) : ip.Values.Select(x => Eval(x, c));
                        bool? res = false;
                        foreach (var x in vals) { var r = V.Cmp(v, x); if (r == 0) { res = true; break; } if (r == null) res = null; }
                        return ip.NotDefined ? !res : res;
                    }
                case LikePredicate lp:
                    {
                        var s = Eval(lp.FirstExpression, c); var p = Eval(lp.SecondExpression, c);
                        if (s == null || p == null) return null;
                        var esc = lp.EscapeExpression == null ? null : V.Str(Eval(lp.EscapeExpression, c));
                        return V.Like(V.Str(s), V.Str(p), string.IsNullOrEmpty(esc) ? null : esc[0]) != lp.NotDefined;
                    }
                case ExistsPredicate ep: return RunQuery(ep.Subquery.QueryExpression, c, 1).Rows.Count > 0;
                case BooleanTernaryExpression bt:
                    {
                        var v = Eval(bt.FirstExpression, c);
                        var lo = V.Cmp(v, Eval(bt.SecondExpression, c)); var hi = V.Cmp(v, Eval(bt.ThirdExpression, c));
                        bool? r = lo == null || hi == null ? (lo < 0 || hi > 0 ? false : null) : lo >= 0 && hi <= 0;
                        return bt.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? !r : r;
                    }
            }
            throw Unsupported(b);
        }

        // ---------------- static types ----------------
        public DT? TypeOf(ScalarExpression e, Ctx c)
        {
            try
            {
                switch (e)
                {
                    // An integer literal of more than nine characters is typed bigint here, so
                    // 1000000000, which fits int, counts as bigint. SQL Server keeps such a
                    // constant int while it fits and otherwise types it decimal, never bigint.
                    case IntegerLiteral il: return il.Value.Length > 9 ? DT.BigInt : DT.Int;
                    case NumericLiteral nl: { var d = decimal.Parse(nl.Value, CultureInfo.InvariantCulture); int s = Math.Max(0, nl.Value.Length - nl.Value.IndexOf('.') - 1); return new DT(SqlType.Decimal, 0, (byte)Math.Max(nl.Value.Replace(".", "").TrimStart('-').Length, s), (byte)s); }
                    case RealLiteral: return DT.Float;
                    case MoneyLiteral: return new DT(SqlType.Money);
                    case StringLiteral sl: return DT.Str(Math.Max(1, sl.Value.Length), sl.IsNational);
                    case BinaryLiteral: return DT.Bin;
                    case VariableReference vr: return GetVar(c.F, vr.Name).T;
                    case ColumnReferenceExpression cr: { var (d, i) = Resolve(cr, c); var x = c; for (; d > 0; d--) x = x.Outer!; return x.Sch.Cols.First(k => k.Idx == i && !k.Hidden).C.T; }
                    case ParenthesisExpression p: return TypeOf(p.Expression, c);
                    case UnaryExpression u: return TypeOf(u.Expression, c);
                    case CastCall cc: return CastType(cc.DataType);
                    case ConvertCall cv: return CastType(cv.DataType);
                    case LeftFunctionCall lf: return StrOf(TypeOf(lf.Parameters[0], c));
                    case RightFunctionCall rf: return StrOf(TypeOf(rf.Parameters[0], c));
                    case SearchedCaseExpression sc: return Widest(sc.WhenClauses.Select(w => w.ThenExpression).Append(sc.ElseExpression), c);
                    case SimpleCaseExpression sc2: return Widest(sc2.WhenClauses.Select(w => w.ThenExpression).Append(sc2.ElseExpression), c);
                    case CoalesceExpression co: return Widest(co.Expressions, c);
                    case NullIfExpression ni: return TypeOf(ni.FirstExpression, c);
                    case IIfCall ii: return Widest(new[] { ii.ThenExpression, ii.ElseExpression }, c);
                    case ParameterlessCall pc: return pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? DT.Date : DT.Name;
                    case GlobalVariableExpression g:
                        return g.Name.ToUpperInvariant() switch { "@@IDENTITY" => new DT(SqlType.Decimal, 0, 38, 0), "@@SERVERNAME" or "@@SERVICENAME" or "@@VERSION" or "@@LANGUAGE" => DT.Name, _ => DT.Int };
                    case BinaryExpression b:
                        {
                            var l = TypeOf(b.FirstExpression, c); var r = TypeOf(b.SecondExpression, c);
                            if (l == null || r == null) return l ?? r;
                            if (b.BinaryExpressionType == BinaryExpressionType.Add && l.IsString && r.IsString)
                                return new DT(l.Unicode || r.Unicode ? SqlType.NVarChar : SqlType.VarChar, l.Len < 0 || r.Len < 0 || l.Len + r.Len > 8000 ? -1 : l.Len + r.Len);
                            if (l.IsString) l = r; else if (r.IsString) r = l;
                            var hi = V.Rank(l.T) >= V.Rank(r.T) ? l : r;
                            if (hi.T is SqlType.Bit or SqlType.TinyInt or SqlType.SmallInt) return DT.Int;
                            if (hi.T != SqlType.Decimal) return hi;
                            byte p1 = l.T == SqlType.Decimal ? l.P : (byte)19, s1 = l.T == SqlType.Decimal ? l.S : (byte)0, p2 = r.T == SqlType.Decimal ? r.P : (byte)19, s2 = r.T == SqlType.Decimal ? r.S : (byte)0;
                            int s, pp;
                            switch (b.BinaryExpressionType)
                            {
                                case BinaryExpressionType.Multiply: s = s1 + s2; pp = p1 + p2 + 1; break;
                                case BinaryExpressionType.Divide: s = Math.Max(6, s1 + p2 + 1); pp = p1 - s1 + s2 + s; break;
                                default: s = Math.Max(s1, s2); pp = Math.Max(p1 - s1, p2 - s2) + s + 1; break;
                            }
                            if (pp > 38) { s = Math.Max(Math.Min(s, 6), s - (pp - 38)); pp = 38; }
                            return new DT(SqlType.Decimal, 0, (byte)pp, (byte)Math.Min(s, 28));
                        }
                    case FunctionCall fc: return FuncType(fc, c);
                }
            }
            catch (SqlError err) when (err.Number is not (207 or 209 or 4104 or 137)) { }
            return null;
        }
        static DT StrOf(DT? t) => t != null && t.IsString ? new DT(t.T, t.Len) : DT.Str(t == null ? 8000 : 30, false);
        /// <summary>Binds every column name of a clause (outside subqueries), so a bad name fails even when no row is read.</summary>
        void Bind(TSqlFragment? f, Ctx c) { if (f == null) return; var v = new ColFinder(); f.Accept(v); foreach (var cr in v.Cols) Resolve(cr, c); }
        sealed class ColFinder : TSqlFragmentVisitor
        {
            public List<ColumnReferenceExpression> Cols = new();
            public override void ExplicitVisit(ColumnReferenceExpression n) { if (n.ColumnType == ColumnType.Regular) Cols.Add(n); }
            public override void ExplicitVisit(ScalarSubquery n) { }
            public override void ExplicitVisit(ExistsPredicate n) { }
            public override void ExplicitVisit(InPredicate n) { n.Expression?.Accept(this); foreach (var x in n.Values) x.Accept(this); }
            public override void ExplicitVisit(FunctionCall n) { int skip = n.FunctionName.Value.ToUpperInvariant() is "DATEADD" or "DATEDIFF" or "DATEPART" or "DATENAME" ? 1 : 0; foreach (var p in n.Parameters.Skip(skip)) p.Accept(this); }
        }
        DT? Widest(IEnumerable<ScalarExpression?> es, Ctx c)
        {
            DT? best = null;
            foreach (var e in es)
            {
                if (e == null || e is NullLiteral) continue;
                var t = TypeOf(e, c);
                if (t == null) return null;
                if (best == null || V.Rank(t.T) > V.Rank(best.T)) best = t;
                else if (t.IsString && best.IsString && (t.Len < 0 || (best.Len >= 0 && t.Len > best.Len))) best = new DT(best.T, t.Len);
            }
            return best;
        }
        DT? FuncType(FunctionCall fc, Ctx c)
        {
            var n = fc.FunctionName.Value.ToUpperInvariant();
            DT? A0() => fc.Parameters.Count > 0 ? TypeOf(fc.Parameters[0], c) : null;
            if (fc.CallTarget != null || UserFunc(n, c.F) != null)
            {
                var body = UserFunc(n, c.F);
                return body == null ? null : DT.From(((ScalarFunctionReturnType)body.ReturnType).DataType);
            }
            switch (n)
            {
                case "COUNT": case "LEN": case "CHARINDEX": case "DATEDIFF": case "DATEPART": case "YEAR": case "MONTH": case "DAY": case "ISNUMERIC": case "ISDATE":
                case "DB_ID": case "OBJECT_ID": case "ERROR_NUMBER": case "ERROR_SEVERITY": case "ERROR_STATE": case "DATALENGTH": return DT.Int;
                case "COUNT_BIG": return DT.BigInt;
                case "GETDATE": case "GETUTCDATE": case "SYSDATETIME": case "SYSUTCDATETIME": case "DATEADD": case "CURRENT_TIMESTAMP": return DT.Date;
                case "DB_NAME": case "OBJECT_NAME": case "SUSER_SNAME": case "SUSER_NAME": case "USER_NAME": case "HOST_NAME": case "APP_NAME": case "QUOTENAME": return DT.Name;
                case "ENCRYPTBYKEY": case "DECRYPTBYKEY": return DT.Bin;
                case "SQRT": return DT.Float;
                case "SUM": { var t = A0(); return t == null ? null : t.T is SqlType.Int or SqlType.SmallInt or SqlType.TinyInt or SqlType.Bit ? DT.Int : t.T == SqlType.Decimal ? new DT(SqlType.Decimal, 0, 38, t.S) : t; }
                case "AVG": { var t = A0(); return t == null ? null : t.T is SqlType.SmallInt or SqlType.TinyInt or SqlType.Bit ? DT.Int : t.T == SqlType.Decimal ? new DT(SqlType.Decimal, 0, 38, Math.Max((byte)6, t.S)) : t; }
                case "MIN": case "MAX": case "ISNULL": case "ABS": case "ROUND": case "FLOOR": case "CEILING": { var t = A0(); return t != null && t.T == SqlType.Decimal && n is "FLOOR" or "CEILING" ? new DT(SqlType.Decimal, 0, t.P, 0) : t; }
                case "UPPER": case "LOWER": case "LTRIM": case "RTRIM": case "TRIM": case "REPLACE": case "SUBSTRING": return StrOf(A0());
                case "REPLICATE": case "SPACE": case "CONCAT": return DT.Str(8000, false);
                case "ERROR_MESSAGE": case "ERROR_PROCEDURE": return DT.Str(4000);
                case "NEWID": case "KEY_GUID": return DT.Guid;
                case "SCOPE_IDENTITY": case "IDENT_CURRENT": return new DT(SqlType.Decimal, 0, 38, 0);
                case "POWER": return A0();
            }
            return null;
        }

        // ---------------- functions ----------------
        object? Func(FunctionCall fc, Ctx c)
        {
            var n = fc.FunctionName.Value.ToUpperInvariant();
            var ps = fc.Parameters;
            if (fc.CallTarget != null) return CallUserFunc(fc, c);
            if (AggNames.Contains(n)) return Agg(fc, n, c);
            object? A(int i) => i < ps.Count ? Eval(ps[i], c) : null;
            string Part(int i) => (ps[i] switch { ColumnReferenceExpression cr => cr.MultiPartIdentifier.Identifiers[0].Value, IdentifierLiteral il => il.Value, _ => V.Str(A(i)) }).ToLowerInvariant();
            object? S1(Func<string, object?> f) { var v = A(0); return v == null ? null : f(V.Str(v)); }
            switch (n)
            {
                // SYSDATETIME returns the same millisecond-truncated value as GETDATE here. SQL
                // Server returns datetime2(7) with 100-nanosecond precision.
                case "GETDATE": case "SYSDATETIME": case "CURRENT_TIMESTAMP": return Now();
                case "GETUTCDATE": case "SYSUTCDATETIME": { var d = DateTime.UtcNow; return new DateTime(d.Ticks - d.Ticks % 10000); }
                case "DATEADD": { var k = A(1); var d = A(2); return k == null || d == null ? null : DateAdd(Part(0), V.ToLong(k), V.ToDate(d)); }
                case "DATEDIFF": { var a = A(1); var b = A(2); return a == null || b == null ? null : (int)DateDiff(Part(0), V.ToDate(a), V.ToDate(b)); }
                case "DATEPART": { var d = A(1); return d == null ? null : DatePart(Part(0), V.ToDate(d)); }
                case "YEAR": case "MONTH": case "DAY": { var d = A(0); return d == null ? null : DatePart(n.ToLowerInvariant(), V.ToDate(d)); }
                case "ISNULL": { var v = A(0); if (v != null) return v; var t = TypeOf(ps[0], c); var w = A(1); return t == null || w == null ? w : V.Conv(w, t); }
                case "LEN": return S1(s => s.TrimEnd(' ').Length);
                // A smallint or tinyint value reports 8 bytes here, as does any other type not
                // listed, decimal included. SQL Server stores smallint in 2 bytes, tinyint in 1
                // and decimal in 5 to 17 depending on precision.
                case "DATALENGTH": { var v = A(0); return v switch { null => null, string s => (TypeOf(ps[0], c)?.Unicode ?? true) ? s.Length * 2 : s.Length, byte[] b => b.Length, int => 4, long => 8, DateTime => 8, Guid => 16, bool => 1, _ => 8 }; }
                case "SUBSTRING":
                    {
                        var s = A(0); var st = A(1); var ln = A(2);
                        if (s == null || st == null || ln == null) return null;
                        long start = V.ToLong(st), len = V.ToLong(ln);
                        if (len < 0) throw V.Err(537, "Invalid length parameter passed to the LEFT or SUBSTRING function.");
                        if (s is byte[] bs) { long b0 = Math.Max(start, 1), e0 = Math.Min(start + len, bs.Length + 1); return e0 <= b0 ? Array.Empty<byte>() : bs[(int)(b0 - 1)..(int)(e0 - 1)]; }
                        var str = V.Str(s); long b = Math.Max(start, 1), e = Math.Min(start + len, str.Length + 1);
                        return e <= b ? "" : str.Substring((int)(b - 1), (int)(e - b));
                    }
                case "LEFT": return Left(A(0), A(1), false);
                case "RIGHT": return Left(A(0), A(1), true);
                case "CHARINDEX":
                    {
                        var f = A(0); var s = A(1); if (f == null || s == null) return null;
                        int start = ps.Count > 2 ? (int)Math.Max(1, V.ToLong(A(2) ?? 1)) : 1; var str = V.Str(s);
                        if (start > str.Length) return 0;
                        // The match ignores case under every setting. SQL Server compares by the
                        // collation in force, so under a case-sensitive collation 'A' is not found
                        // in 'a'.
                        return str.IndexOf(V.Str(f), start - 1, StringComparison.OrdinalIgnoreCase) + 1;
                    }
                case "UPPER": return S1(s => s.ToUpperInvariant());
                case "LOWER": return S1(s => s.ToLowerInvariant());
                case "LTRIM": return S1(s => s.TrimStart(' '));
                case "RTRIM": return S1(s => s.TrimEnd(' '));
                case "TRIM": return S1(s => s.Trim(' '));
                case "REPLACE":
                    {
                        var s = A(0); var f = A(1); var r = A(2);
                        if (s == null || f == null || r == null) return null;
                        // Replacement always ignores case here. In SQL Server, REPLACE follows the
                        // input's collation and is case-sensitive under a case-sensitive
                        // collation.
                        var fs = V.Str(f); return fs.Length == 0 ? V.Str(s) : V.Str(s).Replace(fs, V.Str(r), StringComparison.OrdinalIgnoreCase);
                    }
                // A negative count gives an empty string here, while SQL Server's REPLICATE
                // returns NULL for a negative count.
                case "REPLICATE": { var s = A(0); var k = A(1); return s == null || k == null ? null : string.Concat(Enumerable.Repeat(V.Str(s), (int)Math.Max(0, V.ToLong(k)))); }
                // A negative length gives an empty string here, while SQL Server's SPACE returns
                // NULL for a negative length.
                case "SPACE": { var k = A(0); return k == null ? null : new string(' ', (int)Math.Max(0, V.ToLong(k))); }
                case "CONCAT": return string.Concat(ps.Select(p => V.Str(Eval(p, c))));
                // Inputs of any length are quoted here, whereas SQL Server returns NULL above 128
                // characters. Any quote character other than a bracket is put on both sides and
                // doubled inside. SQL Server instead pairs '(' with ')', '<' with '>' and '{' with
                // '}', and returns NULL for characters outside its allowed set.
                case "QUOTENAME": { var s = A(0); if (s == null) return null; var q = ps.Count > 1 ? V.Str(A(1)) : "["; return q == "[" || q == "]" ? "[" + V.Str(s).Replace("]", "]]") + "]" : q + V.Str(s).Replace(q, q + q) + q; }
                case "ABS": { var v = A(0); return v switch { null => null, int i => Math.Abs(i), long l => Math.Abs(l), decimal d => Math.Abs(d), double f => Math.Abs(f), _ => Math.Abs(V.ToDec(v)) }; }
                case "CEILING": { var v = A(0); return v switch { null => null, int or long or short or byte => v, double f => Math.Ceiling(f), _ => Math.Ceiling(V.ToDec(v)) }; }
                case "FLOOR": { var v = A(0); return v switch { null => null, int or long or short or byte => v, double f => Math.Floor(f), _ => Math.Floor(V.ToDec(v)) }; }
                case "ROUND":
                    {
                        var v = A(0); var k = A(1); if (v == null || k == null) return null;
                        int d = (int)V.ToLong(k); bool trunc = ps.Count > 2 && V.ToLong(A(2) ?? 0) != 0;
                        if (v is double f) { var m = Math.Pow(10, d); return trunc ? Math.Truncate(f * m) / m : Math.Round(f * m, MidpointRounding.AwayFromZero) / m; }
                        var x = V.ToDec(v); decimal pw = 1; for (int i = 0; i < Math.Abs(d); i++) pw *= 10;
                        decimal r = d >= 0 ? (trunc ? Math.Truncate(x * pw) / pw : Math.Round(x, Math.Min(d, 28), MidpointRounding.AwayFromZero)) : (trunc ? Math.Truncate(x / pw) * pw : Math.Round(x / pw, MidpointRounding.AwayFromZero) * pw);
                        return v is int ? (object)(int)r : v is long ? (object)(long)r : r;
                    }
                case "POWER": { var v = A(0); var k = A(1); if (v == null || k == null) return null; var r = Math.Pow(V.ToDouble(v), V.ToDouble(k)); return v is double ? r : v is int ? (object)(int)r : (decimal)r; }
                case "SQRT": { var v = A(0); return v == null ? null : Math.Sqrt(V.ToDouble(v)); }
                case "ISNUMERIC": { var v = A(0); return v == null ? 0 : v is string s ? (decimal.TryParse(s.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out _) && s.Trim().Length > 0 ? 1 : 0) : 1; }
                case "ISDATE": { var v = A(0); try { return v == null ? 0 : V.ToDate(v) > DateTime.MinValue ? 1 : 0; } catch (SqlError) { return 0; } }
                case "NEWID": return Guid.NewGuid();
                case "SCOPE_IDENTITY": return c.F.ScopeIdentity;
                case "IDENT_CURRENT": { var t = FindTable(V.Str(A(0)), c.F, false); return t == null || !t.IdentUsed ? null : (decimal?)t.Cur; }
                case "DB_NAME": { var v = A(0); return v == null ? (ps.Count == 0 ? c.F.Db : null) : I.DbById((int)V.ToLong(v))?.Name; }
                case "DB_ID": { var v = A(0); return ps.Count == 0 ? I.Db(c.F.Db)?.Id : v == null ? null : I.Db(V.Str(v))?.Id; }
                case "OBJECT_ID": { var v = A(0); return v == null ? null : ObjectId(V.Str(v), ps.Count > 1 ? V.Str(A(1)) : null, c.F); }
                case "OBJECT_NAME": { var v = A(0); if (v == null) return null; var db = ps.Count > 1 ? I.DbById((int)V.ToLong(A(1)!)) : I.Db(c.F.Db); int id = (int)V.ToLong(v); return db?.Objects.Values.FirstOrDefault(o => o.Id == id)?.Name; }
                case "SUSER_SNAME": case "SUSER_NAME": return LoginName;
                // Any id argument is ignored and dbo is always returned. SQL Server returns the
                // name of the user with the given id, or the current user when none is passed.
                case "USER_NAME": return "dbo";
                case "HOST_NAME": return HostName;
                case "APP_NAME": return AppName;
                case "SERVERPROPERTY": return I.ServerProperty(V.Str(A(0)));
                case "LOGINPROPERTY": return I.LoginProperty(V.Str(A(0)), V.Str(A(1)));
                case "FILEPROPERTY": return I.FileProperty(I.Db(c.F.Db)!, V.Str(A(0)), V.Str(A(1)));
                case "DATABASEPROPERTYEX": { var d = I.Db(V.Str(A(0))); return d == null ? null : I.DatabaseProperty(d, V.Str(A(1))); }
                case "KEY_GUID": { var k = Key(c.F.Db, V.Str(A(0))); return k?.Guid; }
                case "ENCRYPTBYKEY": { var g = A(0); var v = A(1); if (g == null || v == null) return null; var key = OpenKeyByGuid((Guid)V.Conv(g, DT.Guid)!); return key == null ? null : Encrypt(key.Value, (byte[])V.Conv(v, new DT(SqlType.VarBinary, -1), -1, TypeOf(ps[1], c))!); }
                case "DECRYPTBYKEY": { var v = A(0); return v == null ? null : Decrypt((byte[])V.Conv(v, DT.Bin)!); }
                case "ERROR_MESSAGE": return CaughtError?.Message;
                case "ERROR_NUMBER": return CaughtError?.Number;
                case "ERROR_SEVERITY": return (int?)CaughtError?.Class;
                case "ERROR_STATE": return (int?)CaughtError?.State;
                // The value is fixed at 1 whenever an error was caught. SQL Server reports the
                // line on which the error occurred.
                case "ERROR_LINE": return CaughtError == null ? null : 1;
                // The value is always NULL here. SQL Server gives the name of the stored procedure
                // or trigger in which the error occurred.
                case "ERROR_PROCEDURE": return null;
            }
            if (UserFunc(n, c.F) != null) return CallUserFunc(fc, c);
            throw V.Err(195, $"'{fc.FunctionName.Value}' is not a recognized built-in function name.", 15);
        }

        /// <summary>
        /// Only these dateparts are handled. Microsecond and nanosecond, which SQL Server's DATEADD
        /// accepts, raise error 155 in this stub.
        /// </summary>
        static DateTime DateAdd(string p, long n, DateTime d) => p switch
        {
            "year" or "yy" or "yyyy" => d.AddYears((int)n), "quarter" or "qq" or "q" => d.AddMonths((int)n * 3), "month" or "mm" or "m" => d.AddMonths((int)n),
            "dayofyear" or "dy" or "y" or "day" or "dd" or "d" or "weekday" or "dw" or "w" => d.AddDays(n), "week" or "wk" or "ww" => d.AddDays(7 * n),
            "hour" or "hh" => d.AddHours(n), "minute" or "mi" or "n" => d.AddMinutes(n), "second" or "ss" or "s" => d.AddSeconds(n), "millisecond" or "ms" => d.AddMilliseconds(n),
            _ => throw V.Err(155, $"'{p}' is not a recognized dateadd option.", 15)
        };
        /// <summary>
        /// Microsecond and nanosecond, which SQL Server's DATEDIFF accepts, fall through to error
        /// 155 here.
        /// </summary>
        static long DateDiff(string p, DateTime a, DateTime b)
        {
            long T(DateTime x, long unit) => x.Ticks / unit;
            return p switch
            {
                "year" or "yy" or "yyyy" => b.Year - a.Year, "quarter" or "qq" or "q" => (b.Year * 4 + (b.Month - 1) / 3) - (a.Year * 4 + (a.Month - 1) / 3),
                "month" or "mm" or "m" => (b.Year * 12 + b.Month) - (a.Year * 12 + a.Month), "dayofyear" or "dy" or "y" or "day" or "dd" or "d" => (b.Date - a.Date).Days,
                "week" or "wk" or "ww" => (b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).Days / 7,
                "hour" or "hh" => T(b, TimeSpan.TicksPerHour) - T(a, TimeSpan.TicksPerHour), "minute" or "mi" or "n" => T(b, TimeSpan.TicksPerMinute) - T(a, TimeSpan.TicksPerMinute),
                "second" or "ss" or "s" => T(b, TimeSpan.TicksPerSecond) - T(a, TimeSpan.TicksPerSecond), "millisecond" or "ms" => T(b, TimeSpan.TicksPerMillisecond) - T(a, TimeSpan.TicksPerMillisecond),
                _ => throw V.Err(155, $"'{p}' is not a recognized datediff option.", 15)
            };
        }
        /// <summary>
        /// Week and weekday always take Sunday as the first day; for example, a Monday gives
        /// weekday 2 under any setting. SQL Server follows SET DATEFIRST for both. iso_week,
        /// microsecond and nanosecond, which SQL Server's DATEPART accepts, raise error 155 here.
        /// </summary>
        static int DatePart(string p, DateTime d) => p switch
        {
            "year" or "yy" or "yyyy" => d.Year, "quarter" or "qq" or "q" => (d.Month - 1) / 3 + 1, "month" or "mm" or "m" => d.Month, "dayofyear" or "dy" or "y" => d.DayOfYear,
            "day" or "dd" or "d" => d.Day, "week" or "wk" or "ww" => CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday),
            "weekday" or "dw" or "w" => (int)d.DayOfWeek + 1, "hour" or "hh" => d.Hour, "minute" or "mi" or "n" => d.Minute, "second" or "ss" or "s" => d.Second, "millisecond" or "ms" => d.Millisecond,
            _ => throw V.Err(155, $"'{p}' is not a recognized datepart option.", 15)
        };

        object? Agg(FunctionCall fc, string n, Ctx c)
        {
            if (c.Group == null) throw V.Err(147, "An aggregate may not appear in the WHERE clause unless it is in a subquery contained in a HAVING clause or a select list, and the column being aggregated is an outer reference.");
            bool star = fc.Parameters.Count == 0 || fc.Parameters[0] is ColumnReferenceExpression { ColumnType: ColumnType.Wildcard };
            var g = c.Group; var row = c.Row; c.Group = null;
            var vals = new List<object?>();
            try { foreach (var r in g) { c.Row = r; vals.Add(star ? 1 : Eval(fc.Parameters[0], c)); } }
            finally { c.Group = g; c.Row = row; }
            var nn = vals.Where(v => v != null).Select(v => v!).ToList();
            if (fc.UniqueRowFilter == UniqueRowFilter.Distinct) nn = nn.GroupBy(V.Key).Select(x => x.First()).ToList();
            switch (n)
            {
                case "COUNT": return nn.Count;
                case "COUNT_BIG": return (long)nn.Count;
                case "MIN": return nn.Count == 0 ? null : nn.Aggregate((a, b) => V.Order(a, b) <= 0 ? a : b);
                case "MAX": return nn.Count == 0 ? null : nn.Aggregate((a, b) => V.Order(a, b) >= 0 ? a : b);
            }
            if (nn.Count == 0) return null;
            // A bit column is summed as int here. SQL Server rejects SUM and AVG over bit with an
            // error about an invalid operand data type.
            object sum = nn[0] is string ? V.ToDec(nn[0]) : nn[0] is bool or byte or short ? (int)V.ToLong(nn[0]) : nn[0];
            foreach (var v in nn.Skip(1)) sum = V.Arith(BinaryExpressionType.Add, sum, v)!;
            return n == "SUM" ? sum : V.Arith(BinaryExpressionType.Divide, sum, sum is decimal ? (decimal)nn.Count : sum is double ? (double)nn.Count : nn.Count);
        }
        static bool HasAgg(TSqlFragment? f)
        {
            if (f == null) return false;
            var v = new AggFinder(); f.Accept(v); return v.Found;
        }
        sealed class AggFinder : TSqlFragmentVisitor
        {
            public bool Found;
            public override void ExplicitVisit(FunctionCall node) { if (node.CallTarget == null && AggNames.Contains(node.FunctionName.Value)) Found = true; else base.ExplicitVisit(node); }
            public override void ExplicitVisit(ScalarSubquery node) { }
            public override void ExplicitVisit(ExistsPredicate node) { }
            public override void ExplicitVisit(InPredicate node) { node.Expression?.Accept(this); foreach (var x in node.Values) x.Accept(this); }
        }

        // ---------------- queries ----------------
        public QResult RunQuery(QueryExpression q, Ctx? outer, int limit = -1, Frame? f = null) => RunQuery(q, outer, f ?? outer!.F, null, limit);
        public QResult RunQuery(QueryExpression q, Ctx? outer, Frame f, List<SelectSetVariable>? assign, int limit = -1)
        {
            QResult r;
            switch (q)
            {
                case QuerySpecification qs: return RunSpec(qs, outer, f, assign, limit);
                case QueryParenthesisExpression qp: r = RunQuery(qp.QueryExpression, outer, f, assign); break;
                case BinaryQueryExpression bq:
                    {
                        var a = RunQuery(bq.FirstQueryExpression, outer, f, null); var b = RunQuery(bq.SecondQueryExpression, outer, f, null);
                        if (a.Names.Count != b.Names.Count) throw V.Err(205, "All queries combined using a UNION, INTERSECT or EXCEPT operator must have an equal number of expressions in their target lists.");
                        r = new QResult { Names = a.Names, Types = a.Types.Zip(b.Types, (x, y) => V.Rank(y.T) > V.Rank(x.T) ? y : x.IsString && y.IsString && (y.Len < 0 || y.Len > x.Len) ? y : x).ToList() };
                        var bk = new HashSet<RowKey>(b.Rows.Select(x => new RowKey(x)));
                        switch (bq.BinaryQueryExpressionType)
                        {
                            case BinaryQueryExpressionType.Union: r.Rows = a.Rows.Concat(b.Rows).ToList(); if (!bq.All) r.Rows = Distinct(r.Rows); break;
                            case BinaryQueryExpressionType.Except: r.Rows = Distinct(a.Rows.Where(x => !bk.Contains(new RowKey(x))).ToList()); break;
                            default: r.Rows = Distinct(a.Rows.Where(x => bk.Contains(new RowKey(x))).ToList()); break;
                        }
                        break;
                    }
                default: throw Unsupported(q);
            }
            if (q.OrderByClause != null)
            {
                var keys = q.OrderByClause.OrderByElements.Select(o => (idx: OutIndex(o.Expression, r.Names) ?? throw V.Err(207, $"Invalid column name '{o.Expression}'."), desc: o.SortOrder == SortOrder.Descending)).ToList();
                r.Rows = Sort(r.Rows, x => keys.Select(k => x[k.idx]).ToArray(), keys.Select(k => k.desc).ToArray());
            }
            if (limit >= 0 && r.Rows.Count > limit) r.Rows = r.Rows.Take(limit).ToList();
            return r;
        }
        static List<object?[]> Distinct(List<object?[]> rows) { var seen = new HashSet<RowKey>(); return rows.Where(x => seen.Add(new RowKey(x))).ToList(); }
        static int? OutIndex(ScalarExpression e, List<string> names)
        {
            if (e is IntegerLiteral il) return int.Parse(il.Value) - 1;
            if (e is ColumnReferenceExpression cr && cr.MultiPartIdentifier.Identifiers.Count == 1)
            {
                var i = names.FindIndex(n => n.Equals(cr.MultiPartIdentifier.Identifiers[0].Value, StringComparison.OrdinalIgnoreCase));
                return i >= 0 ? i : null;
            }
            return null;
        }
        static List<T> Sort<T>(List<T> items, Func<T, object?[]> key, bool[] desc)
        {
            var ks = items.Select((x, i) => (x, k: key(x), i)).ToList();
            ks.Sort((a, b) =>
            {
                for (int j = 0; j < desc.Length; j++) { int r = V.Order(a.k[j], b.k[j]); if (r != 0) return desc[j] ? -r : r; }
                return a.i.CompareTo(b.i);
            });
            return ks.Select(x => x.x).ToList();
        }

        QResult RunSpec(QuerySpecification qs, Ctx? outer, Frame f, List<SelectSetVariable>? assign, int limit)
        {
            var src = qs.FromClause == null ? new RowSet { Rows = { Array.Empty<object?>() } } : From(qs.FromClause, outer, f);
            var c = new Ctx(f, src.S, Array.Empty<object?>(), outer);
            var rows = src.Rows;
            Bind(qs.WhereClause, c); Bind(qs.GroupByClause, c); Bind(qs.HavingClause, c);
            if (qs.WhereClause != null) rows = rows.Where(r => { c.Row = r; return Pred(qs.WhereClause.SearchCondition, c) == true; }).ToList();
            bool agg = qs.GroupByClause != null || qs.HavingClause != null || qs.SelectElements.Any(HasAgg);
            var units = new List<(object?[] row, List<object?[]>? grp)>();
            if (agg)
            {
                if (qs.GroupByClause == null) units.Add((rows.Count > 0 ? rows[0] : new object?[src.S.Width], rows));
                else
                {
                    var exprs = qs.GroupByClause.GroupingSpecifications.Select(g => g is ExpressionGroupingSpecification eg ? eg.Expression : throw Unsupported(g)).ToList();
                    var groups = new Dictionary<RowKey, List<object?[]>>(); var order = new List<RowKey>();
                    foreach (var r in rows)
                    {
                        c.Row = r; var k = new RowKey(exprs.Select(x => Eval(x, c)));
                        if (!groups.TryGetValue(k, out var l)) { groups[k] = l = new(); order.Add(k); }
                        l.Add(r);
                    }
                    foreach (var k in order) units.Add((groups[k][0], groups[k]));
                }
                if (qs.HavingClause != null) units = units.Where(u => { c.Row = u.row; c.Group = u.grp; return Pred(qs.HavingClause.SearchCondition, c) == true; }).ToList();
            }
            else units.AddRange(rows.Select(r => (r, (List<object?[]>?)null)));
            var ob = qs.OrderByClause?.OrderByElements;
            long top = -1;
            if (qs.TopRowFilter != null)
            {
                top = V.ToLong(Eval(qs.TopRowFilter.Expression, c) ?? 0);
                if (qs.TopRowFilter.Percent) top = (long)Math.Ceiling(top * units.Count / 100.0);
            }
            if (assign != null)
            {
                if (ob != null) units = Sort(units, u => { c.Row = u.row; c.Group = u.grp; return ob.Select(o => Eval(o.Expression, c)).ToArray(); }, ob.Select(o => o.SortOrder == SortOrder.Descending).ToArray());
                if (top >= 0) units = units.Take((int)top).ToList();
                foreach (var u in units)
                {
                    c.Row = u.row; c.Group = u.grp;
                    foreach (var a in assign) SetVar(c.F, a.Variable.Name, a.AssignmentKind, Eval(a.Expression, c));
                }
                RowCountVal = units.Count;
                return new QResult();
            }
            // select list
            var items = new List<(string name, ScalarExpression? e, int idx)>();
            foreach (var se in qs.SelectElements)
            {
                if (se is SelectStarExpression ss)
                {
                    var q = ss.Qualifier?.Identifiers[^1].Value;
                    var cols = src.S.Cols.Where(k => !k.Hidden && (q == null || q.Equals(k.Alias, StringComparison.OrdinalIgnoreCase))).ToList();
                    if (q != null && cols.Count == 0) throw V.Err(4104, $"The multi-part identifier \"{q}\" could not be bound.");
                    items.AddRange(cols.Select(k => (k.C.Name, (ScalarExpression?)null, k.Idx)));
                }
                else if (se is SelectScalarExpression sx)
                    { var ex = sx.Expression; while (ex is ParenthesisExpression pe) ex = pe.Expression; items.Add((sx.ColumnName?.Value ?? (ex is ColumnReferenceExpression cr ? cr.MultiPartIdentifier.Identifiers[^1].Value : ""), sx.Expression, -1)); }
                else throw V.Err(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.", 15);
            }
            var names = items.Select(i => i.name).ToList();
            foreach (var o in ob ?? new List<ExpressionWithSortOrder>()) if (OutIndex(o.Expression, names) == null) Bind(o.Expression, c);
            var res = new QResult { Names = names };
            var proj = new List<(object?[] vals, object?[] keys)>();
            foreach (var u in units)
            {
                c.Row = u.row; c.Group = u.grp;
                var vals = items.Select(i => i.e == null ? u.row[i.idx] : Eval(i.e, c)).ToArray();
                object?[] keys = ob == null ? Array.Empty<object?>() : ob.Select(o => OutIndex(o.Expression, names) is int k && k >= 0 && k < vals.Length ? vals[k] : Eval(o.Expression, c)).ToArray();
                proj.Add((vals, keys));
            }
            if (qs.UniqueRowFilter == UniqueRowFilter.Distinct) { var seen = new HashSet<RowKey>(); proj = proj.Where(p => seen.Add(new RowKey(p.vals))).ToList(); }
            if (ob != null) proj = Sort(proj, p => p.keys, ob.Select(o => o.SortOrder == SortOrder.Descending).ToArray());
            if (top >= 0 && proj.Count > top) proj = proj.Take((int)top).ToList();
            if (limit >= 0 && proj.Count > limit) proj = proj.Take(limit).ToList();
            res.Rows = proj.Select(p => p.vals).ToList();
            c.Row = units.Count > 0 ? units[0].row : new object?[src.S.Width]; c.Group = units.Count > 0 ? units[0].grp : (agg ? new List<object?[]>() : null);
            for (int i = 0; i < items.Count; i++)
            {
                var it = items[i];
                DT? t = it.e == null ? src.S.Cols.First(k => k.Idx == it.idx).C.T : TypeOf(it.e, c);
                if (t == null) { var v = res.Rows.Select(r => r[i]).FirstOrDefault(x => x != null); t = v == null ? DT.Int : V.TypeOfValue(v); }
                res.Types.Add(t);
            }
            return res;
        }

        RowSet From(FromClause fc, Ctx? outer, Frame f)
        {
            RowSet? acc = null;
            foreach (var tr in fc.TableReferences) { var r = Ref(tr, outer, f); acc = acc == null ? r : Cross(acc, r); }
            return acc!;
        }
        static RowSet Cross(RowSet a, RowSet b)
        {
            var r = new RowSet { S = a.S.Join(b.S) };
            foreach (var x in a.Rows) foreach (var y in b.Rows) r.Rows.Add(Cat(x, y));
            return r;
        }
        static object?[] Cat(object?[] a, object?[] b) { var r = new object?[a.Length + b.Length]; a.CopyTo(r, 0); b.CopyTo(r, a.Length); return r; }
        RowSet Ref(TableReference tr, Ctx? outer, Frame f)
        {
            switch (tr)
            {
                case NamedTableReference nt: return Named(nt.SchemaObject, nt.Alias?.Value, outer, f);
                case VariableTableReference vt: { var t = GetVar(f, vt.Variable.Name).Tbl ?? throw V.Err(1087, $"Must declare the table variable \"{vt.Variable.Name}\".", 15); return TableRows(t, vt.Alias?.Value ?? vt.Variable.Name); }
                case QueryDerivedTable dt:
                    {
                        var q = RunQuery(dt.QueryExpression, outer, f, null);
                        var names = dt.Columns.Count > 0 ? dt.Columns.Select(x => x.Value).ToList() : q.Names;
                        return new RowSet { S = Schema.Of(dt.Alias.Value, names.Select((n, i) => new TCol(n, q.Types[i])), null), Rows = q.Rows.Select(x => Cat(x, new object?[1])).ToList() };
                    }
                case JoinParenthesisTableReference jp: return Ref(jp.Join, outer, f);
                case QualifiedJoin qj:
                    {
                        var a = Ref(qj.FirstTableReference, outer, f); var b = Ref(qj.SecondTableReference, outer, f);
                        var r = new RowSet { S = a.S.Join(b.S) };
                        var c = new Ctx(f, r.S, Array.Empty<object?>(), outer);
                        Bind(qj.SearchCondition, c);
                        var matchedB = new HashSet<int>();
                        foreach (var x in a.Rows)
                        {
                            bool any = false;
                            for (int j = 0; j < b.Rows.Count; j++)
                            {
                                var row = Cat(x, b.Rows[j]); c.Row = row;
                                if (Pred(qj.SearchCondition, c) == true) { r.Rows.Add(row); any = true; matchedB.Add(j); }
                            }
                            if (!any && qj.QualifiedJoinType is QualifiedJoinType.LeftOuter or QualifiedJoinType.FullOuter) r.Rows.Add(Cat(x, new object?[b.S.Width]));
                        }
                        if (qj.QualifiedJoinType is QualifiedJoinType.RightOuter or QualifiedJoinType.FullOuter)
                            for (int j = 0; j < b.Rows.Count; j++) if (!matchedB.Contains(j)) r.Rows.Add(Cat(new object?[a.S.Width], b.Rows[j]));
                        return r;
                    }
                case UnqualifiedJoin uj:
                    {
                        var a = Ref(uj.FirstTableReference, outer, f);
                        if (uj.UnqualifiedJoinType == UnqualifiedJoinType.CrossJoin) return Cross(a, Ref(uj.SecondTableReference, outer, f));
                        RowSet? res = null;
                        foreach (var x in a.Rows)
                        {
                            var b = Ref(uj.SecondTableReference, new Ctx(f, a.S, x, outer), f);
                            res ??= new RowSet { S = a.S.Join(b.S) };
                            foreach (var y in b.Rows) res.Rows.Add(Cat(x, y));
                            if (b.Rows.Count == 0 && uj.UnqualifiedJoinType == UnqualifiedJoinType.OuterApply) res.Rows.Add(Cat(x, new object?[b.S.Width]));
                        }
                        return res ?? new RowSet { S = a.S };
                    }
            }
            throw Unsupported(tr);
        }
        static RowSet TableRows(Table t, string alias)
        {
            var rs = new RowSet { S = Schema.Of(alias, t.Cols, t) };
            int n = t.Cols.Count;
            foreach (var r in t.Rows) { var a = new object?[n + 1]; Array.Copy(r.V, a, Math.Min(n, r.V.Length)); a[n] = r; rs.Rows.Add(a); }
            return rs;
        }
        RowSet Named(SchemaObjectName so, string? alias, Ctx? outer, Frame f)
        {
            var name = so.BaseIdentifier.Value; alias ??= name;
            if (so.DatabaseIdentifier == null && so.SchemaIdentifier == null && outer?.Ctes != null && outer.Ctes.TryGetValue(name, out var cte))
                return new RowSet { S = Schema.Of(alias, cte.Names.Select((n, i) => new TCol(n, cte.Types[i])), null), Rows = cte.Rows.Select(x => Cat(x, new object?[1])).ToList() };
            var t = FindTable(so, f, false);
            if (t != null) return TableRows(t, alias);
            var dbName = so.DatabaseIdentifier?.Value is { Length: > 0 } dn ? dn : f.Db;
            var db = I.Db(dbName);
            if (db != null && db.Objects.TryGetValue(name, out var o) && o.Type == "V")
            {
                o.Ast ??= ParseOne(o.Body);
                var vf = new Frame(db.Name, f.Out, f.Depth + 1);
                var q = RunQuery(((ViewStatementBody)o.Ast).SelectStatement.QueryExpression, null, vf, null);
                return new RowSet { S = Schema.Of(alias, q.Names.Select((n, i) => new TCol(n, q.Types[i])), null), Rows = q.Rows.Select(x => Cat(x, new object?[1])).ToList() };
            }
            var sys = db == null ? null : I.SysView((so.SchemaIdentifier?.Value?.ToLowerInvariant() == "sys" ? "sys." : "") + name.ToLowerInvariant(), this, db);
            if (sys != null) return new RowSet { S = Schema.Of(alias, sys.Value.cols, null), Rows = sys.Value.rows.Select(x => Cat(x, new object?[1])).ToList() };
            throw V.Err(208, $"Invalid object name '{ObjName(so)}'.");
        }
        public static string ObjName(SchemaObjectName so) => string.Join(".", so.Identifiers.Select(i => i?.Value ?? ""));
    }
}
