// SQL Server stand-in (stubs/SqlServer): T-SQL tokenizer and batch splitter. Turns a batch into tokens
// (string literals, [bracketed]/"quoted" names, @variables, numbers, words, operators; comments dropped)
// and groups them into statements, IF/ELSE, BEGIN...END and BEGIN TRY/CATCH blocks. T-SQL needs no
// semicolons, so a statement also ends where a word at parenthesis depth 0 can only start a new one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    enum TK { Word, QIdent, Str, Num, Hex, Var, Op, Semi, Raw }

    sealed class Tok
    {
        public TK Kind;
        public string Text;     // Word/Num/Var/Op/Raw: as written; QIdent: the name; Str: the unescaped value; Hex: digits
        public Tok(TK kind, string text) { Kind = kind; Text = text; }
        public string Up => Text.ToUpperInvariant();
        public bool Is(string word) => Kind == TK.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        public bool IsAny(params string[] words) => Kind == TK.Word && words.Any(w => string.Equals(Text, w, StringComparison.OrdinalIgnoreCase));
        public bool IsOp(string op) => Kind == TK.Op && Text == op;
        public bool IsName => Kind == TK.Word || Kind == TK.QIdent;
        /// <summary>The name a Word or QIdent stands for, as PostgreSQL stores an unquoted name (ASCII letters
        /// lower-cased, other letters kept), so that [Name] and Name reach the same object.</summary>
        public string Name
        {
            get
            {
                var c = Text.ToCharArray();
                for (int i = 0; i < c.Length; i++) if (c[i] >= 'A' && c[i] <= 'Z') c[i] = (char)(c[i] + 32);
                return new string(c);
            }
        }
        public override string ToString() => Kind == TK.Str ? "'" + Text + "'" : Text;
        public static Tok R(string text) => new Tok(TK.Raw, text);
    }

    static class Lexer
    {
        public static List<Tok> Tokenize(string s)
        {
            var r = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int depth = 0;
                    while (i < n)
                    {
                        if (s[i] == '/' && i + 1 < n && s[i + 1] == '*') { depth++; i += 2; }
                        else if (s[i] == '*' && i + 1 < n && s[i + 1] == '/') { depth--; i += 2; if (depth == 0) break; }
                        else i++;
                    }
                    continue;
                }
                // The N prefix is dropped, so N'x' and 'x' give the same Str token, while SQL
                // Server types the first as nvarchar and the second as varchar.
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'') { r.Add(new Tok(TK.Str, Quoted(s, ref i, '\''))); continue; }
                if (c == '[') { r.Add(new Tok(TK.QIdent, Quoted(s, ref i, ']'))); continue; }
                // Text in double quotes is always read as a name here, whereas SQL Server reads it
                // as a string literal when QUOTED_IDENTIFIER is OFF.
                if (c == '"') { r.Add(new Tok(TK.QIdent, Quoted(s, ref i, '"'))); continue; }
                if (c == '@')
                {
                    int st = i++;
                    if (i < n && s[i] == '@') i++;
                    while (i < n && IsWordChar(s[i])) i++;
                    r.Add(new Tok(TK.Var, s.Substring(st, i - st)));
                    continue;
                }
                if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                {
                    int st = i += 2;
                    while (i < n && Uri.IsHexDigit(s[i])) i++;
                    r.Add(new Tok(TK.Hex, s.Substring(st, i - st)));
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    int st = i;
                    while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || ((s[i + 1] == '+' || s[i + 1] == '-') && i + 2 < n && char.IsDigit(s[i + 2]))))
                    {
                        i += 2;
                        while (i < n && char.IsDigit(s[i])) i++;
                    }
                    r.Add(new Tok(TK.Num, s.Substring(st, i - st)));
                    continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    int st = i;
                    while (i < n && (IsWordChar(s[i]) || s[i] == '#' || s[i] == '$')) i++;
                    r.Add(new Tok(TK.Word, s.Substring(st, i - st)));
                    continue;
                }
                if (c == ';') { r.Add(new Tok(TK.Semi, ";")); i++; continue; }
                if (i + 1 < n)
                {
                    string two = s.Substring(i, 2);
                    if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "!<" || two == "!>" || two == "::" || two == "||"
                        || (two[1] == '=' && "+-*/%&|^".IndexOf(two[0]) >= 0))
                    {
                        r.Add(new Tok(TK.Op, two)); i += 2; continue;
                    }
                }
                r.Add(new Tok(TK.Op, c.ToString()));
                i++;
            }
            return r;
        }

        static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_';

        static string Quoted(string s, ref int i, char close)
        {
            var sb = new StringBuilder();
            i++;
            while (i < s.Length)
            {
                if (s[i] == close)
                {
                    if (i + 1 < s.Length && s[i + 1] == close) { sb.Append(close); i += 2; continue; }
                    i++;
                    return sb.ToString();
                }
                sb.Append(s[i++]);
            }
            throw new TdsError(105, "Unclosed quotation mark after the character string '" + sb + "'.");
        }

        /// <summary>Writes tokens back as PostgreSQL text: names lower-cased in double quotes, strings in standard quotes.</summary>
        public static string Render(IEnumerable<Tok> toks)
        {
            var sb = new StringBuilder();
            Tok prev = null;
            foreach (var t in toks)
            {
                bool tight = prev == null || prev.IsOp("(") || prev.IsOp(".") || t.IsOp(")") || t.IsOp(",") || t.IsOp(".") || prev.IsOp("::") || t.IsOp("::");
                if (!tight) sb.Append(' ');
                switch (t.Kind)
                {
                    case TK.QIdent: sb.Append('"').Append(t.Name.Replace("\"", "\"\"")).Append('"'); break;
                    case TK.Str: sb.Append('\'').Append(t.Text.Replace("'", "''")).Append('\''); break;
                    case TK.Hex: sb.Append("'\\x").Append(t.Text).Append("'::bytea"); break;
                    case TK.Semi: sb.Append(';'); break;
                    default: sb.Append(t.Text); break;
                }
                prev = t;
            }
            return sb.ToString();
        }
    }

    abstract class Stmt { }
    sealed class SimpleStmt : Stmt { public List<Tok> Toks; }
    sealed class IfStmt : Stmt { public List<Tok> Cond; public Stmt Then, Else; }
    sealed class BlockStmt : Stmt { public List<Stmt> Body = new List<Stmt>(); }
    sealed class TryStmt : Stmt { public BlockStmt Try, Catch; }

    /// <summary>Splits a token list into statements and control-of-flow blocks.</summary>
    sealed class BatchParser
    {
        readonly List<Tok> _t;
        int _i;

        static readonly HashSet<string> Starters = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "TRUNCATE", "EXEC", "EXECUTE", "DECLARE",
            "PRINT", "USE", "IF", "WHILE", "BEGIN", "RETURN", "COMMIT", "ROLLBACK", "SAVE", "GO", "RAISERROR", "THROW",
            "GRANT", "REVOKE", "DENY", "SET", "MERGE", "WITH", "WAITFOR",
        };
        static readonly HashSet<string> ObjectWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "TABLE", "VIEW", "INDEX", "DATABASE", "PROCEDURE", "PROC", "FUNCTION", "SCHEMA", "COLUMN", "CONSTRAINT", "TRIGGER", "TYPE", "SEQUENCE" };

        public BatchParser(List<Tok> t) { _t = t; }

        public static List<Stmt> Parse(string text) => new BatchParser(Lexer.Tokenize(text)).ParseAll();

        public List<Stmt> ParseAll()
        {
            var list = new List<Stmt>();
            while (true)
            {
                SkipSemis();
                if (_i >= _t.Count) break;
                if (_t[_i].Is("END") || _t[_i].Is("ELSE")) throw new TdsError(156, "Incorrect syntax near the keyword '" + _t[_i].Up + "'.");
                list.Add(ParseStmt());
            }
            return list;
        }

        void SkipSemis() { while (_i < _t.Count && _t[_i].Kind == TK.Semi) _i++; }
        Tok At(int k) => _i + k < _t.Count ? _t[_i + k] : null;

        Stmt ParseStmt()
        {
            SkipSemis();
            if (_i >= _t.Count) return new BlockStmt();
            var k = _t[_i];
            // GO is accepted here as an empty statement; SQL Server itself answers GO with a
            // syntax error, since only client tools such as sqlcmd treat it as a batch separator.
            if (k.Is("GO")) { _i++; return new BlockStmt(); }
            if (k.Is("IF"))
            {
                _i++;
                var cond = Collect(true);
                var s = new IfStmt { Cond = cond, Then = ParseStmt() };
                int save = _i;
                SkipSemis();
                if (_i < _t.Count && _t[_i].Is("ELSE")) { _i++; s.Else = ParseStmt(); }
                else _i = save;
                return s;
            }
            if (k.Is("BEGIN") && !(At(1)?.IsAny("TRAN", "TRANSACTION", "DISTRIBUTED") ?? false))
            {
                bool isTry = At(1)?.Is("TRY") ?? false;
                var block = ParseBlock();
                if (!isTry) return block;
                SkipSemis();
                if (!(At(0)?.Is("BEGIN") == true && At(1)?.Is("CATCH") == true))
                    throw new TdsError(102, "Incorrect syntax: END TRY must be followed by BEGIN CATCH.");
                return new TryStmt { Try = block, Catch = ParseBlock() };
            }
            return new SimpleStmt { Toks = Collect(false) };
        }

        /// <summary>BEGIN [TRY|CATCH] statements END [TRY|CATCH].</summary>
        BlockStmt ParseBlock()
        {
            _i++;
            if (At(0)?.IsAny("TRY", "CATCH") == true) _i++;
            var b = new BlockStmt();
            while (true)
            {
                SkipSemis();
                if (_i >= _t.Count) throw new TdsError(102, "Incorrect syntax near the end of the batch: BEGIN without END.");
                if (_t[_i].Is("END"))
                {
                    _i++;
                    if (At(0)?.IsAny("TRY", "CATCH") == true) _i++;
                    return b;
                }
                b.Body.Add(ParseStmt());
            }
        }

        /// <summary>
        /// SQL Server splits statements by its full grammar; here a statement ends at a semicolon,
        /// at END or ELSE outside a CASE at parenthesis depth 0, or at a Starters word that
        /// StartsNew judges to begin a new statement. In a condition, any starter but WITH ends it.
        /// </summary>
        List<Tok> Collect(bool condition)
        {
            var cur = new List<Tok>();
            int depth = 0, caseDepth = 0;
            bool sawSelect = false, sawValues = false, sawSet = false;
            while (_i < _t.Count)
            {
                var k = _t[_i];
                if (depth == 0)
                {
                    if (k.Kind == TK.Semi) { if (!condition) _i++; break; }
                    if (cur.Count > 0 || condition)
                    {
                        if (caseDepth == 0 && (k.Is("END") || k.Is("ELSE"))) break;
                        if (k.Kind == TK.Word && Starters.Contains(k.Text) && (condition ? !k.Is("WITH") : StartsNew(k, cur, sawSelect, sawValues, sawSet)))
                            break;
                    }
                    if (k.Is("CASE")) caseDepth++;
                    else if (k.Is("END") && caseDepth > 0) caseDepth--;
                    else if (k.Is("SELECT")) sawSelect = true;
                    else if (k.Is("VALUES")) sawValues = true;
                    else if (k.Is("SET")) sawSet = true;
                }
                if (k.IsOp("(")) depth++;
                else if (k.IsOp(")")) depth--;
                cur.Add(k);
                _i++;
            }
            return cur;
        }

        bool StartsNew(Tok k, List<Tok> cur, bool sawSelect, bool sawValues, bool sawSet)
        {
            string first = cur[0].Kind == TK.Word ? cur[0].Up : "";
            var p = cur[cur.Count - 1];
            string prev = p.Kind == TK.Word ? p.Up : "";
            var next = At(1);
            switch (k.Up)
            {
                case "WITH": return false;
                case "SELECT":
                    if (prev == "UNION" || prev == "ALL" || prev == "EXCEPT" || prev == "INTERSECT" || prev == "AS" && first == "CREATE") return false;
                    if (first == "INSERT" && !sawSelect && !sawValues) return false;
                    if ((first == "WITH" || first == "CREATE" || first == "DECLARE") && !sawSelect) return false;
                    return true;
                case "SET":
                    if (first == "UPDATE" && !sawSet) return false;
                    if (prev == "DELETE" || prev == "UPDATE" || first == "ALTER" || first == "CREATE") return false;
                    return true;
                case "UPDATE":
                case "DELETE":
                case "INSERT":
                    return prev != "ON" && prev != "FOR" && prev != "," && prev != "AFTER" && prev != "OF" && first != "MERGE";
                case "ALTER":
                case "DROP":
                    if (first == "ALTER" && next != null && next.IsAny("COLUMN", "CONSTRAINT")) return false;
                    return true;
                case "IF":
                    return !ObjectWords.Contains(prev);
                default:
                    return true;
            }
        }
    }
}
