// Stand-in for Microsoft SQL Server, which can't be had on these machines. It speaks TDS on 127.0.0.1
// (as Mono's managed System.Data.SqlClient talks it) and hands the SQL on to SQLite through
// Mono.Data.Sqlite, one SQLite file per database in a data folder. It understands the T-SQL that
// dalbeVia sends (see TSql.cs) and does the real work on the data: no canned answers.
//   mono SqlServer.exe DATAFOLDER [PORT]                   serve on 127.0.0.1:PORT (1433 unless told; 0: a free one)
//   mono SqlServer.exe DATAFOLDER create DATABASE SCRIPT...  (re)create a database from T-SQL scripts
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: SqlServer.exe DATAFOLDER [PORT] | DATAFOLDER create DATABASE SCRIPT...");
                return 2;
            }
            var data = new Databases(args[0]);
            if (args.Length > 2 && args[1] == "create")
            {
                data.Create(args[2], args.Skip(3).Select(File.ReadAllText));
                return 0;
            }
            int port = args.Length > 1 ? int.Parse(args[1]) : 1433;
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + " over " + data.Folder);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => new Session(client, data).Run()) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>The data folder: one SQLite file DATABASE.db per database.</summary>
    public class Databases
    {
        public readonly string Folder;

        public Databases(string folder)
        {
            Folder = Path.GetFullPath(folder);
            Directory.CreateDirectory(Folder);
        }

        public string PathOf(string name)
        {
            return Directory.GetFiles(Folder, "*.db").FirstOrDefault(f =>
                string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase));
        }

        public SqliteConnection Open(string path)
        {
            var con = new SqliteConnection("Data Source=" + path + ";Version=3;");
            con.Open();
            foreach (string sql in new[] {
                "PRAGMA busy_timeout = 10000",
                "CREATE TEMP VIEW sysobjects AS SELECT rowid AS id, name, CASE type WHEN 'table' THEN 'U' ELSE 'V' END AS xtype FROM main.sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite%'",
                "CREATE TEMP VIEW syscolumns AS SELECT m.rowid AS id, p.name AS name FROM main.sqlite_master m, pragma_table_info(m.name) p WHERE m.type IN ('table','view') AND m.name NOT LIKE 'sqlite%'",
                "CREATE TEMP VIEW INFORMATION_SCHEMA_TABLES AS SELECT name AS TABLE_NAME, CASE type WHEN 'table' THEN 'BASE TABLE' ELSE 'VIEW' END AS TABLE_TYPE FROM main.sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite%'" })
                using (var cmd = new SqliteCommand(sql, con)) cmd.ExecuteNonQuery();
            return con;
        }

        public void Create(string name, System.Collections.Generic.IEnumerable<string> scripts)
        {
            string path = PathOf(name) ?? Path.Combine(Folder, name + ".db");
            File.Delete(path);
            using (SqliteConnection con = Open(path))
            {
                var exec = new Executor(this, con, new TokenWriter(null));
                foreach (string script in scripts)
                    exec.RunBatch(script, null);
            }
        }
    }
}
