// Stand-in for Microsoft SQL Server's T-SQL engine (not the real product): one instance, its databases, logins and system objects.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn.Engine
{
    /// <summary>
    /// Emulates one SQL Server instance on top of the engine's sessions. Its server metadata,
    /// meaning databases, logins, settings, registry values, trace flags, Agent jobs and backup
    /// history, lives in tables that the constructor creates in master and msdb on first start. The
    /// other members read and write those tables through Q, which runs T-SQL as a system session.
    /// One process-wide monitor, taken through Enter and Exit, serializes all of this work, unlike
    /// SQL Server, where sessions run concurrently under fine-grained locks. A session that has to
    /// wait is only marked suspended and reported as blocked by the session holding the monitor.
    /// </summary>
    public delegate int SysProc(Session s, Frame f, string db, List<Arg> args, List<Result> output);

    public sealed class Instance : IInstance
    {
        public string ServerName { get; }
        public string ServiceName => ServerName.Contains('\\') ? ServerName.Split('\\')[1] : "MSSQLSERVER";
        public string Folder { get; }
        public int Port { get; }
        public DateTime StartTime = Session.Now();
        readonly Dictionary<string, Database> dbs = new(StringComparer.OrdinalIgnoreCase);
        public readonly ConcurrentDictionary<int, Session> Sessions = new();
        readonly object gate = new(); [ThreadStatic] static int depth;
        readonly Session sys;

        public Instance(string serverName, string dataFolder, int port)
        {
            ServerName = serverName.ToUpperInvariant(); Folder = Path.GetFullPath(dataFolder); Port = port;
            Directory.CreateDirectory(Folder);
            sys = new Session(this, 1, "sa", "master", Environment.MachineName, "stand-in", Environment.ProcessId);
            var master = new Database("master", 1, FileOf("master"));
            dbs["master"] = master;
            Enter(null);
            try
            {
                if (!master.Objects.ContainsKey("spt_databases")) Bootstrap();
                foreach (var r in Q("SELECT dbid, name FROM spt_databases WHERE dbid > 1"))
                {
                    var name = (string)r[1]!; var file = FileOf(name);
                    if (name.Equals("tempdb", StringComparison.OrdinalIgnoreCase)) { File.Delete(file); Q("UPDATE spt_databases SET crdate = GETDATE() WHERE dbid = 2"); }
                    dbs[name] = new Database(name, (int)r[0]!, file);
                }
                if (!dbs["msdb"].Objects.ContainsKey("sysjobs")) Run(MsdbDdl, "msdb");
                Q($"UPDATE spt_registry SET value = @p0 WHERE value_name = 'TcpPort'", Port.ToString());
            }
            finally { Exit(null); }
        }
        string FileOf(string db) => Path.Combine(Folder, db + ".mdf");
        public Database? Db(string? name) => name != null && dbs.TryGetValue(name, out var d) ? d : null;
        public Database? DbById(int id) => dbs.Values.FirstOrDefault(d => d.Id == id);
        public string VersionString => $"SQL Server stand-in - {Prop("ProductVersion")} (X64) \n\t{Prop("Edition")} on {Environment.OSVersion}";

        // ---------------- locking and sessions ----------------
        Session? holder;
        public void Enter(Session? s)
        {
            if (!Monitor.TryEnter(gate))
            {
                if (s != null) { s.BlockedBy = holder?.Spid ?? 0; s.WaitStart = Session.Now(); s.Status = "suspended"; }
                Monitor.Enter(gate);
                if (s != null) s.BlockedBy = 0;
            }
            if (depth++ == 0) holder = s;
        }
        public void Exit(Session? s) { if (--depth == 0) holder = null; Monitor.Exit(gate); }
        public void Logout(Session s) => Sessions.TryRemove(s.Spid, out _);
        Session NewSession(string login, string db, string host, string app, int pid)
        {
            lock (Sessions)
            {
                int spid = 51; while (Sessions.ContainsKey(spid)) spid++;
                var s = new Session(this, spid, login, db, host, app, pid);
                Sessions[spid] = s; return s;
            }
        }

        /// <summary>Runs T-SQL with @p0.. parameters as the system; returns the rows of the last result set.</summary>
        public List<object?[]> Q(string sql, params object?[] args)
        {
            var f = new Frame("master", new List<Result>(), 0);
            for (int i = 0; i < args.Length; i++) f.Vars["@p" + i] = new Var { T = args[i] is string or null ? DT.Str(-1) : V.TypeOfValue(args[i]), V = args[i] };
            sys.ExecList(Session.Parse(sql), f);
            return f.Out.OfType<ResultSet>().LastOrDefault()?.Rows ?? new();
        }
        void Run(string sql, string db) { var f = new Frame(db, new List<Result>(), 0); sys.ExecList(Session.Parse(sql), f); }

        public void RunScript(string path)
        {
            var text = File.ReadAllText(path);
            var batches = Regex.Split(text, @"^[ \t]*GO[ \t]*(?:--[^\n]*)?\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            // Like sqlcmd -d: a script runs in the database its file is named after (up to the first '.') when that database exists,
            // or when the script creates tables without any USE (a schema script for "an empty database" of that name: created here).
            var dbName = Path.GetFileName(path).Split('.')[0];
            bool schema = Regex.IsMatch(text, @"^\s*CREATE\s+TABLE\b", RegexOptions.Multiline | RegexOptions.IgnoreCase) && !Regex.IsMatch(text, @"^\s*USE\s", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            if (!Regex.IsMatch(dbName, @"^[A-Za-z_][A-Za-z0-9_]*$") || (Db(dbName) == null && !schema)) dbName = "master";
            Enter(null);
            try { if (Db(dbName) == null) CreateDatabase(dbName); } finally { Exit(null); }
            var s = new Session(this, 2, "sa", Db(dbName)!.Name, Environment.MachineName, "script", Environment.ProcessId);
            for (int i = 0; i < batches.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(batches[i])) continue;
                var res = new List<Result>();
                try { s.ExecuteBatch(batches[i], null, res); }
                catch (SqlError e) { Console.Error.WriteLine($"{Path.GetFileName(path)}: batch {i + 1}: Msg {e.Number}, Level {e.Class}: {e.Message}"); }
                foreach (var m in res.OfType<InfoMessage>()) Console.WriteLine(m.Message);
            }
        }

        public ISession Login(string login, string? password, bool integrated, string database, string hostName, string appName, int clientPid)
        {
            Enter(null);
            try
            {
                string name;
                // Integrated login is accepted without any Windows authentication in this stub.
                // The name the client sends is ignored, and the session runs as the
                // IntegratedLogin property, which is NT AUTHORITY\SYSTEM by default. SQL Server
                // instead authenticates the Windows account through SSPI.
                if (integrated) name = Prop("IntegratedLogin") ?? "NT AUTHORITY\\SYSTEM";
                else
                {
                    var l = GetLogin(login);
                    if (l == null || l.Type != "S") throw LoginFailed(login);
                    name = l.Name;
                    if (l.Locked(this)) throw V.Err(18486, $"Login failed for user '{name}' because the account is currently locked out. The system administrator can unlock it. ", 14);
                    if (l.Hash == null || !l.Hash.SequenceEqual(Hash(password ?? "", l.Hash.Skip(2).Take(4).ToArray())))
                    {
                        // Lockout here is driven by the LockoutThreshold and LockoutMinutes rows
                        // of spt_server, 3 and 30 by default, rather than the Windows account
                        // policy SQL Server consults. With the defaults, the third bad password
                        // within 30 minutes sets LockTime, and Locked then stays true for 30
                        // minutes after that. A bad password more than 30 minutes after the
                        // previous one starts the count again at 1.
                        if (l.Policy)
                        {
                            if (l.BadTime != null && (DateTime.Now - l.BadTime.Value).TotalMinutes > Num("LockoutMinutes", 30)) l.BadCount = 0;
                            l.BadCount++; l.BadTime = Session.Now();
                            if (l.BadCount >= Num("LockoutThreshold", 3)) l.LockTime = Session.Now();
                            SaveLogin(l);
                        }
                        throw LoginFailed(login);
                    }
                    if (l.BadCount > 0 || l.LockTime != null) { l.BadCount = 0; l.LockTime = null; SaveLogin(l); }
                    if (l.Disabled) throw V.Err(18470, $"Login failed for user '{name}'. Reason: The account is disabled.", 14);
                    if (l.MustChange) throw V.Err(18488, $"Login failed for user '{name}'. Reason: The password of the account must be changed.", 14);
                    if (l.Expired(this)) throw V.Err(18487, $"Login failed for user '{name}'. Reason: The password of the account has expired.", 14);
                }
                var dl = GetLogin(name);
                var db = string.IsNullOrEmpty(database) ? dl?.DefaultDb ?? "master" : database;
                var d = Db(db) ?? throw V.Err(4060, $"Cannot open database \"{db}\" requested by the login. The login failed.", 11);
                return NewSession(name, d.Name, hostName, appName, clientPid);
            }
            finally { Exit(null); }
        }
        static SqlError LoginFailed(string n) => V.Err(18456, $"Login failed for user '{n}'.", 14);

        // ---------------- settings ----------------
        public string? Prop(string name) => Q("SELECT value FROM spt_server WHERE property = @p0", name).FirstOrDefault()?[0] as string;
        int Num(string name, int d) => int.TryParse(Prop(name), out var n) ? n : d;
        public object? ServerProperty(string p)
        {
            switch (p.ToLowerInvariant())
            {
                case "servername": return ServerName;
                case "machinename": return ServerName.Split('\\')[0];
                case "instancename": return ServerName.Contains('\\') ? ServiceName : null;
                case "processid": return Environment.ProcessId;
                case "computernamephysicalnetbios": return Environment.MachineName.ToUpperInvariant();
                case "productmajorversion": return Prop("ProductVersion")?.Split('.')[0];
                case "productminorversion": return Prop("ProductVersion")?.Split('.')[1];
                case "productbuild": return Prop("ProductVersion")?.Split('.')[2];
            }
            var v = Prop(p);
            return v != null && int.TryParse(v, out var n) && !p.StartsWith("Product", StringComparison.OrdinalIgnoreCase) ? n : v;
        }
        public object? DatabaseProperty(Database d, string p)
        {
            var r = Q("SELECT recovery_model_desc, collation_name, is_auto_close_on, is_read_only, state_desc FROM spt_databases WHERE dbid = @p0", d.Id).FirstOrDefault();
            if (r == null) return null;
            // The Status, Recovery, Collation, IsAutoClose and Updateability values come from
            // spt_databases. UserAccess is always MULTI_USER and Version always 706 in this stub,
            // whatever state the database is in.
            return p.ToLowerInvariant() switch
            {
                "recovery" => r[0], "collation" => r[1], "isautoclose" => (bool)r[2]! ? 1 : 0, "updateability" => (bool)r[3]! ? "READ_ONLY" : "READ_WRITE", "status" => r[4],
                "useraccess" => "MULTI_USER", "version" => 706, _ => null
            };
        }

        // ---------------- logins ----------------
        sealed class LoginRow
        {
            public int Id; public string Name = "", Type = "S", DefaultDb = "master"; public byte[]? Hash; public bool Disabled, Policy, Expiration, MustChange;
            public DateTime Created, Modified; public DateTime? PwdSet, BadTime, LockTime; public int BadCount;
            public bool Locked(Instance i) => Type == "S" && Policy && LockTime != null && (DateTime.Now - LockTime.Value).TotalMinutes < i.Num("LockoutMinutes", 30);
            public bool Expired(Instance i) => Type == "S" && Policy && Expiration && PwdSet != null && (DateTime.Now - PwdSet.Value).TotalDays > i.Num("MaxPasswordAgeDays", 42);
        }
        const string LoginCols = "principal_id, name, type, password_hash, is_disabled, is_policy_checked, is_expiration_checked, must_change, default_database_name, create_date, modify_date, password_set_date, bad_password_count, bad_password_time, lockout_time";
        List<LoginRow> Logins(string? name = null) => Q($"SELECT {LoginCols} FROM spt_logins" + (name == null ? " ORDER BY principal_id" : " WHERE name = @p0"), name).Select(r => new LoginRow
        {
            Id = (int)r[0]!, Name = (string)r[1]!, Type = ((string)r[2]!).Trim(), Hash = r[3] as byte[], Disabled = (bool)r[4]!, Policy = (bool)r[5]!, Expiration = (bool)r[6]!, MustChange = (bool)r[7]!,
            DefaultDb = (string)r[8]!, Created = (DateTime)r[9]!, Modified = (DateTime)r[10]!, PwdSet = r[11] as DateTime?, BadCount = (int)r[12]!, BadTime = r[13] as DateTime?, LockTime = r[14] as DateTime?
        }).ToList();
        LoginRow? GetLogin(string name) => Logins(name).FirstOrDefault();
        void SaveLogin(LoginRow l) => Q("UPDATE spt_logins SET password_hash=@p1, is_disabled=@p2, is_policy_checked=@p3, is_expiration_checked=@p4, must_change=@p5, default_database_name=@p6, modify_date=@p7, password_set_date=@p8, bad_password_count=@p9, bad_password_time=@p10, lockout_time=@p11, name=@p12 WHERE principal_id=@p0",
            l.Id, l.Hash, l.Disabled, l.Policy, l.Expiration, l.MustChange, l.DefaultDb, l.Modified, l.PwdSet, l.BadCount, l.BadTime, l.LockTime, l.Name);
        static byte[] Hash(string pwd, byte[]? salt = null)
        {
            salt ??= RandomNumberGenerator.GetBytes(4);
            return new byte[] { 2, 0 }.Concat(salt).Concat(SHA512.HashData(Encoding.Unicode.GetBytes(pwd).Concat(salt).ToArray())).ToArray();
        }
        static void CheckComplex(string name, string pwd)
        {
            int classes = new[] { pwd.Any(char.IsUpper), pwd.Any(char.IsLower), pwd.Any(char.IsDigit), pwd.Any(ch => !char.IsLetterOrDigit(ch)) }.Count(b => b);
            if (pwd.Length < 8 || classes < 3 || pwd.Contains(name, StringComparison.OrdinalIgnoreCase))
                throw V.Err(15118, "Password validation failed. The password does not meet Windows policy requirements because it is not complex enough.");
        }
        public void CreateLogin(CreateLoginStatement cl)
        {
            var name = cl.Name.Value;
            if (GetLogin(name) != null) throw V.Err(15025, $"The server principal '{name}' already exists.");
            var l = new LoginRow { Name = name, Created = Session.Now(), Modified = Session.Now() };
            if (cl.Source is PasswordCreateLoginSource ps)
            {
                l.Policy = true; l.MustChange = ps.MustChange;
                ApplyOptions(l, ps.Options);
                var pwd = ps.Password?.Value ?? "";
                if (l.Policy) CheckComplex(name, pwd);
                l.Hash = ps.Hashed && ps.Password is BinaryLiteral bl ? Convert.FromHexString(bl.Value[2..]) : Hash(pwd); l.PwdSet = Session.Now();
                if (l.MustChange && !l.Expiration) throw V.Err(15128, "The MUST_CHANGE option cannot be used when CHECK_EXPIRATION is OFF.");
            }
            else if (cl.Source is WindowsCreateLoginSource ws) { l.Type = "U"; ApplyOptions(l, ws.Options); }
            else throw Session.Unsupported(cl);
            if (l.Expiration && !l.Policy) throw V.Err(15122, "The CHECK_EXPIRATION option cannot be used when CHECK_POLICY is OFF.");
            Q("INSERT INTO spt_logins (name, type, sid) VALUES (@p0, @p1, @p2)", name, l.Type, Guid.NewGuid().ToByteArray());
            var row = GetLogin(name)!; l.Id = row.Id; l.Created = l.Modified = row.Created; SaveLogin(l);
        }
        void ApplyOptions(LoginRow l, IEnumerable<PrincipalOption> opts)
        {
            foreach (var o in opts)
                switch (o)
                {
                    case OnOffPrincipalOption oo when o.OptionKind == PrincipalOptionKind.CheckPolicy:
                        l.Policy = oo.OptionState == OptionState.On; if (!l.Policy) { l.BadCount = 0; l.LockTime = null; l.BadTime = null; }
                        break;
                    case OnOffPrincipalOption oo when o.OptionKind == PrincipalOptionKind.CheckExpiration: l.Expiration = oo.OptionState == OptionState.On; break;
                    case IdentifierPrincipalOption io when o.OptionKind == PrincipalOptionKind.DefaultDatabase: l.DefaultDb = io.Identifier.Value; break;
                    case LiteralPrincipalOption lo when o.OptionKind == PrincipalOptionKind.DefaultDatabase: l.DefaultDb = lo.Value.Value; break;
                    case IdentifierPrincipalOption io when o.OptionKind == PrincipalOptionKind.Name: l.Name = io.Identifier.Value; break;
                }
        }
        public void AlterLogin(string name, IList<PrincipalOption> opts)
        {
            var l = GetLogin(name) ?? throw V.Err(15151, $"Cannot alter the login '{name}', because it does not exist or you do not have permission.");
            ApplyOptions(l, opts);
            foreach (var p in opts.OfType<PasswordAlterPrincipalOption>())
            {
                if (l.Type != "S") throw V.Err(15080, $"Cannot use parameter PASSWORD for a Windows login.");
                var pwd = p.Password?.Value ?? "";
                if (l.Policy) CheckComplex(l.Name, pwd);
                l.Hash = Hash(pwd); l.PwdSet = Session.Now(); l.MustChange = p.MustChange;
                if (p.Unlock) { l.BadCount = 0; l.LockTime = null; l.BadTime = null; }
                else if (l.Locked(this)) throw V.Err(15151, $"Cannot alter the login '{name}', because the account is locked out. Use the UNLOCK option.");
            }
            if (l.Expiration && !l.Policy) throw V.Err(15122, "The CHECK_EXPIRATION option cannot be used when CHECK_POLICY is OFF.");
            if (l.MustChange && !l.Expiration) throw V.Err(15128, "The MUST_CHANGE option cannot be used when CHECK_EXPIRATION is OFF.");
            l.Modified = Session.Now(); SaveLogin(l);
        }
        public void EnableLogin(string name, bool on)
        {
            var l = GetLogin(name) ?? throw V.Err(15151, $"Cannot alter the login '{name}', because it does not exist or you do not have permission.");
            l.Disabled = !on; l.Modified = Session.Now(); SaveLogin(l);
        }
        public void DropLogin(string name)
        {
            if (GetLogin(name) == null) throw V.Err(15151, $"Cannot drop the login '{name}', because it does not exist or you do not have permission.");
            Q("DELETE FROM spt_logins WHERE name = @p0", name);
        }
        public object? LoginProperty(string name, string prop)
        {
            var l = GetLogin(name);
            if (l == null || l.Type != "S") return null;
            var d0 = new DateTime(1900, 1, 1);
            return prop.ToLowerInvariant() switch
            {
                "islocked" => l.Locked(this) ? 1 : 0, "isexpired" => l.Expired(this) ? 1 : 0, "ismustchange" => l.MustChange ? 1 : 0,
                "lockouttime" => l.Locked(this) ? l.LockTime : d0, "badpasswordcount" => l.BadCount, "badpasswordtime" => l.BadTime ?? d0,
                "passwordlastsettime" => l.PwdSet, "daysuntilexpiration" => l.Policy && l.Expiration && l.PwdSet != null ? (object)Math.Max(0, Num("MaxPasswordAgeDays", 42) - (int)(DateTime.Now - l.PwdSet.Value).TotalDays) : null,
                "passwordhash" => l.Hash, "historylength" => 0, "defaultdatabase" => l.DefaultDb, "defaultlanguage" => "us_english", _ => null
            };
        }

        // ---------------- databases ----------------
        public void CreateDatabase(string name)
        {
            if (Db(name) != null) throw V.Err(1801, $"Database '{name}' already exists. Choose a different database name.");
            int id = Math.Max(4, dbs.Values.Max(d => d.Id)) + 1;
            // In this stub, a leftover file with the same name is deleted and a fresh database is
            // created over it. SQL Server instead refuses to create a database whose file already
            // exists.
            var file = FileOf(name); if (File.Exists(file)) File.Delete(file);
            dbs[name] = new Database(name, id, file);
            Q("INSERT INTO spt_databases (dbid, name, crdate) VALUES (@p0, @p1, GETDATE())", id, name);
        }
        public void DropDatabase(string name, bool ifExists)
        {
            var d = Db(name);
            if (d == null) { if (ifExists) return; throw V.Err(3701, $"Cannot drop the database '{name}', because it does not exist or you do not have permission.", 11); }
            if (d.Id <= 4) throw V.Err(3708, $"Cannot drop the database '{d.Name}' because it is a system database.");
            if (Sessions.Values.Any(s => s.Db.Equals(d.Name, StringComparison.OrdinalIgnoreCase))) throw V.Err(3702, $"Cannot drop database \"{d.Name}\" because it is currently in use.");
            d.Dispose(); dbs.Remove(d.Name); File.Delete(d.File);
            Q("DELETE FROM spt_databases WHERE dbid = @p0", d.Id);
        }
        public void AlterDatabase(string name, IList<DatabaseOption> opts)
        {
            var d = Db(name) ?? throw V.Err(5011, $"User does not have permission to alter database '{name}', the database does not exist, or the database is not in a state that allows access checks.", 14);
            foreach (var o in opts)
            {
                string? col = o.OptionKind switch
                {
                    DatabaseOptionKind.AutoClose => "is_auto_close_on", DatabaseOptionKind.AutoShrink => "is_auto_shrink_on", DatabaseOptionKind.AutoCreateStatistics => "is_auto_create_stats_on",
                    DatabaseOptionKind.AutoUpdateStatistics => "is_auto_update_stats_on", DatabaseOptionKind.Trustworthy => "is_trustworthy_on", _ => null
                };
                if (o is RecoveryDatabaseOption ro) Q("UPDATE spt_databases SET recovery_model_desc = @p1 WHERE dbid = @p0", d.Id, ro.Value == RecoveryDatabaseOptionKind.BulkLogged ? "BULK_LOGGED" : ro.Value.ToString().ToUpperInvariant());
                else if (col != null && o is OnOffDatabaseOption oo) Q($"UPDATE spt_databases SET {col} = @p1 WHERE dbid = @p0", d.Id, oo.OptionState == OptionState.On);
                else if (o.OptionKind is DatabaseOptionKind.ReadOnly or DatabaseOptionKind.ReadWrite) Q("UPDATE spt_databases SET is_read_only = @p1 WHERE dbid = @p0", d.Id, o.OptionKind == DatabaseOptionKind.ReadOnly);
                else if (o.OptionKind is DatabaseOptionKind.Online or DatabaseOptionKind.Offline) Q("UPDATE spt_databases SET state_desc = @p1 WHERE dbid = @p0", d.Id, o.OptionKind.ToString().ToUpperInvariant());
            }
        }
        public void Backup(Session s, BackupStatement bs, Frame f)
        {
            var c = new Ctx(f, new Schema(), Array.Empty<object?>(), null);
            var name = bs.DatabaseName.Identifier?.Value ?? V.Str(s.Eval(bs.DatabaseName.ValueExpression, c));
            var d = Db(name) ?? throw V.Err(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
            var recovery = (string)Q("SELECT recovery_model_desc FROM spt_databases WHERE dbid = @p0", d.Id)[0][0]!;
            bool log = bs is BackupTransactionLogStatement;
            if (log && recovery == "SIMPLE") throw V.Err(4208, "The statement BACKUP LOG is not allowed while the recovery model is SIMPLE. Use BACKUP DATABASE or change the recovery model using ALTER DATABASE.");
            bool diff = bs.Options.Any(o => o.OptionKind == BackupOptionKind.Differential);
            var start = Session.Now(); long pages = d.Pages().size;
            foreach (var dev in bs.Devices)
            {
                var path = V.Str(dev.PhysicalDevice == null ? dev.LogicalDevice?.Value : s.Eval(dev.PhysicalDevice, c));
                if (!Path.IsPathRooted(path)) path = Path.Combine(Folder, "backup", path);
                Directory.CreateDirectory(Path.GetDirectoryName(path)!);
                // A full or differential backup here copies the whole database file. BACKUP LOG
                // only appends one text line and resets the write counter. SQL Server writes its
                // own backup format, and its differential backup holds only changed extents.
                // DIFFERENTIAL only changes the type recorded in backupset, from D to I.
                if (log) { File.AppendAllText(path, $"LOG {d.Name} {start:s} {d.Writes}\n"); d.Writes = 0; } else File.Copy(d.File, path, true);
            }
            Q("INSERT INTO msdb.dbo.backupset (database_name, backup_start_date, backup_finish_date, type, backup_size, name, user_name, server_name, recovery_model) VALUES (@p0, @p1, GETDATE(), @p2, @p3, @p4, @p5, @p6, @p7)",
                d.Name, start, log ? "L" : diff ? "I" : "D", (decimal)(log ? 8192 : pages * 8192), d.Name + (log ? "-Log" : "-Full") + " Database Backup", s.LoginName, ServerName, recovery);
            f.Out.Add(new InfoMessage(4035, $"Processed {(log ? 1 : pages)} pages for database '{d.Name}', file '{LogicalName(d, 1)}' on file 1."));
            f.Out.Add(new InfoMessage(3014, $"BACKUP {(log ? "LOG" : "DATABASE")} successfully processed {(log ? 1 : pages)} pages in {(Session.Now() - start).TotalSeconds:0.000} seconds."));
        }
        static string LogicalName(Database d, int file) => (d.Name.ToLowerInvariant(), file) switch
        {
            ("master", 1) => "master", ("master", _) => "mastlog", ("tempdb", 1) => "tempdev", ("tempdb", _) => "templog", ("model", 1) => "modeldev", ("model", _) => "modellog",
            ("msdb", 1) => "MSDBData", ("msdb", _) => "MSDBLog", (_, 1) => d.Name, _ => d.Name + "_log"
        };
        (long size, long used) LogPages(Database d) { long size = Math.Max(128, d.Pages().size / 4); return (size, Math.Min(size * 3 / 4, 8 + d.Writes / 16)); }
        IEnumerable<object?[]> Files(Database d, bool withDbid)
        {
            var (size, used) = d.Pages(); var (ls, _) = LogPages(d);
            object?[] F(int id, int grp, long sz, string name, string file) => withDbid
                ? new object?[] { (short)id, (short)grp, (int)sz, -1, 10, id == 1 ? 1048578 : 1048642, 0, (short)d.Id, name, file }
                : new object?[] { (short)id, (short)grp, (int)sz, -1, 10, id == 1 ? 1048578 : 1048642, 0, name, file };
            yield return F(1, 1, size, LogicalName(d, 1), d.File);
            yield return F(2, 0, ls, LogicalName(d, 2), Path.Combine(Folder, d.Name + "_log.ldf"));
        }
        public object? FileProperty(Database d, string file, string prop)
        {
            int id = file.Equals(LogicalName(d, 1), StringComparison.OrdinalIgnoreCase) ? 1 : file.Equals(LogicalName(d, 2), StringComparison.OrdinalIgnoreCase) ? 2 : 0;
            if (id == 0) return null;
            return prop.ToLowerInvariant() switch { "spaceused" => (int)(id == 1 ? d.Pages().used : LogPages(d).used), "islogfile" => id == 2 ? 1 : 0, "isprimaryfile" => id == 1 ? 1 : 0, "isreadonly" => 0, _ => null };
        }

        // ---------------- configuration ----------------
        public void Reconfigure() => Q("UPDATE spt_configurations SET value_in_use = value WHERE value_in_use <> value");
        int ConfigInUse(string name) => (int)(Q("SELECT value_in_use FROM spt_configurations WHERE name = @p0", name).FirstOrDefault()?[0] ?? 0);

        // ---------------- system procedures ----------------
        public SysProc? SystemProc(string name) => name.ToLowerInvariant() switch
        {
            "sp_who" or "sp_who2" => SpWho2, "sp_configure" => SpConfigure, "sp_start_job" => SpStartJob, "xp_regread" => (s, f, d, a, o) => RegRead(a, false, o),
            "xp_instance_regread" => (s, f, d, a, o) => RegRead(a, true, o), "xp_cmdshell" => XpCmdShell, "sp_executesql" => SpExecuteSql, _ => null
        };
        static object? A(List<Arg> a, int i, string? name = null)
        {
            var n = name == null ? null : a.FirstOrDefault(x => name.Equals(x.Name, StringComparison.OrdinalIgnoreCase));
            return n != null ? n.Value : i >= 0 && i < a.Count && (name == null || a[i].Name == null) ? a[i].Value : null;
        }
        static ResultSet Rs(string[] names, DT[] types, IEnumerable<object?[]> rows) => Session.ToResultSet(new QResult { Names = names.ToList(), Types = types.ToList(), Rows = rows.ToList() });

        int SpWho2(Session s, Frame f, string db, List<Arg> a, List<Result> o)
        {
            bool active = V.Str(A(a, 0)).Equals("active", StringComparison.OrdinalIgnoreCase);
            var rows = Procs().Where(p => !active || V.Str(p[16]).Trim() != "sleeping").Select(p => new object?[]
            {
                V.Str(p[0]).PadLeft(5), V.Str(p[16]).Trim(), V.Str(p[26]).Trim(), V.Str(p[18]).Trim(), (short)p[2]! == 0 ? "  ." : V.Str(p[2]).PadLeft(5), DbById((short)p[7]!)?.Name, V.Str(p[21]).Trim(),
                p[9], p[10], ((DateTime)p[13]!).ToString("MM/dd HH:mm:ss"), V.Str(p[19]).Trim(), V.Str(p[0]).PadLeft(5), 0
            });
            var T = DT.Str(128);
            o.Add(Rs(new[] { "SPID", "Status", "Login", "HostName", "BlkBy", "DBName", "Command", "CPUTime", "DiskIO", "LastBatch", "ProgramName", "SPID", "REQUESTID" },
                new[] { DT.Str(5, false), DT.Str(30), T, T, DT.Str(5, false), T, DT.Str(16), DT.Int, DT.BigInt, DT.Str(14, false), T, DT.Str(5, false), DT.Int }, rows));
            return 0;
        }
        int SpConfigure(Session s, Frame f, string db, List<Arg> a, List<Result> o)
        {
            bool adv = ConfigInUse("show advanced options") == 1;
            var all = Q("SELECT name, minimum, maximum, value, value_in_use, is_advanced FROM spt_configurations ORDER BY name").Where(r => adv || !(bool)r[5]!).ToList();
            var opt = A(a, 0, "@configname") is object on ? V.Str(on) : null;
            var val = A(a, 1, "@configvalue");
            if (opt != null)
            {
                var exact = all.Where(r => ((string)r[0]!).Equals(opt, StringComparison.OrdinalIgnoreCase)).ToList();
                all = exact.Count > 0 ? exact : all.Where(r => ((string)r[0]!).StartsWith(opt, StringComparison.OrdinalIgnoreCase)).ToList();
                if (all.Count != 1) throw V.Err(all.Count == 0 ? 15123 : 15124, all.Count == 0 ? $"The configuration option '{opt}' does not exist, or it may be an advanced option." : $"The configuration option '{opt}' is not unique.");
            }
            if (val != null)
            {
                var r = all[0]; int v = (int)V.ToLong(val);
                if (v < (int)r[1]! || v > (int)r[2]!) throw V.Err(15129, $"'{v}' is not a valid value for configuration option '{r[0]}'.");
                Q("UPDATE spt_configurations SET value = @p1 WHERE name = @p0", r[0], v);
                o.Add(new InfoMessage(15457, $"Configuration option '{r[0]}' changed from {r[3]} to {v}. Run the RECONFIGURE statement to install."));
                return 0;
            }
            o.Add(Rs(new[] { "name", "minimum", "maximum", "config_value", "run_value" }, new[] { DT.Str(35), DT.Int, DT.Int, DT.Int, DT.Int }, all.Select(r => r.Take(5).ToArray())));
            return 0;
        }
        string MapKey(string key, bool inst)
        {
            key = key.Trim('\\');
            if (!inst || !ServerName.Contains('\\')) return key;
            return Regex.Replace(Regex.Replace(Regex.Replace(key, @"\\MSSQLSERVER$", "\\MSSQL$" + ServiceName, RegexOptions.IgnoreCase), @"\\SQLSERVERAGENT$", "\\SQLAgent$" + ServiceName, RegexOptions.IgnoreCase),
                @"^SOFTWARE\\Microsoft\\MSSQLServer\\", $"SOFTWARE\\Microsoft\\Microsoft SQL Server\\MSSQL11.{ServiceName}\\", RegexOptions.IgnoreCase);
        }
        int RegRead(List<Arg> a, bool inst, List<Result> o)
        {
            // In this stub, xp_regread and xp_instance_regread read the spt_registry table instead
            // of the Windows registry. Only the values that Bootstrap inserted can be found, along
            // with TcpPort, which the constructor rewrites on every start. A value that is absent
            // gives an empty result set, or null in the OUTPUT argument.
            string root = V.Str(a.ElementAtOrDefault(0)?.Value), key = MapKey(V.Str(a.ElementAtOrDefault(1)?.Value), inst), name = V.Str(a.ElementAtOrDefault(2)?.Value);
            var v = Q("SELECT value FROM spt_registry WHERE rootkey = @p0 AND [key] = @p1 AND value_name = @p2", root, key, name).FirstOrDefault()?[0];
            var outArg = a.Skip(3).FirstOrDefault(x => x.IsOutput);
            if (outArg != null) { outArg.SetOut?.Invoke(v); return 0; }
            if (a.Skip(3).Any(x => "no_output".Equals(x.Value as string, StringComparison.OrdinalIgnoreCase))) return 0;
            o.Add(Rs(new[] { "Value", "Data" }, new[] { DT.Str(128), DT.Str(4000) }, v == null ? Array.Empty<object?[]>() : new[] { new object?[] { name, v } }));
            return 0;
        }
        int XpCmdShell(Session s, Frame f, string db, List<Arg> a, List<Result> o)
        {
            if (ConfigInUse("xp_cmdshell") != 1)
                throw V.Err(15281, "SQL Server blocked access to procedure 'sys.xp_cmdshell' of component 'xp_cmdshell' because this component is turned off as part of the security configuration for this server. A system administrator can enable the use of 'xp_cmdshell' by using sp_configure. For more information about enabling 'xp_cmdshell', search for 'xp_cmdshell' in SQL Server Books Online.");
            var (code, lines) = Shell(V.Str(A(a, 0)));
            if (!"no_output".Equals(A(a, 1) as string, StringComparison.OrdinalIgnoreCase))
                o.Add(Rs(new[] { "output" }, new[] { DT.Str(255) }, lines.Select(l => new object?[] { l.Length == 0 ? null : l }).Append(new object?[] { null })));
            return code;
        }
        static (int, List<string>) Shell(string cmd)
        {
            // In this stub, xp_cmdshell and CmdExec job steps run through /bin/sh -c rather than
            // the Windows command processor. A command still running after 60 seconds is killed.
            // Standard error lines are added after all standard output lines instead of being
            // interleaved with them.
            var psi = new ProcessStartInfo("/bin/sh") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
            psi.ArgumentList.Add("-c"); psi.ArgumentList.Add(cmd);
            using var p = Process.Start(psi)!;
            var err = p.StandardError.ReadToEndAsync();
            var lines = new List<string>(); string? line;
            while ((line = p.StandardOutput.ReadLine()) != null) lines.Add(line);
            if (!p.WaitForExit(60000)) p.Kill(true);
            lines.AddRange(err.Result.Split('\n').Select(x => x.TrimEnd('\r')).Where(x => x.Length > 0));
            return (p.ExitCode, lines);
        }
        int SpExecuteSql(Session s, Frame f, string db, List<Arg> a, List<Result> o)
        {
            var nf = new Frame(f.Db, o, f.Depth + 1);
            var sql = V.Str(A(a, 0, "@stmt"));
            var decl = a.Count > 1 && a[1].Name == null || a.Any(x => "@params".Equals(x.Name, StringComparison.OrdinalIgnoreCase)) ? V.Str(A(a, 1, "@params")) : "";
            var ps = decl.Trim().Length == 0 ? new List<ProcedureParameter>() : ((ProcedureStatementBody)Session.ParseOne($"CREATE PROCEDURE p {decl} AS RETURN")).Parameters.ToList();
            var vals = a.Skip(decl.Length > 0 ? 2 : 1).ToList();
            for (int i = 0; i < ps.Count; i++)
            {
                var t = DT.From(ps[i].DataType); var n = ps[i].VariableName.Value;
                var arg = vals.FirstOrDefault(x => n.Equals(x.Name, StringComparison.OrdinalIgnoreCase)) ?? (i < vals.Count && vals[i].Name == null ? vals[i] : null);
                nf.Vars[n] = new Var { T = t, V = V.Conv(arg?.Value, t, -1, arg?.T) };
            }
            s.RunText(sql, nf);
            foreach (var p in ps)
            {
                var arg = vals.FirstOrDefault(x => p.VariableName.Value.Equals(x.Name, StringComparison.OrdinalIgnoreCase)) ?? vals.ElementAtOrDefault(ps.IndexOf(p));
                if (arg is { IsOutput: true }) arg.SetOut?.Invoke(nf.Vars[p.VariableName.Value].V);
            }
            return 0;
        }

        // ---------------- SQL Server Agent ----------------
        int SpStartJob(Session s, Frame f, string db, List<Arg> a, List<Result> o)
        {
            var name = A(a, 0, "@job_name") as string; var id = A(a, 1, "@job_id"); var step = A(a, -1, "@step_name") as string;
            var job = Q("SELECT job_id, name, start_step_id FROM msdb.dbo.sysjobs WHERE name = @p0 OR job_id = @p1", name, id == null ? null : V.Conv(id, DT.Guid)).FirstOrDefault()
                ?? throw V.Err(14262, $"The specified @job_name ('{name ?? V.Str(id)}') does not exist.");
            var steps = Q("SELECT step_id, step_name, subsystem, command, database_name, on_success_action, on_success_step_id, on_fail_action, on_fail_step_id FROM msdb.dbo.sysjobsteps WHERE job_id = @p0 ORDER BY step_id", job[0]);
            int start = (int)job[2]!;
            if (!string.IsNullOrEmpty(step)) start = (int)(steps.FirstOrDefault(r => step.Equals((string)r[1]!, StringComparison.OrdinalIgnoreCase))?[0] ?? throw V.Err(14262, $"The specified @step_name ('{step}') does not exist."));
            o.Add(new InfoMessage(0, $"Job '{job[1]}' started successfully."));
            // The job runs to completion inside this call, on the caller's thread, before
            // sp_start_job returns. SQL Server Agent starts jobs asynchronously, and sp_start_job
            // returns at once. Step failures are caught and recorded in sysjobhistory, so they do
            // not reach the caller as errors.
            RunJob((Guid)job[0]!, (string)job[1]!, steps, start, s.LoginName);
            return 0;
        }
        static int IntDate(DateTime d) => d.Year * 10000 + d.Month * 100 + d.Day;
        static int IntTime(DateTime d) => d.Hour * 10000 + d.Minute * 100 + d.Second;
        static int IntDur(TimeSpan t) => (int)t.TotalHours * 10000 + t.Minutes * 100 + t.Seconds;
        void RunJob(Guid jobId, string jobName, List<object?[]> steps, int start, string invokedBy)
        {
            var t0 = Session.Now(); int cur = start, guard = 0; bool ok = true; object?[]? last = null;
            var acct = Q("SELECT value FROM spt_registry WHERE value_name = 'ObjectName' AND [key] LIKE '%Agent%'").FirstOrDefault()?[0] as string ?? "NT Service\\SQLSERVERAGENT";
            // The steps query never reads retry_attempts, so a failing step goes straight to its
            // on_fail_action and is not retried as SQL Server Agent would retry it.
            while (cur > 0 && guard++ < 100)
            {
                var st = steps.FirstOrDefault(r => (int)r[0]! == cur);
                if (st == null) break;
                last = st; var ts = Session.Now(); string msg; bool stepOk = true; int err = 0, sev = 0;
                try
                {
                    if (((string)st[2]!).Equals("CmdExec", StringComparison.OrdinalIgnoreCase))
                    {
                        var (code, lines) = Shell((string)st[3]!);
                        stepOk = code == 0; msg = $"Executed as user: {acct}. {string.Join("  ", lines)}  Process Exit Code {code}.  The step {(stepOk ? "succeeded" : "failed")}.";
                    }
                    else
                    {
                        // A T-SQL step runs in a new session named after the Agent service
                        // account, with no login check. A database_name that does not exist falls
                        // back to master instead of failing the step.
                        var js = NewSession(acct, Db((string?)st[4])?.Name ?? "master", ServerName.Split('\\')[0], $"SQLAgent - TSQL JobStep (Job 0x{Convert.ToHexString(jobId.ToByteArray())} : Step {cur})", Environment.ProcessId);
                        var res = new List<Result>();
                        try { js.ExecuteBatch((string)st[3]!, null, res); } finally { js.Dispose(); }
                        var infos = string.Join("  ", res.OfType<InfoMessage>().Select(m => $"{m.Message} [SQLSTATE 01000] (Message {m.Number})"));
                        msg = $"Executed as user: {acct}. {infos}  The step succeeded.";
                    }
                }
                catch (SqlError e) { stepOk = false; err = e.Number; sev = e.Class; msg = $"Executed as user: {acct}. {e.Message} [SQLSTATE 42000] (Error {e.Number}).  The step failed."; }
                var dur = Session.Now() - ts;
                Q("INSERT INTO msdb.dbo.sysjobhistory (job_id, step_id, step_name, sql_message_id, sql_severity, message, run_status, run_date, run_time, run_duration, server) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)",
                    jobId, cur, st[1], err, sev, msg.Length > 4000 ? msg[..4000] : msg, stepOk ? 1 : 0, IntDate(ts), IntTime(ts), IntDur(dur), ServerName);
                Q("UPDATE msdb.dbo.sysjobsteps SET last_run_outcome = @p2, last_run_duration = @p3, last_run_date = @p4, last_run_time = @p5 WHERE job_id = @p0 AND step_id = @p1", jobId, cur, stepOk ? 1 : 0, IntDur(dur), IntDate(ts), IntTime(ts));
                int action = (byte)(stepOk ? st[5]! : st[7]!), next = (int)(stepOk ? st[6]! : st[8]!);
                ok = stepOk;
                cur = action switch { 1 => 0, 2 => 0, 3 => cur + 1, 4 => next, _ => 0 };
                if (action == 1) ok = true; else if (action == 2) ok = false;
            }
            var total = Session.Now() - t0;
            var final = $"The job {(ok ? "succeeded" : "failed")}.  The Job was invoked by User {invokedBy}.  The last step to run was step {last?[0]} ({last?[1]}).";
            Q("INSERT INTO msdb.dbo.sysjobhistory (job_id, step_id, step_name, sql_message_id, sql_severity, message, run_status, run_date, run_time, run_duration, server) VALUES (@p0, 0, '(Job outcome)', 0, 0, @p1, @p2, @p3, @p4, @p5, @p6)",
                jobId, final, ok ? 1 : 0, IntDate(t0), IntTime(t0), IntDur(total), ServerName);
            if (Q("SELECT job_id FROM msdb.dbo.sysjobservers WHERE job_id = @p0", jobId).Count == 0) Q("INSERT INTO msdb.dbo.sysjobservers (job_id, server_id) VALUES (@p0, 0)", jobId);
            Q("UPDATE msdb.dbo.sysjobservers SET last_run_outcome = @p1, last_outcome_message = @p2, last_run_date = @p3, last_run_time = @p4, last_run_duration = @p5 WHERE job_id = @p0",
                jobId, ok ? 1 : 0, final, IntDate(t0), IntTime(t0), IntDur(total));
        }

        // ---------------- DBCC ----------------
        public void Dbcc(Session s, Frame f, DbccStatement d)
        {
            var c = new Ctx(f, new Schema(), Array.Empty<object?>(), null);
            var lits = d.Literals.Select(l => s.Eval(l.Value, c)).ToList();
            var I4 = DT.Int;
            switch (d.Command)
            {
                case DbccCommand.TraceStatus:
                    {
                        var flags = Q("SELECT TraceFlag FROM spt_traceflags ORDER BY TraceFlag").Select(r => (int)r[0]!).ToList();
                        var want = lits.Select(l => (int)V.ToLong(l!)).Where(x => x != -1).ToList();
                        var rows = (want.Count > 0 ? want : flags).Select(t => new object?[] { t, flags.Contains(t) ? 1 : 0, flags.Contains(t) ? 1 : 0, 0 });
                        f.Out.Add(Rs(new[] { "TraceFlag", "Status", "Global", "Session" }, new[] { I4, I4, I4, I4 }, rows));
                        break;
                    }
                // Trace flags here are always global and persist in spt_traceflags across
                // restarts. SQL Server enables a flag for the current session only unless -1 is
                // given, and forgets flags at restart unless they are startup options. The x > 0
                // filter drops -1, and TRACESTATUS always reports Session as 0.
                case DbccCommand.TraceOn: case DbccCommand.TraceOff:
                    foreach (var t in lits.Select(l => (int)V.ToLong(l!)).Where(x => x > 0))
                    {
                        Q("DELETE FROM spt_traceflags WHERE TraceFlag = @p0", t);
                        if (d.Command == DbccCommand.TraceOn) Q("INSERT INTO spt_traceflags VALUES (@p0)", t);
                    }
                    break;
                case DbccCommand.ShowFileStats:
                    {
                        var db = Db(f.Db)!; var (size, used) = db.Pages();
                        f.Out.Add(Rs(new[] { "Fileid", "FileGroup", "TotalExtents", "UsedExtents", "Name", "FileName" }, new[] { I4, I4, DT.BigInt, DT.BigInt, DT.Name, DT.Str(260) },
                            new[] { new object?[] { 1, 1, (size + 7) / 8, (used + 7) / 8, LogicalName(db, 1), db.File } }));
                        break;
                    }
            }
            if (!d.Options.Any(o => o.OptionKind == DbccOptionKind.NoInfoMessages))
                f.Out.Add(new InfoMessage(2528, "DBCC execution completed. If DBCC printed error messages, contact your system administrator."));
        }

        // ---------------- system views ----------------
        static readonly Dictionary<string, List<TCol>> colCache = new();
        static List<TCol> Cols(string spec)
        {
            lock (colCache)
            {
                if (colCache.TryGetValue(spec, out var c)) return c;
                var t = Session.TableFromDef(((DeclareTableVariableStatement)Session.ParseOne($"DECLARE @t TABLE ({spec})")).Body.Definition, "v");
                return colCache[spec] = t.Cols;
            }
        }
        const string ProcCols = "spid smallint, kpid smallint, blocked smallint, waittype binary(2), waittime bigint, lastwaittype nchar(32), waitresource nchar(256), dbid smallint, uid smallint, cpu int, physical_io bigint, memusage int, login_time datetime, last_batch datetime, ecid smallint, open_tran smallint, status nchar(30), sid binary(86), hostname nchar(128), program_name nchar(128), hostprocess nchar(10), cmd nchar(16), nt_domain nchar(128), nt_username nchar(128), net_address nchar(12), net_library nchar(12), loginame nchar(128)";
        static readonly string[] Background = { "LOG WRITER", "LAZY WRITER", "SIGNAL HANDLER", "LOCK MONITOR", "TASK MANAGER", "CHECKPOINT", "BRKR TASK" };
        List<object?[]> Procs()
        {
            var now = Session.Now(); var rows = new List<object?[]>();
            // sysprocesses starts with a fixed set of seven background rows, spids 1 to 7, all in
            // master and started at StartTime. The user sessions follow. CPU and IO come from
            // counters the sessions keep, and net_address is always twelve zeros.
            for (int i = 0; i < Background.Length; i++)
                rows.Add(new object?[] { (short)(i + 1), (short)0, (short)0, new byte[2], (long)(now - StartTime).TotalMilliseconds, "MISCELLANEOUS", "", (short)1, (short)0, 0, 0L, 0, StartTime, StartTime, (short)0, (short)0, "background", new byte[1], "", "", "", Background[i], "", "", "", "", "sa" });
            foreach (var s in Sessions.Values.OrderBy(x => x.Spid))
            {
                bool waiting = s.BlockedBy != 0, win = s.LoginName.Contains('\\');
                rows.Add(new object?[] { (short)s.Spid, (short)0, (short)s.BlockedBy, new byte[2], waiting ? (long)(now - s.WaitStart).TotalMilliseconds : 0L, waiting ? "LCK_M_S" : "MISCELLANEOUS", "",
                    (short)(Db(s.Db)?.Id ?? 1), (short)1, (int)s.CpuMs, s.Io, 2 + s.Temps.Count, s.LoginTime, s.LastBatch, (short)0, (short)s.TranCount, s.Status, new byte[1],
                    s.HostName, s.AppName, s.ClientPid.ToString(), s.Cmd, win ? s.LoginName.Split('\\')[0] : "", win ? s.LoginName.Split('\\')[1] : "", "000000000000", "TCP/IP", s.LoginName });
            }
            return rows;
        }
        static int Status(object?[] r) => 65536 + ((string)r[2]! == "SIMPLE" ? 8 : 0) + ((bool)r[5]! ? 1 : 0) + ((bool)r[4]! ? 1024 : 0) + ((bool)r[6]! ? 4194304 : 0) + ((string)r[11]! == "OFFLINE" ? 512 : 0);
        public (List<TCol> cols, List<object?[]> rows)? SysView(string name, Session s, Database db)
        {
            if (name.StartsWith("sys.sys")) name = name.Substring(4);
            (List<TCol>, List<object?[]>) R(string spec, IEnumerable<object?[]> rows) => (Cols(spec), rows.ToList());
            List<object?[]> Dbs() => Q("SELECT dbid, name, recovery_model_desc, crdate, is_read_only, is_auto_close_on, is_auto_shrink_on, cmptlevel, collation_name, is_auto_create_stats_on, is_auto_update_stats_on, state_desc, is_trustworthy_on, page_verify_option_desc FROM spt_databases ORDER BY dbid");
            switch (name)
            {
                case "sysdatabases":
                    return R("name sysname, dbid smallint, sid varbinary(85), mode smallint, status int, status2 int, crdate datetime, reserved datetime, category int, cmptlevel tinyint, filename nvarchar(260), version smallint",
                        Dbs().Where(r => Db((string)r[1]!) != null).Select(r => new object?[] { r[1], (short)(int)r[0]!, new byte[] { 1 }, (short)0, Status(r), 1090519040, r[3], new DateTime(1900, 1, 1), 0, r[7], Db((string)r[1]!)!.File, (short)706 }));
                case "sys.databases":
                    return R("name sysname, database_id int, source_database_id int, owner_sid varbinary(85), create_date datetime, compatibility_level tinyint, collation_name sysname, user_access tinyint, user_access_desc nvarchar(60), is_read_only bit, is_auto_close_on bit, is_auto_shrink_on bit, state tinyint, state_desc nvarchar(60), is_in_standby bit, recovery_model tinyint, recovery_model_desc nvarchar(60), page_verify_option tinyint, page_verify_option_desc nvarchar(60), is_auto_create_stats_on bit, is_auto_update_stats_on bit, is_trustworthy_on bit",
                        Dbs().Where(r => Db((string)r[1]!) != null).Select(r => new object?[] { r[1], r[0], null, new byte[] { 1 }, r[3], r[7], r[8], (byte)0, "MULTI_USER", r[4], r[5], r[6], (byte)((string)r[11]! == "OFFLINE" ? 6 : 0), r[11], false,
                            (byte)((string)r[2]! == "FULL" ? 1 : (string)r[2]! == "BULK_LOGGED" ? 2 : 3), r[2], (byte)2, r[13], r[9], r[10], r[12] }));
                case "sysaltfiles":
                    return R("fileid smallint, groupid smallint, size int, maxsize int, growth int, status int, perf int, dbid smallint, name sysname, filename nvarchar(260)", dbs.Values.OrderBy(d => d.Id).SelectMany(d => Files(d, true)));
                case "sysfiles": case "sys.sysfiles":
                    return R("fileid smallint, groupid smallint, size int, maxsize int, growth int, status int, perf int, name sysname, filename nvarchar(260)", Files(db, false));
                case "sysindexes":
                    return R("id int, status int, indid smallint, name sysname, dpages int, reserved int, used int, rowcnt bigint, rows int, rowmodctr int, groupid smallint, keycnt smallint, OrigFillFactor tinyint",
                        db.Objects.Values.Where(o => o.Tbl != null).OrderBy(o => o.Id).SelectMany(o =>
                        {
                            // Page counts here are estimated, not allocated. Each row counts 9
                            // bytes, each string 2 bytes per character plus 2, each byte array its
                            // length plus 2, each other value 8, and NULL nothing. The total is
                            // packed into 8060-byte pages. For example, 1000 rows of one
                            // 10-character string give 31000 bytes, so 4 data pages, 5 used and 8
                            // reserved.
                            var t = o.Tbl!; long bytes = t.Rows.Sum(r => 9L + r.V.Sum(v => v switch { string x => 2L * x.Length + 2, byte[] b => b.Length + 2L, null => 0L, _ => 8L }));
                            int data = (int)((bytes + 8059) / 8060), used = data + (data > 0 ? 1 : 0), reserved = (used + 7) / 8 * 8;
                            var list = new List<object?[]> { new object?[] { o.Id, t.KeyIsPk ? 2 : 0, (short)(t.KeyIsPk ? 1 : 0), t.KeyIsPk ? "PK_" + t.Name : null, data, reserved, used, (long)t.Rows.Count, t.Rows.Count, 0, (short)1, (short)(t.KeyIsPk ? t.Keys[0].Length : 0), (byte)0 } };
                            for (int k = t.KeyIsPk ? 1 : 0; k < t.Keys.Count; k++) list.Add(new object?[] { o.Id, 2, (short)(k + 2), $"UQ_{t.Name}_{k}", 1, 8, 2, (long)t.Rows.Count, t.Rows.Count, 0, (short)1, (short)t.Keys[k].Length, (byte)0 });
                            return list;
                        }));
                case "sysprocesses": return R(ProcCols, Procs());
                case "syslockinfo":
                    {
                        var rows = new List<object?[]>();
                        foreach (var p in Sessions.Values.OrderBy(x => x.Spid))
                        {
                            rows.Add(Lock(p.Spid, Db(p.Db)?.Id ?? 1, 0, 2, 3, 1));
                            foreach (var (d2, o2, w) in p.Touched.ToList()) rows.Add(Lock(p.Spid, d2, o2, 5, w ? 8 : 6, 1));
                            if (p.BlockedBy != 0) rows.Add(Lock(p.Spid, Db(p.Db)?.Id ?? 1, 0, 2, 3, 3));
                        }
                        return R("rsc_text nchar(32), rsc_bin binary(16), rsc_valblk binary(16), rsc_dbid smallint, rsc_indid smallint, rsc_objid int, rsc_type tinyint, rsc_flag tinyint, req_mode tinyint, req_status tinyint, req_refcnt smallint, req_cryrefcnt smallint, req_lifetime int, req_spid int, req_ecid int, req_ownertype smallint, req_transactionID bigint, req_transactionUOW uniqueidentifier", rows);
                    }
                case "syslogins":
                    return R("sid varbinary(85), status smallint, createdate datetime, updatedate datetime, name sysname, dbname sysname, password sysname, language sysname, denylogin int, hasaccess int, isntname int, isntgroup int, isntuser int, sysadmin int, loginname sysname",
                        Logins().Select(l => new object?[] { Encoding.Unicode.GetBytes(l.Name).Take(85).ToArray(), (short)9, l.Created, l.Modified, l.Name, l.DefaultDb, null, "us_english", 0, l.Disabled ? 0 : 1, l.Type == "S" ? 0 : 1, l.Type == "G" ? 1 : 0, l.Type == "U" ? 1 : 0, 1, l.Name }));
                case "sys.sql_logins": case "sys.server_principals":
                    return R("name sysname, principal_id int, sid varbinary(85), type char(1), type_desc nvarchar(60), is_disabled bit, create_date datetime, modify_date datetime, default_database_name sysname, default_language_name sysname, credential_id int, is_policy_checked bit, is_expiration_checked bit, password_hash varbinary(256)",
                        Logins().Where(l => name == "sys.server_principals" || l.Type == "S").Select(l => new object?[] { l.Name, l.Id, Encoding.Unicode.GetBytes(l.Name).Take(85).ToArray(), l.Type, l.Type == "S" ? "SQL_LOGIN" : l.Type == "G" ? "WINDOWS_GROUP" : "WINDOWS_LOGIN",
                            l.Disabled, l.Created, l.Modified, l.DefaultDb, "us_english", null, l.Type == "S" ? l.Policy : null, l.Type == "S" ? l.Expiration : null, l.Hash }));
                case "sys.configurations":
                    return R("configuration_id int, name nvarchar(35), value int, minimum int, maximum int, value_in_use int, description nvarchar(255), is_dynamic bit, is_advanced bit",
                        Q("SELECT configuration_id, name, value, minimum, maximum, value_in_use, description, is_dynamic, is_advanced FROM spt_configurations ORDER BY configuration_id"));
                case "sys.dm_os_sys_info":
                    {
                        var (mem, ratio, vm) = MachineInfo(); long ticks = Environment.TickCount64;
                        return R("cpu_ticks bigint, ms_ticks bigint, cpu_count int, hyperthread_ratio int, physical_memory_kb bigint, committed_kb int, max_workers_count int, scheduler_count int, sqlserver_start_time datetime, virtual_machine_type int, virtual_machine_type_desc nvarchar(60)",
                            new[] { new object?[] { ticks * 1000, ticks, Environment.ProcessorCount, ratio, mem, (int)(Environment.WorkingSet / 1024), 512, Environment.ProcessorCount, StartTime, vm ? 1 : 0, vm ? "HYPERVISOR" : "NONE" } });
                    }
                case "sysobjects": case "sys.objects": case "sys.tables": case "sys.procedures": case "sys.views":
                    {
                        string? only = name switch { "sys.tables" => "U", "sys.procedures" => "P", "sys.views" => "V", _ => null };
                        return R("name sysname, id int, object_id int, xtype char(2), type char(2), type_desc nvarchar(60), uid smallint, schema_id int, parent_obj int, parent_object_id int, crdate datetime, create_date datetime, modify_date datetime",
                            db.Objects.Values.Where(o => o.Type is "U" or "V" or "P" or "FN" && (only == null || o.Type == only)).OrderBy(o => o.Id).Select(o => new object?[] { o.Name, o.Id, o.Id, o.Type, o.Type,
                                o.Type switch { "U" => "USER_TABLE", "V" => "VIEW", "P" => "SQL_STORED_PROCEDURE", _ => "SQL_SCALAR_FUNCTION" }, (short)1, 1, 0, 0, o.Created, o.Created, o.Created }));
                    }
            }
            return null;
        }
        static object?[] Lock(int spid, int db, int obj, int type, int mode, int status) =>
            new object?[] { "", new byte[16], new byte[16], (short)db, (short)0, obj, (byte)type, (byte)0, (byte)mode, (byte)status, (short)1, (short)0, 0, spid, 0, (short)(type == 2 ? 4 : 1), 0L, Guid.Empty };
        static (long memKb, int ratio, bool vm) MachineInfo()
        {
            long mem = 0; int ratio = 1; bool vm = false;
            try
            {
                var m = Regex.Match(File.ReadAllText("/proc/meminfo"), @"MemTotal:\s+(\d+)"); if (m.Success) mem = long.Parse(m.Groups[1].Value);
                var cpu = File.ReadAllText("/proc/cpuinfo");
                var sib = Regex.Match(cpu, @"siblings\s*:\s*(\d+)"); var cores = Regex.Match(cpu, @"cpu cores\s*:\s*(\d+)");
                if (sib.Success && cores.Success) ratio = Math.Max(1, int.Parse(sib.Groups[1].Value) / Math.Max(1, int.Parse(cores.Groups[1].Value)));
                vm = Regex.IsMatch(cpu, @"\bhypervisor\b") || File.Exists("/sys/hypervisor/type");
            }
            catch (IOException) { }
            return (mem, ratio, vm);
        }

        // ---------------- first start ----------------
        void Bootstrap()
        {
            string named = ServerName.Contains('\\') ? ServiceName : "";
            string tcpKey = MapKey(@"SOFTWARE\Microsoft\MSSQLServer\MSSQLServer\SuperSocketNetLib\Tcp", false);
            if (named != "") tcpKey = $@"SOFTWARE\Microsoft\Microsoft SQL Server\{named}\MSSQLServer\SuperSocketNetLib\Tcp";
            string dom = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().DomainName;
            if (string.IsNullOrEmpty(dom)) dom = "WORKGROUP";
            Run($@"
CREATE TABLE spt_server (property nvarchar(128) NOT NULL PRIMARY KEY, value nvarchar(4000) NULL)
CREATE TABLE spt_databases (dbid int NOT NULL PRIMARY KEY, name nvarchar(128) NOT NULL UNIQUE, crdate datetime NOT NULL DEFAULT GETDATE(), cmptlevel tinyint NOT NULL DEFAULT 110,
  collation_name nvarchar(128) NULL DEFAULT 'SQL_Latin1_General_CP1_CI_AS', recovery_model_desc nvarchar(60) NOT NULL DEFAULT 'FULL', is_read_only bit NOT NULL DEFAULT 0, is_auto_close_on bit NOT NULL DEFAULT 0,
  is_auto_shrink_on bit NOT NULL DEFAULT 0, is_auto_create_stats_on bit NOT NULL DEFAULT 1, is_auto_update_stats_on bit NOT NULL DEFAULT 1, is_trustworthy_on bit NOT NULL DEFAULT 0,
  page_verify_option_desc nvarchar(60) NOT NULL DEFAULT 'CHECKSUM', state_desc nvarchar(60) NOT NULL DEFAULT 'ONLINE')
CREATE TABLE spt_logins (principal_id int IDENTITY(256,1) NOT NULL, name nvarchar(128) NOT NULL PRIMARY KEY, type char(1) NOT NULL, sid varbinary(85) NULL, password_hash varbinary(256) NULL,
  is_disabled bit NOT NULL DEFAULT 0, is_policy_checked bit NOT NULL DEFAULT 0, is_expiration_checked bit NOT NULL DEFAULT 0, must_change bit NOT NULL DEFAULT 0,
  default_database_name nvarchar(128) NOT NULL DEFAULT 'master', create_date datetime NOT NULL DEFAULT GETDATE(), modify_date datetime NOT NULL DEFAULT GETDATE(), password_set_date datetime NULL,
  bad_password_count int NOT NULL DEFAULT 0, bad_password_time datetime NULL, lockout_time datetime NULL)
CREATE TABLE spt_configurations (configuration_id int NOT NULL PRIMARY KEY, name nvarchar(35) NOT NULL UNIQUE, value int NOT NULL, minimum int NOT NULL, maximum int NOT NULL, value_in_use int NOT NULL,
  description nvarchar(255) NOT NULL, is_dynamic bit NOT NULL, is_advanced bit NOT NULL)
CREATE TABLE spt_registry (rootkey nvarchar(64) NOT NULL, [key] nvarchar(400) NOT NULL, value_name nvarchar(128) NOT NULL, value nvarchar(4000) NULL, PRIMARY KEY (rootkey, [key], value_name))
CREATE TABLE spt_traceflags (TraceFlag int NOT NULL PRIMARY KEY)
INSERT INTO spt_server VALUES ('ProductVersion', '11.0.7001.0'), ('ProductLevel', 'SP4'), ('Edition', 'Developer Edition (64-bit)'), ('EngineEdition', '3'),
  ('Collation', 'SQL_Latin1_General_CP1_CI_AS'), ('IsClustered', '0'), ('IsIntegratedSecurityOnly', '0'), ('IsFullTextInstalled', '0'), ('IsSingleUser', '0'), ('LicenseType', 'DISABLED'),
  ('IntegratedLogin', 'NT AUTHORITY\SYSTEM'), ('LockoutThreshold', '3'), ('LockoutMinutes', '30'), ('MaxPasswordAgeDays', '42')
INSERT INTO spt_databases (dbid, name, recovery_model_desc) VALUES (1, 'master', 'SIMPLE'), (2, 'tempdb', 'SIMPLE'), (3, 'model', 'FULL'), (4, 'msdb', 'SIMPLE')
INSERT INTO spt_logins (name, type, is_disabled) VALUES ('sa', 'S', 1), ('NT AUTHORITY\SYSTEM', 'U', 0), ('NT SERVICE\SQLSERVERAGENT', 'U', 0)
INSERT INTO spt_configurations VALUES
  (518, 'show advanced options', 0, 0, 1, 0, 'show advanced options', 1, 0), (16390, 'xp_cmdshell', 0, 0, 1, 0, 'Enable or disable command shell', 1, 1),
  (1543, 'min server memory (MB)', 0, 0, 2147483647, 0, 'Minimum size of server memory (MB)', 1, 1), (1544, 'max server memory (MB)', 2147483647, 128, 2147483647, 2147483647, 'Maximum size of server memory (MB)', 1, 1),
  (1539, 'max degree of parallelism', 0, 0, 32767, 0, 'maximum degree of parallelism', 1, 1), (16387, 'Agent XPs', 1, 0, 1, 1, 'Enable or disable Agent XPs', 1, 1)
INSERT INTO spt_registry VALUES ('HKEY_LOCAL_MACHINE', '{tcpKey}', 'TcpPort', '{Port}'),
  ('HKEY_LOCAL_MACHINE', 'SYSTEM\ControlSet001\Services\Tcpip\Parameters', 'Domain', '{dom.Replace("'", "''")}'),
  ('HKEY_LOCAL_MACHINE', '{MapKey(@"SYSTEM\CurrentControlSet\Services\MSSQLSERVER", true)}', 'ObjectName', 'NT Service\{(named == "" ? "MSSQLSERVER" : "MSSQL$" + named)}'),
  ('HKEY_LOCAL_MACHINE', '{MapKey(@"SYSTEM\CurrentControlSet\Services\SQLSERVERAGENT", true)}', 'ObjectName', 'NT Service\{(named == "" ? "SQLSERVERAGENT" : "SQLAgent$" + named)}')", "master");
        }
        const string MsdbDdl = @"
CREATE TABLE sysjobs (job_id uniqueidentifier NOT NULL PRIMARY KEY DEFAULT NEWID(), originating_server_id int NOT NULL DEFAULT 0, name sysname NOT NULL UNIQUE, enabled tinyint NOT NULL DEFAULT 1,
  description nvarchar(512) NULL, start_step_id int NOT NULL DEFAULT 1, category_id int NOT NULL DEFAULT 0, owner_sid varbinary(85) NULL, notify_level_eventlog int NOT NULL DEFAULT 2,
  date_created datetime NOT NULL DEFAULT GETDATE(), date_modified datetime NOT NULL DEFAULT GETDATE(), version_number int NOT NULL DEFAULT 1)
CREATE TABLE sysjobsteps (job_id uniqueidentifier NOT NULL, step_id int NOT NULL, step_name sysname NOT NULL, subsystem nvarchar(40) NOT NULL DEFAULT 'TSQL', command nvarchar(max) NULL,
  database_name sysname NULL DEFAULT 'master', on_success_action tinyint NOT NULL DEFAULT 1, on_success_step_id int NOT NULL DEFAULT 0, on_fail_action tinyint NOT NULL DEFAULT 2, on_fail_step_id int NOT NULL DEFAULT 0,
  retry_attempts int NOT NULL DEFAULT 0, last_run_outcome int NOT NULL DEFAULT 0, last_run_duration int NOT NULL DEFAULT 0, last_run_date int NOT NULL DEFAULT 0, last_run_time int NOT NULL DEFAULT 0,
  PRIMARY KEY (job_id, step_id))
CREATE TABLE sysjobservers (job_id uniqueidentifier NOT NULL PRIMARY KEY, server_id int NOT NULL DEFAULT 0, last_run_outcome tinyint NOT NULL DEFAULT 5, last_outcome_message nvarchar(4000) NULL,
  last_run_date int NOT NULL DEFAULT 0, last_run_time int NOT NULL DEFAULT 0, last_run_duration int NOT NULL DEFAULT 0)
CREATE TABLE sysjobhistory (instance_id int IDENTITY(1,1) NOT NULL PRIMARY KEY, job_id uniqueidentifier NOT NULL, step_id int NOT NULL, step_name sysname NOT NULL, sql_message_id int NOT NULL DEFAULT 0,
  sql_severity int NOT NULL DEFAULT 0, message nvarchar(4000) NULL, run_status int NOT NULL, run_date int NOT NULL, run_time int NOT NULL, run_duration int NOT NULL,
  operator_id_emailed int NOT NULL DEFAULT 0, operator_id_netsent int NOT NULL DEFAULT 0, operator_id_paged int NOT NULL DEFAULT 0, retries_attempted int NOT NULL DEFAULT 0, server sysname NOT NULL DEFAULT @@SERVERNAME)
CREATE TABLE backupset (backup_set_id int IDENTITY(1,1) NOT NULL PRIMARY KEY, media_set_id int NOT NULL DEFAULT 1, name nvarchar(128) NULL, user_name nvarchar(128) NULL,
  backup_start_date datetime NULL, backup_finish_date datetime NULL, type char(1) NULL, backup_size numeric(20,0) NULL, database_name nvarchar(128) NULL, server_name nvarchar(128) NULL DEFAULT @@SERVERNAME,
  machine_name nvarchar(128) NULL, recovery_model nvarchar(60) NULL, is_copy_only bit NOT NULL DEFAULT 0)";
    }
}
