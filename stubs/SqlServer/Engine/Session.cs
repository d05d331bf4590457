// Stand-in for Microsoft SQL Server's T-SQL engine (not the real product): one connection and the statements it runs.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn.Engine
{
    public sealed class Var { public DT T = DT.Int; public object? V; public Table? Tbl; }
    public sealed class Frame
    {
        public Dictionary<string, Var> Vars = new(StringComparer.OrdinalIgnoreCase);
        public string Db; public List<Result> Out; public int Depth; public decimal? ScopeIdentity; public bool Ret; public object? RetVal; public List<string> Temps = new();
        public Frame(string db, List<Result> o, int depth) { Db = db; Out = o; Depth = depth; }
    }
    public sealed class Arg { public string? Name; public object? Value; public DT? T; public bool IsOutput, IsDefault; public Action<object?>? SetOut; }
    sealed class Cursor { public SelectStatement Q = null!; public List<object?[]>? Rows; public int Pos = -1; }

    public sealed partial class Session : ISession
    {
        public readonly Instance I;
        public int Spid { get; }
        public string Database => Db;
        public string Db, LoginName, HostName, AppName, Status = "sleeping", Cmd = "AWAITING COMMAND";
        public int ClientPid, RowCountVal, ErrorVal, FetchStatus = -1, TranCount, BlockedBy;
        public long CpuMs, Io; public DateTime LoginTime = Now(), LastBatch = Now(), WaitStart;
        public decimal? LastIdentity; public bool NoCount; public volatile bool Cancelled;
        public SqlError? CaughtError;
        public readonly Dictionary<string, Table> Temps = new(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Cursor> cursors = new(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<Guid, byte[]> openKeys = new();
        public readonly HashSet<(int db, int obj, bool write)> Touched = new();
        int loopCtl;
        static readonly object DefaultMarker = new();

        public Session(Instance i, int spid, string login, string db, string host, string app, int pid)
        { I = i; Spid = spid; LoginName = login; Db = db; HostName = host; AppName = app; ClientPid = pid; }

        // ---------------- entry points ----------------
        public void ExecuteBatch(string sql, IReadOnlyList<Parameter>? parameters, List<Result> results)
        {
            Run(() =>
            {
                var f = new Frame(Db, results, 0);
                foreach (var p in parameters ?? Array.Empty<Parameter>())
                    f.Vars[Pn(p.Name)] = new Var { T = PType(p), V = p.Value is DBNull ? null : p.Value is float fl ? (double)fl : p.Value };
                try { ExecList(Parse(sql), f); }
                finally
                {
                    foreach (var p in parameters ?? Array.Empty<Parameter>())
                        if (p.IsOutput && f.Vars.TryGetValue(Pn(p.Name), out var v)) p.Value = OutValue(v.V, PType(p));
                }
            });
        }
        public void ExecuteProcedure(string name, IReadOnlyList<Parameter> parameters, ProcedureOutcome outcome)
        {
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) && parameters.Count > 0)
            {
                // The second argument to sp_executesql, the parameter declaration string, is
                // skipped. Variables therefore take their types from the client parameter metadata
                // through PType, whereas SQL Server types them from that declaration string.
                ExecuteBatch(V.Str(parameters[0].Value), parameters.Skip(2).ToList(), outcome.Results);
                outcome.OutputParameters.AddRange(parameters.Skip(2).Where(p => p.IsOutput));
                return;
            }
            Run(() =>
            {
                var f = new Frame(Db, outcome.Results, 0);
                var args = parameters.Select(p => new Arg { Name = string.IsNullOrEmpty(p.Name) ? null : Pn(p.Name), Value = p.Value is DBNull ? null : p.Value, T = PType(p), IsOutput = p.IsOutput, SetOut = v => p.Value = OutValue(v, PType(p)) }).ToList();
                var so = ParseName(name);
                outcome.ReturnValue = CallProc(so.DatabaseIdentifier?.Value ?? Db, so.BaseIdentifier.Value, args, f, outcome.Results);
                outcome.OutputParameters.AddRange(parameters.Where(p => p.IsOutput));
            });
        }
        public void Cancel() => Cancelled = true;
        public void Dispose() { I.Logout(this); Temps.Clear(); cursors.Clear(); openKeys.Clear(); }

        void Run(Action a)
        {
            I.Enter(this);
            var sw = Stopwatch.StartNew();
            // Cmd is set to SELECT for every batch, whatever the batch runs, whereas SQL Server
            // reports the command that is actually executing.
            try { Cancelled = false; Status = "runnable"; Cmd = "SELECT"; LastBatch = Now(); a(); }
            catch (SqlError e) { ErrorVal = e.Number; throw; }
            catch (Exception e) when (e is not SqlError) { Console.Error.WriteLine(e); throw V.Err(50000, "The stand-in failed to run the statement: " + e.Message); }
            finally { CpuMs += sw.ElapsedMilliseconds; Status = "sleeping"; Cmd = "AWAITING COMMAND"; Touched.Clear(); I.Exit(this); }
        }
        static string Pn(string n) => n.StartsWith("@") ? n : "@" + n;
        static DT PType(Parameter p) => p.Type switch
        {
            SqlType.NVarChar or SqlType.VarChar or SqlType.NText => new DT(p.Type == SqlType.VarChar ? SqlType.VarChar : SqlType.NVarChar, p.Length > 0 ? p.Length : -1),
            SqlType.Decimal => new DT(SqlType.Decimal, 0, p.Precision == 0 ? (byte)38 : p.Precision, p.Scale), SqlType.VarBinary => new DT(SqlType.VarBinary, -1), _ => new DT(p.Type)
        };
        static object? OutValue(object? v, DT t) { var r = V.Conv(v, t); return r is double d && t.T == SqlType.Real ? (float)d : r ?? DBNull.Value; }

        // ---------------- parsing ----------------
        static readonly Dictionary<string, List<TSqlStatement>> parseCache = new();
        public static List<TSqlStatement> Parse(string sql)
        {
            lock (parseCache) if (parseCache.TryGetValue(sql, out var hit)) return hit;
            var frag = new TSql160Parser(true).Parse(new StringReader(sql), out IList<ParseError> errs);
            if (errs.Count > 0) throw V.Err(102, errs[0].Message, 15);
            var list = ((TSqlScript)frag).Batches.SelectMany(b => b.Statements).ToList();
            lock (parseCache) { if (parseCache.Count > 2000) parseCache.Clear(); parseCache[sql] = list; }
            return list;
        }
        public static TSqlStatement ParseOne(string sql) => Parse(sql).First();
        public static SchemaObjectName ParseName(string n)
        {
            var so = new TSql160Parser(true).ParseSchemaObjectName(new StringReader(n), out var errs);
            if (errs.Count > 0 || so == null) throw V.Err(2812, $"Could not find stored procedure '{n}'.");
            return so;
        }
        public static string Sql(TSqlFragment f) { var sb = new StringBuilder(); for (int i = f.FirstTokenIndex; i <= f.LastTokenIndex; i++) sb.Append(f.ScriptTokenStream[i].Text); return sb.ToString(); }
        static long Lit(ScalarExpression e) => e switch { IntegerLiteral i => long.Parse(i.Value), UnaryExpression u => -Lit(u.Expression), ParenthesisExpression p => Lit(p.Expression), NumericLiteral n => (long)decimal.Parse(n.Value), _ => 1 };

        public static Table TableFromDdl(CreateTableStatement ct, string name) => TableFromDef(ct.Definition, name);
        public static Table TableFromDef(TableDefinition def, string name)
        {
            var t = new Table { Name = name };
            foreach (var cd in def.ColumnDefinitions) AddCol(t, cd);
            foreach (var k in def.TableConstraints) AddConstraint(t, k);
            return t;
        }
        static void AddCol(Table t, ColumnDefinition cd)
        {
            var col = new TCol(cd.ColumnIdentifier.Value, DT.From(cd.DataType));
            if (cd.IdentityOptions != null)
            {
                t.Ident = t.Cols.Count; col.Null = false;
                if (cd.IdentityOptions.IdentitySeed != null) t.Seed = Lit(cd.IdentityOptions.IdentitySeed);
                if (cd.IdentityOptions.IdentityIncrement != null) t.Inc = Lit(cd.IdentityOptions.IdentityIncrement);
            }
            if (cd.DefaultConstraint != null) { col.DefExpr = cd.DefaultConstraint.Expression; col.Default = "(" + Sql(cd.DefaultConstraint.Expression) + ")"; }
            t.Cols.Add(col);
            // Only NULL/NOT NULL and PRIMARY KEY/UNIQUE column constraints are read here.
            // Column-level CHECK and FOREIGN KEY constraints are not kept, so they are never
            // enforced.
            foreach (var k in cd.Constraints)
            {
                if (k is NullableConstraintDefinition n) col.Null = n.Nullable;
                if (k is UniqueConstraintDefinition u) { if (u.IsPrimaryKey) { col.Null = false; t.Keys.Insert(0, new[] { t.Cols.Count - 1 }); t.KeyIsPk = true; } else t.Keys.Add(new[] { t.Cols.Count - 1 }); }
            }
        }
        /// <summary>
        /// Only PRIMARY KEY, UNIQUE and DEFAULT table constraints are recorded. CHECK and FOREIGN
        /// KEY constraints are passed over without a check, so they are never enforced, unlike in
        /// SQL Server.
        /// </summary>
        static void AddConstraint(Table t, ConstraintDefinition k)
        {
            if (k is UniqueConstraintDefinition u)
            {
                var idx = u.Columns.Select(c => t.Find(c.Column.MultiPartIdentifier.Identifiers[^1].Value)).ToArray();
                if (idx.Any(i => i < 0)) throw V.Err(1911, "Column name does not exist in the target table.");
                if (u.IsPrimaryKey) { foreach (var i in idx) t.Cols[i].Null = false; t.Keys.Insert(0, idx); t.KeyIsPk = true; } else t.Keys.Add(idx);
            }
            else if (k is DefaultConstraintDefinition d && d.Column != null)
            {
                var i = t.Find(d.Column.Value);
                if (i < 0) throw V.Err(1752, $"Column '{d.Column.Value}' in table '{t.Name}' is invalid for creating a default constraint.");
                t.Cols[i].DefExpr = d.Expression; t.Cols[i].Default = "(" + Sql(d.Expression) + ")";
            }
        }

        // ---------------- variables and names ----------------
        public Var GetVar(Frame f, string name) => f.Vars.TryGetValue(name, out var v) ? v : throw V.Err(137, $"Must declare the scalar variable \"{name}\".", 15);
        void SetVar(Frame f, string name, AssignmentKind k, object? val)
        {
            var v = GetVar(f, name);
            if (k != AssignmentKind.Equals)
                val = V.Arith(k switch
                {
                    AssignmentKind.AddEquals or AssignmentKind.ConcatEquals => BinaryExpressionType.Add, AssignmentKind.SubtractEquals => BinaryExpressionType.Subtract,
                    AssignmentKind.MultiplyEquals => BinaryExpressionType.Multiply, AssignmentKind.DivideEquals => BinaryExpressionType.Divide, AssignmentKind.ModEquals => BinaryExpressionType.Modulo,
                    AssignmentKind.BitwiseAndEquals => BinaryExpressionType.BitwiseAnd, AssignmentKind.BitwiseOrEquals => BinaryExpressionType.BitwiseOr, _ => BinaryExpressionType.BitwiseXor
                }, v.V, val);
            v.V = V.Conv(val, v.T);
        }
        object? Global(string n) => n.ToUpperInvariant() switch
        {
            "@@ROWCOUNT" => RowCountVal, "@@ERROR" => ErrorVal, "@@IDENTITY" => LastIdentity, "@@FETCH_STATUS" => FetchStatus, "@@SPID" => (short)Spid, "@@TRANCOUNT" => TranCount,
            "@@SERVERNAME" => I.ServerName, "@@SERVICENAME" => I.ServiceName, "@@VERSION" => I.VersionString, "@@LANGUAGE" => "us_english", "@@DATEFIRST" => 7,
            "@@MAX_CONNECTIONS" => 32767, "@@OPTIONS" => 5496, "@@NESTLEVEL" => 0, "@@PROCID" => 0, "@@LOCK_TIMEOUT" => -1, "@@TEXTSIZE" => 2147483647,
            "@@MICROSOFTVERSION" => 184556369, "@@DBTS" => BitConverter.GetBytes(0L), _ => 0
        };
        static Ctx C(Frame f) => new(f, Empty, Array.Empty<object?>(), null);

        public Table? FindTable(string name, Frame f, bool must) => FindTable(ParseName(name), f, must);
        public Table? FindTable(SchemaObjectName so, Frame f, bool must)
        {
            // Only the database part and the base name are used to find a table. The schema part
            // is ignored, so dbo.T and x.T resolve to the same table, unlike in SQL Server.
            var n = so.BaseIdentifier.Value;
            if (n.StartsWith("#")) return Temps.TryGetValue(n, out var tt) ? tt : must ? throw V.Err(208, $"Invalid object name '{n}'.") : null;
            var db = I.Db(so.DatabaseIdentifier?.Value is { Length: > 0 } d ? d : f.Db);
            if (db != null && db.Objects.TryGetValue(n, out var o) && o.Tbl != null) { Touched.Add((db.Id, o.Id, false)); return o.Tbl; }
            return must ? throw V.Err(208, $"Invalid object name '{ObjName(so)}'.") : null;
        }
        (Table t, string alias) Target(TableReference tr, Frame f) => tr switch
        {
            NamedTableReference nt => (FindTable(nt.SchemaObject, f, true)!, nt.Alias?.Value ?? nt.SchemaObject.BaseIdentifier.Value),
            VariableTableReference vt => (GetVar(f, vt.Variable.Name).Tbl ?? throw V.Err(1087, $"Must declare the table variable \"{vt.Variable.Name}\".", 15), vt.Alias?.Value ?? vt.Variable.Name),
            _ => throw Unsupported(tr)
        };
        object? ObjectId(string name, string? type, Frame f)
        {
            var so = ParseName(name);
            if (so.BaseIdentifier.Value.StartsWith("#")) return Temps.ContainsKey(so.BaseIdentifier.Value) ? -1000 - Math.Abs(so.BaseIdentifier.Value.ToUpperInvariant().GetHashCode() % 100000) : null;
            var db = I.Db(so.DatabaseIdentifier?.Value is { Length: > 0 } d ? d : f.Db);
            if (db == null || !db.Objects.TryGetValue(so.BaseIdentifier.Value, out var o)) return null;
            if (type != null && !type.Trim().Equals(o.Type, StringComparison.OrdinalIgnoreCase) && !(type.Trim().ToUpperInvariant() == "P" && o.Type == "P")) return null;
            return o.Type is "U" or "V" or "P" or "FN" ? o.Id : null;
        }
        FunctionStatementBody? UserFunc(string name, Frame f, string? db = null)
        {
            var d = I.Db(db ?? f.Db);
            if (d == null || !d.Objects.TryGetValue(name, out var o) || o.Type != "FN") return null;
            return (FunctionStatementBody)(o.Ast ??= ParseOne(o.Body));
        }
        object? CallUserFunc(FunctionCall fc, Ctx c)
        {
            var ids = (fc.CallTarget as MultiPartIdentifierCallTarget)?.MultiPartIdentifier.Identifiers;
            string db = ids != null && ids.Count > 1 ? ids[0].Value : c.F.Db;
            var body = UserFunc(fc.FunctionName.Value, c.F, db) ?? throw V.Err(4121, $"Cannot find either column \"{ids?[^1].Value}\" or the user-defined function or aggregate \"{(ids == null ? "" : ids[^1].Value + ".")}{fc.FunctionName.Value}\", or the name is ambiguous.");
            if (fc.Parameters.Count != body.Parameters.Count) throw V.Err(313, $"An insufficient number of arguments were supplied for the procedure or function {fc.FunctionName.Value}.");
            var nf = new Frame(db, new List<Result>(), c.F.Depth + 1);
            if (nf.Depth > 32) throw V.Err(217, "Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32).");
            for (int i = 0; i < body.Parameters.Count; i++)
            {
                var p = body.Parameters[i]; var t = DT.From(p.DataType);
                var a = fc.Parameters[i];
                nf.Vars[p.VariableName.Value] = new Var { T = t, V = V.Conv(a is DefaultLiteral ? (p.Value == null ? null : Eval(p.Value, C(nf))) : Eval(a, c), t, -1, TypeOf(a, c)) };
            }
            int save = RowCountVal;
            ExecList(body.StatementList.Statements, nf);
            RowCountVal = save;
            return V.Conv(nf.RetVal, DT.From(((ScalarFunctionReturnType)body.ReturnType).DataType));
        }

        // ---------------- statements ----------------
        public void ExecList(IList<TSqlStatement> list, Frame f)
        {
            foreach (var st in list) { if (f.Ret || loopCtl != 0) return; Exec(st, f); }
        }
        void Exec(TSqlStatement st, Frame f)
        {
            if (Cancelled) throw V.Err(0, "Operation cancelled by user.", 11);
            switch (st)
            {
                case SelectStatement s: Select(s, f); break;
                case InsertStatement ins: Done(f, Insert(ins.InsertSpecification, f)); break;
                case UpdateStatement up: Done(f, Update(up.UpdateSpecification, f)); break;
                case DeleteStatement del: Done(f, Delete(del.DeleteSpecification, f)); break;
                case TruncateTableStatement tt: FindTable(tt.TableName, f, true)!.Truncate(); break;
                case DeclareVariableStatement dv:
                    foreach (var d in dv.Declarations)
                    {
                        if (d.DataType is SqlDataTypeReference { SqlDataTypeOption: SqlDataTypeOption.Cursor }) continue;
                        if (!f.Vars.TryGetValue(d.VariableName.Value, out var v)) f.Vars[d.VariableName.Value] = v = new Var { T = DT.From(d.DataType) };
                        if (d.Value != null) v.V = V.Conv(Eval(d.Value, C(f)), v.T, -1, TypeOf(d.Value, C(f)));
                    }
                    break;
                case DeclareTableVariableStatement dt:
                    {
                        var t = TableFromDef(dt.Body.Definition, dt.Body.VariableName.Value);
                        f.Vars[dt.Body.VariableName.Value] = new Var { Tbl = t, T = DT.Int };
                        break;
                    }
                case SetVariableStatement sv:
                    if (sv.Expression == null) throw Unsupported(sv);
                    SetVar(f, sv.Variable.Name, sv.AssignmentKind, Eval(sv.Expression, C(f))); RowCountVal = 1; break;
                case IfStatement ifs:
                    if (Pred(ifs.Predicate, C(f)) == true) Exec(ifs.ThenStatement, f); else if (ifs.ElseStatement != null) Exec(ifs.ElseStatement, f);
                    break;
                case WhileStatement ws:
                    while (Pred(ws.Predicate, C(f)) == true)
                    {
                        if (Cancelled) throw V.Err(0, "Operation cancelled by user.", 11);
                        Exec(ws.Statement, f);
                        if (loopCtl == 1) { loopCtl = 0; break; }
                        loopCtl = 0;
                        if (f.Ret) break;
                    }
                    break;
                case BreakStatement: loopCtl = 1; break;
                case ContinueStatement: loopCtl = 2; break;
                case BeginEndBlockStatement be: ExecList(be.StatementList.Statements, f); break;
                case TryCatchStatement tc:
                    try { ExecList(tc.TryStatements.Statements, f); }
                    catch (SqlError e) when (e.Number != 0)
                    {
                        var prev = CaughtError; CaughtError = e; ErrorVal = e.Number;
                        try { ExecList(tc.CatchStatements.Statements, f); } finally { CaughtError = prev; }
                    }
                    break;
                case ReturnStatement rs: f.RetVal = rs.Expression == null ? null : Eval(rs.Expression, C(f)); f.Ret = true; break;
                case ExecuteStatement es: ErrorVal = 0; ExecSpec(es.ExecuteSpecification, f, f.Out); break;
                case UseStatement us:
                    {
                        var d = I.Db(us.DatabaseName.Value) ?? throw V.Err(911, $"Database '{us.DatabaseName.Value}' does not exist. Make sure that the name is entered correctly.");
                        f.Db = d.Name; if (f.Depth == 0) Db = d.Name;
                        break;
                    }
                case PrintStatement ps: f.Out.Add(new InfoMessage(0, V.Str(Eval(ps.Expression, C(f))))); break;
                case RaiseErrorStatement re:
                    {
                        var c = C(f);
                        var msg = V.Str(Eval(re.FirstParameter, c)); int sev = (int)V.ToLong(Eval(re.SecondParameter, c) ?? 16); int state = (int)V.ToLong(Eval(re.ThirdParameter, c) ?? 1);
                        var args = re.OptionalParameters.Select(p => Eval(p, c)).ToList(); int ai = 0;
                        // Each % placeholder is replaced by the plain string form of its argument.
                        // Width, precision and type letters are not applied, so %5d gets no
                        // padding and %x gives decimal rather than hex as SQL Server would.
                        msg = System.Text.RegularExpressions.Regex.Replace(msg, @"%[-+ 0#]*\d*(?:\.\d+)?[sdiuxX]", m => ai < args.Count ? V.Str(args[ai++]) : "(null)");
                        if (sev > 10) throw new SqlError(50000, (byte)sev, (byte)state, msg);
                        f.Out.Add(new InfoMessage(50000, msg)); break;
                    }
                case ThrowStatement th:
                    if (th.ErrorNumber == null) throw CaughtError ?? V.Err(10704, "To rethrow an error, a THROW statement must be used inside a CATCH block. Insert the THROW statement inside a CATCH block, or add error parameters to the THROW statement.", 15);
                    throw new SqlError((int)V.ToLong(Eval(th.ErrorNumber, C(f))!), 16, (byte)V.ToLong(Eval(th.State, C(f))!), V.Str(Eval(th.Message, C(f))));
                // NOCOUNT is the only option read from this kind of SET statement. Options such as
                // ANSI_NULLS and XACT_ABORT are accepted but have no effect.
                case PredicateSetStatement pss: if ((pss.Options & SetOptions.NoCount) != 0) NoCount = pss.IsOn; break;
                // SET ROWCOUNT, TEXTSIZE, the transaction isolation level and the other statements
                // listed here are parsed and ignored. SQL Server applies them; for example, SET
                // ROWCOUNT 5 limits later statements to five rows.
                case SetOnOffStatement: case SetCommandStatement: case SetRowCountStatement: case SetTransactionIsolationLevelStatement: case SetTextSizeStatement: case SetErrorLevelStatement: break;
                // Transactions only move the @@TRANCOUNT counter, because every change is applied
                // at once. ROLLBACK resets the count to 0 but does not undo data written since
                // BEGIN TRANSACTION, as SQL Server would, and SAVE TRANSACTION does nothing.
                case BeginTransactionStatement: TranCount++; break;
                case CommitTransactionStatement: TranCount = Math.Max(0, TranCount - 1); break;
                case RollbackTransactionStatement: TranCount = 0; break;
                case SaveTransactionStatement: break;
                case WaitForStatement wf:
                    // Only WAITFOR DELAY waits, and for at most one minute. WAITFOR TIME is
                    // ignored and longer delays are cut short, whereas SQL Server waits the full
                    // time.
                    if (wf.WaitForOption == WaitForOption.Delay && TimeSpan.TryParse(V.Str(Eval(wf.Parameter, C(f))), out var ts)) System.Threading.Thread.Sleep(ts < TimeSpan.FromMinutes(1) ? ts : TimeSpan.FromMinutes(1));
                    break;
                case CreateTableStatement ct:
                    {
                        var name = ct.SchemaObjectName.BaseIdentifier.Value;
                        var t = TableFromDdl(ct, name);
                        if (name.StartsWith("#"))
                        {
                            if (Temps.ContainsKey(name)) throw V.Err(2714, $"There is already an object named '{name}' in the database.");
                            Temps[name] = t; if (f.Depth > 0) f.Temps.Add(name);
                        }
                        else { var db = ObjDb(ct.SchemaObjectName, f, name); db.AddObject(name, "U", t.Ddl(), t); }
                        break;
                    }
                case AlterTableAddTableElementStatement at:
                    {
                        var t = FindTable(at.SchemaObjectName, f, true)!;
                        foreach (var cd in at.Definition.ColumnDefinitions)
                        {
                            AddCol(t, cd); var col = t.Cols[^1];
                            object? dv = col.DefExpr == null || (col.Null && !(at.Definition.ColumnDefinitions.Count > 0 && cd.DefaultConstraint?.WithValues == true) && col.Null) ? null : Eval(col.DefExpr, C(f));
                            if (!col.Null && dv == null && t.Rows.Count > 0) throw V.Err(4901, $"ALTER TABLE only allows columns to be added that can contain nulls, or have a DEFAULT definition specified, or the column being added is an identity or timestamp column, or alternatively if none of the previous conditions are satisfied the table must be empty to allow addition of this column. Column '{col.Name}' cannot be added to non-empty table '{t.Name}' because it does not satisfy these conditions.");
                            if (t.Db != null) t.Db.AddColumn(t);
                            var upd = t.Rows.Select(r => (r, r.V.Append(V.Conv(dv, col.T)).ToArray())).ToList();
                            foreach (var (r, v) in upd) r.V = v;
                            if (t.Db != null && dv != null) t.Apply(null, upd, null);
                        }
                        foreach (var k in at.Definition.TableConstraints) AddConstraint(t, k);
                        if (t.Db != null) t.Db.UpdateBody(t.Obj!, t.Ddl());
                        break;
                    }
                case DropTableStatement dt:
                    foreach (var so in dt.Objects)
                    {
                        var n = so.BaseIdentifier.Value;
                        if (n.StartsWith("#")) { if (!Temps.Remove(n) && !dt.IsIfExists) throw V.Err(3701, $"Cannot drop the table '{n}', because it does not exist or you do not have permission.", 11); continue; }
                        var db = I.Db(so.DatabaseIdentifier?.Value ?? f.Db);
                        if (db != null && db.Objects.TryGetValue(n, out var o) && o.Type == "U") db.DropObject(o);
                        else if (!dt.IsIfExists) throw V.Err(3701, $"Cannot drop the table '{ObjName(so)}', because it does not exist or you do not have permission.", 11);
                    }
                    break;
                // Index, constraint-modification and statistics statements are accepted with no
                // effect. For example, CREATE UNIQUE INDEX does not make later duplicate inserts
                // fail here.
                case CreateIndexStatement: case AlterTableConstraintModificationStatement: case CreateStatisticsStatement: case UpdateStatisticsStatement: break;
                case ViewStatementBody vs: DefineObject(vs.SchemaObjectName, "V", st, f, vs is AlterViewStatement, vs is CreateOrAlterViewStatement); break;
                case ProcedureStatementBody pb: DefineObject(pb.ProcedureReference.Name, "P", st, f, pb is AlterProcedureStatement, pb is CreateOrAlterProcedureStatement); break;
                case FunctionStatementBody fb:
                    // Only scalar functions can be defined here. Table-valued functions raise
                    // Unsupported, although SQL Server supports them.
                    if (fb.ReturnType is not ScalarFunctionReturnType) throw Unsupported(fb.ReturnType);
                    DefineObject(fb.Name, "FN", st, f, fb is AlterFunctionStatement, fb is CreateOrAlterFunctionStatement); break;
                case DropObjectsStatement dobj:
                    foreach (var so in dobj.Objects)
                    {
                        var db = I.Db(so.DatabaseIdentifier?.Value ?? f.Db);
                        if (db != null && db.Objects.TryGetValue(so.BaseIdentifier.Value, out var o) && o.Type != "U") db.DropObject(o);
                        else if (!dobj.IsIfExists) throw V.Err(3701, $"Cannot drop the object '{ObjName(so)}', because it does not exist or you do not have permission.", 11);
                    }
                    break;
                // Declaring a cursor name that already exists replaces the old cursor silently,
                // whereas SQL Server raises an error. Cursor options such as STATIC or SCROLL are
                // not read.
                case DeclareCursorStatement dc: cursors[dc.Name.Value] = new Cursor { Q = dc.CursorDefinition.Select }; break;
                case OpenCursorStatement oc:
                    {
                        var cur = Cur(oc.Cursor);
                        if (cur.Rows != null) throw V.Err(16905, "The cursor is already open.");
                        // Rows are copied once at OPEN, so FETCH never sees later changes to the
                        // underlying tables, unlike SQL Server's DYNAMIC and KEYSET cursors.
                        cur.Rows = RunQuery(cur.Q.QueryExpression, null, f, null).Rows; cur.Pos = -1; break;
                    }
                case FetchCursorStatement fc:
                    {
                        var cur = Cur(fc.Cursor);
                        if (cur.Rows == null) throw V.Err(16917, "Cursor is not open.");
                        var o = fc.FetchType?.Orientation ?? FetchOrientation.Next;
                        long off = fc.FetchType?.RowOffset == null ? 0 : V.ToLong(Eval(fc.FetchType.RowOffset, C(f))!);
                        cur.Pos = o switch { FetchOrientation.Prior => cur.Pos - 1, FetchOrientation.First => 0, FetchOrientation.Last => cur.Rows.Count - 1, FetchOrientation.Absolute => (int)off - 1, FetchOrientation.Relative => cur.Pos + (int)off, _ => cur.Pos + 1 };
                        if (cur.Pos >= 0 && cur.Pos < cur.Rows.Count)
                        {
                            FetchStatus = 0; var row = cur.Rows[cur.Pos];
                            if (fc.IntoVariables.Count > 0) for (int i = 0; i < fc.IntoVariables.Count; i++) SetVar(f, fc.IntoVariables[i].Name, AssignmentKind.Equals, row[i]);
                        }
                        else { FetchStatus = -1; cur.Pos = Math.Max(-1, Math.Min(cur.Pos, cur.Rows.Count)); }
                        break;
                    }
                // Closing a cursor that is not open succeeds silently in this stub, whereas SQL
                // Server raises error 16917.
                case CloseCursorStatement cc: Cur(cc.Cursor).Rows = null; break;
                // Deallocating an unknown cursor name is ignored here, whereas SQL Server raises
                // error 16916.
                case DeallocateCursorStatement dc2: cursors.Remove(dc2.Cursor.Name.Value); break;
                case DbccStatement d: I.Dbcc(this, f, d); break;
                case ReconfigureStatement: I.Reconfigure(); break;
                case CreateDatabaseStatement cdb: I.CreateDatabase(cdb.DatabaseName.Value); break;
                case DropDatabaseStatement ddb: foreach (var n in ddb.Databases) I.DropDatabase(n.Value, ddb.IsIfExists); break;
                case AlterDatabaseSetStatement ads: I.AlterDatabase(ads.UseCurrent ? f.Db : ads.DatabaseName.Value, ads.Options); break;
                // ALTER DATABASE forms other than SET, such as MODIFY FILE, are accepted and
                // ignored.
                case AlterDatabaseStatement: break;
                case BackupStatement bs: I.Backup(this, bs, f); break;
                case CreateLoginStatement cl: I.CreateLogin(cl); break;
                case AlterLoginOptionsStatement alo: I.AlterLogin(alo.Name.Value, alo.Options); break;
                case AlterLoginEnableDisableStatement ale: I.EnableLogin(ale.Name.Value, ale.IsEnable); break;
                case DropLoginStatement dl: I.DropLogin(dl.Name.Value); break;
                case CreateMasterKeyStatement:
                    {
                        var db = I.Db(f.Db)!;
                        if (db.Objects.Values.Any(o => o.Type == "MK")) throw V.Err(15578, "There is already a master key in the database. Please drop it before performing this statement.");
                        // The master key is stored only as random bytes. Any ENCRYPTION BY
                        // PASSWORD clause is not read, whereas SQL Server protects the key with
                        // that password.
                        db.AddObject("##MS_DatabaseMasterKey##", "MK", Convert.ToBase64String(RandomNumberGenerator.GetBytes(32))); break;
                    }
                case CreateCertificateStatement cc2:
                    {
                        var db = I.Db(f.Db)!;
                        if (db.Objects.ContainsKey(cc2.Name.Value)) throw V.Err(15232, $"A certificate with name '{cc2.Name.Value}' already exists or this certificate already has been added to the database.");
                        if (cc2.EncryptionPassword == null && !db.Objects.Values.Any(o => o.Type == "MK")) throw V.Err(15581, "Please create a master key in the database or open the master key in the session before performing this operation.");
                        // No real certificate is produced. The subject, the expiry and the private
                        // key password are not kept; only random bytes are stored under the name.
                        db.AddObject(cc2.Name.Value, "CERT", Convert.ToBase64String(RandomNumberGenerator.GetBytes(32))); break;
                    }
                case CreateSymmetricKeyStatement sk: CreateKey(sk, f); break;
                case OpenSymmetricKeyStatement ok:
                    {
                        var k = Key(f.Db, ok.Name.Value) ?? throw V.Err(15151, $"Cannot find the symmetric key '{ok.Name.Value}', because it does not exist or you do not have permission.");
                        // Only the certificate name is compared when the key is opened. No
                        // password or private key is checked, so DECRYPTION BY PASSWORD opens the
                        // key with any password, unlike in SQL Server.
                        if (ok.DecryptionMechanism?.CryptoMechanismType == CryptoMechanismType.Certificate && !ok.DecryptionMechanism.Identifier.Value.Equals(k.Cert, StringComparison.OrdinalIgnoreCase))
                            throw V.Err(15466, "An error occurred during decryption.");
                        openKeys[k.Guid] = k.Key; break;
                    }
                case CloseSymmetricKeyStatement ck:
                    if (ck.All) openKeys.Clear(); else { var k = Key(f.Db, ck.Name.Value); if (k != null) openKeys.Remove(k.Value.Guid); }
                    break;
                case DropSymmetricKeyStatement dsk: DropNamed(f, dsk.Name.Value, "SK"); break;
                case DropCertificateStatement dce: DropNamed(f, dce.Name.Value, "CERT"); break;
                case DropMasterKeyStatement: { var db = I.Db(f.Db)!; var o = db.Objects.Values.FirstOrDefault(x => x.Type == "MK"); if (o != null) db.DropObject(o); break; }
                // Users, roles, schemas, GRANT, REVOKE, DENY, EXECUTE AS, REVERT and CHECKPOINT
                // are accepted with no effect. Nothing about permissions or execution context is
                // recorded by these statements.
                case CreateUserStatement: case AlterUserStatement: case DropUserStatement: case CreateRoleStatement: case AlterRoleStatement:
                case CreateSchemaStatement: case GrantStatement: case RevokeStatement: case DenyStatement: case ExecuteAsStatement: case RevertStatement: case CheckpointStatement: break;
                default: throw Unsupported(st);
            }
        }
        void Done(Frame f, int n) { RowCountVal = n; ErrorVal = 0; if (!NoCount) f.Out.Add(new RowCount(n)); }
        Cursor Cur(CursorId id) => cursors.TryGetValue(id.Name.Value, out var c) ? c : throw V.Err(16916, $"A cursor with the name '{id.Name.Value}' does not exist.");
        Database ObjDb(SchemaObjectName so, Frame f, string name)
        {
            var db = I.Db(so.DatabaseIdentifier?.Value ?? f.Db) ?? throw V.Err(911, $"Database '{so.DatabaseIdentifier?.Value}' does not exist. Make sure that the name is entered correctly.");
            return db;
        }
        void DefineObject(SchemaObjectName so, string type, TSqlStatement st, Frame f, bool alter, bool createOrAlter)
        {
            var name = so.BaseIdentifier.Value; var db = ObjDb(so, f, name);
            var text = Sql(st);
            if (alter) text = System.Text.RegularExpressions.Regex.Replace(text, @"^\s*ALTER\b", "CREATE", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (db.Objects.TryGetValue(name, out var o))
            {
                if (!alter && !createOrAlter) throw V.Err(2714, $"There is already an object named '{name}' in the database.");
                db.UpdateBody(o, text);
            }
            else if (alter) throw V.Err(208, $"Invalid object name '{name}'.");
            else db.AddObject(name, type, text);
        }
        void DropNamed(Frame f, string name, string type)
        {
            var db = I.Db(f.Db)!;
            if (db.Objects.TryGetValue(name, out var o) && o.Type == type) db.DropObject(o);
            else throw V.Err(15151, $"Cannot drop the object '{name}', because it does not exist or you do not have permission.");
        }

        void Select(SelectStatement s, Frame f)
        {
            ErrorVal = 0;
            Ctx? outer = null;
            if (s.WithCtesAndXmlNamespaces?.CommonTableExpressions.Count > 0)
            {
                outer = C(f); outer.Ctes = new(StringComparer.OrdinalIgnoreCase);
                foreach (var cte in s.WithCtesAndXmlNamespaces.CommonTableExpressions)
                {
                    var r = RunQuery(cte.QueryExpression, outer, f, null);
                    if (cte.Columns.Count > 0) r.Names = cte.Columns.Select(x => x.Value).ToList();
                    outer.Ctes[cte.ExpressionName.Value] = r;
                }
            }
            if (s.QueryExpression is QuerySpecification qs && qs.SelectElements.Any(e => e is SelectSetVariable))
            {
                if (!qs.SelectElements.All(e => e is SelectSetVariable)) throw V.Err(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.", 15);
                RunQuery(qs, outer, f, qs.SelectElements.Cast<SelectSetVariable>().ToList());
                if (!NoCount) f.Out.Add(new RowCount(RowCountVal));
                return;
            }
            var res = RunQuery(s.QueryExpression, outer, f, null);
            RowCountVal = res.Rows.Count;
            if (s.Into != null)
            {
                var name = s.Into.BaseIdentifier.Value;
                var t = new Table { Name = name };
                for (int i = 0; i < res.Names.Count; i++) t.Cols.Add(new TCol(res.Names[i], res.Types[i]));
                if (name.StartsWith("#")) { if (Temps.ContainsKey(name)) throw V.Err(2714, $"There is already an object named '{name}' in the database."); Temps[name] = t; if (f.Depth > 0) f.Temps.Add(name); }
                else { var db = ObjDb(s.Into, f, name); if (db.Objects.ContainsKey(name)) throw V.Err(2714, $"There is already an object named '{name}' in the database."); db.AddObject(name, "U", t.Ddl(), t); }
                t.Apply(res.Rows.Select(r => r.Select((v, i) => V.Conv(v, t.Cols[i].T)).ToArray()).ToList(), null, null);
                if (!NoCount) f.Out.Add(new RowCount(res.Rows.Count));
                return;
            }
            f.Out.Add(ToResultSet(res));
        }
        public static ResultSet ToResultSet(QResult r)
        {
            var rs = new ResultSet();
            for (int i = 0; i < r.Names.Count; i++) rs.Columns.Add(r.Types[i].ToColumn(r.Names[i]));
            foreach (var row in r.Rows)
            {
                var o = new object?[row.Length];
                for (int i = 0; i < row.Length; i++)
                {
                    var col = rs.Columns[i]; var t = r.Types[i];
                    object? v;
                    if (t.T == SqlType.Decimal && row[i] != null)
                    {
                        var d = Math.Round(V.ToDec(row[i]!), Math.Min((int)t.S, 28), MidpointRounding.AwayFromZero);
                        v = d + new decimal(0, 0, 0, false, (byte)Math.Min((int)t.S, 28));
                        int digits = Math.Abs(decimal.Truncate(d)).ToString(System.Globalization.CultureInfo.InvariantCulture).TrimStart('0').Length;
                        if (digits > col.Precision - col.Scale) col.Precision = 38;
                    }
                    else v = V.Conv(row[i], t);
                    if (v is double dd && t.T == SqlType.Real) v = (float)dd;
                    if (v is string s && col.Length > 0 && s.Length > col.Length) col.Length = -1;
                    if (v is byte[] b && col.Length > 0 && b.Length > col.Length) col.Length = -1;
                    o[i] = v;
                }
                rs.Rows.Add(o);
            }
            return rs;
        }

        object? ConvCol(object? v, Table t, int i, string op)
        {
            var col = t.Cols[i];
            if (v is string s && col.T.IsString && col.T.Len > 0 && s.Length > col.T.Len && s.TrimEnd(' ').Length > col.T.Len)
                throw V.Err(8152, "String or binary data would be truncated.");
            var r = V.Conv(v, col.T);
            if (r == null && !col.Null) throw V.Err(515, $"Cannot insert the value NULL into column '{col.Name}', table '{(t.Db == null ? t.Name : t.Db.Name + ".dbo." + t.Name)}'; column does not allow nulls. {op} fails.");
            return r;
        }
        int Insert(InsertSpecification spec, Frame f)
        {
            var (t, _) = Target(spec.Target, f);
            var cols = spec.Columns.Count > 0
                ? spec.Columns.Select(cr => { var n = cr.MultiPartIdentifier.Identifiers[^1].Value; var i = t.Find(n); return i >= 0 ? i : throw V.Err(207, $"Invalid column name '{n}'."); }).ToArray()
                : Enumerable.Range(0, t.Cols.Count).Where(i => i != t.Ident).ToArray();
            if (cols.Contains(t.Ident) && t.Ident >= 0) throw V.Err(544, $"Cannot insert explicit value for identity column in table '{t.Name}' when IDENTITY_INSERT is set to OFF.");
            var c = C(f);
            List<object?[]> src;
            switch (spec.InsertSource)
            {
                case ValuesInsertSource vs:
                    src = vs.IsDefaultValues ? new() { Array.Empty<object?>() } : vs.RowValues.Select(rv => rv.ColumnValues.Select(e => e is DefaultLiteral ? DefaultMarker : Eval(e, c)).ToArray()).ToList();
                    if (vs.IsDefaultValues) cols = Array.Empty<int>();
                    break;
                case SelectInsertSource ss: src = RunQuery(ss.Select, null, f, null).Rows; break;
                case ExecuteInsertSource es:
                    {
                        var cap = new List<Result>();
                        ExecSpec(es.Execute, f, cap);
                        src = cap.OfType<ResultSet>().SelectMany(r => r.Rows).ToList();
                        foreach (var m in cap.OfType<InfoMessage>()) f.Out.Add(m);
                        break;
                    }
                default: throw Unsupported(spec.InsertSource);
            }
            foreach (var r in src)
                if (r.Length != cols.Length)
                    throw spec.InsertSource is ValuesInsertSource
                        ? V.Err(r.Length > cols.Length ? 110 : 109, $"There are {(r.Length > cols.Length ? "fewer" : "more")} columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.", 15)
                        : V.Err(r.Length > cols.Length ? 121 : 120, $"The select list for the INSERT statement contains {(r.Length > cols.Length ? "more" : "fewer")} items than the insert list. The number of SELECT values must match the number of INSERT columns.", 15);
            var rows = new List<object?[]>();
            foreach (var r in src)
            {
                var v = new object?[t.Cols.Count]; var set = new bool[t.Cols.Count];
                for (int k = 0; k < cols.Length; k++) if (r[k] != DefaultMarker) { v[cols[k]] = r[k]; set[cols[k]] = true; }
                for (int i = 0; i < v.Length; i++)
                    if (!set[i]) v[i] = i == t.Ident ? t.NextIdentity() : t.Cols[i].DefExpr == null ? null : Eval(t.Cols[i].DefExpr!, c);
                for (int i = 0; i < v.Length; i++) v[i] = ConvCol(v[i], t, i, "INSERT");
                rows.Add(v);
            }
            t.Apply(rows, null, null);
            if (t.Db != null) Touched.Add((t.Db.Id, t.Obj!.Id, true));
            if (t.Ident >= 0 && rows.Count > 0) { f.ScopeIdentity = t.Cur; LastIdentity = t.Cur; }
            Io += rows.Count;
            return rows.Count;
        }
        (RowSet rs, int slot, Table t) DmlSource(TableReference target, FromClause? from, Frame f)
        {
            if (from == null) { var (t, alias) = Target(target, f); var rs = TableRows(t, alias); return (rs, rs.S.Srcs[0].Ref, t); }
            var rs2 = From(from, null, f);
            string name = target is NamedTableReference nt ? nt.SchemaObject.BaseIdentifier.Value : ((VariableTableReference)target).Variable.Name;
            var src = rs2.S.Srcs.FirstOrDefault(s => name.Equals(s.Alias, StringComparison.OrdinalIgnoreCase));
            if (src.Tbl == null) { var (t, _) = Target(target, f); src = rs2.S.Srcs.FirstOrDefault(s => s.Tbl == t); }
            if (src.Tbl == null) throw V.Err(4104, $"The multi-part identifier \"{name}\" could not be bound.");
            return (rs2, src.Ref, src.Tbl);
        }
        int Update(UpdateSpecification spec, Frame f)
        {
            var (rs, slot, t) = DmlSource(spec.Target, spec.FromClause, f);
            var c = new Ctx(f, rs.S, Array.Empty<object?>(), null);
            Bind(spec.WhereClause, c); foreach (var sc in spec.SetClauses) if (sc is AssignmentSetClause asc) Bind(asc.NewValue, c);
            var upd = new List<(Row, object?[])>(); var seen = new HashSet<Row>();
            long top = spec.TopRowFilter == null ? long.MaxValue : V.ToLong(Eval(spec.TopRowFilter.Expression, c)!);
            foreach (var row in rs.Rows)
            {
                c.Row = row;
                if (spec.WhereClause != null && Pred(spec.WhereClause.SearchCondition, c) != true) continue;
                var r = (Row)row[slot]!;
                if (!seen.Add(r)) continue;
                if (upd.Count >= top) break;
                var nv = (object?[])r.V.Clone();
                foreach (var sc in spec.SetClauses)
                {
                    if (sc is not AssignmentSetClause a) throw Unsupported(sc);
                    object? val = Eval(a.NewValue, c);
                    if (a.Column != null)
                    {
                        var n = a.Column.MultiPartIdentifier.Identifiers[^1].Value; int i = t.Find(n);
                        if (i < 0) throw V.Err(207, $"Invalid column name '{n}'.");
                        if (i == t.Ident) throw V.Err(8102, $"Cannot update identity column '{n}'.");
                        // Only -= and *= get their own operator in UPDATE SET. Every other
                        // compound assignment, including /=, %=, &=, |= and ^=, is computed as
                        // addition here, whereas SQL Server applies the named operator.
                        if (a.AssignmentKind != AssignmentKind.Equals) val = V.Arith(a.AssignmentKind == AssignmentKind.SubtractEquals ? BinaryExpressionType.Subtract : a.AssignmentKind == AssignmentKind.MultiplyEquals ? BinaryExpressionType.Multiply : BinaryExpressionType.Add, nv[i], val);
                        nv[i] = ConvCol(val, t, i, "UPDATE"); val = nv[i];
                    }
                    if (a.Variable != null) SetVar(f, a.Variable.Name, AssignmentKind.Equals, val);
                }
                upd.Add((r, nv));
            }
            t.Apply(null, upd, null);
            if (t.Db != null) Touched.Add((t.Db.Id, t.Obj!.Id, true));
            Io += upd.Count;
            return upd.Count;
        }
        int Delete(DeleteSpecification spec, Frame f)
        {
            var (rs, slot, t) = DmlSource(spec.Target, spec.FromClause, f);
            var c = new Ctx(f, rs.S, Array.Empty<object?>(), null);
            Bind(spec.WhereClause, c);
            var del = new List<Row>(); var seen = new HashSet<Row>();
            long top = spec.TopRowFilter == null ? long.MaxValue : V.ToLong(Eval(spec.TopRowFilter.Expression, c)!);
            foreach (var row in rs.Rows)
            {
                c.Row = row;
                if (spec.WhereClause != null && Pred(spec.WhereClause.SearchCondition, c) != true) continue;
                var r = (Row)row[slot]!;
                if (seen.Add(r) && del.Count < top) del.Add(r);
            }
            t.Apply(null, null, del);
            if (t.Db != null) Touched.Add((t.Db.Id, t.Obj!.Id, true));
            Io += del.Count;
            return del.Count;
        }

        // ---------------- EXEC ----------------
        public int ExecSpec(ExecuteSpecification spec, Frame f, List<Result> output)
        {
            var c = C(f); int rv = 0;
            switch (spec.ExecutableEntity)
            {
                case ExecutableStringList sl:
                    RunText(string.Concat(sl.Strings.Select(s => V.Str(Eval(s, c)))), new Frame(f.Db, output, f.Depth + 1)); break;
                case ExecutableProcedureReference pr:
                    {
                        var so = pr.ProcedureReference.ProcedureReference?.Name ?? ParseName(V.Str(Eval(pr.ProcedureReference.ProcedureVariable, c)));
                        var args = pr.Parameters.Select(p => new Arg
                        {
                            Name = p.Variable?.Name, IsDefault = p.ParameterValue is DefaultLiteral, Value = p.ParameterValue is DefaultLiteral ? null : Eval(p.ParameterValue, c),
                            T = TypeOf(p.ParameterValue, c), IsOutput = p.IsOutput, SetOut = p.IsOutput && p.ParameterValue is VariableReference vr ? v => SetVar(f, vr.Name, AssignmentKind.Equals, v) : null
                        }).ToList();
                        rv = CallProc(so.DatabaseIdentifier?.Value is { Length: > 0 } d ? d : f.Db, so.BaseIdentifier.Value, args, f, output);
                        break;
                    }
                default: throw Unsupported(spec.ExecutableEntity);
            }
            if (spec.Variable != null) SetVar(f, spec.Variable.Name, AssignmentKind.Equals, rv);
            return rv;
        }
        public void RunText(string text, Frame nf)
        {
            try { ExecList(Parse(text), nf); }
            finally { foreach (var t in nf.Temps) Temps.Remove(t); }
        }
        public int CallProc(string db, string name, List<Arg> args, Frame caller, List<Result> output)
        {
            var sys = I.SystemProc(name);
            if (sys != null) return sys(this, caller, db, args, output);
            var d = I.Db(db) ?? throw V.Err(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
            if (!d.Objects.TryGetValue(name, out var o) || o.Type != "P")
            {
                if (name.StartsWith("sp_", StringComparison.OrdinalIgnoreCase) && I.Db("master")!.Objects.TryGetValue(name, out o) && o.Type == "P") d = I.Db("master")!;
                else throw V.Err(2812, $"Could not find stored procedure '{name}'.");
            }
            var body = (ProcedureStatementBodyBase)(o.Ast ??= ParseOne(o.Body));
            var nf = new Frame(d.Name, output, caller.Depth + 1);
            if (nf.Depth > 32) throw V.Err(217, "Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32).");
            var ps = body.Parameters; var bound = new Arg?[ps.Count]; bool named = false;
            for (int i = 0; i < args.Count; i++)
            {
                var a = args[i]; int k;
                if (a.Name != null)
                {
                    named = true; k = ps.ToList().FindIndex(p => p.VariableName.Value.Equals(a.Name, StringComparison.OrdinalIgnoreCase));
                    if (k < 0) throw V.Err(8145, $"{a.Name} is not a parameter for procedure {name}.");
                }
                else
                {
                    if (named) throw V.Err(119, $"Must pass parameter number {i + 1} and subsequent parameters as '@name = value'. After the form '@name = value' has been used, all subsequent parameters must be passed in the form '@name = value'.", 15);
                    k = i; if (k >= ps.Count) throw V.Err(8144, $"Procedure or function {name} has too many arguments specified.");
                }
                bound[k] = a;
            }
            for (int k = 0; k < ps.Count; k++)
            {
                var p = ps[k]; var t = DT.From(p.DataType); var a = bound[k];
                object? v;
                if (a == null || a.IsDefault) v = p.Value == null ? (a == null && p.Modifier != ParameterModifier.Output ? throw V.Err(201, $"Procedure or function '{name}' expects parameter '{p.VariableName.Value}', which was not supplied.") : null) : Eval(p.Value, C(nf));
                else v = a.Value;
                nf.Vars[p.VariableName.Value] = new Var { T = t, V = V.Conv(v, t, -1, a?.T) };
            }
            bool noCount = NoCount;
            try { ExecList(body.StatementList?.Statements ?? new List<TSqlStatement>(), nf); }
            finally { foreach (var tn in nf.Temps) Temps.Remove(tn); NoCount = noCount; }
            for (int k = 0; k < ps.Count; k++)
                if (bound[k] is { IsOutput: true } a && ps[k].Modifier == ParameterModifier.Output) a.SetOut?.Invoke(nf.Vars[ps[k].VariableName.Value].V);
            return nf.RetVal == null ? 0 : (int)V.ToLong(nf.RetVal);
        }

        // ---------------- symmetric keys ----------------
        public (Guid Guid, byte[] Key, string Cert)? Key(string db, string name)
        {
            var d = I.Db(db);
            if (d == null || !d.Objects.TryGetValue(name, out var o) || o.Type != "SK") return null;
            var p = o.Body.Split('|');
            return (Guid.Parse(p[1]), Convert.FromBase64String(p[2]), p[3]);
        }
        void CreateKey(CreateSymmetricKeyStatement sk, Frame f)
        {
            var db = I.Db(f.Db)!;
            if (db.Objects.ContainsKey(sk.Name.Value)) throw V.Err(15282, $"A key with name '{sk.Name.Value}' or user defined unique identifier already exists or you do not have permissions to create it.");
            var cert = sk.EncryptingMechanisms.FirstOrDefault(m => m.CryptoMechanismType == CryptoMechanismType.Certificate)?.Identifier?.Value ?? "";
            if (cert != "" && !(db.Objects.TryGetValue(cert, out var co) && co.Type == "CERT")) throw V.Err(15151, $"Cannot find the certificate '{cert}', because it does not exist or you do not have permission.");
            var src = sk.KeyOptions.OfType<KeySourceKeyOption>().FirstOrDefault()?.PassPhrase?.Value;
            var idv = sk.KeyOptions.OfType<IdentityValueKeyOption>().FirstOrDefault()?.IdentityPhrase?.Value;
            var key = src != null ? SHA256.HashData(Encoding.Unicode.GetBytes(src)) : RandomNumberGenerator.GetBytes(32);
            var guid = idv != null ? new Guid(MD5.HashData(Encoding.Unicode.GetBytes(idv))) : Guid.NewGuid();
            // The ALGORITHM option is only recorded in the stored body. Encrypt always uses AES
            // with the stored 32-byte key, so a key declared as TRIPLE_DES still encrypts with
            // AES-256 here, unlike in SQL Server.
            var alg = sk.KeyOptions.OfType<AlgorithmKeyOption>().FirstOrDefault()?.Algorithm.ToString() ?? "Aes256";
            db.AddObject(sk.Name.Value, "SK", $"{alg}|{guid}|{Convert.ToBase64String(key)}|{cert}");
        }
        (Guid, byte[])? OpenKeyByGuid(Guid g) => openKeys.TryGetValue(g, out var k) ? (g, k) : null;
        static readonly byte[] Magic = { 0xBA, 0xAD, 0xF0, 0x0D };
        static byte[] Encrypt((Guid g, byte[] k) key, byte[] data)
        {
            using var aes = Aes.Create(); aes.Key = key.k; aes.GenerateIV();
            var plain = Magic.Concat(BitConverter.GetBytes(data.Length)).Concat(data).ToArray();
            return key.g.ToByteArray().Concat(new byte[] { 1, 0, 0, 0 }).Concat(aes.IV).Concat(aes.EncryptCbc(plain, aes.IV)).ToArray();
        }
        byte[]? Decrypt(byte[] blob)
        {
            if (blob.Length < 52) return null;
            if (!openKeys.TryGetValue(new Guid(blob[..16]), out var k)) return null;
            try
            {
                using var aes = Aes.Create(); aes.Key = k;
                var p = aes.DecryptCbc(blob[36..], blob[20..36]);
                if (!p.Take(4).SequenceEqual(Magic)) return null;
                int n = BitConverter.ToInt32(p, 4);
                return p.Skip(8).Take(n).ToArray();
            }
            catch (CryptographicException) { return null; }
        }
    }
}
