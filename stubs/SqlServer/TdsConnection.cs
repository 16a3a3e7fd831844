// SQL Server stand-in (stubs/SqlServer): one client connection. PRELOGIN (no encryption: ENCRYPT_NOT_SUP),
// LOGIN7 (only the login of its settings, else error 18456; the database named there is opened on PostgreSQL,
// else error 4060), then requests:
// SQL batch, RPC (sp_executesql by name or id 10, sp_prepexec/sp_execute/sp_unprepare) with typed parameters,
// transaction-manager requests (begin/commit/rollback/save with the ENVCHANGE transaction descriptor),
// RESETCONNECTION of pooled connections and attention (cancel). Requests run on a worker thread so that an
// attention arriving meanwhile can cancel the running PostgreSQL statement.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    sealed class TdsConnection
    {
        readonly TcpClient _client;
        readonly Config _cfg;
        readonly int _spid;
        TdsChannel _ch;
        Session _session;
        readonly BlockingCollection<TdsMessage> _requests = new BlockingCollection<TdsMessage>();
        readonly object _state = new object();
        bool _busy, _attention;
        readonly Dictionary<int, (string sql, Dictionary<string, Param> decl)> _prepared = new Dictionary<int, (string, Dictionary<string, Param>)>();
        int _nextHandle = 1;

        public TdsConnection(TcpClient client, Config cfg, int spid) { _client = client; _cfg = cfg; _spid = spid; }

        public void Run()
        {
            Thread worker = null;
            try
            {
                _client.NoDelay = true;
                _ch = new TdsChannel(_client.GetStream()) { Spid = _spid };
                if (!Handshake()) return;
                worker = new Thread(Work) { IsBackground = true, Name = "tds-worker-" + _spid };
                worker.Start();
                while (true)
                {
                    var m = _ch.Read();
                    if (m == null) break;
                    if (m.Type == 0x06) { Attention(); continue; }
                    _requests.Add(m);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (Exception e) { Console.WriteLine($"[{_spid}] connection error: {e}"); }
            finally
            {
                _requests.CompleteAdding();
                if (worker != null && !worker.Join(TimeSpan.FromSeconds(5))) _session?.Cancel();
                worker?.Join(TimeSpan.FromSeconds(5));
                _session?.Dispose();
                try { _client.Close(); } catch { }
            }
        }

        void Attention()
        {
            Console.WriteLine($"{DateTime.Now:HH:mm:ss.fff} [{_spid}] attention (busy={_busy})");
            lock (_state)
            {
                if (_busy) { _attention = true; _session.Cancel(); }
                else SendAttentionAck();
            }
        }

        void SendAttentionAck()
        {
            var w = new TokenWriter();
            w.Done(0xFD, TokenWriter.DoneAttn, 0, 0);
            _ch.Send(w);
        }

        void Work()
        {
            try
            {
                foreach (var m in _requests.GetConsumingEnumerable())
                {
                    lock (_state) _busy = true;
                    TokenWriter w;
                    try { w = Handle(m); }
                    catch (Exception e)
                    {
                        Console.WriteLine($"[{_spid}] request failed: {e}");
                        w = new TokenWriter();
                        w.Message(true, 50000, 1, 16, "SQL Server stand-in: " + e.Message, _cfg.ServerName, 1);
                        w.Done(0xFD, TokenWriter.DoneError, 0, 0);
                    }
                    lock (_state)
                    {
                        _busy = false;
                        if (_attention) { _attention = false; SendAttentionAck(); Console.WriteLine($"{DateTime.Now:HH:mm:ss.fff} [{_spid}] attention acknowledged"); }   // the client discards the cancelled response
                        else _ch.Send(w);
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException)
            {
                try { _client.Close(); } catch { }
            }
        }

        // ---------------------------------------------------------------- login

        bool Handshake()
        {
            var m = _ch.Read();
            if (m == null) return false;
            if (m.Type == 0x12)
            {
                var pre = PreloginResponse();
                _ch.Send(0x04, pre, pre.Length);
                m = _ch.Read();
                if (m == null) return false;
            }
            if (m.Type != 0x10) throw new IOException("expected LOGIN7, got packet type " + m.Type);
            return Login(m.Data);
        }

        /// <summary>
        /// The reply is fixed and the client's PRELOGIN options are never read. Encryption is
        /// always refused (ENCRYPT_NOT_SUP) and MARS is off. SQL Server negotiates encryption from
        /// the client's request and can offer MARS.
        /// </summary>
        static byte[] PreloginResponse()
        {
            // VERSION 15.0.2000, ENCRYPTION = ENCRYPT_NOT_SUP, INSTOPT = 0, THREADID (empty), MARS = off
            var opts = new (byte token, byte[] data)[]
            {
                (0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[0]), (4, new byte[] { 0 }),
            };
            var ms = new MemoryStream();
            int offset = opts.Length * 5 + 1;
            foreach (var (token, data) in opts)
            {
                ms.WriteByte(token);
                ms.WriteByte((byte)(offset >> 8)); ms.WriteByte((byte)offset);
                ms.WriteByte((byte)(data.Length >> 8)); ms.WriteByte((byte)data.Length);
                offset += data.Length;
            }
            ms.WriteByte(0xFF);
            foreach (var (_, data) in opts) ms.Write(data, 0, data.Length);
            return ms.ToArray();
        }

        bool Login(byte[] d)
        {
            int packetSize = BitConverter.ToInt32(d, 8);
            byte[] Bytes(int at)
            {
                int off = d[at] | d[at + 1] << 8, len = d[at + 2] | d[at + 3] << 8;
                return off + len * 2 <= d.Length ? d.AsSpan(off, len * 2).ToArray() : new byte[0];
            }
            string Field(int at) => Encoding.Unicode.GetString(Bytes(at));
            string user = Field(40), app = Field(48), db = Field(68);
            // The password comes with each byte's nibbles swapped and XORed with 0xA5 (MS-TDS 2.2.6.4).
            byte[] pw = Bytes(44);
            for (int i = 0; i < pw.Length; i++) { int b = pw[i] ^ 0xA5; pw[i] = (byte)(b << 4 | b >> 4); }
            var w = new TokenWriter();
            // Only the single user and password from the settings are accepted, compared against
            // the de-scrambled LOGIN7 password. SQL Server checks its own logins and also supports
            // integrated authentication, which this stub does not read.
            if (!string.Equals(user, _cfg.User, StringComparison.OrdinalIgnoreCase) || Encoding.Unicode.GetString(pw) != _cfg.Password)
            {
                Console.WriteLine($"[{_spid}] login of '{user}' to '{db}' refused: not the login of the settings");
                w.Message(true, 18456, 1, 14, $"Login failed for user '{user}'.", _cfg.ServerName, 1);
                w.Done(0xFD, TokenWriter.DoneError, 0, 0);
                _ch.Send(w);
                return false;
            }
            _session = new Session(_cfg, _spid);
            try
            {
                _session.Open(db);
            }
            catch (Exception ex)
            {
                var e = ex as TdsError ?? new TdsError(50000, "SQL Server stand-in: " + ex.Message, 20);
                Console.WriteLine($"[{_spid}] login of '{user}' to '{db}' failed: {e.Message}");
                w.Message(true, e.Number, 1, e.Severity, e.Message, _cfg.ServerName, 1);
                w.Message(true, 18456, 1, 14, $"Login failed for user '{user}'.", _cfg.ServerName, 1);
                w.Done(0xFD, TokenWriter.DoneError, 0, 0);
                _ch.Send(w);
                return false;
            }
            if (packetSize < 512 || packetSize > 32767) packetSize = 4096;
            w.EnvChange(1, _session.Database, "master");
            w.Message(false, 5701, 2, 0, $"Changed database context to '{_session.Database}'.", _cfg.ServerName, 1);
            w.EnvChangeBytes(7, TokenWriter.Collation, null);
            w.EnvChange(2, "us_english", "");
            w.Message(false, 5703, 1, 0, "Changed language setting to us_english.", _cfg.ServerName, 1);
            w.LoginAck("Microsoft SQL Server");
            w.EnvChange(4, packetSize.ToString(CultureInfo.InvariantCulture), "4096");
            w.Done(0xFD, 0, 0, 0);
            _ch.Send(w);
            _ch.PacketSize = packetSize;
            if (_cfg.LogSql) Console.WriteLine($"[{_spid}] login '{user}' ({app}) to '{_session.Database}'");
            return true;
        }

        // ---------------------------------------------------------------- requests

        TokenWriter Handle(TdsMessage m)
        {
            var w = new TokenWriter();
            if ((m.Status & 0x08) != 0)
            {
                _session.Reset((m.Status & 0x10) != 0, w);
                w.EnvChangeBytes(18, null, null);
            }
            var r = new PayloadReader(m.Data);
            switch (m.Type)
            {
                case 0x01: Batch(r, w); break;
                case 0x03: Rpc(r, w); break;
                case 0x0E: Transaction(r, w); break;
                // Packet types other than SQL batch, RPC and transaction-manager requests end in
                // an error here. This includes bulk load, which SQL Server accepts.
                default:
                    w.Message(true, 50000, 1, 16, $"The SQL Server stand-in does not handle TDS packet type 0x{m.Type:X2}.", _cfg.ServerName, 1);
                    w.Done(0xFD, TokenWriter.DoneError, 0, 0);
                    break;
            }
            return w;
        }

        void Batch(PayloadReader r, TokenWriter w)
        {
            r.SkipAllHeaders();
            string text = Encoding.Unicode.GetString(r.B, r.Pos, r.B.Length - r.Pos);
            if (_cfg.LogSql) Console.WriteLine($"[{_spid}] batch: {text}");
            bool ok = _session.RunBatch(text, null, w, false);
            Finish(w, ok, 0xFD, true);
        }

        /// <summary>Ends a response: the last DONE loses its MORE bit, or a final DONE is written.</summary>
        void Finish(TokenWriter w, bool ok, byte token, bool last)
        {
            if (ok && _session.LastDonePos >= 0 && token == 0xFD && last)
            {
                var buf = w.Buffer.GetBuffer();
                buf[_session.LastDonePos + 1] &= unchecked((byte)~TokenWriter.DoneMore);
                return;
            }
            w.Done(token, (ok ? 0 : TokenWriter.DoneError) | (last ? 0 : TokenWriter.DoneMore), 0, 0);
        }

        void Rpc(PayloadReader r, TokenWriter w)
        {
            r.SkipAllHeaders();
            int count = 0;
            while (!r.AtEnd)
            {
                count++;
                int nameLen = r.U16();
                string proc;
                int procId = 0;
                if (nameLen == 0xFFFF) { procId = r.U16(); proc = ""; }
                else proc = r.Utf16(nameLen);
                r.U16();   // option flags
                var ps = new List<Param>();
                while (!r.AtEnd)
                {
                    byte b = r.B[r.Pos];
                    if (b == 0x80 || b == 0xFF || b == 0xFE) { r.Pos++; break; }   // next RPC in the batch
                    string name = r.BVarchar();
                    r.U8();   // status flags (by-ref, default)
                    var p = ParamReader.Read(r);
                    p.Name = name;
                    ps.Add(p);
                }
                bool last = r.AtEnd;
                string bare = proc;
                int dot = bare.LastIndexOf('.');
                if (dot >= 0) bare = bare.Substring(dot + 1);
                bare = bare.Trim('[', ']').ToLowerInvariant();
                if (_cfg.LogSql) Console.WriteLine($"[{_spid}] rpc {(procId != 0 ? "#" + procId : proc)} ({ps.Count} params)");
                bool ok;
                // Only these system procedures, matched by name or well-known id, are run. Any
                // other procedure, including user stored procedures, ends in error 2812, whereas
                // SQL Server executes it.
                if (procId == 10 || bare == "sp_executesql") ok = ExecuteSql(ps, 0, w);
                else if (procId == 13 || bare == "sp_prepexec") ok = PrepExec(ps, w);
                else if (procId == 11 || bare == "sp_prepare") ok = Prepare(ps, w);
                else if (procId == 12 || bare == "sp_execute") ok = ExecutePrepared(ps, w);
                else if (bare == "sp_reset_connection") { _session.Reset(false, w); ok = true; }
                else if (procId == 15 || bare == "sp_unprepare") { if (ps.Count > 0 && ps[0].Value != null) _prepared.Remove(Convert.ToInt32(ps[0].Value)); ok = true; }
                else
                {
                    w.Message(true, 2812, 62, 16, $"Could not find stored procedure '{(proc != "" ? proc : "#" + procId)}'.", _cfg.ServerName, 1);
                    ok = false;
                }
                if (ok) w.ReturnStatus(0);
                w.Done(0xFE, (ok ? 0 : TokenWriter.DoneError) | (last ? 0 : TokenWriter.DoneMore), 0, 0);
            }
            if (count > 1 && _cfg.LogSql) Console.WriteLine($"[{_spid}] {count} RPCs in one request");
        }

        /// <summary>sp_executesql @stmt, @params, @p1 = ..., @p2 = ...</summary>
        bool ExecuteSql(List<Param> ps, int first, TokenWriter w)
        {
            if (ps.Count <= first || !(ps[first].Value is string sql))
            {
                w.Message(true, 214, 2, 16, "Procedure expects parameter '@statement' of type 'ntext/nchar/nvarchar'.", _cfg.ServerName, 1);
                return false;
            }
            var dict = new Dictionary<string, Param>(StringComparer.OrdinalIgnoreCase);
            for (int i = first + 2; i < ps.Count; i++)
                if (!string.IsNullOrEmpty(ps[i].Name)) dict[ps[i].Name] = ps[i];
            if (_cfg.LogSql) Console.WriteLine($"[{_spid}] sp_executesql: {sql}");
            return _session.RunBatch(sql, dict, w, true);
        }

        /// <summary>sp_prepexec @handle OUTPUT, @params, @stmt, values...: returns the handle as an output value.</summary>
        bool PrepExec(List<Param> ps, TokenWriter w)
        {
            if (ps.Count < 3 || !(ps[2].Value is string sql)) return ExecuteSql(ps, 2, w);
            int handle = _nextHandle++;
            _prepared[handle] = (sql, null);
            ReturnHandle(w, ps[0].Name, handle);
            var shifted = new List<Param> { ps[2], ps[1] };
            shifted.AddRange(ps.GetRange(3, ps.Count - 3));
            return ExecuteSql(shifted, 0, w);
        }

        bool Prepare(List<Param> ps, TokenWriter w)
        {
            if (ps.Count < 3 || !(ps[2].Value is string sql)) return false;
            int handle = _nextHandle++;
            _prepared[handle] = (sql, null);
            ReturnHandle(w, ps[0].Name, handle);
            return true;
        }

        bool ExecutePrepared(List<Param> ps, TokenWriter w)
        {
            if (ps.Count == 0 || ps[0].Value == null || !_prepared.TryGetValue(Convert.ToInt32(ps[0].Value), out var prep))
            {
                w.Message(true, 8179, 1, 16, "Could not find prepared statement with handle.", _cfg.ServerName, 1);
                return false;
            }
            // The prepared text is rerun through sp_executesql with an empty parameter
            // declaration, because the declaration was stored as null. The values therefore keep
            // only the types the client sent with them, not the types declared at prepare time as
            // in SQL Server.
            var list = new List<Param> { new Param { Type = PType.String, Value = prep.sql }, new Param { Type = PType.String, Value = "" } };
            list.AddRange(ps.GetRange(1, ps.Count - 1));
            return ExecuteSql(list, 0, w);
        }

        /// <summary>Transaction names in TM requests are prefixed by their length in bytes.</summary>
        static string TmName(PayloadReader r) => r.Utf16(r.U8() / 2);

        static void ReturnHandle(TokenWriter w, string name, int handle)
        {
            w.U8(0xAC);            // RETURNVALUE
            w.U16(0);              // ordinal
            w.BVarchar(name ?? "");
            w.U8(0x01);            // output parameter
            w.I32(0); w.U16(0);    // user type, flags
            w.U8(0x26); w.U8(4);   // INTN(4)
            w.U8(4); w.I32(handle);
        }

        void Transaction(PayloadReader r, TokenWriter w)
        {
            r.SkipAllHeaders();
            int request = r.U16();
            try
            {
                switch (request)
                {
                    case 5:   // TM_BEGIN_XACT
                        {
                            int iso = r.U8();
                            var d = _session.BeginTran(iso);
                            if (d != null) w.EnvChangeBytes(8, d, null);
                            break;
                        }
                    case 7:   // TM_COMMIT_XACT
                    case 8:   // TM_ROLLBACK_XACT
                        {
                            string name = TmName(r);
                            int flags = r.AtEnd ? 0 : r.U8();
                            if (request == 8 && name != "") _session.RollbackTo(name);
                            else
                            {
                                var old = request == 7 ? _session.CommitTran() : _session.RollbackTran();
                                if (old != null) w.EnvChangeBytes((byte)(request == 7 ? 9 : 10), null, old);
                            }
                            if ((flags & 0x01) != 0)   // fBeginXact: start the next transaction at once
                            {
                                int iso = r.AtEnd ? 0 : r.U8();
                                var d = _session.BeginTran(iso);
                                if (d != null) w.EnvChangeBytes(8, d, null);
                            }
                            break;
                        }
                    case 9:   // TM_SAVE_XACT
                        _session.SaveTran(TmName(r));
                        break;
                    // Transaction-manager requests other than begin, commit, rollback and save
                    // raise an error here. The distributed-transaction requests are among them,
                    // and SQL Server supports those.
                    default:
                        throw new TdsError(50000, "Distributed transactions are not supported by the SQL Server stand-in.");
                }
                w.Done(0xFD, 0, 0, 0);
            }
            catch (TdsError e)
            {
                w.Message(true, e.Number, 1, e.Severity, e.Message, _cfg.ServerName, 1);
                w.Done(0xFD, TokenWriter.DoneError, 0, 0);
            }
        }
    }

    /// <summary>Reads one RPC parameter: TYPE_INFO and value (MS-TDS 2.2.5.4, 2.2.5.5).</summary>
    static class ParamReader
    {
        static readonly DateTime SqlEpoch = new DateTime(1900, 1, 1);

        public static Param Read(PayloadReader r)
        {
            byte t = r.U8();
            var p = new Param();
            switch (t)
            {
                // fixed-length types
                case 0x1F: p.Type = PType.Null; return p;
                case 0x30: p.Type = PType.TinyInt; p.Value = r.U8(); return p;
                case 0x32: p.Type = PType.Bit; p.Value = r.U8() != 0; return p;
                case 0x34: p.Type = PType.SmallInt; p.Value = (short)r.U16(); return p;
                case 0x38: p.Type = PType.Int; p.Value = r.I32(); return p;
                case 0x7F: p.Type = PType.BigInt; p.Value = r.I64(); return p;
                case 0x3B: p.Type = PType.Real; p.Value = BitConverter.ToSingle(r.Bytes(4), 0); return p;
                case 0x3E: p.Type = PType.Float; p.Value = BitConverter.ToDouble(r.Bytes(8), 0); return p;
                case 0x3D: p.Type = PType.DateTime; p.Value = DateTime8(r); return p;
                case 0x3A: p.Type = PType.DateTime; p.Value = SqlEpoch.AddDays(r.U16()).AddMinutes(r.U16()); return p;
                case 0x3C: p.Type = PType.Decimal; p.Value = Money8(r); return p;
                case 0x7A: p.Type = PType.Decimal; p.Value = r.I32() / 10000m; return p;
                // byte-length types
                case 0x26:
                case 0x68:
                case 0x6D:
                case 0x6E:
                case 0x6F:
                case 0x24:
                    {
                        r.U8();   // max length
                        int len = r.U8();
                        p.Type = t == 0x26 ? (len == 8 ? PType.BigInt : len == 2 ? PType.SmallInt : len == 1 ? PType.TinyInt : PType.Int)
                               : t == 0x68 ? PType.Bit : t == 0x6D ? (len == 4 ? PType.Real : PType.Float) : t == 0x6E ? PType.Decimal
                               : t == 0x6F ? PType.DateTime : PType.Guid;
                        if (len == 0) return p;
                        switch (t)
                        {
                            case 0x26: p.Value = len == 1 ? r.U8() : len == 2 ? (short)r.U16() : len == 4 ? r.I32() : (object)r.I64(); break;
                            case 0x68: p.Value = r.U8() != 0; break;
                            case 0x6D: p.Value = len == 4 ? BitConverter.ToSingle(r.Bytes(4), 0) : (object)BitConverter.ToDouble(r.Bytes(8), 0); break;
                            case 0x6E: p.Value = len == 4 ? r.I32() / 10000m : Money8(r); break;
                            case 0x6F:
                                if (len == 4) p.Value = SqlEpoch.AddDays(r.U16()).AddMinutes(r.U16());
                                else p.Value = DateTime8(r);
                                break;
                            case 0x24: p.Value = new Guid(r.Bytes(16)); break;
                        }
                        return p;
                    }
                case 0x6A:
                case 0x6C:
                    {
                        r.U8(); r.U8();   // max length, precision
                        int scale = r.U8();
                        p.Type = PType.Decimal;
                        int len = r.U8();
                        if (len == 0) return p;
                        bool positive = r.U8() == 1;
                        var mant = new BigInteger(r.Bytes(len - 1), isUnsigned: true, isBigEndian: false);
                        decimal v = mant <= new BigInteger(decimal.MaxValue) ? (decimal)mant : (decimal)(double)mant;
                        for (int i = 0; i < scale; i++) v /= 10;
                        p.Value = positive ? v : -v;
                        return p;
                    }
                case 0x28:
                    {
                        p.Type = PType.Date;
                        int len = r.U8();
                        if (len == 0) return p;
                        p.Value = Date3(r);
                        return p;
                    }
                case 0x29:
                case 0x2A:
                case 0x2B:
                    {
                        int scale = r.U8();
                        int len = r.U8();
                        p.Type = t == 0x29 ? PType.Time : t == 0x2A ? PType.DateTime : PType.DateTimeOffset;
                        if (len == 0) return p;
                        int timeLen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                        long units = 0;
                        var tb = r.Bytes(timeLen);
                        for (int i = timeLen - 1; i >= 0; i--) units = (units << 8) | tb[i];
                        for (int i = scale; i < 7; i++) units *= 10;
                        var time = TimeSpan.FromTicks(units);
                        if (t == 0x29) { p.Value = time; return p; }
                        var dt = Date3(r).Add(time);
                        if (t == 0x2A) { p.Value = dt; return p; }
                        short offset = (short)r.U16();
                        p.Value = new DateTimeOffset(DateTime.SpecifyKind(dt, DateTimeKind.Unspecified), TimeSpan.Zero).ToOffset(TimeSpan.FromMinutes(offset));
                        return p;
                    }
                // unsigned-short-length types
                case 0xE7:
                case 0xEF:
                case 0xA7:
                case 0xAF:
                    {
                        int max = r.U16();
                        var coll = r.Bytes(5);
                        p.Type = PType.String;
                        byte[] b = max == 0xFFFF ? r.Plp() : UShortValue(r);
                        if (b != null) p.Value = t == 0xE7 || t == 0xEF ? Encoding.Unicode.GetString(b) : Ansi(coll).GetString(b);
                        return p;
                    }
                case 0xA5:
                case 0xAD:
                    {
                        int max = r.U16();
                        p.Type = PType.Binary;
                        p.Value = max == 0xFFFF ? r.Plp() : UShortValue(r);
                        return p;
                    }
                // long-length types
                case 0x63:
                case 0x23:
                case 0x22:
                    {
                        r.I32();   // max length
                        byte[] coll = t != 0x22 ? r.Bytes(5) : null;
                        int len = r.I32();
                        byte[] b = len < 0 ? null : r.Bytes(len);
                        p.Type = t == 0x22 ? PType.Binary : PType.String;
                        p.Value = b == null ? null : t == 0x22 ? b : t == 0x63 ? Encoding.Unicode.GetString(b) : (object)Ansi(coll).GetString(b);
                        return p;
                    }
                case 0xF1:   // xml
                    {
                        if (r.U8() != 0) { r.BVarchar(); r.BVarchar(); r.UsVarchar(); }
                        var b = r.Plp();
                        p.Type = PType.String;
                        p.Value = b == null ? null : Encoding.Unicode.GetString(b);
                        return p;
                    }
                // Parameter types outside this switch are refused with error 50000, for example
                // table-valued parameters, CLR UDTs and sql_variant. SQL Server accepts them.
                default:
                    throw new TdsError(50000, $"The SQL Server stand-in does not handle parameters of TDS type 0x{t:X2}.");
            }
        }

        static byte[] UShortValue(PayloadReader r)
        {
            int len = r.U16();
            return len == 0xFFFF ? null : r.Bytes(len);
        }

        /// <summary>
        /// The collation argument is ignored: every varchar or text parameter is decoded with code
        /// page 1252, or Latin1 if that code page is unavailable. SQL Server uses the code page of
        /// the collation that is sent.
        /// </summary>
        static Encoding Ansi(byte[] collation)
        {
            // LCID in the low 20 bits; the kiosk uses Latin collations (code page 1252).
            try { return Encoding.GetEncoding(1252); } catch { return Encoding.Latin1; }
        }

        static DateTime DateTime8(PayloadReader r)
        {
            int days = r.I32();
            uint ticks = r.U32();
            return SqlEpoch.AddDays(days).AddTicks((long)Math.Round(ticks * (TimeSpan.TicksPerSecond / 300.0)));
        }

        static decimal Money8(PayloadReader r)
        {
            long hi = r.I32();
            uint lo = r.U32();
            return ((hi << 32) | lo) / 10000m;
        }

        static DateTime Date3(PayloadReader r)
        {
            int days = r.U8() | r.U8() << 8 | r.U8() << 16;
            return DateTime.MinValue.AddDays(days);
        }
    }
}
