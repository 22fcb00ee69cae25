// SQL Server stand-in on PostgreSQL: SqlConnection opens a PostgreSQL connection (Npgsql) for a SQL Server
// connection string. "initial catalog" picks the database (lower-cased; "master" is the postgres database);
// host:port come from SQLSERVER_STANDIN_PG (default 127.0.0.1:5432), the user from SQLSERVER_STANDIN_PG_USER
// (default postgres); a password, if the server wants one, from PGPASSWORD. search_path is dbo, public.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using Npgsql;

namespace System.Data.SqlClient
{
    public sealed class SqlConnection : DbConnection, ICloneable
    {
        string _connectionString = "";
        NpgsqlConnection _pg;
        internal SqlTransaction CurrentTransaction;

        public SqlConnection() { }
        public SqlConnection(string connectionString) { _connectionString = connectionString ?? ""; }

        public event SqlInfoMessageEventHandler InfoMessage;

        public override string ConnectionString
        {
            get => _connectionString;
            set
            {
                if (State != ConnectionState.Closed) throw new InvalidOperationException("The ConnectionString property cannot be changed while the connection is open.");
                _connectionString = value ?? "";
            }
        }

        SqlConnectionStringBuilder Builder => new SqlConnectionStringBuilder(_connectionString);
        public override string Database => Builder.InitialCatalog;
        public override string DataSource => Builder.DataSource;
        public override int ConnectionTimeout => Builder.ConnectTimeout;
        /// <summary>Reported as SQL Server 2008 R2, so EF generates the same SQL as for the database-first models ("2008").</summary>
        public override string ServerVersion => "10.50.6000";
        public override ConnectionState State => _pg == null ? ConnectionState.Closed : _pg.State == ConnectionState.Open ? ConnectionState.Open : _pg.State;
        public string WorkstationId => Environment.MachineName;
        public Guid ClientConnectionId { get; } = Guid.NewGuid();
        protected override DbProviderFactory DbProviderFactory => SqlClientFactory.Instance;

        internal NpgsqlConnection Pg => _pg;

        static readonly ConcurrentDictionary<string, HashSet<(uint, int)>> _geographyColumns = new ConcurrentDictionary<string, HashSet<(uint, int)>>();

        /// <summary>The columns of the geography domain in this database (table OID, column number), read once.</summary>
        internal HashSet<(uint, int)> GeographyColumns => _geographyColumns.GetOrAdd(_pg.Host + ":" + _pg.Port + "/" + _pg.Database, _ =>
        {
            var columns = new HashSet<(uint, int)>();
            using var cmd = new NpgsqlCommand("SELECT a.attrelid::bigint, a.attnum::int FROM pg_attribute a JOIN pg_type t ON t.oid = a.atttypid WHERE t.typname = 'geography' AND NOT a.attisdropped", _pg);
            using var r = cmd.ExecuteReader();
            while (r.Read()) columns.Add(((uint)r.GetInt64(0), r.GetInt32(1)));
            return columns;
        });

        public override void Open()
        {
            if (State == ConnectionState.Open) throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            _pg?.Dispose();
            _pg = new NpgsqlConnection(PostgresConnectionString(Builder));
            _pg.Notice += (s, e) => InfoMessage?.Invoke(this, new SqlInfoMessageEventArgs(e.Notice.MessageText));
            try { _pg.Open(); }
            catch (Exception e) when (e is NpgsqlException || e is System.Net.Sockets.SocketException)
            {
                _pg.Dispose(); _pg = null;
                throw SqlException.From(e, null);
            }
            OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        internal static string PostgresConnectionString(SqlConnectionStringBuilder b)
        {
            string server = Environment.GetEnvironmentVariable("SQLSERVER_STANDIN_PG");
            string host = "127.0.0.1";
            int port = 5432;
            if (!string.IsNullOrWhiteSpace(server))
            {
                server = server.Trim();
                int colon = server.LastIndexOf(':');
                if (colon > 0 && !server.EndsWith("]") && int.TryParse(server.Substring(colon + 1), out int p)) { host = server.Substring(0, colon); port = p; }
                else host = server;
            }
            string catalog = (b.InitialCatalog ?? "").Trim().ToLowerInvariant();
            if (catalog == "" || catalog == "master") catalog = "postgres";
            string user = Environment.GetEnvironmentVariable("SQLSERVER_STANDIN_PG_USER");
            var pg = new NpgsqlConnectionStringBuilder
            {
                Host = host.Trim('[', ']'),
                Port = port,
                Database = catalog,
                Username = string.IsNullOrWhiteSpace(user) ? "postgres" : user,
                SearchPath = "dbo, public",
                Timeout = Math.Clamp(b.ConnectTimeout, 1, 1024),
                ApplicationName = string.IsNullOrEmpty(b.ApplicationName) ? "SqlServer stand-in" : b.ApplicationName,
                IncludeErrorDetail = true,
                Enlist = false,
            };
            return pg.ConnectionString;
        }

        public override void Close()
        {
            if (_pg == null) return;
            var was = State;
            CurrentTransaction = null;
            _pg.Dispose();
            _pg = null;
            if (was == ConnectionState.Open) OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public override void ChangeDatabase(string databaseName)
        {
            var b = Builder;
            b.InitialCatalog = databaseName;
            bool open = State == ConnectionState.Open;
            if (open) Close();
            _connectionString = b.ConnectionString;
            if (open) Open();
        }

        public new SqlTransaction BeginTransaction() => BeginTransaction(IsolationLevel.Unspecified);
        public new SqlTransaction BeginTransaction(IsolationLevel iso) => (SqlTransaction)BeginDbTransaction(iso);
        public SqlTransaction BeginTransaction(string transactionName) => BeginTransaction();
        public SqlTransaction BeginTransaction(IsolationLevel iso, string transactionName) => BeginTransaction(iso);

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (State != ConnectionState.Open) throw new InvalidOperationException("BeginTransaction requires an open and available Connection.");
            if (CurrentTransaction != null) throw new InvalidOperationException("SqlConnection does not support parallel transactions.");
            var iso = isolationLevel switch
            {
                IsolationLevel.Unspecified or IsolationLevel.Chaos => IsolationLevel.ReadCommitted,
                IsolationLevel.Snapshot => IsolationLevel.RepeatableRead,
                _ => isolationLevel,
            };
            CurrentTransaction = new SqlTransaction(this, _pg.BeginTransaction(iso), isolationLevel == IsolationLevel.Unspecified ? IsolationLevel.ReadCommitted : isolationLevel);
            return CurrentTransaction;
        }

        public new SqlCommand CreateCommand() => new SqlCommand { Connection = this };
        protected override DbCommand CreateDbCommand() => CreateCommand();

        public object Clone() => new SqlConnection(_connectionString);

        public static void ClearPool(SqlConnection connection) { if (connection?._pg != null) NpgsqlConnection.ClearPool(connection._pg); }
        public static void ClearAllPools() => NpgsqlConnection.ClearAllPools();
    }

    public sealed class SqlInfoMessageEventArgs : EventArgs
    {
        internal SqlInfoMessageEventArgs(string message) { Message = message; Errors = new SqlErrorCollection(); }
        public SqlErrorCollection Errors { get; }
        public string Message { get; }
        public string Source => "PostgreSQL";
        public override string ToString() => Message;
    }

    public delegate void SqlInfoMessageEventHandler(object sender, SqlInfoMessageEventArgs e);

    /// <summary>The keys of a SQL Server connection string (with their synonyms), as EF and the library read them.</summary>
    public sealed class SqlConnectionStringBuilder : DbConnectionStringBuilder
    {
        public SqlConnectionStringBuilder() { }
        public SqlConnectionStringBuilder(string connectionString) { ConnectionString = connectionString ?? ""; }

        string Get(params string[] keys)
        {
            foreach (var k in keys) if (TryGetValue(k, out var v) && v != null) return Convert.ToString(v);
            return "";
        }

        void Set(string value, params string[] keys)
        {
            foreach (var k in keys) Remove(k);
            if (!string.IsNullOrEmpty(value)) base[keys[0]] = value;
        }

        static bool Bool(string v) => v.Equals("true", StringComparison.OrdinalIgnoreCase) || v.Equals("yes", StringComparison.OrdinalIgnoreCase) || v.Equals("sspi", StringComparison.OrdinalIgnoreCase);

        public string DataSource { get => Get("data source", "server", "address", "addr", "network address"); set => Set(value, "data source", "server", "address", "addr", "network address"); }
        public string InitialCatalog { get => Get("initial catalog", "database"); set => Set(value, "initial catalog", "database"); }
        public string UserID { get => Get("user id", "uid", "user"); set => Set(value, "user id", "uid", "user"); }
        public string Password { get => Get("password", "pwd"); set => Set(value, "password", "pwd"); }
        public string AttachDBFilename { get => Get("attachdbfilename", "extended properties", "initial file name"); set => Set(value, "attachdbfilename", "extended properties", "initial file name"); }
        public string ApplicationName { get => Get("application name", "app"); set => Set(value, "application name", "app"); }
        public bool IntegratedSecurity { get => Bool(Get("integrated security", "trusted_connection")); set => Set(value ? "True" : "False", "integrated security", "trusted_connection"); }
        public bool PersistSecurityInfo { get => Bool(Get("persist security info", "persistsecurityinfo")); set => Set(value ? "True" : "False", "persist security info", "persistsecurityinfo"); }
        public bool MultipleActiveResultSets { get => Bool(Get("multipleactiveresultsets")); set => Set(value ? "True" : "False", "multipleactiveresultsets"); }
        public int ConnectTimeout
        {
            get => int.TryParse(Get("connect timeout", "connection timeout", "timeout"), out int t) ? t : 15;
            set => Set(value.ToString(), "connect timeout", "connection timeout", "timeout");
        }
    }

    /// <summary>The provider factory EF and DbProviderFactories use; EF needs the public static field Instance.</summary>
    public sealed class SqlClientFactory : DbProviderFactory
    {
        public static readonly SqlClientFactory Instance = new SqlClientFactory();
        SqlClientFactory() { }
        public override DbCommand CreateCommand() => new SqlCommand();
        public override DbConnection CreateConnection() => new SqlConnection();
        public override DbParameter CreateParameter() => new SqlParameter();
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() => new SqlConnectionStringBuilder();
        public override DbDataAdapter CreateDataAdapter() => new SqlDataAdapter();
    }
}
