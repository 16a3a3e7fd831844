// SQL Server stand-in (stubs/SqlServer): T-SQL -> PostgreSQL rewriting of one statement's tokens.
// A plain token rewriter, not a parser: it walks the tokens once (recursing into parentheses), never
// touches string literals, and rewrites only what SQL Server spells differently: [names] and "names" (to
// lower case, as PostgreSQL folds unquoted names), dbo./db.. prefixes, table hints, TOP -> LIMIT, ORDER BY
// null ordering, ISNULL, CONVERT/CAST types and styles, COUNT as int, DATEPART/YEAR/..., IIF, LIKE (case-
// insensitive, as SQL Server's default collation), DELETE/INSERT without FROM/INTO, @parameters -> $n.
// Functions that PostgreSQL can simply be given (getdate, len, charindex, datediff, +, ...) are installed
// into each database by Helpers.sql instead.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    sealed class Rewriter
    {
        readonly List<Tok> _t;
        readonly Func<string, string> _var;

        static readonly HashSet<string> Hints = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "NOLOCK", "READUNCOMMITTED", "READCOMMITTED", "READCOMMITTEDLOCK", "UPDLOCK", "ROWLOCK", "HOLDLOCK", "READPAST",
            "TABLOCK", "TABLOCKX", "PAGLOCK", "XLOCK", "NOWAIT", "SERIALIZABLE", "REPEATABLEREAD", "NOEXPAND", "FORCESEEK", "FORCESCAN",
        };
        // Words PostgreSQL reserves that T-SQL does not: as T-SQL they can only be names.
        static readonly HashSet<string> PgOnlyReserved = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "ANALYSE", "ANALYZE", "ARRAY", "ASYMMETRIC", "BOTH", "DO", "LEADING", "LIMIT", "LOCALTIME", "LOCALTIMESTAMP", "PLACING",
            "RETURNING", "SYMMETRIC", "TRAILING", "VARIADIC", "WINDOW", "VERBOSE", "FREEZE", "NOTNULL", "OVERLAPS", "SIMILAR",
            "LATERAL", "CONCURRENTLY", "ILIKE", "ISNULL",
        };
        static readonly HashSet<string> OrderByStops = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "LIMIT", "OFFSET", "FETCH", "FOR", "ROWS", "RANGE", "UNION", "EXCEPT", "INTERSECT", "OPTION" };

        public Rewriter(List<Tok> t, Func<string, string> variable) { _t = t; _var = variable; }

        public static List<Tok> Tr(List<Tok> t, Func<string, string> variable) => new Rewriter(t, variable).Rw(0, t.Count);
        public static string Translate(List<Tok> t, Func<string, string> variable) => Lexer.Render(Tr(t, variable));

        public static int Match(List<Tok> t, int open)
        {
            int d = 0;
            for (int j = open; j < t.Count; j++)
            {
                if (t[j].IsOp("(")) d++;
                else if (t[j].IsOp(")") && --d == 0) return j;
            }
            throw new TdsError(102, "Incorrect syntax: missing ')'.");
        }
        int Match(int open) => Match(_t, open);

        /// <summary>Splits [a,b) at commas of depth 0.</summary>
        public static List<(int a, int b)> Split(List<Tok> t, int a, int b)
        {
            var r = new List<(int, int)>();
            int d = 0, st = a;
            for (int j = a; j < b; j++)
            {
                if (t[j].IsOp("(")) d++;
                else if (t[j].IsOp(")")) d--;
                else if (d == 0 && t[j].IsOp(",")) { r.Add((st, j)); st = j + 1; }
            }
            if (b > st || r.Count > 0) r.Add((st, b));
            return r;
        }

        static bool IsDbo(Tok t) => t.IsName && t.Name == "dbo";

        bool IsHints(int a, int b)
        {
            if (b <= a) return false;
            for (int j = a; j < b; j++)
                if (!(_t[j].IsOp(",") || (_t[j].Kind == TK.Word && Hints.Contains(_t[j].Text)))) return false;
            return true;
        }

        public List<Tok> Rw(int a, int b)
        {
            var o = new List<Tok>();
            List<Tok> limit = null;
            for (int i = a; i < b; i++)
            {
                var k = _t[i];
                var next = i + 1 < b ? _t[i + 1] : null;
                switch (k.Kind)
                {
                    case TK.Op:
                        if (k.Text == "(")
                        {
                            int c = Match(i);
                            // The parenthesised table hints are dropped, so the locking or access
                            // behaviour they request in SQL Server does not apply here.
                            if (IsHints(i + 1, c)) { i = c; continue; }   // "t (nolock)"
                            o.Add(k); o.AddRange(Rw(i + 1, c)); o.Add(_t[c]);
                            i = c;
                        }
                        else if (k.Text == "^") o.Add(Tok.R("#"));
                        else if (k.Text == "!<") o.Add(Tok.R(">="));
                        else if (k.Text == "!>") o.Add(Tok.R("<="));
                        else o.Add(k);
                        continue;
                    case TK.Var:
                        o.Add(Tok.R(_var(k.Text)));
                        continue;
                    case TK.Word:
                    case TK.QIdent:
                        if (next != null && next.IsOp("."))
                        {
                            if (IsDbo(k)) { i++; continue; }                                           // dbo.t
                            if (i + 2 < b && _t[i + 2].IsOp(".")) { i += 2; continue; }               // db..t
                            if (i + 3 < b && IsDbo(_t[i + 2]) && _t[i + 3].IsOp(".")) { i += 3; continue; } // db.dbo.t
                            if (k.Name == "information_schema") { o.Add(Tok.R("tds_information_schema")); continue; }
                        }
                        if (k.Kind == TK.QIdent) { o.Add(k); continue; }
                        i = Word(i, b, o, ref limit);
                        continue;
                    default:
                        o.Add(k);
                        continue;
                }
            }
            if (limit != null) { o.Add(Tok.R("LIMIT")); o.AddRange(limit); }
            return o;
        }

        int Word(int i, int b, List<Tok> o, ref List<Tok> limit)
        {
            var k = _t[i];
            var next = i + 1 < b ? _t[i + 1] : null;
            switch (k.Up)
            {
                case "SELECT":
                    {
                        o.Add(k);
                        int j = i + 1;
                        if (j < b && _t[j].IsAny("DISTINCT", "ALL")) o.Add(_t[j++]);
                        if (j < b && _t[j].Is("TOP"))
                        {
                            j++;
                            List<Tok> lim;
                            if (_t[j].IsOp("("))
                            {
                                int c = Match(j);
                                lim = new List<Tok> { _t[j] };
                                lim.AddRange(Rw(j + 1, c));
                                lim.Add(_t[c]);
                                j = c + 1;
                            }
                            else { lim = Rw(j, j + 1); j++; }
                            // PERCENT is skipped, so TOP 10 PERCENT returns at most 10 rows,
                            // unlike SQL Server, which returns 10 percent of the result.
                            if (j < b && _t[j].Is("PERCENT")) j++;
                            // WITH TIES is skipped, so LIMIT cuts off rows tied with the last one,
                            // unlike SQL Server, which returns them as well.
                            if (j + 1 < b && _t[j].Is("WITH") && _t[j + 1].Is("TIES")) j += 2;
                            if (limit == null) limit = lim;
                        }
                        return j - 1;
                    }
                case "WITH":
                    if (next != null && next.IsOp("(") && IsHints(i + 2, Match(i + 1))) return Match(i + 1);
                    break;
                case "OPTION":
                    // The query hints are removed along with their parentheses and have no effect,
                    // unlike SQL Server, which applies them.
                    if (next != null && next.IsOp("(")) return Match(i + 1);   // query hints
                    break;
                case "LIKE":
                    o.Add(Tok.R("ILIKE"));
                    return i;
                case "COLLATE":                 // SQL Server collation names mean nothing to PostgreSQL
                    // The collation name is skipped, so the comparison keeps PostgreSQL's default
                    // behaviour instead of the named collation that SQL Server would apply.
                    return i + 1;
                case "DELETE":
                case "INSERT":
                    o.Add(k);
                    bool statement = i == 0 || !_t[i - 1].IsAny("ON", "FOR", "OF", "AFTER") && !_t[i - 1].IsOp(",");   // not ON DELETE CASCADE
                    string word = k.Is("DELETE") ? "FROM" : "INTO";
                    if (statement && next != null && next.IsName && !next.IsAny(word, "TOP")) o.Add(Tok.R(word));
                    return i;
                case "ORDER":
                    if (next != null && next.Is("BY")) return OrderBy(i, b, o);
                    break;
            }
            if (next != null && next.IsOp("("))
            {
                int c = Match(i + 1);
                if (!IsHints(i + 2, c)) return Call(i, o);
                o.Add(k);                       // "t alias (nolock)"
                return c;
            }
            if (PgOnlyReserved.Contains(k.Text)) { o.Add(new Tok(TK.QIdent, k.Text)); return i; }
            o.Add(k);
            return i;
        }

        /// <summary>ORDER BY items get SQL Server's null ordering (nulls sort lowest).</summary>
        int OrderBy(int i, int b, List<Tok> o)
        {
            o.Add(_t[i]); o.Add(_t[i + 1]);
            int end = i + 2, d = 0;
            for (; end < b; end++)
            {
                if (_t[end].IsOp("(")) d++;
                else if (_t[end].IsOp(")")) d--;
                else if (d == 0 && _t[end].Kind == TK.Word && OrderByStops.Contains(_t[end].Text)) break;
            }
            bool firstItem = true;
            foreach (var (ia, ib) in Split(_t, i + 2, end))
            {
                if (!firstItem) o.Add(Tok.R(","));
                firstItem = false;
                o.AddRange(Rw(ia, ib));
                bool hasNulls = false;
                for (int j = ia; j < ib; j++) if (_t[j].Is("NULLS")) hasNulls = true;
                if (!hasNulls && ib > ia) o.Add(Tok.R(_t[ib - 1].Is("DESC") ? "NULLS LAST" : "NULLS FIRST"));
            }
            return end - 1;
        }

        int Call(int i, List<Tok> o)
        {
            var k = _t[i];
            int open = i + 1, c = Match(open);
            var args = Split(_t, open + 1, c);
            void Emit(string s) => o.Add(Tok.R(s));
            switch (k.Up)
            {
                case "ISNULL":
                case "COALESCE":
                    Emit("coalesce("); 
                    for (int j = 0; j < args.Count; j++)
                    {
                        if (j > 0) Emit(",");
                        var part = Rw(args[j].a, args[j].b);
                        o.AddRange(j > 0 ? UntypedInt(part) : part);
                    }
                    Emit(")");
                    break;
                case "CONVERT":
                // TRY_CONVERT, like TRY_CAST below, becomes a plain cast. A value that cannot be
                // converted therefore raises an error in PostgreSQL, unlike SQL Server, where
                // these functions return NULL.
                case "TRY_CONVERT":
                    {
                        if (args.Count < 2) throw new TdsError(102, "Incorrect syntax near 'CONVERT'.");
                        var typeToks = _t.GetRange(args[0].a, args[0].b - args[0].a);
                        string pgType = Ddl.MapType(typeToks, true);
                        string tname = typeToks[0].Name;
                        var expr = Lexer.Render(Rw(args[1].a, args[1].b));
                        string style = args.Count > 2 ? Lexer.Render(Rw(args[2].a, args[2].b)) : null;
                        if (style != null && Ddl.IsStringType(tname))
                            Emit($"cast(tds_convert_style({expr}, {style}) as {pgType})");
                        else if (style != null && Ddl.IsDateType(tname))
                            Emit($"cast(tds_to_datetime(cast({expr} as text), {style}) as {pgType})");
                        else
                            Emit($"cast({expr} as {pgType})");
                        break;
                    }
                case "CAST":
                case "TRY_CAST":
                    {
                        int asAt = -1, d = 0;
                        for (int j = open + 1; j < c; j++)
                        {
                            if (_t[j].IsOp("(")) d++;
                            else if (_t[j].IsOp(")")) d--;
                            else if (d == 0 && _t[j].Is("AS")) asAt = j;
                        }
                        if (asAt < 0) throw new TdsError(102, "Incorrect syntax near 'CAST'.");
                        Emit("cast(");
                        o.AddRange(Rw(open + 1, asAt));
                        Emit(" as " + Ddl.MapType(_t.GetRange(asAt + 1, c - asAt - 1), true) + ")");
                        break;
                    }
                case "COUNT":
                    Emit("cast(count("); o.AddRange(Rw(open + 1, c)); Emit(") as int)");
                    break;
                case "COUNT_BIG":
                    Emit("count("); o.AddRange(Rw(open + 1, c)); Emit(")");
                    break;
                case "DATEPART":
                case "DATEDIFF":
                case "DATEADD":
                case "DATENAME":
                    {
                        var part = _t[args[0].a];
                        Emit(k.Text.ToLowerInvariant() + "('" + part.Text.ToLowerInvariant().Replace("'", "") + "'");
                        for (int j = 1; j < args.Count; j++)
                        {
                            Emit(",");
                            // a date written as a string literal is a timestamp here (these helpers are overloaded)
                            if (args[j].b - args[j].a == 1 && _t[args[j].a].Kind == TK.Str) Emit("timestamp " + Lexer.Render(new[] { _t[args[j].a] }));
                            else o.AddRange(Rw(args[j].a, args[j].b));
                        }
                        Emit(")");
                        break;
                    }
                case "YEAR":
                case "MONTH":
                case "DAY":
                    Emit("datepart('" + k.Text.ToLowerInvariant() + "',"); o.AddRange(Rw(open + 1, c)); Emit(")");
                    break;
                case "IIF":
                    if (args.Count != 3) throw new TdsError(174, "The iif function requires 3 argument(s).");
                    Emit("(CASE WHEN"); o.AddRange(Rw(args[0].a, args[0].b));
                    Emit("THEN"); o.AddRange(Rw(args[1].a, args[1].b));
                    Emit("ELSE"); o.AddRange(Rw(args[2].a, args[2].b)); Emit("END)");
                    break;
                case "LOG":
                    if (args.Count == 2) { Emit("log("); o.AddRange(Rw(args[1].a, args[1].b)); Emit(","); o.AddRange(Rw(args[0].a, args[0].b)); Emit(")"); }
                    else { Emit("ln("); o.AddRange(Rw(open + 1, c)); Emit(")"); }
                    break;
                case "LOG10": Emit("log("); o.AddRange(Rw(open + 1, c)); Emit(")"); break;
                case "CHAR":
                case "NCHAR": Emit("chr("); o.AddRange(Rw(open + 1, c)); Emit(")"); break;
                case "ATN2": Emit("atan2("); o.AddRange(Rw(open + 1, c)); Emit(")"); break;
                default:
                    o.Add(k); o.Add(_t[open]); o.AddRange(Rw(open + 1, c)); o.Add(_t[c]);
                    break;
            }
            return c;
        }

        /// <summary>A bare integer literal as an untyped literal, so that ISNULL(bitColumn, 0) works as in SQL Server
        /// (the result takes the first argument's type).</summary>
        static List<Tok> UntypedInt(List<Tok> part)
        {
            string s = Lexer.Render(part).Replace(" ", "");
            return Regex.IsMatch(s, @"^-?\d+$") ? new List<Tok> { Tok.R("'" + s + "'") } : part;
        }
    }
}
