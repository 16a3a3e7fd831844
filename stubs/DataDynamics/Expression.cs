// ActiveReports 6 stand-in: the "=" DataField expressions, a small C#-like subset: string and char
// literals, numbers, data paths (fields or dotted record properties), the methods ToString(),
// ToString(format), PadLeft(n[, c]), PadRight(n[, c]) and Trim(), parentheses, and "+" (numeric
// addition when both sides are numbers, text concatenation otherwise). Anything else prints blank.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DataDynamics.ActiveReports
{
    internal sealed class Expression
    {
        private readonly List<string> tokens;
        private readonly Func<string, object> resolve;
        private int pos;

        private Expression(List<string> tokens, Func<string, object> resolve) { this.tokens = tokens; this.resolve = resolve; }

        /// <summary>The expression's value, or null when it cannot be read or evaluated.</summary>
        internal static object Evaluate(string text, Func<string, object> resolve)
        {
            try
            {
                Expression e = new Expression(Tokenize(text), resolve);
                object value = e.Sum();
                return e.pos == e.tokens.Count ? value : null;
            }
            catch (FormatException) { return null; }
            catch (ArgumentException) { return null; }
            catch (InvalidCastException) { return null; }
        }

        private static List<string> Tokenize(string s)
        {
            List<string> list = new List<string>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                int start = i;
                if (c == '"' || c == '\'')
                {
                    StringBuilder sb = new StringBuilder().Append(c);
                    for (i++; i < s.Length && s[i] != c; i++)
                    {
                        if (s[i] == '\\' && i + 1 < s.Length) i++;
                        sb.Append(s[i]);
                    }
                    if (i >= s.Length) throw new FormatException("unterminated literal");
                    i++;
                    list.Add(sb.ToString());
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_')) i++;
                    list.Add(s.Substring(start, i - start));
                }
                else if (char.IsDigit(c))
                {
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    list.Add(s.Substring(start, i - start));
                }
                else if ("+.,()".IndexOf(c) >= 0) { list.Add(c.ToString()); i++; }
                else throw new FormatException("unexpected character " + c);
            }
            return list;
        }

        private string Peek { get { return pos < tokens.Count ? tokens[pos] : null; } }

        private string Next()
        {
            if (pos >= tokens.Count) throw new FormatException("unexpected end");
            return tokens[pos++];
        }

        private void Expect(string token)
        {
            if (Next() != token) throw new FormatException("expected " + token);
        }

        private object Sum()
        {
            object value = Primary();
            while (Peek == "+")
            {
                pos++;
                object right = Primary();
                value = IsNumber(value) && IsNumber(right)
                    ? (object)(Convert.ToDecimal(value, CultureInfo.InvariantCulture) + Convert.ToDecimal(right, CultureInfo.InvariantCulture))
                    : Text(value) + Text(right);
            }
            return value;
        }

        private object Primary()
        {
            string t = Next();
            object value;
            if (t[0] == '"' || t[0] == '\'') value = t[0] == '\'' && t.Length == 2 ? (object)t[1] : t.Substring(1);
            else if (char.IsDigit(t[0])) value = decimal.Parse(t, CultureInfo.InvariantCulture);
            else if (t == "(") { value = Sum(); Expect(")"); }
            else if (char.IsLetter(t[0]) || t[0] == '_')
            {
                string path = t;
                // Extend the path while the next member is not a method call.
                while (Peek == "." && pos + 1 < tokens.Count && (pos + 2 >= tokens.Count || tokens[pos + 2] != "("))
                {
                    pos++;
                    path += "." + Next();
                }
                value = resolve(path);
            }
            else throw new FormatException("unexpected " + t);

            while (Peek == ".")
            {
                pos++;
                string member = Next();
                if (Peek == "(") value = Call(value, member, Arguments());
                else value = DataPath.Get(value, member);
            }
            return value;
        }

        private List<object> Arguments()
        {
            List<object> args = new List<object>();
            Expect("(");
            if (Peek == ")") { pos++; return args; }
            while (true)
            {
                args.Add(Sum());
                string t = Next();
                if (t == ")") return args;
                if (t != ",") throw new FormatException("expected , or )");
            }
        }

        private static object Call(object target, string method, List<object> args)
        {
            string s = Text(target);
            switch (method)
            {
                case "ToString":
                    if (args.Count == 1 && target is IFormattable) return ((IFormattable)target).ToString(Text(args[0]), CultureInfo.CurrentCulture);
                    if (args.Count == 0) return s;
                    break;
                case "PadLeft":
                case "PadRight":
                    if (args.Count >= 1 && args.Count <= 2)
                    {
                        int width = Convert.ToInt32(args[0], CultureInfo.InvariantCulture);
                        char pad = args.Count == 2 ? Text(args[1])[0] : ' ';
                        return method == "PadLeft" ? s.PadLeft(width, pad) : s.PadRight(width, pad);
                    }
                    break;
                case "Trim":
                    if (args.Count == 0) return s.Trim();
                    break;
            }
            throw new FormatException("unsupported call " + method);
        }

        private static bool IsNumber(object v)
        {
            return v is byte || v is short || v is int || v is long || v is float || v is double || v is decimal
                || v is sbyte || v is ushort || v is uint || v is ulong;
        }

        private static string Text(object v) { return Convert.ToString(v, CultureInfo.CurrentCulture) ?? ""; }
    }
}
