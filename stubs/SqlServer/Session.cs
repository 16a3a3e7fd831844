// SQL Server stand-in (stubs/SqlServer): one client connection's session on its own PostgreSQL connection.
// Runs a batch statement by statement (IF/ELSE, BEGIN/END, TRY/CATCH, SET options, USE, transactions,
// EXEC sp_executesql, CREATE/DROP DATABASE, DDL, and everything else translated to PostgreSQL), writes each
// result set and DONE token with its row count, keeps SQL Server's statement-level rollback inside a
// transaction (a savepoint per statement) and turns PostgreSQL errors into SQL Server error numbers.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    sealed class TdsError : Exception
    {
        public readonly int Number;
        public readonly byte Severity;
        public TdsError(int number, string message, byte severity = 16) : base(message) { Number = number; Severity = severity; }
    }

    enum PType { Null, Int, BigInt, SmallInt, TinyInt, Bit, Decimal, Float, Real, String, DateTime, Date, Time, DateTimeOffset, Guid, Binary }

    /// <summary>A parameter as the client sent it (RPC) or as a literal in EXEC sp_executesql.</summary>
    sealed class Param
    {
        public string Name;
        public PType Type;
        public object Value;   // null for NULL
    }

    sealed class Session : IDisposable
    {
        readonly Config _cfg;
        readonly int _spid;
        NpgsqlConnection _pg;
        public string Database { get; private set; }
        public string LoginDatabase { get; private set; }

        // transaction state (@@TRANCOUNT and the TDS transaction descriptor)
        public int TranCount { get; private set; }
        public long TranId { get; private set; }
        static long _nextTranId = 1;
        bool _savepointOpen;
        string _isolation = "READ COMMITTED";

        bool _nocount, _fmtOnly, _pgSettingsChanged;
        long _rowcount;

        // current request
        TokenWriter _w;
        bool _inProc;
        Dictionary<string, Param> _params;
        List<Param> _bound = new List<Param>();
        public int LastDonePos = -1;

        readonly object _cmdLock = new object();
        NpgsqlCommand _current;

        static readonly ConcurrentDictionary<string, bool> Installed = new ConcurrentDictionary<string, bool>();
        static readonly object InstallLock = new object();
        static readonly string HelperScript = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Helpers.sql")).ReadToEnd();

        public Session(Config cfg, int spid) { _cfg = cfg; _spid = spid; }

        public static string PgDatabase(string db) =>
            string.IsNullOrEmpty(db) || db.Equals("master", StringComparison.OrdinalIgnoreCase) ? "postgres" : db.ToLowerInvariant();

        /// <summary>Opens the PostgreSQL database named at login (4060 when there is none).</summary>
        public void Open(string db)
        {
            if (string.IsNullOrEmpty(db)) db = "master";
            var c = Connect(db);
            _pg?.Dispose();
            _pg = c;
            Database = db;
            if (LoginDatabase == null) LoginDatabase = db;
        }

        NpgsqlConnection Connect(string db)
        {
            string pgDb = PgDatabase(db);
            var c = new NpgsqlConnection(_cfg.PgConnectionString(pgDb));
            try { c.Open(); }
            catch (PostgresException e) when (e.SqlState == "3D000")
            {
                c.Dispose();
                throw new TdsError(4060, $"Cannot open database \"{db}\" requested by the login. The login failed.");
            }
            EnsureHelpers(c, pgDb);
            return c;
        }

        static readonly string HelperHash = Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(HelperScript)));

        /// <summary>Installs Helpers.sql into the database unless this version of it is there already.</summary>
        static void EnsureHelpers(NpgsqlConnection c, string pgDb)
        {
            if (Installed.ContainsKey(pgDb)) return;
            lock (InstallLock)
            {
                if (Installed.ContainsKey(pgDb)) return;
                Exec(c, "SELECT pg_advisory_lock(7421033)");
                try
                {
                    using (var cmd = new NpgsqlCommand("SELECT obj_description(oid, 'pg_namespace') FROM pg_namespace WHERE nspname = 'tds_information_schema'", c))
                        if (cmd.ExecuteScalar() as string != HelperHash)
                        {
                            Console.WriteLine($"installing helpers into database {pgDb}");
                            try { Exec(c, "BEGIN; " + HelperScript + $"; COMMENT ON SCHEMA tds_information_schema IS '{HelperHash}'; COMMIT;"); }
                            catch { Exec(c, "ROLLBACK"); throw; }
                            c.ReloadTypes();   // citext and the views' types are new to Npgsql
                        }
                }
                finally { Exec(c, "SELECT pg_advisory_unlock(7421033)"); }
                Installed[pgDb] = true;
            }
        }

        static void Exec(NpgsqlConnection c, string sql)
        {
            using (var cmd = new NpgsqlCommand(sql, c)) cmd.ExecuteNonQuery();
        }
        void Pg(string sql) => Exec(_pg, sql);

        public void Cancel()
        {
            lock (_cmdLock)
                try { _current?.Cancel(); } catch (Exception e) { Console.WriteLine("cancel: " + e.Message); }
        }

        public void Dispose()
        {
            try { _pg?.Dispose(); } catch { }
        }

        /// <summary>RESETCONNECTION: a pooled connection is handed to a new user.</summary>
        public void Reset(bool keepTransaction, TokenWriter w)
        {
            if (!keepTransaction && TranCount > 0) { Pg("ROLLBACK"); TranCount = 0; TranId = 0; _savepointOpen = false; }
            _nocount = _fmtOnly = false;
            _isolation = "READ COMMITTED";
            if (_pgSettingsChanged) { Pg("RESET ALL"); _pgSettingsChanged = false; }
            if (Database != LoginDatabase && TranCount == 0)
            {
                string old = Database;
                Open(LoginDatabase);
                w.EnvChange(1, Database, old);
            }
        }

        // ---------------------------------------------------------------- batches

        /// <summary>Runs a batch; writes its tokens. On error writes the ERROR token and returns false
        /// (the caller ends the response with a DONE carrying the error bit).</summary>
        public bool RunBatch(string text, Dictionary<string, Param> ps, TokenWriter w, bool inProc)
        {
            _w = w; _inProc = inProc; _params = ps; LastDonePos = -1;
            try
            {
                // SQL Server ends only the failing statement for many errors, such as the 547 and
                // 2627 constraint violations, and runs the rest of the batch. Here any TdsError
                // that no TRY block catches stops the whole batch.
                foreach (var s in BatchParser.Parse(text)) Exec(s);
                return true;
            }
            catch (TdsError e)
            {
                WriteError(e);
                return false;
            }
            finally { _w = null; }
        }

        public void WriteError(TdsError e)
        {
            _w.Message(true, e.Number, 1, e.Severity, e.Message, _cfg.ServerName, 1);
        }

        void Exec(Stmt s)
        {
            switch (s)
            {
                case SimpleStmt ss: if (ss.Toks.Count > 0) ExecSimple(ss.Toks); break;
                case IfStmt f:
                    if (Condition(f.Cond)) Exec(f.Then);
                    else if (f.Else != null) Exec(f.Else);
                    break;
                case BlockStmt b: foreach (var x in b.Body) Exec(x); break;
                case TryStmt t:
                    try { Exec(t.Try); }
                    catch (TdsError e) { Console.WriteLine($"[{_spid}] caught in TRY: {e.Number} {e.Message}"); Exec(t.Catch); }
                    break;
            }
        }

        bool Condition(List<Tok> cond)
        {
            var sql = "SELECT CASE WHEN " + Translate(cond) + " THEN 1 ELSE 0 END";
            var r = RunPg(sql, "SELECT", false);
            return r != null && r.Count > 0 && Convert.ToInt32(r[0][0]) == 1;
        }

        string Translate(List<Tok> toks)
        {
            _bound = new List<Param>();
            return Rewriter.Translate(toks, Var);
        }

        /// <summary>@parameter -> $n (bound for this statement); @@functions -> their values.</summary>
        string Var(string name)
        {
            if (name.StartsWith("@@"))
            {
                switch (name.ToUpperInvariant())
                {
                    case "@@IDENTITY": return "scope_identity()";
                    // In SQL Server, SET, USE, BEGIN TRANSACTION and COMMIT set @@ROWCOUNT to 0.
                    // Here only RunPg writes _rowcount, so those statements leave the previous
                    // count in place. IF conditions and PRINT also go through RunPg and change the
                    // count.
                    case "@@ROWCOUNT": return _rowcount.ToString(CultureInfo.InvariantCulture);
                    case "@@TRANCOUNT": return TranCount.ToString(CultureInfo.InvariantCulture);
                    case "@@VERSION": return "'Microsoft SQL Server 2019 - 15.0.2000 (stand-in on PostgreSQL)'";
                    case "@@SPID": return _spid.ToString(CultureInfo.InvariantCulture);
                    // @@ERROR is always 0 here. SQL Server gives the error number of the previous
                    // statement, or 0 when it succeeded.
                    case "@@ERROR": return "0";
                    case "@@SERVERNAME": return "'" + _cfg.ServerName.Replace("'", "''") + "'";
                    // @@LANGUAGE and @@DATEFIRST are fixed values. SET LANGUAGE and SET DATEFIRST
                    // fall to the ignored branch of Set, so they never change what these report.
                    // In SQL Server both follow those SET options.
                    case "@@LANGUAGE": return "'us_english'";
                    case "@@DATEFIRST": return "7";
                    case "@@MAX_PRECISION": return "38";
                }
            }
            else if (_params != null && _params.TryGetValue(name, out var p))
            {
                // Strings and bits are written in as untyped literals, one per use: PostgreSQL then takes their type
                // from where each is used (a date or number column, a boolean), as SQL Server converts them implicitly.
                if (p.Type == PType.String || p.Type == PType.Bit || p.Type == PType.Null)
                {
                    if (p.Value == null) return "NULL";
                    if (p.Type == PType.Bit) return Convert.ToBoolean(p.Value) ? "'1'" : "'0'";
                    return "'" + ((string)p.Value).Replace("\0", "").Replace("'", "''") + "'";
                }
                int k = _bound.IndexOf(p);
                if (k < 0) { _bound.Add(p); k = _bound.Count - 1; }
                return "$" + (k + 1).ToString(CultureInfo.InvariantCulture);
            }
            throw new TdsError(137, $"Must declare the scalar variable \"{name}\".", 15);
        }

        void Done(int status, int curCmd, long count)
        {
            LastDonePos = (int)_w.Length;
            _w.Done((byte)(_inProc ? 0xFF : 0xFD), status | TokenWriter.DoneMore, curCmd, count);
        }
        void DoneNoCount() => Done(0, 0, 0);

        void ExecSimple(List<Tok> t)
        {
            string w0 = t[0].Kind == TK.Word ? t[0].Up : "";
            string w1 = t.Count > 1 && t[1].Kind == TK.Word ? t[1].Up : "";
            switch (w0)
            {
                case "SET": Set(t); DoneNoCount(); return;
                case "USE": Use(t[1].Text); DoneNoCount(); return;
                case "BEGIN":
                    { var d = BeginTran(0); if (d != null) _w.EnvChangeBytes(8, d, null); DoneNoCount(); return; }
                case "COMMIT":
                    { var d = CommitTran(); if (d != null) _w.EnvChangeBytes(9, null, d); DoneNoCount(); return; }
                case "ROLLBACK":
                    {
                        // Any name after ROLLBACK is taken as a savepoint. SQL Server rolls back
                        // the whole transaction when the name is that of the outermost BEGIN
                        // TRANSACTION, and that case fails here with 6401.
                        var name = t.Skip(1).FirstOrDefault(x => x.IsName && !x.IsAny("TRAN", "TRANSACTION", "WORK"));
                        if (name != null) { RollbackTo(name.Text); DoneNoCount(); return; }
                        var d = RollbackTran(); if (d != null) _w.EnvChangeBytes(10, null, d); DoneNoCount(); return;
                    }
                case "SAVE":
                    SaveTran(t.Last().Text); DoneNoCount(); return;
                case "EXEC":
                case "EXECUTE":
                    ExecProc(t); return;
                case "PRINT":
                    {
                        var r = RunPg("SELECT CAST((" + Translate(t.Skip(1).ToList()) + ") AS text)", "SELECT", false);
                        _w.Message(false, 0, 1, 0, r?[0][0] as string ?? "", _cfg.ServerName, 1);
                        DoneNoCount();
                        return;
                    }
                case "RAISERROR":
                    {
                        // The message is sent as written: %d and %s placeholders are not filled
                        // from the later arguments. A numeric message id is read as the severity,
                        // since the first number found is taken. The state is always sent as 1.
                        var msg = t.FirstOrDefault(x => x.Kind == TK.Str)?.Text ?? "";
                        var nums = t.Where(x => x.Kind == TK.Num).Select(x => int.Parse(x.Text, CultureInfo.InvariantCulture)).ToList();
                        int sev = nums.Count > 0 ? nums[0] : 16;
                        if (sev >= 11) throw new TdsError(50000, msg, (byte)Math.Min(sev, 25));
                        _w.Message(false, 50000, 1, (byte)sev, msg, _cfg.ServerName, 1);
                        DoneNoCount();
                        return;
                    }
                // RETURN only writes a DONE token, so the statements after it in the batch still
                // run. In SQL Server, RETURN leaves the batch or procedure at once.
                case "RETURN":
                    DoneNoCount(); return;
                case "WAITFOR":   // WAITFOR DELAY 'hh:mm:ss'
                    {
                        // WAITFOR TIME is handled as if it were WAITFOR DELAY with the same
                        // string. A string that does not parse waits zero seconds, where SQL
                        // Server raises a syntax error.
                        var delay = t.FirstOrDefault(x => x.Kind == TK.Str)?.Text ?? "0";
                        if (!TimeSpan.TryParse(delay, CultureInfo.InvariantCulture, out var span)) span = TimeSpan.Zero;
                        RunPg("SELECT pg_sleep(" + span.TotalSeconds.ToString(CultureInfo.InvariantCulture) + ")", "SELECT", false);
                        DoneNoCount();
                        return;
                    }
                case "DECLARE": case "WHILE": case "MERGE": case "GRANT": case "REVOKE": case "DENY": case "THROW":
                    throw new TdsError(50000, $"{w0} is not supported by the SQL Server stand-in.");
                case "CREATE" when w1 == "DATABASE":
                    {
                        if (TranCount > 0) throw new TdsError(226, "CREATE DATABASE statement not allowed within multi-statement transaction.");
                        RunPg($"CREATE DATABASE \"{PgDatabase(t[2].Text).Replace("\"", "\"\"")}\"", "CREATE", false);
                        DoneNoCount();
                        return;
                    }
                case "DROP" when w1 == "DATABASE":
                    {
                        bool ifExists = t.Count > 3 && t[2].Is("IF");
                        string name = PgDatabase(t[ifExists ? 4 : 2].Text);
                        // WITH (FORCE) closes other sessions connected to the database and drops
                        // it anyway. SQL Server refuses to drop a database that is in use (error
                        // 3702).
                        RunPg($"DROP DATABASE {(ifExists ? "IF EXISTS " : "")}\"{name.Replace("\"", "\"\"")}\" WITH (FORCE)", "DROP", false);
                        Installed.TryRemove(name, out _);
                        NpgsqlConnection.ClearAllPools();
                        DoneNoCount();
                        return;
                    }
                case "CREATE" when w1 == "PROCEDURE" || w1 == "PROC" || w1 == "FUNCTION" || w1 == "TRIGGER":
                    throw new TdsError(50000, $"CREATE {w1} is not supported by the SQL Server stand-in.");
            }
            if (w0 == "TRUNCATE")
            {
                RunPg(Translate(t) + " RESTART IDENTITY", "TRUNCATE", false);
                DoneNoCount();
                return;
            }
            _bound = new List<Param>();
            var ddl = Ddl.Translate(t, Var);
            if (ddl != null)
            {
                if (!_fmtOnly) foreach (var sql in ddl) RunPg(sql, w0, false);
                DoneNoCount();
                return;
            }
            var text = Translate(t);
            if (_fmtOnly && w0 != "SELECT") { DoneNoCount(); return; }
            RunPg(text, w0, true);
        }

        // ---------------------------------------------------------------- SET, USE, EXEC

        void Set(List<Tok> t)
        {
            if (t.Count < 2) throw new TdsError(102, "Incorrect syntax near 'SET'.");
            if (t[1].Kind == TK.Var) throw new TdsError(50000, "SET @variable is not supported by the SQL Server stand-in.");
            bool on = t.Last().Is("ON");
            switch (t[1].Up)
            {
                case "NOCOUNT": _nocount = on; break;
                case "FMTONLY": _fmtOnly = on; break;
                case "IDENTITY_INSERT":
                    {
                        var table = Translate(t.GetRange(2, t.Count - 3));
                        if (!on) RunPg($"SELECT tds_reseed('{table.Replace("'", "''")}'::regclass)", "SELECT", false);
                        break;
                    }
                case "TRANSACTION":
                    // The level is only stored. It takes effect at the next BEGIN TRANSACTION, so
                    // it does not affect autocommit statements or a transaction already open. In
                    // SQL Server it applies to the session at once. READ UNCOMMITTED gives no
                    // dirty reads here.
                    _isolation = string.Join(" ", t.Skip(4).Select(x => x.Up));
                    if (_isolation == "READ UNCOMMITTED") _isolation = "READ COMMITTED";
                    if (_isolation == "SNAPSHOT") _isolation = "REPEATABLE READ";
                    break;
                case "DATEFORMAT":
                    {
                        string f = t[2].Text.ToUpperInvariant();
                        // DATEFORMAT ydm, myd and dym are ignored without an error, and the
                        // DateStyle stays as it was. SQL Server accepts all six orders.
                        if (f == "DMY" || f == "MDY" || f == "YMD") { Pg($"SET DateStyle = 'ISO, {f}'"); _pgSettingsChanged = true; }
                        break;
                    }
                // XACT_ABORT ON has no effect. An error inside a transaction rolls back only that
                // statement's savepoint, where SQL Server would roll back the whole transaction.
                default: break;   // ANSI_NULLS, QUOTED_IDENTIFIER, ARITHABORT, LANGUAGE, TEXTSIZE, XACT_ABORT, ...: nothing to do
            }
        }

        void Use(string db)
        {
            if (TranCount > 0) throw new TdsError(50000, "USE is not allowed inside a transaction by the SQL Server stand-in.");
            string old = Database;
            Open(db);
            _w.EnvChange(1, Database, old);
            _w.Message(false, 5701, 2, 0, $"Changed database context to '{Database}'.", _cfg.ServerName, 1);
        }

        /// <summary>EXEC [dbo.]sp_executesql [@statement =] N'...' [, N'@p int', @p = value ...]; EXEC ('...').</summary>
        void ExecProc(List<Tok> t)
        {
            int j = 1;
            if (j < t.Count && t[j].Kind == TK.Var && j + 1 < t.Count && t[j + 1].IsOp("=")) j += 2;   // @ret =
            if (j < t.Count && t[j].IsOp("("))
            {
                RunNested(string.Concat(t.Skip(j).Where(x => x.Kind == TK.Str).Select(x => x.Text)), new Dictionary<string, Param>());
                return;
            }
            var nameParts = new List<string>();
            while (j < t.Count && (t[j].IsName || t[j].IsOp(".")))
            {
                if (t[j].IsName) nameParts.Add(t[j].Text);
                j++;
            }
            string proc = nameParts.LastOrDefault() ?? "";
            // Only sp_executesql and EXEC('...') run. Any other procedure name gives 2812, even
            // when a function of that name exists in the database.
            if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                throw new TdsError(2812, $"Could not find stored procedure '{proc}'.");
            var args = new List<(string name, Param value)>();
            foreach (var (a, b) in Rewriter.Split(t, j, t.Count))
            {
                var item = t.GetRange(a, b - a).Where(x => !x.IsAny("OUTPUT", "OUT")).ToList();
                if (item.Count == 0) continue;
                string name = null;
                if (item.Count >= 3 && item[0].Kind == TK.Var && item[1].IsOp("=")) { name = item[0].Text; item = item.Skip(2).ToList(); }
                args.Add((name, Literal(item)));
            }
            if (args.Count == 0 || !(args[0].value.Value is string stmt))
                throw new TdsError(214, "Procedure expects parameter '@statement' of type 'ntext/nchar/nvarchar'.");
            var ps = new Dictionary<string, Param>(StringComparer.OrdinalIgnoreCase);
            // The parameter definition string (the second argument) is never read: each value's
            // type comes from its literal. Values passed without a @name are dropped, where SQL
            // Server assigns them by position. OUTPUT parameters send no values back.
            foreach (var (name, value) in args.Skip(2))
                if (name != null) ps[name] = new Param { Name = name, Type = value.Type, Value = value.Value };
            RunNested(stmt, ps);
        }

        Param Literal(List<Tok> item)
        {
            if (item.Count == 1 && item[0].Kind == TK.Str) return new Param { Type = PType.String, Value = item[0].Text };
            if (item.Count == 1 && item[0].Kind == TK.Var && _params != null && _params.TryGetValue(item[0].Text, out var p)) return p;
            if (item.Count == 1 && item[0].Is("NULL")) return new Param { Type = PType.Null };
            string num = string.Concat(item.Select(x => x.Text));
            if (long.TryParse(num, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var l))
                return l >= int.MinValue && l <= int.MaxValue ? new Param { Type = PType.Int, Value = (int)l } : new Param { Type = PType.BigInt, Value = l };
            if (decimal.TryParse(num, NumberStyles.Float, CultureInfo.InvariantCulture, out var d)) return new Param { Type = PType.Decimal, Value = d };
            throw new TdsError(102, $"Incorrect syntax near '{num}'.");
        }

        void RunNested(string text, Dictionary<string, Param> ps)
        {
            var saved = _params;
            _params = ps;
            try { foreach (var s in BatchParser.Parse(text)) Exec(s); }
            finally { _params = saved; }
        }

        // ---------------------------------------------------------------- transactions

        byte[] Descriptor() => BitConverter.GetBytes(TranId);

        /// <summary>Begins a transaction; returns the new descriptor (null when only nesting deeper).</summary>
        public byte[] BeginTran(int isolation)
        {
            if (TranCount > 0) { TranCount++; return null; }
            switch (isolation)
            {
                case 3: _isolation = "REPEATABLE READ"; break;
                case 4: _isolation = "SERIALIZABLE"; break;
                case 5: _isolation = "REPEATABLE READ"; break;       // SNAPSHOT
                case 1: case 2: _isolation = "READ COMMITTED"; break;
            }
            Pg("BEGIN ISOLATION LEVEL " + _isolation);
            TranCount = 1;
            _savepointOpen = false;
            TranId = System.Threading.Interlocked.Increment(ref _nextTranId);
            return Descriptor();
        }

        /// <summary>Commits; returns the old descriptor when the transaction really ended.</summary>
        public byte[] CommitTran()
        {
            if (TranCount == 0) throw new TdsError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            if (--TranCount > 0) return null;
            var d = Descriptor();
            TranId = 0;
            _savepointOpen = false;
            try { Pg("COMMIT"); }
            catch (PostgresException e) { throw Map(e, "COMMIT", "COMMIT"); }
            return d;
        }

        public byte[] RollbackTran()
        {
            if (TranCount == 0) throw new TdsError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            var d = Descriptor();
            TranCount = 0; TranId = 0; _savepointOpen = false;
            Pg("ROLLBACK");
            return d;
        }

        static string SavepointName(string name) => "\"sp_" + name.ToLowerInvariant().Replace("\"", "") + "\"";

        public void SaveTran(string name)
        {
            if (TranCount == 0) throw new TdsError(628, "Cannot issue SAVE TRANSACTION when there is no active transaction.");
            Pg("SAVEPOINT " + SavepointName(name));
        }

        public void RollbackTo(string name)
        {
            if (TranCount == 0) throw new TdsError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            try { Pg("ROLLBACK TO SAVEPOINT " + SavepointName(name)); }
            catch (PostgresException) { throw new TdsError(6401, $"Cannot roll back {name}. No transaction or savepoint of that name was found."); }
        }

        // ---------------------------------------------------------------- running on PostgreSQL

        static int CurCmd(string verb)
        {
            switch (verb)
            {
                case "SELECT": return 0xC1;
                case "INSERT": return 0xC3;
                case "DELETE": return 0xC4;
                case "UPDATE": return 0xC5;
                default: return 0;
            }
        }

        /// <summary>Runs one PostgreSQL statement with the parameters bound by Translate. emit: write its result
        /// set and DONE token. Returns the rows of a result set (or null).</summary>
        List<object[]> RunPg(string sql, string verb, bool emit)
        {
            if (_cfg.LogSql) Console.WriteLine($"[{_spid}] {sql}");
            if (TranCount > 0)
            {
                Pg(_savepointOpen ? "RELEASE SAVEPOINT tds_stmt; SAVEPOINT tds_stmt" : "SAVEPOINT tds_stmt");
                _savepointOpen = true;
            }
            var cmd = new NpgsqlCommand(sql, _pg);
            foreach (var p in _bound) cmd.Parameters.Add(ToNpgsql(p));
            _bound = new List<Param>();
            lock (_cmdLock) _current = cmd;
            try
            {
                using (var r = cmd.ExecuteReader())
                {
                    if (r.FieldCount > 0)
                    {
                        var cols = Results.Describe(r, out var pgTypes);
                        var rows = new List<object[]>();
                        while (r.Read()) rows.Add(Results.ReadRow(r, cols, pgTypes));
                        Results.Settle(cols, rows);
                        _rowcount = rows.Count;
                        if (emit)
                        {
                            _w.ColMetadata(cols);
                            if (!_fmtOnly) foreach (var row in rows) _w.Row(cols, row);
                            Done(_nocount ? 0 : TokenWriter.DoneCount, 0xC1, rows.Count);
                        }
                        return rows;
                    }
                    r.Close();
                    long n = r.RecordsAffected;
                    _rowcount = Math.Max(n, 0);
                    if (emit) Done(n >= 0 && !_nocount ? TokenWriter.DoneCount : 0, CurCmd(verb), Math.Max(n, 0));
                    return null;
                }
            }
            catch (PostgresException e)
            {
                if (TranCount > 0) Pg("ROLLBACK TO SAVEPOINT tds_stmt");
                throw Map(e, sql, verb);
            }
            catch (OperationCanceledException)
            {
                if (TranCount > 0) Pg("ROLLBACK TO SAVEPOINT tds_stmt");
                throw new TdsError(3617, "The query was canceled.");
            }
            catch (NpgsqlException e)
            {
                Console.WriteLine($"[{_spid}] PostgreSQL connection error: {e.Message}");
                throw new TdsError(50000, "PostgreSQL: " + e.Message, 20);
            }
            finally
            {
                lock (_cmdLock) _current = null;
                cmd.Dispose();
            }
        }

        static NpgsqlParameter ToNpgsql(Param p)
        {
            object v = p.Value ?? DBNull.Value;
            var np = new NpgsqlParameter();
            switch (p.Type)
            {
                case PType.Int: np.NpgsqlDbType = NpgsqlDbType.Integer; break;
                case PType.BigInt: np.NpgsqlDbType = NpgsqlDbType.Bigint; break;
                case PType.SmallInt: np.NpgsqlDbType = NpgsqlDbType.Smallint; break;
                case PType.TinyInt: np.NpgsqlDbType = NpgsqlDbType.Smallint; if (p.Value != null) v = Convert.ToInt16(p.Value); break;
                case PType.Decimal: np.NpgsqlDbType = NpgsqlDbType.Numeric; break;
                case PType.Float: np.NpgsqlDbType = NpgsqlDbType.Double; break;
                case PType.Real: np.NpgsqlDbType = NpgsqlDbType.Real; break;
                case PType.Bit: np.NpgsqlDbType = NpgsqlDbType.Unknown; if (p.Value != null) v = Convert.ToBoolean(p.Value) ? "1" : "0"; break;
                case PType.String: np.NpgsqlDbType = NpgsqlDbType.Unknown; break;
                case PType.Null: np.NpgsqlDbType = NpgsqlDbType.Unknown; break;
                case PType.DateTime: np.NpgsqlDbType = NpgsqlDbType.Timestamp; break;
                case PType.Date: np.NpgsqlDbType = NpgsqlDbType.Date; break;
                case PType.Time: np.NpgsqlDbType = NpgsqlDbType.Time; break;
                case PType.DateTimeOffset:
                    np.NpgsqlDbType = NpgsqlDbType.TimestampTz;
                    if (p.Value is DateTimeOffset dto) v = dto.UtcDateTime;
                    break;
                case PType.Guid: np.NpgsqlDbType = NpgsqlDbType.Uuid; break;
                case PType.Binary: np.NpgsqlDbType = NpgsqlDbType.Bytea; break;
            }
            np.Value = v;
            return np;
        }

        /// <summary>PostgreSQL error -> SQL Server error number and message.</summary>
        TdsError Map(PostgresException e, string sql, string verb)
        {
            Console.WriteLine($"[{_spid}] error {e.SqlState}: {e.MessageText}\n    in: {sql}");
            string table = e.TableName ?? "";
            switch (e.SqlState)
            {
                case "23503":
                    {
                        bool parent = e.MessageText.StartsWith("update or delete", StringComparison.Ordinal);
                        return new TdsError(547, $"The {verb} statement conflicted with the {(parent ? "REFERENCE" : "FOREIGN KEY")} constraint \"{e.ConstraintName}\". " +
                            $"The conflict occurred in database \"{Database}\", table \"dbo.{table}\". ({e.Detail})");
                    }
                case "23505":
                    {
                        var m = Regex.Match(e.Detail ?? "", @"=\((.*)\) already exists");
                        bool pk = (e.ConstraintName ?? "").StartsWith("pk", StringComparison.OrdinalIgnoreCase) || (e.ConstraintName ?? "").EndsWith("_pkey", StringComparison.Ordinal);
                        return new TdsError(2627, $"Violation of {(pk ? "PRIMARY KEY" : "UNIQUE KEY")} constraint '{e.ConstraintName}'. " +
                            $"Cannot insert duplicate key in object 'dbo.{table}'. The duplicate key value is ({(m.Success ? m.Groups[1].Value : "")}).");
                    }
                case "42P01":
                    {
                        var m = Regex.Match(e.MessageText, "relation \"(.*)\" does not exist");
                        return new TdsError(208, $"Invalid object name '{(m.Success ? m.Groups[1].Value : table)}'.");
                    }
                case "3D000": return new TdsError(4060, $"Cannot open database requested by the login. The login failed. ({e.MessageText})");
                case "23502": return new TdsError(515, $"Cannot insert the value NULL into column '{e.ColumnName}', table '{Database}.dbo.{table}'; column does not allow nulls. {verb} fails.");
                case "42703": return new TdsError(207, "Invalid column name: " + e.MessageText);
                case "42P07": return new TdsError(2714, "There is already an object with that name in the database: " + e.MessageText);
                case "42P04": return new TdsError(1801, "Database already exists: " + e.MessageText);
                case "22001": return new TdsError(8152, "String or binary data would be truncated. (" + e.MessageText + ")");
                case "22012": return new TdsError(8134, "Divide by zero error encountered.");
                case "57014": return new TdsError(3617, "The query was canceled.", 16);
                case "40P01": return new TdsError(1205, "Transaction was deadlocked and has been chosen as the deadlock victim. Rerun the transaction.", 13);
                // Any SQLSTATE not listed becomes error 50000 with the PostgreSQL text. Several of
                // the mapped messages also differ in wording from SQL Server's own.
                default: return new TdsError(50000, $"{e.MessageText} (PostgreSQL {e.SqlState})");
            }
        }
    }

    /// <summary>PostgreSQL result columns -> TDS columns and values.</summary>
    static class Results
    {
        public static List<Column> Describe(NpgsqlDataReader r, out string[] pgTypes)
        {
            var cols = new List<Column>();
            pgTypes = new string[r.FieldCount];
            for (int i = 0; i < r.FieldCount; i++)
            {
                string t = r.GetPostgresType(i).InternalName;
                pgTypes[i] = t;
                var m = Regex.Match(r.GetDataTypeName(i), @"\((\d+)(?:,\s*(\d+))?\)");
                int? a = m.Success ? int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) : (int?)null;
                int? b = m.Success && m.Groups[2].Success ? int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) : (int?)null;
                string name = r.GetName(i);
                var c = new Column { Name = name == "?column?" ? "" : name, Kind = ColKind.NVarChar, MaxLen = -2 };
                switch (t)
                {
                    case "int4": c.Kind = ColKind.Int; break;
                    case "int8": case "oid": case "xid": case "cid": case "regclass": case "regproc": case "regtype": c.Kind = ColKind.BigInt; break;
                    case "int2": c.Kind = ColKind.SmallInt; break;
                    case "bool": c.Kind = ColKind.Bit; break;
                    case "float8": c.Kind = ColKind.Float; break;
                    case "float4": c.Kind = ColKind.Real; break;
                    case "numeric":
                        c.Kind = ColKind.Decimal;
                        c.Precision = (byte)(a.HasValue ? Math.Min(a.Value, 38) : 0);
                        c.Scale = (byte)(b.HasValue ? Math.Min(b.Value, c.Precision) : 0);
                        c.MaxLen = a.HasValue ? 0 : -2;
                        break;
                    case "money": c.Kind = ColKind.Decimal; c.Precision = 19; c.Scale = 4; c.MaxLen = 0; break;
                    case "varchar": case "bpchar": c.MaxLen = a.HasValue && a.Value <= 4000 ? a.Value : -2; break;
                    case "timestamp":
                        if (a.HasValue && a.Value > 3) { c.Kind = ColKind.DateTime2; c.Scale = (byte)a.Value; }
                        else c.Kind = ColKind.DateTime;
                        break;
                    case "timestamptz": c.Kind = ColKind.DateTime; break;
                    case "date": c.Kind = ColKind.Date; break;
                    case "time": c.Kind = ColKind.Time; c.Scale = (byte)(a ?? 6); break;
                    case "bytea": c.Kind = ColKind.VarBinary; break;
                    case "uuid": c.Kind = ColKind.Guid; break;
                }
                cols.Add(c);
            }
            return cols;
        }

        public static object[] ReadRow(NpgsqlDataReader r, List<Column> cols, string[] pgTypes)
        {
            var v = new object[cols.Count];
            for (int i = 0; i < cols.Count; i++)
            {
                if (r.IsDBNull(i)) continue;
                switch (cols[i].Kind)
                {
                    case ColKind.Int: v[i] = r.GetInt32(i); break;
                    case ColKind.SmallInt: v[i] = r.GetInt16(i); break;
                    case ColKind.BigInt: v[i] = Convert.ToInt64(r.GetValue(i), CultureInfo.InvariantCulture); break;
                    case ColKind.Bit: v[i] = r.GetBoolean(i); break;
                    case ColKind.Float: v[i] = r.GetDouble(i); break;
                    case ColKind.Real: v[i] = r.GetFloat(i); break;
                    case ColKind.Decimal:
                        try { v[i] = r.GetDecimal(i); }
                        catch (Exception) { v[i] = (decimal)r.GetDouble(i); }
                        break;
                    case ColKind.DateTime:
                    case ColKind.DateTime2:
                        {
                            var d = r.GetDateTime(i);
                            if (d.Kind == DateTimeKind.Utc) d = DateTime.SpecifyKind(d.ToLocalTime(), DateTimeKind.Unspecified);
                            v[i] = d;
                            break;
                        }
                    case ColKind.Date: v[i] = r.GetDateTime(i); break;
                    case ColKind.Time: v[i] = r.GetFieldValue<TimeSpan>(i); break;
                    case ColKind.VarBinary: v[i] = r.GetFieldValue<byte[]>(i); break;
                    case ColKind.Guid: v[i] = r.GetGuid(i); break;
                    default:
                        {
                            object o;
                            try { o = r.GetValue(i); } catch (Exception) { o = r.GetFieldValue<string>(i); }
                            v[i] = o is string s ? s : o is Array arr ? "{" + string.Join(",", arr.Cast<object>()) + "}" : Convert.ToString(o, CultureInfo.InvariantCulture);
                            break;
                        }
                }
            }
            return v;
        }

        /// <summary>Fixes the sizes left open (-2): text length, binary length, numeric precision and scale.</summary>
        public static void Settle(List<Column> cols, List<object[]> rows)
        {
            for (int i = 0; i < cols.Count; i++)
            {
                var c = cols[i];
                if (c.Kind == ColKind.NVarChar)
                {
                    int max = rows.Select(r => (r[i] as string)?.Length ?? 0).DefaultIfEmpty(0).Max();
                    c.MaxLen = c.MaxLen == -2 ? (max <= 4000 ? 4000 : -1) : (max <= c.MaxLen ? Math.Max(c.MaxLen, 1) : -1);
                }
                else if (c.Kind == ColKind.VarBinary)
                {
                    int max = rows.Select(r => (r[i] as byte[])?.Length ?? 0).DefaultIfEmpty(0).Max();
                    c.MaxLen = max <= 8000 ? 8000 : -1;
                }
                else if (c.Kind == ColKind.Decimal && c.MaxLen == -2)
                {
                    int scale = 0;
                    foreach (var r in rows)
                        if (r[i] is decimal d) scale = Math.Max(scale, (decimal.GetBits(d)[3] >> 16) & 0xFF);
                    c.Precision = 38;
                    c.Scale = (byte)scale;
                    c.MaxLen = 0;
                }
                else if (c.Kind == ColKind.Decimal && c.Precision == 0) { c.Precision = 38; }
            }
        }
    }
}
