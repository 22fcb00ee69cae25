// SQL Server stand-in on PostgreSQL: SqlDataReader over result sets that were read in full from PostgreSQL.
// Column names are looked up case-insensitively; names PostgreSQL folded to lower case get back the spelling
// the T-SQL text used. Typed getters convert (PostgreSQL's bigint COUNT, smallint tinyint, numeric AVG, ...).
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Npgsql;

namespace System.Data.SqlClient
{
    internal sealed class ResultSet
    {
        public string[] Columns;
        public Type[] Types;
        public string[] DataTypeNames;
        public List<object[]> Rows = new List<object[]>();

        /// <summary>geography: the columns of that domain (table OID, column number) report SQL Server's type name.</summary>
        public static ResultSet Load(NpgsqlDataReader r, Dictionary<string, string> spelling, HashSet<(uint, int)> geography)
        {
            int n = r.FieldCount;
            var rs = new ResultSet { Columns = new string[n], Types = new Type[n], DataTypeNames = new string[n] };
            for (int i = 0; i < n; i++)
            {
                string name = r.GetName(i);
                rs.Columns[i] = spelling != null && spelling.TryGetValue(name, out var s) ? s : name;
                rs.DataTypeNames[i] = r.GetDataTypeName(i);
                rs.Types[i] = rs.DataTypeNames[i] == "refcursor" ? typeof(string) : r.GetFieldType(i);
            }
            if (geography.Count > 0 && rs.DataTypeNames.Contains("bytea"))
                foreach (var c in r.GetColumnSchema())
                    if (geography.Contains((c.TableOID, c.ColumnAttributeNumber ?? 0))) rs.DataTypeNames[c.ColumnOrdinal.Value] = "sys.geography";
            while (r.Read())
            {
                var row = new object[n];
                for (int i = 0; i < n; i++)
                    row[i] = r.IsDBNull(i) ? DBNull.Value : rs.DataTypeNames[i] == "refcursor" ? r.GetFieldValue<string>(i) : r.GetValue(i);
                rs.Rows.Add(row);
            }
            return rs;
        }
    }

    public class SqlDataReader : DbDataReader
    {
        readonly List<ResultSet> _sets;
        readonly int _recordsAffected;
        SqlConnection _closeWith;
        int _set;
        int _row = -1;
        bool _closed;

        internal SqlDataReader(List<ResultSet> sets, int recordsAffected, SqlConnection closeWith)
        {
            _sets = sets; _recordsAffected = recordsAffected; _closeWith = closeWith;
        }

        ResultSet Current => _set < _sets.Count ? _sets[_set] : null;
        object[] Row
        {
            get
            {
                if (_closed) throw new InvalidOperationException("Invalid attempt to read when the reader is closed.");
                var c = Current;
                if (c == null || _row < 0 || _row >= c.Rows.Count) throw new InvalidOperationException("Invalid attempt to read when no data is present.");
                return c.Rows[_row];
            }
        }

        public override bool Read()
        {
            var c = Current;
            if (_closed || c == null) return false;
            if (_row < c.Rows.Count) _row++;
            return _row < c.Rows.Count;
        }

        public override bool NextResult()
        {
            if (_closed || _set >= _sets.Count) return false;
            _set++; _row = -1;
            return _set < _sets.Count;
        }

        public override void Close()
        {
            if (_closed) return;
            _closed = true;
            _closeWith?.Close();
            _closeWith = null;
        }

        protected override void Dispose(bool disposing) { if (disposing) Close(); base.Dispose(disposing); }

        public override int FieldCount => Current?.Columns.Length ?? 0;
        public override int VisibleFieldCount => FieldCount;
        public override bool HasRows => Current != null && Current.Rows.Count > 0;
        public override bool IsClosed => _closed;
        public override int RecordsAffected => _recordsAffected;
        public override int Depth => 0;

        public override string GetName(int ordinal) => Current.Columns[ordinal];
        public override string GetDataTypeName(int ordinal) => Current.DataTypeNames[ordinal];
        public override Type GetFieldType(int ordinal) => Current.Types[ordinal];
        public override int GetOrdinal(string name)
        {
            var cols = Current?.Columns ?? Array.Empty<string>();
            int i = Array.IndexOf(cols, name);
            if (i < 0) i = Array.FindIndex(cols, c => string.Equals(c, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0) throw new IndexOutOfRangeException(name);
            return i;
        }

        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override object GetValue(int ordinal) => Row[ordinal];
        public override int GetValues(object[] values)
        {
            var row = Row;
            int n = Math.Min(values.Length, row.Length);
            Array.Copy(row, values, n);
            return n;
        }
        public override bool IsDBNull(int ordinal) => Row[ordinal] is DBNull;

        T Conv<T>(int ordinal)
        {
            object v = Row[ordinal];
            if (v is T t) return t;
            if (v is DBNull) throw new SqlNullValueException("Data is Null. This method or property cannot be called on Null values.");
            return (T)Convert.ChangeType(v, typeof(T), CultureInfo.InvariantCulture);
        }

        public override bool GetBoolean(int ordinal) => Conv<bool>(ordinal);
        public override byte GetByte(int ordinal) => Conv<byte>(ordinal);
        public override char GetChar(int ordinal) => Row[ordinal] is string s ? s[0] : Conv<char>(ordinal);
        public override DateTime GetDateTime(int ordinal) => Row[ordinal] is DateTimeOffset o ? o.DateTime : Conv<DateTime>(ordinal);
        public override decimal GetDecimal(int ordinal) => Conv<decimal>(ordinal);
        public override double GetDouble(int ordinal) => Conv<double>(ordinal);
        public override float GetFloat(int ordinal) => Conv<float>(ordinal);
        public override Guid GetGuid(int ordinal) => Row[ordinal] is string s ? Guid.Parse(s) : Conv<Guid>(ordinal);
        public override short GetInt16(int ordinal) => Conv<short>(ordinal);
        public override int GetInt32(int ordinal) => Conv<int>(ordinal);
        public override long GetInt64(int ordinal) => Conv<long>(ordinal);
        public override string GetString(int ordinal) => Row[ordinal] is string s ? s : Convert.ToString(Conv<object>(ordinal), CultureInfo.InvariantCulture);
        public virtual DateTimeOffset GetDateTimeOffset(int ordinal) => Row[ordinal] is DateTime d ? new DateTimeOffset(DateTime.SpecifyKind(d, DateTimeKind.Utc)) : Conv<DateTimeOffset>(ordinal);
        public virtual TimeSpan GetTimeSpan(int ordinal) => Conv<TimeSpan>(ordinal);
        public virtual XmlReader GetXmlReader(int ordinal) => XmlReader.Create(new StringReader(GetString(ordinal)));

        public override T GetFieldValue<T>(int ordinal)
        {
            object v = Row[ordinal];
            if (v is T t) return t;
            if (v is DBNull && default(T) == null) return default;
            var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(v, target, CultureInfo.InvariantCulture);
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            var data = (byte[])Row[ordinal];
            if (buffer == null) return data.Length;
            int n = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            Array.Copy(data, dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            var data = GetString(ordinal);
            if (buffer == null) return data.Length;
            int n = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            data.CopyTo((int)dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override IEnumerator GetEnumerator() => new DbEnumerator(this, false);

        public override DataTable GetSchemaTable()
        {
            var t = new DataTable("SchemaTable");
            t.Columns.Add("ColumnName", typeof(string));
            t.Columns.Add("ColumnOrdinal", typeof(int));
            t.Columns.Add("ColumnSize", typeof(int));
            t.Columns.Add("DataType", typeof(Type));
            t.Columns.Add("DataTypeName", typeof(string));
            t.Columns.Add("AllowDBNull", typeof(bool));
            t.Columns.Add("IsKey", typeof(bool));
            for (int i = 0; i < FieldCount; i++) t.Rows.Add(GetName(i), i, -1, GetFieldType(i), GetDataTypeName(i), true, false);
            return t;
        }

        // The SqlTypes getters EF's SQL Server provider refers to.
        public virtual object GetSqlValue(int ordinal) => GetValue(ordinal);
        public virtual int GetSqlValues(object[] values) => GetValues(values);
        SqlT Sql<SqlT>(int ordinal, Func<int, SqlT> get, SqlT @null) => IsDBNull(ordinal) ? @null : get(ordinal);
        public virtual SqlBinary GetSqlBinary(int ordinal) => Sql(ordinal, i => new SqlBinary((byte[])GetValue(i)), SqlBinary.Null);
        public virtual SqlBoolean GetSqlBoolean(int ordinal) => Sql(ordinal, i => new SqlBoolean(GetBoolean(i)), SqlBoolean.Null);
        public virtual SqlByte GetSqlByte(int ordinal) => Sql(ordinal, i => new SqlByte(GetByte(i)), SqlByte.Null);
        public virtual SqlBytes GetSqlBytes(int ordinal) => Sql(ordinal, i => new SqlBytes((byte[])GetValue(i)), SqlBytes.Null);
        public virtual SqlChars GetSqlChars(int ordinal) => Sql(ordinal, i => new SqlChars(GetString(i)), SqlChars.Null);
        public virtual SqlDateTime GetSqlDateTime(int ordinal) => Sql(ordinal, i => new SqlDateTime(GetDateTime(i)), SqlDateTime.Null);
        public virtual SqlDecimal GetSqlDecimal(int ordinal) => Sql(ordinal, i => new SqlDecimal(GetDecimal(i)), SqlDecimal.Null);
        public virtual SqlDouble GetSqlDouble(int ordinal) => Sql(ordinal, i => new SqlDouble(GetDouble(i)), SqlDouble.Null);
        public virtual SqlGuid GetSqlGuid(int ordinal) => Sql(ordinal, i => new SqlGuid(GetGuid(i)), SqlGuid.Null);
        public virtual SqlInt16 GetSqlInt16(int ordinal) => Sql(ordinal, i => new SqlInt16(GetInt16(i)), SqlInt16.Null);
        public virtual SqlInt32 GetSqlInt32(int ordinal) => Sql(ordinal, i => new SqlInt32(GetInt32(i)), SqlInt32.Null);
        public virtual SqlInt64 GetSqlInt64(int ordinal) => Sql(ordinal, i => new SqlInt64(GetInt64(i)), SqlInt64.Null);
        public virtual SqlMoney GetSqlMoney(int ordinal) => Sql(ordinal, i => new SqlMoney(GetDecimal(i)), SqlMoney.Null);
        public virtual SqlSingle GetSqlSingle(int ordinal) => Sql(ordinal, i => new SqlSingle(GetFloat(i)), SqlSingle.Null);
        public virtual SqlString GetSqlString(int ordinal) => Sql(ordinal, i => new SqlString(GetString(i)), SqlString.Null);
        public virtual SqlXml GetSqlXml(int ordinal) => Sql(ordinal, i => new SqlXml(GetXmlReader(i)), SqlXml.Null);
    }
}
