// Part of the SQL Server stand-in (see Program.cs): the T-SQL that dalbeVia sends, run on SQLite.
// Statements are split as T-SQL splits them (no semicolons needed); DECLARE, SET/SELECT @v = ...,
// cursors (DECLARE ... CURSOR FOR, OPEN, FETCH NEXT ... INTO, CLOSE, DEALLOCATE), WHILE, BEGIN ... END,
// EXEC(@sql), BACKUP DATABASE and DBCC SHRINKDATABASE run here; every other statement goes to SQLite
// after a translation: + with a string operand concatenates, N'..' literals, LEN, IDENTITY(1,1),
// INFORMATION_SCHEMA.TABLES (sysobjects and syscolumns are views made in Databases.Open).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public enum K { Word, Name, Str, Num, Var, Sym }

    public class Tok
    {
        public K Kind;
        public string Text;
        public string Up { get { return Text.ToUpperInvariant(); } }
        public Tok(K kind, string text) { Kind = kind; Text = text; }
    }

    public class SqlError : Exception
    {
        public readonly int Number;
        public SqlError(int number, string message) : base(message) { Number = number; }
    }

    public static class Lexer
    {
        public static List<Tok> Split(string s)
        {
            var r = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2); i = e < 0 ? n : e + 2; continue; }
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'')
                {
                    var b = new StringBuilder();
                    for (i++; i < n; i++)
                    {
                        if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { b.Append('\''); i++; } else break; }
                        else b.Append(s[i]);
                    }
                    i++;
                    r.Add(new Tok(K.Str, b.ToString()));
                    continue;
                }
                int start = i;
                if (c == '[') { while (i < n && !(s[i] == ']' && (i + 1 >= n || s[i + 1] != ']'))) i += s[i] == ']' ? 2 : 1; i++; r.Add(new Tok(K.Name, s.Substring(start, i - start))); continue; }
                if (c == '"') { i = s.IndexOf('"', i + 1) + 1; if (i == 0) i = n; r.Add(new Tok(K.Name, s.Substring(start, i - start))); continue; }
                if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
                {
                    i++;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
                    r.Add(new Tok(c == '@' ? K.Var : K.Word, s.Substring(start, i - start)));
                    continue;
                }
                // Only digits and dots form a number, so 1E5 splits into 1 and the word E5, and .5
                // splits into a dot and 5. T-SQL reads both as numbers.
                if (char.IsDigit(c))
                {
                    while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    r.Add(new Tok(K.Num, s.Substring(start, i - start)));
                    continue;
                }
                string two = i + 1 < n ? s.Substring(i, 2) : "";
                if (two == "<>" || two == "!=" || two == ">=" || two == "<=" || two == "||") { r.Add(new Tok(K.Sym, two)); i += 2; continue; }
                r.Add(new Tok(K.Sym, c.ToString()));
                i++;
            }
            return r;
        }
    }

    class Stmt
    {
        public string Kind;
        public List<Tok> T, Cond;
        public List<Stmt> Body;
    }

    /// <summary>Runs T-SQL batches of one connection and writes their results as TDS tokens.</summary>
    public class Executor
    {
        static readonly string[] Starters = { "DECLARE", "OPEN", "FETCH", "CLOSE", "DEALLOCATE", "WHILE", "BEGIN", "EXEC", "EXECUTE", "BACKUP", "DBCC", "CREATE", "DROP", "ALTER", "SELECT", "SET", "UPDATE", "DELETE", "INSERT", "END" };
        readonly Databases data;
        readonly SqliteConnection db;
        readonly TokenWriter w;
        readonly Dictionary<string, List<Tok>> cursors = new Dictionary<string, List<Tok>>();
        readonly Dictionary<string, Queue<object[]>> openCursors = new Dictionary<string, Queue<object[]>>();
        int fetchStatus = -1;
        public bool InTransaction;

        public Executor(Databases data, SqliteConnection db, TokenWriter w)
        {
            this.data = data;
            this.db = db;
            this.w = w;
        }

        public void Transaction(string verb)
        {
            // A failing BEGIN, COMMIT or ROLLBACK is ignored here, whereas SQL Server raises error
            // 3902 for a COMMIT with no open transaction.
            try { using (var cmd = new SqliteCommand(verb, db)) cmd.ExecuteNonQuery(); }
            catch (SqliteException) { }
            InTransaction = verb == "BEGIN";
        }

        /// <summary>Runs a batch; an error ends it and goes to the client as an ERROR token.</summary>
        public void RunBatch(string sql, Dictionary<string, object> vars)
        {
            try
            {
                // Any error ends the whole batch, whereas SQL Server goes on after many
                // statement-level errors, such as a constraint violation.
                Run(sql, vars ?? new Dictionary<string, object>());
            }
            catch (Exception e)
            {
                var known = e as SqlError;
                string text = e.Message.Split('\n').Last().Trim();
                if (text.StartsWith("no such table: ")) known = new SqlError(208, "Invalid object name '" + text.Substring(15) + "'.");
                if (text.StartsWith("no such column: ")) known = new SqlError(207, "Invalid column name '" + text.Substring(16) + "'.");
                if (w.Stream == null) throw;
                w.Message(known != null ? known.Number : 50000, 16, known != null ? known.Message : text);
                w.Done(2, 0, 0);
            }
        }

        void Run(string sql, Dictionary<string, object> scope)
        {
            List<Tok> toks = Lexer.Split(sql);
            int i = 0;
            while (i < toks.Count)
            {
                Stmt s = Parse(toks, ref i);
                if (s != null) Exec(s, scope);
            }
        }

        Stmt Parse(List<Tok> t, ref int i)
        {
            if (t[i].Text == ";") { i++; return null; }
            string k = t[i].Kind == K.Word ? t[i].Up : "";
            if (k == "BEGIN" && !(i + 1 < t.Count && t[i + 1].Up.StartsWith("TRAN")))
            {
                var body = new List<Stmt>();
                for (i++; i < t.Count && t[i].Up != "END";)
                {
                    Stmt s = Parse(t, ref i);
                    if (s != null) body.Add(s);
                }
                i++;
                return new Stmt { Kind = "BLOCK", Body = body };
            }
            if (k == "WHILE")
            {
                i++;
                List<Tok> cond = Until(t, ref i, k);
                return new Stmt { Kind = k, Cond = cond, Body = new List<Stmt> { Parse(t, ref i) } };
            }
            var st = new List<Tok> { t[i++] };
            st.AddRange(Until(t, ref i, k));
            return new Stmt { Kind = k, T = st };
        }

        /// <summary>The tokens up to where the next statement starts.</summary>
        static List<Tok> Until(List<Tok> t, ref int i, string first)
        {
            var r = new List<Tok>();
            int depth = 0, cases = 0;
            for (; i < t.Count; i++)
            {
                Tok k = t[i];
                if (k.Text == "(") depth++;
                else if (k.Text == ")") depth--;
                else if (depth == 0 && k.Text == ";") break;
                else if (depth == 0 && k.Kind == K.Word)
                {
                    string up = k.Up, prev = t[i - 1].Up;
                    if (up == "CASE") cases++;
                    else if (up == "END" && cases > 0) cases--;
                    else if (Starters.Contains(up)
                        && !(up == "SELECT" && (first == "INSERT" || new[] { "(", "UNION", "ALL", "EXCEPT", "INTERSECT", "FOR", "AS" }.Contains(prev)))
                        && !(up == "SET" && first == "UPDATE")
                        && !((up == "UPDATE" || up == "DELETE") && prev == "ON"))
                        break;
                }
                r.Add(k);
            }
            return r;
        }

        void Exec(Stmt s, Dictionary<string, object> scope)
        {
            List<Tok> t = s.T;
            switch (s.Kind)
            {
                case "BLOCK":
                    foreach (Stmt b in s.Body) Exec(b, scope);
                    break;
                case "WHILE":
                    var test = new List<Tok> { new Tok(K.Word, "CASE"), new Tok(K.Word, "WHEN") };
                    test.AddRange(s.Cond);
                    test.AddRange(Lexer.Split("THEN 1 ELSE 0 END"));
                    while (Convert.ToInt32(Eval(test, scope)) == 1)
                        foreach (Stmt b in s.Body) Exec(b, scope);
                    break;
                case "DECLARE":
                    if (t.Count > 2 && t[2].Up == "CURSOR")
                    {
                        int f = t.FindIndex(k => k.Up == "FOR");
                        cursors[t[1].Up] = t.GetRange(f + 1, t.Count - f - 1);
                        break;
                    }
                    // Each variable is set to null and any = initializer is dropped. Declaring a
                    // name twice just resets it. SQL Server assigns DECLARE @x int = 5 and raises
                    // error 134 on a duplicate.
                    for (int i = 1, depth = 0; i < t.Count; i++)
                    {
                        if (t[i].Text == "(") depth++;
                        if (t[i].Text == ")") depth--;
                        if (depth == 0 && t[i].Kind == K.Var && (i == 1 || t[i - 1].Text == ","))
                            scope[t[i].Text.ToLowerInvariant()] = null;
                    }
                    break;
                case "SET":
                    // Options such as SET NOCOUNT ON are skipped, because only SET @var = ... is
                    // handled, so row counts are still sent.
                    if (t.Count > 3 && t[1].Kind == K.Var)
                        scope[Declared(scope, t[1])] = Eval(t.GetRange(3, t.Count - 3), scope);
                    break;
                case "SELECT":
                    if (t.Count > 2 && t[1].Kind == K.Var && t[2].Text == "=") Assign(t, scope);
                    else Query(t, scope);
                    break;
                case "OPEN":
                    List<Tok> def;
                    if (!cursors.TryGetValue(t[1].Up, out def)) throw new SqlError(16916, "A cursor with the name '" + t[1].Text + "' does not exist.");
                    var sel = Read(def, scope);
                    openCursors[t[1].Up] = new Queue<object[]>(sel.Rows);
                    break;
                case "FETCH":
                    // The direction word is not read, and the cursor is the token before INTO. So
                    // FETCH FIRST, PRIOR or ABSOLUTE all take the next row, unlike SQL Server.
                    int into = t.FindIndex(k => k.Up == "INTO");
                    Queue<object[]> q;
                    if (!openCursors.TryGetValue(t[into - 1].Up, out q)) throw new SqlError(16917, "Cursor is not open.");
                    fetchStatus = q.Count == 0 ? -1 : 0;
                    if (q.Count > 0)
                    {
                        object[] row = q.Dequeue();
                        List<Tok> targets = t.Skip(into + 1).Where(k => k.Kind == K.Var).ToList();
                        // Variables beyond the row's columns keep their values, where SQL Server
                        // raises an error when the counts differ.
                        for (int i = 0; i < targets.Count && i < row.Length; i++) scope[Declared(scope, targets[i])] = row[i];
                    }
                    break;
                case "CLOSE":
                    // Closing a cursor that is not open, or deallocating an unknown one, does
                    // nothing here; SQL Server raises an error.
                    openCursors.Remove(t[1].Up);
                    break;
                case "DEALLOCATE":
                    cursors.Remove(t[1].Up);
                    break;
                case "EXEC":
                case "EXECUTE":
                    // Only EXEC(expression) runs; any procedure name, system procedures included,
                    // fails with 2812 here.
                    if (t.Count < 3 || t[1].Text != "(") throw new SqlError(2812, "Could not find stored procedure '" + (t.Count > 1 ? t[1].Text : "") + "'.");
                    Run(Convert.ToString(Eval(t.GetRange(2, t.Count - 3), scope), CultureInfo.InvariantCulture), new Dictionary<string, object>());
                    break;
                case "BACKUP":
                    Backup(t);
                    break;
                case "DBCC":
                    if (t[1].Up != "SHRINKDATABASE") throw new SqlError(2526, "Incorrect DBCC statement. Check the documentation for the correct DBCC syntax and options.");
                    // The target percent and options are ignored and the whole file is vacuumed.
                    // No result set of file sizes is sent back, as SQL Server sends.
                    using (SqliteConnection con = data.Open(PathOf(t[3])))
                    using (var cmd = new SqliteCommand("VACUUM", con)) cmd.ExecuteNonQuery();
                    break;
                default:
                    Query(t, scope);
                    break;
            }
        }

        static string Declared(Dictionary<string, object> scope, Tok var)
        {
            string name = var.Text.ToLowerInvariant();
            if (!scope.ContainsKey(name)) throw new SqlError(137, "Must declare the scalar variable \"" + var.Text + "\".");
            return name;
        }

        /// <summary>SELECT @a = x, @b = y [FROM ...]: the last row's values go to the variables.</summary>
        void Assign(List<Tok> t, Dictionary<string, object> scope)
        {
            var targets = new List<Tok>();
            var sel = new List<Tok> { t[0] };
            int i = 1;
            for (int depth = 0; i < t.Count; i++)
            {
                if (depth == 0 && t[i].Up == "FROM") break;
                if (depth == 0 && t[i].Kind == K.Var && i + 1 < t.Count && t[i + 1].Text == "=" && (i == 1 || t[i - 1].Text == ","))
                {
                    targets.Add(t[i++]);
                    continue;
                }
                if (t[i].Text == "(") depth++;
                if (t[i].Text == ")") depth--;
                sel.Add(t[i]);
            }
            sel.AddRange(t.Skip(i));
            Result r = Read(sel, scope);
            if (r.Rows.Count == 0) return;
            object[] last = r.Rows[r.Rows.Count - 1];
            for (int j = 0; j < targets.Count; j++) scope[Declared(scope, targets[j])] = last[j];
        }

        object Eval(List<Tok> expr, Dictionary<string, object> scope)
        {
            var sel = new List<Tok> { new Tok(K.Word, "SELECT") };
            sel.AddRange(expr);
            Result r = Read(sel, scope);
            // Only the first row is kept, so SET @x = (SELECT ...) over several rows takes one
            // value, where SQL Server raises error 512.
            return r.Rows.Count == 0 ? null : r.Rows[0][0];
        }

        void Query(List<Tok> t, Dictionary<string, object> scope)
        {
            string first = t[0].Up;
            if (first == "SELECT" || first == "WITH")
            {
                Result r = Read(t, scope);
                w.Result(r.Names, r.Types, r.Rows);
                return;
            }
            using (SqliteCommand cmd = Command(t, scope))
            {
                int n = cmd.ExecuteNonQuery();
                int code = first == "INSERT" ? 0xC3 : first == "DELETE" ? 0xC4 : first == "UPDATE" ? 0xC5 : 0;
                if (code != 0) w.Done(0x10, code, n);
            }
        }

        SqliteCommand Command(List<Tok> t, Dictionary<string, object> scope)
        {
            var o = new List<string>();
            var used = new HashSet<string>();
            // A + becomes || only next to a string literal or string variable, so two string
            // columns joined by + are added as numbers by SQLite. LEN becomes LENGTH, which counts
            // the trailing spaces that LEN drops. IDENTITY loses its seed and step.
            for (int i = 0; i < t.Count; i++)
            {
                Tok k = t[i];
                string up = k.Up, next = i + 1 < t.Count ? t[i + 1].Up : "";
                if (k.Kind == K.Str) o.Add("'" + k.Text.Replace("'", "''") + "'");
                else if (up == "@@FETCH_STATUS") o.Add(fetchStatus.ToString(CultureInfo.InvariantCulture));
                else if (k.Kind == K.Var) { o.Add(Declared(scope, k)); used.Add(o[o.Count - 1]); }
                else if (k.Text == "+" && (Stringy(t, i - 1, scope) || Stringy(t, i + 1, scope))) o.Add("||");
                else if (k.Kind == K.Word && up == "LEN" && next == "(") o.Add("LENGTH");
                else if (k.Kind == K.Word && up == "INFORMATION_SCHEMA" && next == "." && i + 2 < t.Count && t[i + 2].Up == "TABLES") { o.Add("INFORMATION_SCHEMA_TABLES"); i += 2; }
                else if (k.Kind == K.Word && up == "IDENTITY" && next == "(")
                {
                    while (t[i].Text != ")") i++;
                    if (o.Count > 0 && o[o.Count - 1].ToUpperInvariant() == "INT") o[o.Count - 1] = "INTEGER";
                }
                else o.Add(k.Text);
            }
            var cmd = new SqliteCommand(string.Join(" ", o), db);
            foreach (string name in used)
            {
                object v = scope[name];
                if (v is bool) v = (bool)v ? 1L : 0L;
                else if (v is decimal || v is float) v = Convert.ToDouble(v);
                else if (v is DateTime) v = ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                else if (v is int || v is short || v is byte) v = Convert.ToInt64(v);
                cmd.Parameters.AddWithValue(name, v ?? DBNull.Value);
            }
            return cmd;
        }

        static bool Stringy(List<Tok> t, int i, Dictionary<string, object> scope)
        {
            if (i < 0 || i >= t.Count) return false;
            object v;
            return t[i].Kind == K.Str || (t[i].Kind == K.Var && scope.TryGetValue(t[i].Text.ToLowerInvariant(), out v) && v is string);
        }

        class Result
        {
            public List<string> Names = new List<string>();
            public List<ColType> Types = new List<ColType>();
            public List<object[]> Rows = new List<object[]>();
        }

        Result Read(List<Tok> t, Dictionary<string, object> scope)
        {
            var r = new Result();
            var declared = new List<string>();
            using (SqliteCommand cmd = Command(t, scope))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                for (int c = 0; c < reader.FieldCount; c++)
                {
                    r.Names.Add(reader.GetName(c));
                    declared.Add((reader.GetDataTypeName(c) ?? "").ToUpperInvariant());
                }
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    for (int c = 0; c < row.Length; c++)
                    {
                        if (reader.IsDBNull(c)) continue;
                        try { row[c] = reader.GetValue(c); }
                        catch (FormatException) { row[c] = reader.GetString(c); }
                    }
                    r.Rows.Add(row);
                }
            }
            for (int c = 0; c < r.Names.Count; c++)
            {
                ColType type = TypeOf(declared[c], r.Rows.Select(row => row[c]).Where(v => v != null).ToList());
                try { foreach (object[] row in r.Rows) row[c] = To(type, row[c]); }
                catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
                {
                    type = ColType.NVarChar;
                    foreach (object[] row in r.Rows) row[c] = To(type, row[c]);
                }
                r.Types.Add(type);
            }
            return r;
        }

        static ColType TypeOf(string d, List<object> values)
        {
            if (d.Contains("BIGINT")) return ColType.BigInt;
            if (d.Contains("INT")) return ColType.Int;
            if (d == "BIT") return ColType.Bit;
            // DECIMAL, NUMERIC and MONEY columns reach the client as float, unlike SQL Server's
            // decimal and money types, so exact values may come back rounded.
            if (new[] { "FLOAT", "REAL", "DOUB", "DEC", "NUMERIC", "MONEY" }.Any(d.Contains)) return ColType.Float;
            if (d.Contains("DATE") || d.Contains("TIME")) return ColType.DateTime;
            if (d.Contains("CHAR") || d.Contains("TEXT") || values.Count == 0) return ColType.NVarChar;
            if (values.All(v => v is long || v is int || v is short || v is byte))
                return values.All(v => Convert.ToInt64(v) >= int.MinValue && Convert.ToInt64(v) <= int.MaxValue) ? ColType.Int : ColType.BigInt;
            if (values.All(v => v is double || v is float || v is decimal || v is long || v is int)) return ColType.Float;
            return ColType.NVarChar;
        }

        static object To(ColType type, object v)
        {
            if (v == null) return null;
            CultureInfo inv = CultureInfo.InvariantCulture;
            switch (type)
            {
                case ColType.Int: return Convert.ToInt32(v, inv);
                case ColType.BigInt: return Convert.ToInt64(v, inv);
                case ColType.Float: return Convert.ToDouble(v, inv);
                case ColType.Bit: return v is string ? Convert.ToBoolean(v, inv) : Convert.ToInt64(v, inv) != 0;
                case ColType.DateTime: return v is DateTime ? v : DateTime.Parse(Convert.ToString(v, inv), inv);
                default:
                    if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff", inv);
                    if (v is double) return ((double)v).ToString("R", inv);
                    if (v is byte[]) return Encoding.UTF8.GetString((byte[])v);
                    return Convert.ToString(v, inv);
            }
        }

        string PathOf(Tok name)
        {
            string n = name.Kind == K.Name ? name.Text.Substring(1, name.Text.Length - 2).Replace("]]", "]") : name.Text;
            string path = data.PathOf(n);
            if (path == null) throw new SqlError(911, "Database '" + n + "' does not exist. Make sure that the name is entered correctly.");
            return path;
        }

        /// <summary>BACKUP DATABASE [X] TO DISK = 'file' WITH ..., STATS = n: copies X's file under a read lock,
        /// telling the client "P percent processed." every n percent of the bytes copied.</summary>
        void Backup(List<Tok> t)
        {
            int disk = t.FindIndex(k => k.Up == "DISK"), statsAt = t.FindIndex(k => k.Up == "STATS");
            int stats = statsAt < 0 ? 0 : statsAt + 2 < t.Count && t[statsAt + 1].Text == "=" ? int.Parse(t[statsAt + 2].Text) : 10;
            // The output is a plain copy of the SQLite file, not a SQL Server backup set. WITH
            // options other than STATS are ignored.
            string file = t[disk + 2].Text;
            string path = PathOf(t[2]);
            long total;
            using (SqliteConnection con = data.Open(path))
            {
                using (var cmd = new SqliteCommand("BEGIN", con)) cmd.ExecuteNonQuery();
                using (var cmd = new SqliteCommand("SELECT COUNT(*) FROM sqlite_master", con)) cmd.ExecuteScalar();
                FileStream output;
                try { output = File.Create(file); }
                catch (Exception e) { throw new SqlError(3201, "Cannot open backup device '" + file + "'. Operating system error: " + e.Message); }
                using (output)
                using (var input = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    total = input.Length;
                    byte[] buf = new byte[Math.Max(4096, total / 100)];
                    long copied = 0;
                    int next = stats;
                    for (int n; (n = input.Read(buf, 0, buf.Length)) > 0;)
                    {
                        output.Write(buf, 0, n);
                        copied += n;
                        for (; stats > 0 && next <= copied * 100 / total; next += stats)
                        {
                            w.Message(3211, 0, next + " percent processed.");
                            w.Send(false);
                        }
                    }
                }
                using (var cmd = new SqliteCommand("COMMIT", con)) cmd.ExecuteNonQuery();
            }
            // Pages are counted as 4096 bytes, while SQL Server pages are 8 KB.
            w.Message(3014, 0, "BACKUP DATABASE successfully processed " + (total / 4096) + " pages.");
        }
    }
}
