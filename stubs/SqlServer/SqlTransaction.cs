// SQL Server stand-in on PostgreSQL: SqlTransaction over an Npgsql transaction, SqlDataAdapter, and SqlException
// (PostgreSQL errors surface as SqlException, with a few SQL Server error numbers mapped from SQLSTATE).
// Unlike SQL Server, a PostgreSQL transaction can only be rolled back after any error inside it.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Npgsql;

namespace System.Data.SqlClient
{
    public sealed class SqlTransaction : DbTransaction
    {
        SqlConnection _connection;
        NpgsqlTransaction _pg;
        readonly IsolationLevel _iso;

        internal SqlTransaction(SqlConnection connection, NpgsqlTransaction pg, IsolationLevel iso) { _connection = connection; _pg = pg; _iso = iso; }

        public new SqlConnection Connection => _connection;
        protected override DbConnection DbConnection => _connection;
        public override IsolationLevel IsolationLevel => _iso;

        public override void Commit()
        {
            if (_pg == null) throw new InvalidOperationException("This SqlTransaction has completed; it is no longer usable.");
            try { _pg.Commit(); }
            catch (NpgsqlException e) { throw SqlException.From(e, "COMMIT"); }
            finally { Done(); }
        }

        public override void Rollback()
        {
            if (_pg == null) throw new InvalidOperationException("This SqlTransaction has completed; it is no longer usable.");
            try { _pg.Rollback(); }
            finally { Done(); }
        }

        public override void Rollback(string transactionName) => Rollback();

        void Done()
        {
            if (_connection != null && _connection.CurrentTransaction == this) _connection.CurrentTransaction = null;
            _pg?.Dispose();
            _pg = null;
            _connection = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _pg != null)
            {
                try { if (_connection?.State == ConnectionState.Open) _pg.Rollback(); } catch (NpgsqlException) { }
                Done();
            }
            base.Dispose(disposing);
        }
    }

    public sealed class SqlDataAdapter : DbDataAdapter
    {
        public SqlDataAdapter() { }
        public SqlDataAdapter(SqlCommand selectCommand) { SelectCommand = selectCommand; }
        public SqlDataAdapter(string selectCommandText, SqlConnection selectConnection) { SelectCommand = new SqlCommand(selectCommandText, selectConnection); }
        public SqlDataAdapter(string selectCommandText, string selectConnectionString) { SelectCommand = new SqlCommand(selectCommandText, new SqlConnection(selectConnectionString)); }

        public new SqlCommand SelectCommand { get => (SqlCommand)base.SelectCommand; set => base.SelectCommand = value; }
        public new SqlCommand InsertCommand { get => (SqlCommand)base.InsertCommand; set => base.InsertCommand = value; }
        public new SqlCommand UpdateCommand { get => (SqlCommand)base.UpdateCommand; set => base.UpdateCommand = value; }
        public new SqlCommand DeleteCommand { get => (SqlCommand)base.DeleteCommand; set => base.DeleteCommand = value; }
    }

    public sealed class SqlError
    {
        internal SqlError(int number, string message, byte @class, string procedure)
        {
            Number = number; Message = message; Class = @class; Procedure = procedure;
        }
        public int Number { get; }
        public string Message { get; }
        public byte Class { get; }
        public byte State => 1;
        public string Procedure { get; }
        public int LineNumber => 0;
        public string Server => "PostgreSQL";
        public string Source => "Core .Net SqlClient Data Provider";
        public override string ToString() => Message;
    }

    public sealed class SqlErrorCollection : ICollection
    {
        readonly List<SqlError> _errors = new List<SqlError>();
        internal SqlErrorCollection(params SqlError[] errors) { _errors.AddRange(errors); }
        public int Count => _errors.Count;
        public SqlError this[int index] => _errors[index];
        public IEnumerator GetEnumerator() => _errors.GetEnumerator();
        public void CopyTo(Array array, int index) => ((ICollection)_errors).CopyTo(array, index);
        public void CopyTo(SqlError[] array, int index) => _errors.CopyTo(array, index);
        bool ICollection.IsSynchronized => false;
        object ICollection.SyncRoot => this;
    }

    public sealed class SqlException : DbException
    {
        SqlException(string message, SqlErrorCollection errors, Exception inner) : base(message, inner) { Errors = errors; }

        public SqlErrorCollection Errors { get; }
        public int Number => Errors.Count > 0 ? Errors[0].Number : 0;
        public byte Class => Errors.Count > 0 ? Errors[0].Class : (byte)0;
        public byte State => 1;
        public int LineNumber => 0;
        public string Procedure => Errors.Count > 0 ? Errors[0].Procedure : null;
        public string Server => "PostgreSQL";
        public Guid ClientConnectionId => Guid.Empty;
        public override string SqlState => (InnerException as PostgresException)?.SqlState;

        /// <summary>Wraps a PostgreSQL/Npgsql error; the SQL that was sent is added to the message.</summary>
        internal static SqlException From(Exception e, string sql)
        {
            var pg = e as PostgresException;
            int number = pg == null ? -1 : pg.SqlState switch
            {
                "23505" => 2627,   // unique key violation
                "23503" => 547,    // foreign key / constraint
                "23502" => 515,    // NULL into NOT NULL column
                "40P01" => 1205,   // deadlock
                "42P01" => 208,    // invalid object name
                "42703" => 207,    // invalid column name
                "42883" => 2812,   // function (procedure) not found
                "57014" => -2,     // timeout / canceled
                "P0001" => 50000,  // RAISE EXCEPTION (RAISERROR)
                _ => 50000,
            };
            byte @class = (byte)(pg != null && pg.SqlState == "P0001" ? 16 : pg != null ? 16 : 20);
            string message = pg?.MessageText ?? e.Message;
            if (pg?.Detail != null) message += " (" + pg.Detail + ")";
            if (pg != null) message += " [SQLSTATE " + pg.SqlState + "]";
            if (!string.IsNullOrEmpty(sql)) message += Environment.NewLine + "PostgreSQL statement: " + sql;
            return new SqlException(message, new SqlErrorCollection(new SqlError(number, pg?.MessageText ?? e.Message, @class, pg?.Routine)), e);
        }
    }
}
