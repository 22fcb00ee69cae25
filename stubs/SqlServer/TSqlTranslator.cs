// SQL Server stand-in on PostgreSQL: turns the T-SQL that the library and EF's SQL Server provider send into
// PostgreSQL, with a small set of targeted token rewrites (not a parser). Functions such as GETDATE, ISNULL,
// DATEADD, LEN, CHARINDEX come from tsql_compat.sql instead of being rewritten here.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace System.Data.SqlClient
{
    /// <summary>One PostgreSQL statement: the SQL with $1..$n markers and the T-SQL parameter names bound to them.</summary>
    internal sealed class PgStatement
    {
        public string Sql;
        public List<string> ParameterNames = new List<string>();
        public override string ToString() => Sql;
    }

    /// <summary>The statements of one T-SQL text, and the spelling of every identifier in it (to restore the
    /// case of result column names, which PostgreSQL folds to lower case).</summary>
    internal sealed class PgBatch
    {
        public List<PgStatement> Statements = new List<PgStatement>();
        public Dictionary<string, string> Spelling = new Dictionary<string, string>(StringComparer.Ordinal);
    }

    public static class TSqlTranslator
    {
        enum K { Ws, Str, Ident, Word, Num, Param, Punct }

        sealed class T
        {
            public K Kind; public string Text;
            public T(K k, string t) { Kind = k; Text = t; }
            public bool Is(string word) => (Kind == K.Word) && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
            public bool IsP(string p) => Kind == K.Punct && Text == p;
            public override string ToString() => Text;
        }

        static readonly ConcurrentDictionary<string, PgBatch> Cache = new ConcurrentDictionary<string, PgBatch>();

        /// <summary>Translates a T-SQL command text (cached by text).</summary>
        internal static PgBatch Translate(string tsql)
        {
            if (Cache.Count > 20000) Cache.Clear(); // texts built with values in them must not grow it forever
            return Cache.GetOrAdd(tsql ?? "", TranslateUncached);
        }

        /// <summary>The PostgreSQL for a T-SQL text: its statements joined with ";" (parameters appear as $1.. per statement).</summary>
        public static string ToPostgres(string tsql) => string.Join(";\n", Translate(tsql).Statements.Select(s => s.Sql));

        static PgBatch TranslateUncached(string tsql)
        {
            var batch = new PgBatch();
            var tokens = IfElseSelect(Tokenize(tsql, batch.Spelling));
            var statements = Split(tokens);
            for (int i = 0; i < statements.Count; i++)
            {
                var st = statements[i];
                if (IsDroppedSet(st)) continue;
                // EF's insert: INSERT ... VALUES (...) SELECT [ID] FROM [T] WHERE @@ROWCOUNT > 0 AND [ID] = scope_identity()
                if (i + 1 < statements.Count && First(st).Is("INSERT") && IsIdentitySelect(statements[i + 1], out var returning))
                {
                    st.Add(new T(K.Ws, " "));
                    st.Add(new T(K.Word, "RETURNING"));
                    st.Add(new T(K.Ws, " "));
                    st.AddRange(returning);
                    i++;
                }
                var pg = new PgStatement();
                Rewrite(st);
                pg.Sql = Render(st, pg.ParameterNames).Trim();
                if (pg.Sql.Length > 0) batch.Statements.Add(pg);
            }
            return batch;
        }

        // ---------------------------------------------------------------- tokens

        static List<T> Tokenize(string s, Dictionary<string, string> spelling)
        {
            var list = new List<T>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                int start = i;
                if (char.IsWhiteSpace(c)) { while (i < n && char.IsWhiteSpace(s[i])) i++; list.Add(new T(K.Ws, s.Substring(start, i - start))); }
                else if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; list.Add(new T(K.Ws, " ")); }
                else if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; list.Add(new T(K.Ws, " ")); }
                else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    int q = i++;
                    while (i < n) { if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') i += 2; else break; } else i++; }
                    i = Math.Min(i + 1, n);
                    list.Add(new T(K.Str, s.Substring(q, i - q)));
                }
                else if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    var sb = new StringBuilder();
                    i++;
                    while (i < n) { if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; } else break; } else sb.Append(s[i++]); }
                    i = Math.Min(i + 1, n);
                    string name = sb.ToString();
                    Remember(spelling, name);
                    list.Add(new T(K.Ident, "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\""));
                }
                else if (c == '@')
                {
                    i++;
                    if (i < n && s[i] == '@') i++;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$' || s[i] == '@')) i++;
                    string w = s.Substring(start, i - start);
                    list.Add(new T(w.StartsWith("@@") ? K.Word : K.Param, w));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || ((s[i + 1] == '-' || s[i + 1] == '+') && i + 2 < n && char.IsDigit(s[i + 2]))))
                    { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
                    list.Add(new T(K.Num, s.Substring(start, i - start)));
                }
                else if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$')) i++;
                    string w = s.Substring(start, i - start);
                    Remember(spelling, w);
                    list.Add(new T(K.Word, w));
                }
                else
                {
                    string two = i + 1 < n ? s.Substring(i, 2) : null;
                    if (two == "<>" || two == "!=" || two == ">=" || two == "<=" || two == "!<" || two == "!>" || two == "::") { i += 2; list.Add(new T(K.Punct, two)); }
                    else { i++; list.Add(new T(K.Punct, c.ToString())); }
                }
            }
            return list;
        }

        static void Remember(Dictionary<string, string> spelling, string name)
        {
            string low = name.ToLowerInvariant();
            if (low != name && !spelling.ContainsKey(low)) spelling[low] = name;
        }

        static string Render(List<T> st, List<string> parameterNames)
        {
            var sb = new StringBuilder();
            foreach (var t in st)
            {
                if (t.Kind == K.Param || t.Is("@@ROWCOUNT")) // @@ROWCOUNT is bound by SqlCommand to the previous statement's count
                {
                    int k = parameterNames.FindIndex(p => string.Equals(p, t.Text, StringComparison.OrdinalIgnoreCase));
                    if (k < 0) { parameterNames.Add(t.Text); k = parameterNames.Count - 1; }
                    sb.Append('$').Append(k + 1);
                }
                else sb.Append(t.Text);
            }
            return sb.ToString();
        }

        // ---------------------------------------------------------------- statements

        static readonly HashSet<string> StatementStarts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "SELECT", "INSERT", "UPDATE", "DELETE", "SET", "DECLARE", "EXEC", "EXECUTE", "MERGE", "TRUNCATE" };

        /// <summary>Splits at ';' and where T-SQL starts a new statement without one (INSERT ... SELECT ...).</summary>
        static List<List<T>> Split(List<T> tokens)
        {
            var result = new List<List<T>>();
            var cur = new List<T>();
            int depth = 0;
            T prev = null;
            foreach (var t in tokens)
            {
                if (t.IsP("(")) depth++;
                else if (t.IsP(")")) depth--;
                if (depth == 0 && t.IsP(";")) { result.Add(cur); cur = new List<T>(); prev = null; continue; }
                if (depth == 0 && t.Kind == K.Word && StatementStarts.Contains(t.Text) && prev != null && StartsNew(cur, prev, t))
                { result.Add(cur); cur = new List<T>(); }
                cur.Add(t);
                if (t.Kind != K.Ws) prev = t;
            }
            result.Add(cur);
            return result.Where(s => s.Any(t => t.Kind != K.Ws)).ToList();
        }

        static bool StartsNew(List<T> cur, T prev, T t)
        {
            var first = First(cur);
            if (first == null) return false;
            bool cteOpen = first.Is("WITH") && !TopLevel(cur).Any(x => x.Is("SELECT") || x.Is("INSERT") || x.Is("UPDATE") || x.Is("DELETE"));
            if (cteOpen || prev.Is("ON") || prev.Is("WHEN") || prev.Is("THEN")) return false;
            if (t.Is("SELECT"))
            {
                if (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT")) return false;
                if (first.Is("INSERT")) return TopLevel(cur).Any(x => x.Is("VALUES") || x.Is("SELECT"));
                return true;
            }
            if (t.Is("SET")) return !first.Is("UPDATE");
            return true;
        }

        static IEnumerable<T> TopLevel(List<T> st)
        {
            int depth = 0;
            foreach (var t in st)
            {
                if (t.IsP("(")) depth++;
                else if (t.IsP(")")) depth--;
                else if (depth == 0) yield return t;
            }
        }

        static T First(List<T> st) => st.FirstOrDefault(t => t.Kind != K.Ws);

        /// <summary>IF cond SELECT a ELSE SELECT b (EF's database-exists check) -> SELECT CASE WHEN cond THEN (SELECT a) ELSE (SELECT b) END.</summary>
        static List<T> IfElseSelect(List<T> st)
        {
            int f = st.FindIndex(t => t.Kind != K.Ws);
            if (f < 0 || !st[f].Is("IF")) return st;
            int depth = 0, sel = -1, els = -1;
            for (int i = f + 1; i < st.Count; i++)
            {
                if (st[i].IsP("(")) depth++;
                else if (st[i].IsP(")")) depth--;
                else if (depth == 0 && sel < 0 && st[i].Is("SELECT")) sel = i;
                else if (depth == 0 && sel >= 0 && st[i].Is("ELSE")) { els = i; break; }
            }
            if (sel < 0 || els < 0 || !At(st, Next(st, els), "SELECT")) return st;
            var r = new List<T> { new T(K.Word, "SELECT"), new T(K.Word, " CASE WHEN"), new T(K.Punct, "(") };
            r.AddRange(st.Skip(f + 1).Take(sel - f - 1));
            r.Add(new T(K.Punct, ")")); r.Add(new T(K.Word, " THEN ")); r.Add(new T(K.Punct, "("));
            r.AddRange(st.Skip(sel).Take(els - sel));
            r.Add(new T(K.Punct, ")")); r.Add(new T(K.Word, " ELSE ")); r.Add(new T(K.Punct, "("));
            r.AddRange(st.Skip(els + 1).TakeWhile(t => !t.IsP(";")));
            r.Add(new T(K.Punct, ")")); r.Add(new T(K.Word, " END"));
            return r;
        }

        /// <summary>SET NOCOUNT/ARITHABORT/ANSI_.../TRANSACTION ISOLATION LEVEL ...: session options PostgreSQL does not need.</summary>
        static bool IsDroppedSet(List<T> st)
        {
            var sig = st.Where(t => t.Kind != K.Ws).ToList();
            return sig.Count >= 2 && sig[0].Is("SET") && sig[1].Kind == K.Word;
        }

        /// <summary>SELECT a, b FROM t [AS x] WHERE @@ROWCOUNT > 0 AND key = scope_identity() -> "a, b" for RETURNING.</summary>
        static bool IsIdentitySelect(List<T> st, out List<T> returning)
        {
            returning = null;
            var sig = st.Where(t => t.Kind != K.Ws).ToList();
            int from = sig.FindIndex(t => t.Is("FROM"));
            int rc = sig.FindIndex(t => t.Is("@@ROWCOUNT"));
            if (sig.Count == 0 || !sig[0].Is("SELECT") || from < 0 || rc < from
                || !sig.Any(t => t.Is("scope_identity") || t.Is("@@IDENTITY"))) return false;
            var cols = sig.Skip(1).Take(from - 1).ToList();
            returning = new List<T>();
            for (int i = 0; i < cols.Count; i++)
            {
                // drop a table alias prefix: t0."id" -> "id"
                if (i + 1 < cols.Count && cols[i + 1].IsP(".") && (cols[i].Kind == K.Word || cols[i].Kind == K.Ident)) { i++; continue; }
                returning.Add(cols[i]);
                if (cols[i].IsP(",")) returning.Add(new T(K.Ws, " "));
            }
            return true;
        }

        // ---------------------------------------------------------------- rewrites within one statement

        static void Rewrite(List<T> st)
        {
            RemoveRowcountGuard(st);
            InsertInto(st);
            RemoveTableHints(st);
            Functions(st);
            OrderByNulls(st);
            Top(st);
            OffsetFetch(st);
            Apply(st);
            foreach (var t in st)
                if (t.Is("@@IDENTITY")) t.Text = "scope_identity()";
        }

        static int Next(List<T> st, int i) { i++; while (i < st.Count && st[i].Kind == K.Ws) i++; return i; }
        static int Prev(List<T> st, int i) { i--; while (i >= 0 && st[i].Kind == K.Ws) i--; return i; }
        static bool At(List<T> st, int i, string word) => i >= 0 && i < st.Count && st[i].Is(word);
        static bool AtP(List<T> st, int i, string p) => i >= 0 && i < st.Count && st[i].IsP(p);

        static int Match(List<T> st, int open)
        {
            int depth = 0;
            for (int i = open; i < st.Count; i++)
            {
                if (st[i].IsP("(")) depth++;
                else if (st[i].IsP(")") && --depth == 0) return i;
            }
            return st.Count - 1;
        }

        /// <summary>EF's update/insert guard "@@ROWCOUNT > 0 AND" (PostgreSQL has no @@ROWCOUNT; the statement order keeps the meaning).</summary>
        static void RemoveRowcountGuard(List<T> st)
        {
            for (int i = 0; i < st.Count; i++)
            {
                if (!st[i].Is("@@ROWCOUNT")) continue;
                int gt = Next(st, i), zero = Next(st, gt), and = Next(st, zero);
                if (AtP(st, gt, ">") && zero < st.Count && st[zero].Text == "0" && At(st, and, "AND"))
                    st.RemoveRange(i, and - i + 1);
            }
        }

        /// <summary>INSERT [t] -> INSERT INTO [t]; DELETE [t] -> DELETE FROM [t].</summary>
        static void InsertInto(List<T> st)
        {
            int f = st.FindIndex(t => t.Kind != K.Ws);
            if (f < 0) return;
            int n = Next(st, f);
            if (st[f].Is("INSERT") && !At(st, n, "INTO")) st.Insert(f + 1, new T(K.Word, " INTO"));
            if (st[f].Is("DELETE") && !At(st, n, "FROM")) st.Insert(f + 1, new T(K.Word, " FROM"));
        }

        static readonly HashSet<string> Hints = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "NOLOCK", "READUNCOMMITTED", "READCOMMITTED", "ROWLOCK", "PAGLOCK", "TABLOCK", "TABLOCKX", "UPDLOCK", "XLOCK",
              "HOLDLOCK", "READPAST", "NOWAIT", "SERIALIZABLE", "REPEATABLEREAD", "SNAPSHOT", "NOEXPAND", "FORCESEEK" };

        /// <summary>WITH (NOLOCK) and (NOLOCK) after a table name.</summary>
        static void RemoveTableHints(List<T> st)
        {
            for (int i = 0; i < st.Count; i++)
            {
                if (!st[i].IsP("(")) continue;
                int close = Match(st, i);
                var inner = st.Skip(i + 1).Take(close - i - 1).Where(t => t.Kind != K.Ws && !t.IsP(",")).ToList();
                if (inner.Count == 0 || !inner.All(t => t.Kind == K.Word && Hints.Contains(t.Text))) continue;
                int p = Prev(st, i);
                int from = At(st, p, "WITH") ? p : i;
                st.RemoveRange(from, close - from + 1);
                i = from - 1;
            }
        }

        static readonly HashSet<string> DateFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "DATEADD", "DATEDIFF", "DATEPART", "DATENAME", "DATEDIFF_BIG" };

        /// <summary>Rewrites inside function calls: date parts as strings, CONVERT, CAST types, COUNT as int.</summary>
        static void Functions(List<T> st)
        {
            for (int i = 0; i < st.Count; i++)
            {
                var t = st[i];
                if (t.Kind != K.Word) continue;
                int open = Next(st, i);
                if (!AtP(st, open, "(")) continue;
                if (DateFunctions.Contains(t.Text))
                {
                    int part = Next(st, open);
                    if (part < st.Count && st[part].Kind == K.Word) st[part] = new T(K.Str, "'" + st[part].Text.ToLowerInvariant() + "'");
                    if (t.Is("DATEDIFF_BIG")) t.Text = "datediff";
                }
                else if (t.Is("CAST"))
                {
                    int close = Match(st, open);
                    int depth = 0, asAt = -1;
                    for (int j = open + 1; j < close; j++)
                    {
                        if (st[j].IsP("(")) depth++; else if (st[j].IsP(")")) depth--;
                        else if (depth == 0 && st[j].Is("AS")) asAt = j;
                    }
                    if (asAt < 0) continue;
                    string type = MapType(st.Skip(asAt + 1).Take(close - asAt - 1));
                    st.RemoveRange(asAt + 1, close - asAt - 1);
                    st.Insert(asAt + 1, new T(K.Word, " " + type));
                }
                else if (t.Is("CONVERT"))
                {
                    int close = Match(st, open);
                    var args = SplitArgs(st, open, close);
                    if (args.Count < 2) continue;
                    string type = MapType(args[0]);
                    var value = args[1];
                    string style = args.Count > 2 ? string.Concat(args[2].Where(x => x.Kind != K.Ws).Select(x => x.Text)) : null;
                    var repl = new List<T>();
                    string fmt = style == null ? null : DateStyle(style);
                    if (type == "citext" && fmt != null)
                    {
                        repl.Add(new T(K.Word, "to_char"));
                        repl.Add(new T(K.Punct, "("));
                        repl.AddRange(value);
                        repl.Add(new T(K.Punct, ","));
                        repl.Add(new T(K.Str, " '" + fmt + "'"));
                        repl.Add(new T(K.Punct, ")"));
                    }
                    else
                    {
                        repl.Add(new T(K.Word, "CAST"));
                        repl.Add(new T(K.Punct, "("));
                        repl.AddRange(value);
                        repl.Add(new T(K.Word, " AS " + type));
                        repl.Add(new T(K.Punct, ")"));
                    }
                    st.RemoveRange(i, close - i + 1);
                    st.InsertRange(i, repl);
                }
                else if (t.Is("COUNT") || t.Is("COUNT_BIG"))
                {
                    int close = Match(st, open);
                    if (t.Is("COUNT_BIG")) { t.Text = "count"; continue; }
                    int over = Next(st, close);
                    if (At(st, over, "OVER") && AtP(st, Next(st, over), "(")) close = Match(st, Next(st, over));
                    st.InsertRange(close + 1, new[] { new T(K.Word, " AS integer"), new T(K.Punct, ")") });
                    st.InsertRange(i, new[] { new T(K.Word, "CAST"), new T(K.Punct, "(") });
                    i += 2;
                }
            }
        }

        static List<List<T>> SplitArgs(List<T> st, int open, int close)
        {
            var args = new List<List<T>> { new List<T>() };
            int depth = 0;
            for (int j = open + 1; j < close; j++)
            {
                if (st[j].IsP("(")) depth++; else if (st[j].IsP(")")) depth--;
                if (depth == 0 && st[j].IsP(",")) { args.Add(new List<T>()); continue; }
                args[args.Count - 1].Add(st[j]);
            }
            return args;
        }

        static string DateStyle(string style) => style switch
        {
            "101" => "MM/DD/YYYY", "1" => "MM/DD/YY",
            "102" => "YYYY.MM.DD", "2" => "YY.MM.DD",
            "103" => "DD/MM/YYYY", "3" => "DD/MM/YY",
            "104" => "DD.MM.YYYY", "105" => "DD-MM-YYYY", "106" => "DD Mon YYYY", "107" => "Mon DD, YYYY",
            "108" or "8" => "HH24:MI:SS", "110" => "MM-DD-YYYY", "111" => "YYYY/MM/DD", "112" => "YYYYMMDD",
            "120" or "20" => "YYYY-MM-DD HH24:MI:SS", "121" or "21" => "YYYY-MM-DD HH24:MI:SS.MS",
            "126" => "YYYY-MM-DD\"T\"HH24:MI:SS.MS", "127" => "YYYY-MM-DD\"T\"HH24:MI:SS.MS",
            _ => null
        };

        /// <summary>A T-SQL type name (with its arguments) as a PostgreSQL type.</summary>
        static string MapType(IEnumerable<T> typeTokens)
        {
            var sig = typeTokens.Where(t => t.Kind != K.Ws).ToList();
            if (sig.Count == 0) return "";
            string name = sig[0].Text.Trim('"').ToLowerInvariant();
            string args = string.Concat(sig.Skip(1).Select(t => t.Text));
            switch (name)
            {
                case "bit": return "boolean";
                case "nvarchar": case "varchar": case "nchar": case "char": case "ntext": case "text": case "sysname": case "sql_variant": case "xml":
                    return "citext";
                case "varbinary": case "binary": case "image": case "rowversion": return "bytea";
                case "datetime": case "datetime2": return "timestamp";
                case "smalldatetime": return "timestamp(0)";
                case "datetimeoffset": return "timestamptz";
                case "money": case "smallmoney": return "numeric(19,4)";
                case "tinyint": return "smallint";
                case "uniqueidentifier": return "uuid";
                case "float": return "double precision";
                case "date": return "date";
                case "time": return "time";
                default: return name + args;
            }
        }

        static readonly HashSet<string> ClauseEnds = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "OFFSET", "FETCH", "LIMIT", "FOR", "UNION", "EXCEPT", "INTERSECT", "OPTION" };

        /// <summary>SQL Server sorts NULL first ascending and last descending; PostgreSQL the other way round.</summary>
        static void OrderByNulls(List<T> st)
        {
            for (int i = 0; i < st.Count; i++)
            {
                if (!st[i].Is("ORDER") || !At(st, Next(st, i), "BY")) continue;
                int depth = 0, j = Next(st, i) + 1;
                for (; j <= st.Count; j++)
                {
                    bool end = j == st.Count;
                    if (!end && st[j].IsP("(")) { depth++; continue; }
                    if (!end && st[j].IsP(")")) { if (depth-- > 0) continue; end = true; }
                    if (!end && depth == 0 && (ClauseEnds.Contains(st[j].Text) && st[j].Kind == K.Word)) end = true;
                    bool comma = !end && depth == 0 && st[j].IsP(",");
                    if (!end && !comma) continue;
                    int last = Prev(st, j);
                    if (!At(st, last, "FIRST") && !At(st, last, "LAST"))
                    {
                        string nulls = At(st, last, "DESC") ? " NULLS LAST" : " NULLS FIRST";
                        st.Insert(last + 1, new T(K.Word, nulls));
                        j++;
                    }
                    if (end) break;
                }
                i = j;
            }
        }

        /// <summary>SELECT [DISTINCT] TOP (n) ... -> SELECT [DISTINCT] ... LIMIT n at the end of the same query block.</summary>
        static void Top(List<T> st)
        {
            for (int i = 0; i < st.Count; i++)
            {
                if (!st[i].Is("SELECT")) continue;
                int top = Next(st, i);
                if (At(st, top, "DISTINCT") || At(st, top, "ALL")) top = Next(st, top);
                if (!At(st, top, "TOP")) continue;
                int cnt = Next(st, top), cntEnd;
                List<T> count;
                if (AtP(st, cnt, "(")) { cntEnd = Match(st, cnt); count = st.Skip(cnt).Take(cntEnd - cnt + 1).ToList(); }
                else { cntEnd = cnt; count = new List<T> { st[cnt] }; }
                st.RemoveRange(top, cntEnd - top + 1);
                // find the end of this query block
                int depth = 0, j = top;
                for (; j < st.Count; j++)
                {
                    if (st[j].IsP("(")) depth++;
                    else if (st[j].IsP(")")) { if (depth-- == 0) break; }
                    else if (depth == 0 && (st[j].Is("UNION") || st[j].Is("EXCEPT") || st[j].Is("INTERSECT"))) break;
                }
                var limit = new List<T> { new T(K.Ws, " "), new T(K.Word, "LIMIT"), new T(K.Ws, " ") };
                limit.AddRange(count);
                bool setOp = j < st.Count && st[j].Kind == K.Word;
                if (setOp) limit.Add(new T(K.Punct, ")"));
                st.InsertRange(j, limit);
                if (setOp) st.Insert(i, new T(K.Punct, "("));
            }
        }

        /// <summary>OFFSET n ROWS FETCH NEXT m ROWS ONLY -> OFFSET n LIMIT m.</summary>
        static void OffsetFetch(List<T> st)
        {
            for (int i = 0; i < st.Count; i++)
            {
                if (st[i].Is("OFFSET"))
                {
                    int c = Next(st, i), ce = AtP(st, c, "(") ? Match(st, c) : c, r = Next(st, ce);
                    if (At(st, r, "ROWS") || At(st, r, "ROW")) st.RemoveAt(r);
                    continue;
                }
                if (!st[i].Is("FETCH")) continue;
                int nx = Next(st, i);
                if (!At(st, nx, "NEXT") && !At(st, nx, "FIRST")) continue;
                int cnt = Next(st, nx), cntEnd = AtP(st, cnt, "(") ? Match(st, cnt) : cnt;
                int rows = Next(st, cntEnd), only = Next(st, rows);
                if (!At(st, only, "ONLY")) continue;
                var count = st.Skip(cnt).Take(cntEnd - cnt + 1).ToList();
                st.RemoveRange(i, only - i + 1);
                st.Insert(i, new T(K.Word, "LIMIT "));
                st.InsertRange(i + 1, count);
            }
        }

        /// <summary>OUTER APPLY x -> LEFT JOIN LATERAL x ON TRUE; CROSS APPLY -> CROSS JOIN LATERAL.</summary>
        static void Apply(List<T> st)
        {
            for (int i = 0; i < st.Count; i++)
            {
                bool outer = st[i].Is("OUTER"), cross = st[i].Is("CROSS");
                int ap = Next(st, i);
                if ((!outer && !cross) || !At(st, ap, "APPLY")) continue;
                st.RemoveRange(i, ap - i + 1);
                st.Insert(i, new T(K.Word, outer ? "LEFT JOIN LATERAL" : "CROSS JOIN LATERAL"));
                if (!outer) continue;
                // the applied item: (subquery) or name(args), then [AS] alias
                int j = Next(st, i);
                if (AtP(st, j, "(")) j = Match(st, j);
                else
                {
                    while (j + 2 < st.Count && st[j + 1].IsP(".")) j += 2;
                    int a = Next(st, j);
                    if (AtP(st, a, "(")) j = Match(st, a);
                }
                int alias = Next(st, j);
                if (At(st, alias, "AS")) alias = Next(st, alias);
                if (alias < st.Count && (st[alias].Kind == K.Ident || (st[alias].Kind == K.Word && !IsClauseWord(st[alias].Text)))) j = alias;
                st.Insert(j + 1, new T(K.Word, " ON TRUE"));
            }
        }

        static bool IsClauseWord(string w) =>
            new[] { "WHERE", "GROUP", "ORDER", "LEFT", "RIGHT", "INNER", "OUTER", "CROSS", "JOIN", "FULL", "UNION", "ON", "HAVING" }
                .Contains(w, StringComparer.OrdinalIgnoreCase);
    }
}
