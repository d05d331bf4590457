// Stand-in for Microsoft SQL Server's T-SQL engine (not the real product): databases as SQLite files, tables, catalog.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn.Engine
{
    public sealed class TCol
    {
        public string Name = ""; public DT T = DT.Str(4000); public bool Null = true; public string? Default; public ScalarExpression? DefExpr;
        public TCol() { }
        public TCol(string n, DT t, bool nul = true) { Name = n; T = t; Null = nul; }
    }
    public sealed class Row { public long Id; public object?[] V; public Row(long id, object?[] v) { Id = id; V = v; } }

    /// <summary>A table: persisted (Db != null, rows cached in memory, written through to SQLite), #temp or table variable.</summary>
    public sealed class Table
    {
        public string Name = ""; public List<TCol> Cols = new(); public List<int[]> Keys = new(); public bool KeyIsPk;
        public int Ident = -1; public long Seed = 1, Inc = 1, Cur; public bool IdentUsed;
        public Database? Db; public DbObj? Obj; List<Row>? rows; long nextId;
        public int Find(string n) => Cols.FindIndex(c => c.Name.Equals(n, StringComparison.OrdinalIgnoreCase));
        public List<Row> Rows
        {
            get
            {
                if (rows != null) return rows;
                rows = new List<Row>();
                if (Db == null) return rows;
                using var cmd = Db.Conn.CreateCommand();
                cmd.CommandText = $"SELECT rowid, * FROM t{Obj!.Id}";
                using var r = cmd.ExecuteReader();
                while (r.Read())
                {
                    var v = new object?[Cols.Count];
                    for (int i = 0; i < Cols.Count && i + 1 < r.FieldCount; i++) v[i] = r.IsDBNull(i + 1) ? null : V.Conv(r.GetValue(i + 1), Cols[i].T);
                    rows.Add(new Row(r.GetInt64(0), v));
                }
                return rows;
            }
        }
        static object? Store(object? v) => v switch
        {
            null => DBNull.Value, bool b => b ? 1L : 0L, int or short or byte => Convert.ToInt64(v), decimal d => d.ToString(System.Globalization.CultureInfo.InvariantCulture),
            DateTime dt => dt.ToString("yyyy-MM-dd HH:mm:ss.fff"), Guid g => g.ToString(), _ => v
        };
        /// <summary>
        /// Persisted tables are always qualified with schema dbo in this stub, while SQL Server
        /// keeps each table in its own schema, which may differ from dbo.
        /// </summary>
        public string Qual => Db == null ? Name : $"{Db.Name}.dbo.{Name}";

        /// <summary>Applies a statement's changes atomically; checks keys.</summary>
        public void Apply(List<object?[]>? ins, List<(Row, object?[])>? upd, List<Row>? del)
        {
            var all = Rows;
            if (Keys.Count > 0 && (ins?.Count > 0 || upd?.Count > 0))
            {
                var delSet = new HashSet<Row>((del ?? new()).Concat(upd?.Select(u => u.Item1) ?? Enumerable.Empty<Row>()));
                foreach (var k in Keys)
                {
                    var seen = new HashSet<RowKey>();
                    foreach (var r in all) if (!delSet.Contains(r)) seen.Add(new RowKey(k.Select(i => r.V[i])));
                    foreach (var v in (ins ?? new()).Concat(upd?.Select(u => u.Item2) ?? Enumerable.Empty<object?[]>()))
                        if (!seen.Add(new RowKey(k.Select(i => v[i]))) && !k.Any(i => v[i] == null && !KeyIsPk))
                        {
                            bool pk = KeyIsPk && k == Keys[0];
                            // The constraint name in this message is always PK_ or UQ_ plus the
                            // table name, while SQL Server reports the constraint's declared or
                            // system-generated name.
                            throw V.Err(2627, $"Violation of {(pk ? "PRIMARY KEY" : "UNIQUE KEY")} constraint '{(pk ? "PK" : "UQ")}_{Name}'. Cannot insert duplicate key in object 'dbo.{Name}'. The duplicate key value is ({string.Join(", ", k.Select(i => V.Str(v[i])))}).", 14);
                        }
                }
            }
            if (Db != null)
            {
                using var tx = Db.Conn.BeginTransaction();
                using var cmd = Db.Conn.CreateCommand();
                cmd.Transaction = tx;
                var ids = new List<long>();
                foreach (var v in ins ?? new())
                {
                    cmd.Parameters.Clear();
                    cmd.CommandText = $"INSERT INTO t{Obj!.Id} VALUES ({string.Join(",", v.Select((_, i) => "$p" + i))}); SELECT last_insert_rowid();";
                    for (int i = 0; i < v.Length; i++) cmd.Parameters.AddWithValue("$p" + i, Store(v[i]));
                    ids.Add((long)cmd.ExecuteScalar()!);
                }
                foreach (var (r, v) in upd ?? new())
                {
                    cmd.Parameters.Clear();
                    cmd.CommandText = $"UPDATE t{Obj!.Id} SET {string.Join(",", v.Select((_, i) => $"c{i}=$p{i}"))} WHERE rowid={r.Id}";
                    for (int i = 0; i < v.Length; i++) cmd.Parameters.AddWithValue("$p" + i, Store(v[i]));
                    cmd.ExecuteNonQuery();
                }
                foreach (var r in del ?? new()) { cmd.Parameters.Clear(); cmd.CommandText = $"DELETE FROM t{Obj!.Id} WHERE rowid={r.Id}"; cmd.ExecuteNonQuery(); }
                if (Ident >= 0 && ins?.Count > 0) { cmd.Parameters.Clear(); cmd.CommandText = $"UPDATE __objects SET ident={Cur}, identused=1 WHERE id={Obj!.Id}"; cmd.ExecuteNonQuery(); }
                tx.Commit();
                Db.Writes += (ins?.Count ?? 0) + (upd?.Count ?? 0) + (del?.Count ?? 0);
                int n = 0;
                foreach (var v in ins ?? new()) all.Add(new Row(ids[n++], v));
            }
            else foreach (var v in ins ?? new()) all.Add(new Row(++nextId, v));
            foreach (var (r, v) in upd ?? new()) r.V = v;
            if (del?.Count > 0) { var d = new HashSet<Row>(del); all.RemoveAll(d.Contains); }
        }
        public void Truncate()
        {
            if (Db != null) { using var c = Db.Conn.CreateCommand(); c.CommandText = $"DELETE FROM t{Obj!.Id}; UPDATE __objects SET ident=NULL, identused=0 WHERE id={Obj.Id}"; c.ExecuteNonQuery(); }
            Rows.Clear(); IdentUsed = false; Cur = 0;
        }
        public long NextIdentity() { Cur = IdentUsed ? Cur + Inc : Seed; IdentUsed = true; return Cur; }

        /// <summary>T-SQL text that recreates this table (stored in the catalog, parsed again on load).</summary>
        public string Ddl()
        {
            var sb = new StringBuilder($"CREATE TABLE [{Name.Replace("]", "]]")}] (");
            sb.Append(string.Join(", ", Cols.Select((c, i) => $"[{c.Name.Replace("]", "]]")}] {c.T.Sql()}{(i == Ident ? $" IDENTITY({Seed},{Inc})" : "")}{(c.Null ? " NULL" : " NOT NULL")}{(c.Default != null ? " DEFAULT " + c.Default : "")}")));
            for (int k = 0; k < Keys.Count; k++) sb.Append(k == 0 && KeyIsPk ? ", PRIMARY KEY (" : ", UNIQUE (").Append(string.Join(", ", Keys[k].Select(i => "[" + Cols[i].Name.Replace("]", "]]") + "]"))).Append(')');
            return sb.Append(')').ToString();
        }
    }

    public sealed class DbObj
    {
        public int Id; public string Name = ""; public string Type = ""; public string Body = ""; public DateTime Created = DateTime.Now;
        public Table? Tbl; public TSqlFragment? Ast;
    }

    /// <summary>One database = one SQLite file; the catalog (__objects) holds each object's T-SQL definition.</summary>
    public sealed class Database : IDisposable
    {
        public string Name; public int Id; public string File; public SqliteConnection Conn; public long Writes;
        public Dictionary<string, DbObj> Objects = new(StringComparer.OrdinalIgnoreCase);
        public Database(string name, int id, string file)
        {
            Name = name; Id = id; File = file;
            Conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Pooling = false }.ToString());
            Conn.Open();
            Exec("PRAGMA synchronous=OFF");
            Exec("CREATE TABLE IF NOT EXISTS __objects (id INTEGER PRIMARY KEY, name TEXT, type TEXT, body TEXT, ident INTEGER, identused INTEGER, created TEXT)");
            using var cmd = Conn.CreateCommand();
            cmd.CommandText = "SELECT id, name, type, body, ident, identused, created FROM __objects ORDER BY id";
            var loaded = new List<(DbObj, long?, bool)>();
            using (var r = cmd.ExecuteReader())
                while (r.Read())
                    loaded.Add((new DbObj { Id = r.GetInt32(0), Name = r.GetString(1), Type = r.GetString(2), Body = r.GetString(3), Created = r.IsDBNull(6) ? DateTime.Now : DateTime.Parse(r.GetString(6)) },
                        r.IsDBNull(4) ? null : r.GetInt64(4), !r.IsDBNull(5) && r.GetInt64(5) != 0));
            foreach (var (o, ident, used) in loaded)
            {
                Objects[o.Name] = o;
                if (o.Type == "U")
                {
                    var ct = (CreateTableStatement)Session.ParseOne(o.Body);
                    o.Tbl = Session.TableFromDdl(ct, o.Name); o.Tbl.Db = this; o.Tbl.Obj = o;
                    if (ident != null) o.Tbl.Cur = ident.Value; o.Tbl.IdentUsed = used;
                }
            }
        }
        public void Exec(string sql) { using var c = Conn.CreateCommand(); c.CommandText = sql; c.ExecuteNonQuery(); }
        public DbObj AddObject(string name, string type, string body, Table? t = null)
        {
            using var c = Conn.CreateCommand();
            c.CommandText = "INSERT INTO __objects (name, type, body, created) VALUES ($n, $t, $b, $c); SELECT last_insert_rowid();";
            c.Parameters.AddWithValue("$n", name); c.Parameters.AddWithValue("$t", type); c.Parameters.AddWithValue("$b", body); c.Parameters.AddWithValue("$c", DateTime.Now.ToString("s"));
            var o = new DbObj { Id = (int)(long)c.ExecuteScalar()!, Name = name, Type = type, Body = body, Tbl = t };
            if (t != null) { t.Db = this; t.Obj = o; Exec($"CREATE TABLE t{o.Id} ({string.Join(",", t.Cols.Select((_, i) => "c" + i))})"); }
            return Objects[name] = o;
        }
        public void UpdateBody(DbObj o, string body) { using var c = Conn.CreateCommand(); c.CommandText = "UPDATE __objects SET body=$b WHERE id=$i"; c.Parameters.AddWithValue("$b", body); c.Parameters.AddWithValue("$i", o.Id); c.ExecuteNonQuery(); o.Body = body; o.Ast = null; }
        public void DropObject(DbObj o) { Exec($"DELETE FROM __objects WHERE id={o.Id}"); if (o.Type == "U") Exec($"DROP TABLE IF EXISTS t{o.Id}"); Objects.Remove(o.Name); }
        public void AddColumn(Table t) { Exec($"ALTER TABLE t{t.Obj!.Id} ADD COLUMN c{t.Cols.Count - 1}"); UpdateBody(t.Obj, t.Ddl()); }
        /// <summary>(pages in the file, pages in use) in 8 KB pages.</summary>
        public (long size, long used) Pages()
        {
            using var c = Conn.CreateCommand();
            c.CommandText = "PRAGMA page_count"; long pc = (long)c.ExecuteScalar()!;
            c.CommandText = "PRAGMA freelist_count"; long fl = (long)c.ExecuteScalar()!;
            c.CommandText = "PRAGMA page_size"; long ps = (long)c.ExecuteScalar()!;
            // Sizes come from the SQLite file length and its page counters, recast into 8 KB
            // units, whereas SQL Server reports the pages of its own data files.
            long size = Math.Max(1, (new FileInfo(File).Length + 8191) / 8192);
            return (size, Math.Max(1, Math.Min(size, ((pc - fl) * ps + 8191) / 8192)));
        }
        public void Dispose() { Conn.Close(); Conn.Dispose(); SqliteConnection.ClearAllPools(); }
    }
}
