// SQL Server stand-in on PostgreSQL: SqlParameter and SqlParameterCollection, and how a parameter value is sent
// to PostgreSQL: strings as citext, DateTime as timestamp (Kind=Unspecified), bit as boolean, a DataTable
// (table-valued parameter) as json: [{"column":value,...},...] with lower-case keys.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using Microsoft.SqlServer.Server;
using Npgsql;
using NpgsqlTypes;

namespace System.Data.SqlClient
{
    public sealed class SqlParameter : DbParameter, ICloneable
    {
        string _name = "";
        object _value;
        SqlDbType? _sqlDbType;
        ParameterDirection _direction = ParameterDirection.Input;

        public SqlParameter() { }
        public SqlParameter(string parameterName, object value) { ParameterName = parameterName; Value = value; }
        public SqlParameter(string parameterName, SqlDbType dbType) { ParameterName = parameterName; SqlDbType = dbType; }
        public SqlParameter(string parameterName, SqlDbType dbType, int size) : this(parameterName, dbType) { Size = size; }
        public SqlParameter(string parameterName, SqlDbType dbType, int size, string sourceColumn) : this(parameterName, dbType, size) { SourceColumn = sourceColumn; }

        public override string ParameterName { get => _name; set => _name = value ?? ""; }
        public override object Value { get => _value; set => _value = value; }
        public override ParameterDirection Direction { get => _direction; set => _direction = value; }
        public override bool IsNullable { get; set; }
        public override int Size { get; set; }
        public override byte Precision { get; set; }
        public override byte Scale { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public string TypeName { get; set; } = "";
        public string UdtTypeName { get; set; } = "";
        public string XmlSchemaCollectionDatabase { get; set; } = "";
        public int Offset { get; set; }

        public SqlDbType SqlDbType
        {
            get => _sqlDbType ?? Infer(_value);
            set => _sqlDbType = value;
        }

        public override DbType DbType
        {
            get => SqlDbType switch
            {
                SqlDbType.BigInt => DbType.Int64, SqlDbType.Int => DbType.Int32, SqlDbType.SmallInt => DbType.Int16, SqlDbType.TinyInt => DbType.Byte,
                SqlDbType.Bit => DbType.Boolean, SqlDbType.Decimal => DbType.Decimal, SqlDbType.Money or SqlDbType.SmallMoney => DbType.Currency,
                SqlDbType.Float => DbType.Double, SqlDbType.Real => DbType.Single, SqlDbType.Date => DbType.Date,
                SqlDbType.DateTime or SqlDbType.SmallDateTime => DbType.DateTime, SqlDbType.DateTime2 => DbType.DateTime2,
                SqlDbType.DateTimeOffset => DbType.DateTimeOffset, SqlDbType.Time => DbType.Time, SqlDbType.UniqueIdentifier => DbType.Guid,
                SqlDbType.Binary or SqlDbType.VarBinary or SqlDbType.Image or SqlDbType.Timestamp => DbType.Binary,
                SqlDbType.Char => DbType.AnsiStringFixedLength, SqlDbType.NChar => DbType.StringFixedLength,
                SqlDbType.VarChar or SqlDbType.Text => DbType.AnsiString, SqlDbType.Xml => DbType.Xml,
                SqlDbType.Variant or SqlDbType.Structured or SqlDbType.Udt => DbType.Object,
                _ => DbType.String,
            };
            set => _sqlDbType = value switch
            {
                DbType.Int64 or DbType.UInt32 => SqlDbType.BigInt, DbType.Int32 or DbType.UInt16 => SqlDbType.Int, DbType.Int16 or DbType.SByte => SqlDbType.SmallInt,
                DbType.Byte => SqlDbType.TinyInt, DbType.Boolean => SqlDbType.Bit, DbType.Decimal or DbType.VarNumeric or DbType.UInt64 => SqlDbType.Decimal,
                DbType.Currency => SqlDbType.Money, DbType.Double => SqlDbType.Float, DbType.Single => SqlDbType.Real, DbType.Date => SqlDbType.Date,
                DbType.DateTime => SqlDbType.DateTime, DbType.DateTime2 => SqlDbType.DateTime2, DbType.DateTimeOffset => SqlDbType.DateTimeOffset,
                DbType.Time => SqlDbType.Time, DbType.Guid => SqlDbType.UniqueIdentifier, DbType.Binary => SqlDbType.VarBinary,
                DbType.AnsiString => SqlDbType.VarChar, DbType.AnsiStringFixedLength => SqlDbType.Char, DbType.StringFixedLength => SqlDbType.NChar,
                DbType.Xml => SqlDbType.Xml, DbType.Object => SqlDbType.Variant,
                _ => SqlDbType.NVarChar,
            };
        }

        public override void ResetDbType() => _sqlDbType = null;
        public object Clone() => MemberwiseClone();
        public override string ToString() => ParameterName;

        /// <summary>The name without '@', lower-cased: a procedure's argument name and its output column.</summary>
        internal string BareName => ParameterName.TrimStart('@').ToLowerInvariant();

        static SqlDbType Infer(object v) => v switch
        {
            null or DBNull => SqlDbType.NVarChar,
            string or char or char[] => SqlDbType.NVarChar,
            bool => SqlDbType.Bit, byte => SqlDbType.TinyInt, short or sbyte => SqlDbType.SmallInt, int or ushort => SqlDbType.Int,
            long or uint => SqlDbType.BigInt, decimal or ulong => SqlDbType.Decimal, double => SqlDbType.Float, float => SqlDbType.Real,
            DateTime => SqlDbType.DateTime, DateTimeOffset => SqlDbType.DateTimeOffset, TimeSpan => SqlDbType.Time,
            Guid => SqlDbType.UniqueIdentifier, byte[] => SqlDbType.VarBinary, DataTable or DbDataReader => SqlDbType.Structured,
            Enum e => Infer(Convert.ChangeType(e, Enum.GetUnderlyingType(e.GetType()))),
            _ => SqlDbType.Variant,
        };

        /// <summary>A typed Npgsql parameter (inline SQL and EF commands).</summary>
        internal NpgsqlParameter ToTyped()
        {
            object v = _value;
            if (v == null || v is DBNull)   // an untyped NULL lets PostgreSQL take the type from where it is used
                return _sqlDbType == null ? new NpgsqlParameter { Value = DBNull.Value } : new NpgsqlParameter { Value = DBNull.Value, NpgsqlDbType = PgType(SqlDbType) };
            if (v is Enum) v = Convert.ChangeType(v, Enum.GetUnderlyingType(v.GetType()));
            var type = PgType(SqlDbType);
            v = type switch
            {
                NpgsqlDbType.Citext => v is byte[] b ? Encoding.UTF8.GetString(b) : Text(v),
                NpgsqlDbType.Boolean => v is string s ? s == "1" || bool.Parse(s) : Convert.ToBoolean(v, CultureInfo.InvariantCulture),
                NpgsqlDbType.Smallint => Convert.ToInt16(v, CultureInfo.InvariantCulture),
                NpgsqlDbType.Integer => Convert.ToInt32(v, CultureInfo.InvariantCulture),
                NpgsqlDbType.Bigint => Convert.ToInt64(v, CultureInfo.InvariantCulture),
                NpgsqlDbType.Numeric => Convert.ToDecimal(v, CultureInfo.InvariantCulture),
                NpgsqlDbType.Double => Convert.ToDouble(v, CultureInfo.InvariantCulture),
                NpgsqlDbType.Real => Convert.ToSingle(v, CultureInfo.InvariantCulture),
                NpgsqlDbType.Timestamp or NpgsqlDbType.Date => DateTime.SpecifyKind(v is DateTimeOffset o ? o.DateTime : Convert.ToDateTime(v, CultureInfo.InvariantCulture), DateTimeKind.Unspecified),
                NpgsqlDbType.TimestampTz => v is DateTimeOffset o2 ? o2.ToUniversalTime() : new DateTimeOffset(DateTime.SpecifyKind(Convert.ToDateTime(v, CultureInfo.InvariantCulture), DateTimeKind.Utc)),
                NpgsqlDbType.Time => v is DateTime d ? d.TimeOfDay : v is string ts ? TimeSpan.Parse(ts, CultureInfo.InvariantCulture) : v,
                NpgsqlDbType.Uuid => v is string g ? Guid.Parse(g) : v,
                NpgsqlDbType.Json => Json(v),
                NpgsqlDbType.Bytea => v is IBinarySerialize u ? Udt(u) : v,
                _ => v,
            };
            var p = new NpgsqlParameter { Value = v };
            if (type != NpgsqlDbType.Unknown) p.NpgsqlDbType = type;
            return p;
        }

        /// <summary>An untyped (text) Npgsql parameter: PostgreSQL takes the type of the procedure's argument.</summary>
        internal NpgsqlParameter ToUntyped()
        {
            object v = _value;
            string text = v == null || v is DBNull ? null
                : v is DataTable || v is DbDataReader || SqlDbType == SqlDbType.Structured ? Json(v)
                : v is byte[] b ? "\\x" + Convert.ToHexString(b)
                : Text(v is Enum ? Convert.ChangeType(v, Enum.GetUnderlyingType(v.GetType())) : v);
            return new NpgsqlParameter { Value = (object)text ?? DBNull.Value, NpgsqlDbType = NpgsqlDbType.Unknown };
        }

        static NpgsqlDbType PgType(SqlDbType t) => t switch
        {
            SqlDbType.BigInt => NpgsqlDbType.Bigint, SqlDbType.Int => NpgsqlDbType.Integer,
            SqlDbType.SmallInt or SqlDbType.TinyInt => NpgsqlDbType.Smallint, SqlDbType.Bit => NpgsqlDbType.Boolean,
            SqlDbType.Decimal or SqlDbType.Money or SqlDbType.SmallMoney => NpgsqlDbType.Numeric,
            SqlDbType.Float => NpgsqlDbType.Double, SqlDbType.Real => NpgsqlDbType.Real,
            SqlDbType.Date => NpgsqlDbType.Date, SqlDbType.DateTime or SqlDbType.DateTime2 or SqlDbType.SmallDateTime => NpgsqlDbType.Timestamp,
            SqlDbType.DateTimeOffset => NpgsqlDbType.TimestampTz, SqlDbType.Time => NpgsqlDbType.Time,
            SqlDbType.UniqueIdentifier => NpgsqlDbType.Uuid,
            SqlDbType.Binary or SqlDbType.VarBinary or SqlDbType.Image or SqlDbType.Timestamp or SqlDbType.Udt => NpgsqlDbType.Bytea,
            SqlDbType.Structured => NpgsqlDbType.Json,
            SqlDbType.Variant => NpgsqlDbType.Unknown,
            _ => NpgsqlDbType.Citext, // Char, NChar, VarChar, NVarChar, Text, NText, Xml
        };

        /// <summary>A user-defined type's value (geography) as SQL Server stores it: its own binary serialization.</summary>
        static byte[] Udt(IBinarySerialize value)
        {
            using var ms = new MemoryStream();
            using (var w = new BinaryWriter(ms)) value.Write(w);
            return ms.ToArray();
        }

        internal static string Text(object v) => v switch
        {
            string s => s,
            bool b => b ? "true" : "false",
            DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture),
            DateTimeOffset o => o.ToString("yyyy-MM-dd HH:mm:ss.ffffffzzz", CultureInfo.InvariantCulture),
            TimeSpan t => ((int)t.TotalHours).ToString(CultureInfo.InvariantCulture) + t.ToString(@"\:mm\:ss\.ffffff", CultureInfo.InvariantCulture),
            double x => x.ToString("R", CultureInfo.InvariantCulture),
            float f => f.ToString("R", CultureInfo.InvariantCulture),
            char[] cs => new string(cs),
            IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
            _ => v.ToString(),
        };

        /// <summary>A table-valued parameter as json: an array of objects whose keys are the lower-cased column names.</summary>
        internal static string Json(object v)
        {
            if (v is string s) return s;
            DbDataReader reader = v is DataTable dt ? dt.CreateDataReader() : v as DbDataReader;
            if (reader == null) throw new ArgumentException("A table-valued parameter must be a DataTable or a DbDataReader.");
            using var ms = new MemoryStream();
            using (var w = new Utf8JsonWriter(ms))
            {
                w.WriteStartArray();
                while (reader.Read())
                {
                    w.WriteStartObject();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        w.WritePropertyName(reader.GetName(i).ToLowerInvariant());
                        object x = reader.GetValue(i);
                        switch (x)
                        {
                            case DBNull: w.WriteNullValue(); break;
                            case bool b: w.WriteBooleanValue(b); break;
                            case byte or short or int or long or sbyte or ushort or uint or ulong or decimal or double or float:
                                w.WriteRawValue(Text(x)); break;
                            case DateTime d: w.WriteStringValue(d.ToString("yyyy-MM-ddTHH:mm:ss.ffffff", CultureInfo.InvariantCulture)); break;
                            default: w.WriteStringValue(Text(x)); break;
                        }
                    }
                    w.WriteEndObject();
                }
                w.WriteEndArray();
            }
            return Encoding.UTF8.GetString(ms.ToArray());
        }
    }

    public sealed class SqlParameterCollection : DbParameterCollection
    {
        readonly List<SqlParameter> _items = new List<SqlParameter>();

        internal SqlParameterCollection() { }

        public SqlParameter Add(SqlParameter value) { _items.Add(value); return value; }
        public SqlParameter Add(string parameterName, SqlDbType sqlDbType) => Add(new SqlParameter(parameterName, sqlDbType));
        public SqlParameter Add(string parameterName, SqlDbType sqlDbType, int size) => Add(new SqlParameter(parameterName, sqlDbType, size));
        public SqlParameter Add(string parameterName, SqlDbType sqlDbType, int size, string sourceColumn) => Add(new SqlParameter(parameterName, sqlDbType, size, sourceColumn));
        public SqlParameter AddWithValue(string parameterName, object value) => Add(new SqlParameter(parameterName, value));
        public void AddRange(SqlParameter[] values) => _items.AddRange(values);

        public new SqlParameter this[int index] { get => _items[index]; set => _items[index] = value; }
        public new SqlParameter this[string parameterName]
        {
            get { int i = IndexOf(parameterName); if (i < 0) throw new IndexOutOfRangeException("An SqlParameter with ParameterName '" + parameterName + "' is not contained by this SqlParameterCollection."); return _items[i]; }
            set => _items[IndexOf(parameterName)] = value;
        }

        public override int Add(object value) { _items.Add((SqlParameter)value); return _items.Count - 1; }
        public override void AddRange(Array values) { foreach (var v in values) Add(v); }
        public override void Clear() => _items.Clear();
        public override bool Contains(object value) => _items.Contains(value as SqlParameter);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)_items).CopyTo(array, index);
        public override int Count => _items.Count;
        public override IEnumerator GetEnumerator() => _items.GetEnumerator();
        public override int IndexOf(object value) => _items.IndexOf(value as SqlParameter);
        public override int IndexOf(string parameterName)
        {
            string bare = (parameterName ?? "").TrimStart('@');
            return _items.FindIndex(p => string.Equals(p.ParameterName.TrimStart('@'), bare, StringComparison.OrdinalIgnoreCase));
        }
        public override void Insert(int index, object value) => _items.Insert(index, (SqlParameter)value);
        public override void Remove(object value) => _items.Remove((SqlParameter)value);
        public override void RemoveAt(int index) => _items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => _items.RemoveAt(IndexOf(parameterName));
        public override object SyncRoot => ((ICollection)_items).SyncRoot;
        protected override DbParameter GetParameter(int index) => _items[index];
        protected override DbParameter GetParameter(string parameterName) => this[parameterName];
        protected override void SetParameter(int index, DbParameter value) => _items[index] = (SqlParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => _items[IndexOf(parameterName)] = (SqlParameter)value;

        internal IEnumerable<SqlParameter> Items => _items.ToList();
    }
}
