// SQL Server stand-in on PostgreSQL: SqlCommand. Text commands are translated by TSqlTranslator and run one
// statement at a time; every result set is read fully before the reader is handed back (so several readers can be
// open on one connection, as with MultipleActiveResultSets, and output parameters are set at once).
// A stored procedure "prSEL_X" with @A, @B is called as  SELECT * FROM prsel_x("a" => $1, "b" => $2):
//  - input and input/output parameters are passed by name, as untyped text, so PostgreSQL takes the argument's type;
//    a parameter whose Value is null (not DBNull) is left out, so the argument's DEFAULT applies;
//  - output, input/output and return-value parameters are read from the same-named columns of the first row;
//  - a DataTable (table-valued) parameter arrives as json: [{"col":value,...}, ...] with lower-case keys;
//  - a function returning SETOF refcursor gives one result set per cursor (procedures with several result sets).
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Npgsql;

namespace System.Data.SqlClient
{
    public sealed class SqlCommand : DbCommand, ICloneable
    {
        string _text = "";
        SqlConnection _connection;
        SqlTransaction _transaction;
        readonly SqlParameterCollection _parameters = new SqlParameterCollection();

        public SqlCommand() { }
        public SqlCommand(string cmdText) { CommandText = cmdText; }
        public SqlCommand(string cmdText, SqlConnection connection) { CommandText = cmdText; _connection = connection; }
        public SqlCommand(string cmdText, SqlConnection connection, SqlTransaction transaction) : this(cmdText, connection) { _transaction = transaction; }

        public override string CommandText { get => _text; set => _text = value ?? ""; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.Both;

        public new SqlConnection Connection { get => _connection; set => _connection = value; }
        protected override DbConnection DbConnection { get => _connection; set => _connection = (SqlConnection)value; }
        public new SqlTransaction Transaction { get => _transaction; set => _transaction = value; }
        protected override DbTransaction DbTransaction { get => _transaction; set => _transaction = (SqlTransaction)value; }
        public new SqlParameterCollection Parameters => _parameters;
        protected override DbParameterCollection DbParameterCollection => _parameters;

        public override void Cancel() { }
        public override void Prepare() { }
        public new SqlParameter CreateParameter() => new SqlParameter();
        protected override DbParameter CreateDbParameter() => CreateParameter();

        public object Clone()
        {
            var c = new SqlCommand(_text, _connection, _transaction) { CommandTimeout = CommandTimeout, CommandType = CommandType };
            foreach (var p in _parameters.Items) c.Parameters.Add((SqlParameter)p.Clone());
            return c;
        }

        public override int ExecuteNonQuery() { using var r = Execute(CommandBehavior.Default); return r.RecordsAffected; }

        public override object ExecuteScalar()
        {
            using var r = Execute(CommandBehavior.Default);
            return r.FieldCount > 0 && r.Read() ? r.GetValue(0) : null;
        }

        public new SqlDataReader ExecuteReader() => Execute(CommandBehavior.Default);
        public new SqlDataReader ExecuteReader(CommandBehavior behavior) => Execute(behavior);
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Execute(behavior);

        SqlDataReader Execute(CommandBehavior behavior)
        {
            if (_connection == null) throw new InvalidOperationException("ExecuteReader: Connection property has not been initialized.");
            if (_connection.State != ConnectionState.Open) throw new InvalidOperationException("ExecuteReader requires an open and available Connection. The connection's current state is closed.");
            var sets = new List<ResultSet>();
            int affected = -1;
            if (CommandType == CommandType.StoredProcedure) RunProcedure(sets, ref affected);
            else
            {
                var batch = TSqlTranslator.Translate(_text);
                int rowcount = 0;
                foreach (var st in batch.Statements)
                {
                    var values = st.ParameterNames.Select(n =>
                    {
                        if (n.Equals("@@ROWCOUNT", StringComparison.OrdinalIgnoreCase)) return new NpgsqlParameter { Value = rowcount, NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer };
                        int i = _parameters.IndexOf(n);
                        if (i < 0) throw SqlException.From(new InvalidOperationException("Must declare the scalar variable \"" + n + "\"."), st.Sql);
                        return _parameters[i].ToTyped();
                    }).ToList();
                    rowcount = Run(st.Sql, values, sets, ref affected, batch.Spelling);
                }
            }
            return new SqlDataReader(sets, affected, (behavior & CommandBehavior.CloseConnection) != 0 ? _connection : null);
        }

        void RunProcedure(List<ResultSet> sets, ref int affected)
        {
            string name = _text.Trim().Replace("[", "").Replace("]", "").ToLowerInvariant();
            var args = new List<string>();
            var values = new List<NpgsqlParameter>();
            foreach (var p in _parameters.Items)
            {
                if (p.Direction == ParameterDirection.Output || p.Direction == ParameterDirection.ReturnValue || p.Value == null) continue;
                values.Add(p.ToUntyped());
                args.Add("\"" + p.BareName.Replace("\"", "\"\"") + "\" => $" + values.Count);
            }
            string sql = "SELECT * FROM " + name + "(" + string.Join(", ", args) + ")";
            // cursors returned by the function live only until the end of its transaction
            var own = _connection.CurrentTransaction == null ? _connection.Pg.BeginTransaction() : null;
            try
            {
                Run(sql, values, sets, ref affected, null);
                if (sets.Count == 1 && sets[0].Columns.Length > 0 && sets[0].DataTypeNames.All(t => t == "refcursor"))
                {
                    var cursors = sets[0].Rows.SelectMany(r => r).OfType<string>().ToList();
                    sets.Clear();
                    foreach (var c in cursors) Run("FETCH ALL FROM \"" + c.Replace("\"", "\"\"") + "\"", new List<NpgsqlParameter>(), sets, ref affected, null);
                }
                own?.Commit();
            }
            finally { own?.Dispose(); }

            var first = sets.FirstOrDefault();
            foreach (var p in _parameters.Items.Where(p => p.Direction != ParameterDirection.Input))
            {
                int col = first == null ? -1 : Array.FindIndex(first.Columns, c => string.Equals(c, p.BareName, StringComparison.OrdinalIgnoreCase));
                p.Value = col >= 0 && first.Rows.Count > 0 ? first.Rows[0][col] : p.Direction == ParameterDirection.ReturnValue ? 0 : DBNull.Value;
            }
        }

        /// <summary>Runs one statement; returns its row count (@@ROWCOUNT).</summary>
        int Run(string sql, List<NpgsqlParameter> values, List<ResultSet> sets, ref int affected, Dictionary<string, string> spelling)
        {
            var geography = _connection.GeographyColumns;
            using var cmd = new NpgsqlCommand(sql, _connection.Pg) { CommandTimeout = CommandTimeout };
            foreach (var v in values) cmd.Parameters.Add(v);
            try
            {
                using var r = cmd.ExecuteReader();
                int rows = 0;
                do
                {
                    if (r.FieldCount > 0 && !(r.FieldCount == 1 && r.GetDataTypeName(0) == "void"))
                    {
                        var set = ResultSet.Load(r, spelling, geography);
                        sets.Add(set);
                        rows = set.Rows.Count;
                    }
                } while (r.NextResult());
                foreach (var s in r.Statements)
                    if (s.StatementType != Npgsql.StatementType.Select && s.StatementType != Npgsql.StatementType.Fetch && s.RecordsAffected >= 0)
                    {
                        affected = Math.Max(affected, 0) + (int)s.RecordsAffected;
                        rows = (int)s.RecordsAffected;
                    }
                return rows;
            }
            catch (NpgsqlException e) { throw SqlException.From(e, sql); }
            catch (InvalidCastException e) { throw SqlException.From(e, sql); }
        }
    }
}
