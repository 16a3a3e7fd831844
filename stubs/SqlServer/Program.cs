// SQL Server stand-in (stubs/SqlServer): entry point. Listens on 127.0.0.1 (port 1433 by default) for TDS
// clients such as Mono's System.Data.SqlClient and serves each connection on its own thread, with its own
// PostgreSQL connection (Npgsql). Settings come from arguments or the environment:
//   --port / TDS_PORT (1433), --listen / TDS_HOST (127.0.0.1),
//   --user / TDS_USER (sa), --password / TDS_PASSWORD (kiosko): the only login it accepts,
//   --pg-host / PG_HOST (127.0.0.1), --pg-port / PG_PORT (5433), --pg-user / PG_USER (postgres),
//   --pg-password / PG_PASSWORD (empty), --log-sql / TDS_LOG_SQL=1 (print every translated statement).
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Npgsql;

namespace SqlServerStandIn
{
    sealed class Config
    {
        public int Port = 1433;
        public string Listen = "127.0.0.1";
        public string User = "sa", Password = "kiosko";
        public string PgHost = "127.0.0.1", PgUser = "postgres", PgPassword = "";
        public int PgPort = 5433;
        public bool LogSql;
        public string ServerName = Environment.MachineName;

        public static Config From(string[] args)
        {
            var c = new Config();
            string Env(string n) => Environment.GetEnvironmentVariable(n);
            if (Env("TDS_PORT") is string tp && tp != "") c.Port = int.Parse(tp);
            if (Env("TDS_HOST") is string th && th != "") c.Listen = th;
            if (Env("TDS_USER") is string tu && tu != "") c.User = tu;
            if (Env("TDS_PASSWORD") is string tw) c.Password = tw;
            if (Env("PG_HOST") is string ph && ph != "") c.PgHost = ph;
            if (Env("PG_PORT") is string pp && pp != "") c.PgPort = int.Parse(pp);
            if (Env("PG_USER") is string pu && pu != "") c.PgUser = pu;
            if (Env("PG_PASSWORD") is string pw) c.PgPassword = pw;
            c.LogSql = Env("TDS_LOG_SQL") == "1";
            for (int i = 0; i < args.Length; i++)
            {
                string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException("missing value for " + args[i]);
                switch (args[i])
                {
                    case "--port": c.Port = int.Parse(Next()); break;
                    case "--listen": c.Listen = Next(); break;
                    case "--user": c.User = Next(); break;
                    case "--password": c.Password = Next(); break;
                    case "--pg-host": c.PgHost = Next(); break;
                    case "--pg-port": c.PgPort = int.Parse(Next()); break;
                    case "--pg-user": c.PgUser = Next(); break;
                    case "--pg-password": c.PgPassword = Next(); break;
                    case "--log-sql": c.LogSql = true; break;
                    default: throw new ArgumentException("unknown argument " + args[i]);
                }
            }
            return c;
        }

        public string PgConnectionString(string database) => new NpgsqlConnectionStringBuilder
        {
            Host = PgHost, Port = PgPort, Username = PgUser, Password = PgPassword, Database = database,
            Pooling = true, MaxPoolSize = 500, CommandTimeout = 0, Enlist = false,
            ApplicationName = "sqlserver-stand-in", IncludeErrorDetail = true,
        }.ConnectionString;
    }

    static class Program
    {
        static int Main(string[] args)
        {
            Config cfg;
            try { cfg = Config.From(args); }
            catch (Exception e) { Console.Error.WriteLine(e.Message); return 2; }
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            var listener = new TcpListener(IPAddress.Parse(cfg.Listen), cfg.Port);
            listener.Start();
            Console.WriteLine($"{DateTime.Now:s} SQL Server stand-in listening on {cfg.Listen}:{cfg.Port}, PostgreSQL at {cfg.PgHost}:{cfg.PgPort}");
            int spid = 50;
            while (true)
            {
                var client = listener.AcceptTcpClient();
                int id = Interlocked.Increment(ref spid);
                if (id > 30000) spid = id = 51;
                // Each connection keeps a thread of its own for as long as it lasts, whereas SQL
                // Server shares a bounded pool of worker threads among its sessions.
                new Thread(() => new TdsConnection(client, cfg, id).Run()) { IsBackground = true, Name = "tds-" + id }.Start();
            }
        }
    }
}
