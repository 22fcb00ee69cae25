-- SQL Server stand-in on PostgreSQL: the T-SQL names that the library's SQL (and EF's SQL Server provider) use,
-- given to PostgreSQL as functions, domains, operators and casts. Load into a fresh database with
--   psql -v ON_ERROR_STOP=1 -f tsql_compat.sql
-- Objects go to schema public; the application's own objects live in schema dbo (search_path = dbo, public).

CREATE EXTENSION IF NOT EXISTS citext SCHEMA public;
CREATE SCHEMA IF NOT EXISTS dbo;
CREATE SCHEMA IF NOT EXISTS sys;
DO $$ BEGIN EXECUTE format('ALTER DATABASE %I SET search_path = dbo, public', current_database()); END $$;
SET search_path = dbo, public;

-- Types. bit columns are boolean, (n)varchar/char/text columns are citext, money is numeric(19,4).
CREATE DOMAIN public.datetime AS timestamp(3);
CREATE DOMAIN public.datetime2 AS timestamp;
CREATE DOMAIN public.smalldatetime AS timestamp(0);
CREATE DOMAIN public.datetimeoffset AS timestamptz;
CREATE DOMAIN public.tinyint AS smallint CHECK (VALUE BETWEEN 0 AND 255);
CREATE DOMAIN public.uniqueidentifier AS uuid;
-- geography holds what SQL Server stores for it: the value's own binary serialization (IBinarySerialize).
CREATE DOMAIN public.geography AS bytea;

-- bit: 1/0 compared with and assigned to boolean columns.
CREATE FUNCTION public.tsql_bool_eq_int(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 = ($2 <> 0)';
CREATE FUNCTION public.tsql_int_eq_bool(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT ($1 <> 0) = $2';
CREATE FUNCTION public.tsql_bool_ne_int(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 <> ($2 <> 0)';
CREATE FUNCTION public.tsql_int_ne_bool(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT ($1 <> 0) <> $2';
CREATE OPERATOR public.= (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = public.tsql_bool_eq_int, COMMUTATOR = OPERATOR(public.=), NEGATOR = OPERATOR(public.<>));
CREATE OPERATOR public.= (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = public.tsql_int_eq_bool, NEGATOR = OPERATOR(public.<>));
CREATE OPERATOR public.<> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = public.tsql_bool_ne_int, COMMUTATOR = OPERATOR(public.<>));
CREATE OPERATOR public.<> (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = public.tsql_int_ne_bool);
-- integer -> boolean exists as an explicit cast; make it an assignment cast (INSERT/UPDATE of 1/0 into bit columns).
UPDATE pg_catalog.pg_cast SET castcontext = 'a'
 WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype;

-- String concatenation with +; the result compares case-insensitively like SQL Server's strings.
CREATE FUNCTION public.tsql_concat(text, text) RETURNS citext LANGUAGE sql IMMUTABLE AS 'SELECT ($1 || $2)::citext';
CREATE OPERATOR public.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = public.tsql_concat);
-- LTRIM/RTRIM keep a string a string that compares case-insensitively (EF's Name.Trim().Equals(...)).
CREATE FUNCTION public.ltrim(citext) RETURNS citext LANGUAGE sql IMMUTABLE AS 'SELECT pg_catalog.ltrim($1::text)::citext';
CREATE FUNCTION public.rtrim(citext) RETURNS citext LANGUAGE sql IMMUTABLE AS 'SELECT pg_catalog.rtrim($1::text)::citext';

-- Dates.
CREATE FUNCTION public.getdate() RETURNS timestamp LANGUAGE sql STABLE AS 'SELECT statement_timestamp()::timestamp(3)';
CREATE FUNCTION public.getutcdate() RETURNS timestamp LANGUAGE sql STABLE AS $$SELECT (statement_timestamp() AT TIME ZONE 'UTC')::timestamp(3)$$;
CREATE FUNCTION public.sysdatetime() RETURNS timestamp LANGUAGE sql STABLE AS 'SELECT statement_timestamp()::timestamp';
CREATE FUNCTION public.sysutcdatetime() RETURNS timestamp LANGUAGE sql STABLE AS $$SELECT statement_timestamp() AT TIME ZONE 'UTC'$$;
CREATE FUNCTION public.sysdatetimeoffset() RETURNS timestamptz LANGUAGE sql STABLE AS 'SELECT statement_timestamp()';
-- A string assigned to a date column is converted, as SQL Server does.
CREATE CAST (citext AS timestamp) WITH INOUT AS ASSIGNMENT;

-- The date part names and abbreviations of DATEADD/DATEDIFF/DATEPART (the stand-in sends them as strings).
CREATE FUNCTION public.tsql_datepart_name(p text) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE lower(p)
    WHEN 'yy' THEN 'year' WHEN 'yyyy' THEN 'year'
    WHEN 'qq' THEN 'quarter' WHEN 'q' THEN 'quarter'
    WHEN 'mm' THEN 'month' WHEN 'm' THEN 'month'
    WHEN 'dy' THEN 'dayofyear' WHEN 'y' THEN 'dayofyear'
    WHEN 'dd' THEN 'day' WHEN 'd' THEN 'day'
    WHEN 'wk' THEN 'week' WHEN 'ww' THEN 'week'
    WHEN 'dw' THEN 'weekday' WHEN 'w' THEN 'weekday'
    WHEN 'hh' THEN 'hour' WHEN 'mi' THEN 'minute' WHEN 'n' THEN 'minute'
    WHEN 'ss' THEN 'second' WHEN 's' THEN 'second' WHEN 'ms' THEN 'millisecond'
    WHEN 'mcs' THEN 'microsecond' WHEN 'ns' THEN 'nanosecond'
    ELSE lower(p) END $$;

CREATE FUNCTION public.dateadd(part text, n double precision, d timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$
  SELECT d + CASE public.tsql_datepart_name(part)
    WHEN 'year' THEN make_interval(years => trunc(n)::int)
    WHEN 'quarter' THEN make_interval(months => 3 * trunc(n)::int)
    WHEN 'month' THEN make_interval(months => trunc(n)::int)
    WHEN 'week' THEN make_interval(days => 7 * trunc(n)::int)
    WHEN 'hour' THEN make_interval(hours => trunc(n)::int)
    WHEN 'minute' THEN make_interval(mins => trunc(n)::int)
    WHEN 'second' THEN make_interval(secs => trunc(n))
    WHEN 'millisecond' THEN make_interval(secs => trunc(n) / 1000)
    WHEN 'microsecond' THEN make_interval(secs => trunc(n) / 1000000)
    ELSE make_interval(days => trunc(n)::int) END $$;  -- day, dayofyear, weekday

CREATE FUNCTION public.datediff(part text, a timestamp, b timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE public.tsql_datepart_name(part)
    WHEN 'year' THEN extract(year FROM b) - extract(year FROM a)
    WHEN 'quarter' THEN (extract(year FROM b) * 4 + extract(quarter FROM b)) - (extract(year FROM a) * 4 + extract(quarter FROM a))
    WHEN 'month' THEN (extract(year FROM b) * 12 + extract(month FROM b)) - (extract(year FROM a) * 12 + extract(month FROM a))
    WHEN 'week' THEN ((b::date - extract(dow FROM b)::int) - (a::date - extract(dow FROM a)::int)) / 7
    WHEN 'hour' THEN (extract(epoch FROM date_trunc('hour', b)) - extract(epoch FROM date_trunc('hour', a))) / 3600
    WHEN 'minute' THEN (extract(epoch FROM date_trunc('minute', b)) - extract(epoch FROM date_trunc('minute', a))) / 60
    WHEN 'second' THEN extract(epoch FROM date_trunc('second', b)) - extract(epoch FROM date_trunc('second', a))
    WHEN 'millisecond' THEN round((extract(epoch FROM date_trunc('milliseconds', b)) - extract(epoch FROM date_trunc('milliseconds', a))) * 1000)
    ELSE b::date - a::date END::integer $$;  -- day, dayofyear, weekday

CREATE FUNCTION public.datepart(part text, d timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE public.tsql_datepart_name(part)
    WHEN 'year' THEN extract(year FROM d)
    WHEN 'quarter' THEN extract(quarter FROM d)
    WHEN 'month' THEN extract(month FROM d)
    WHEN 'dayofyear' THEN extract(doy FROM d)
    WHEN 'week' THEN (extract(doy FROM d)::int + extract(dow FROM date_trunc('year', d))::int - 1) / 7 + 1
    WHEN 'weekday' THEN extract(dow FROM d) + 1
    WHEN 'hour' THEN extract(hour FROM d)
    WHEN 'minute' THEN extract(minute FROM d)
    WHEN 'second' THEN floor(extract(second FROM d))
    WHEN 'millisecond' THEN floor(extract(milliseconds FROM d))::int % 1000
    ELSE extract(day FROM d) END::integer $$;

CREATE FUNCTION public.year(d timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(year FROM d)::integer';
CREATE FUNCTION public.month(d timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(month FROM d)::integer';
CREATE FUNCTION public.day(d timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(day FROM d)::integer';

-- Nulls, conditions, strings, numbers.
CREATE FUNCTION public.isnull(anycompatible, anycompatible) RETURNS anycompatible LANGUAGE sql IMMUTABLE AS 'SELECT coalesce($1, $2)';
CREATE FUNCTION public.isnull(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT coalesce($1, $2 <> 0)';
CREATE FUNCTION public.iif(boolean, anycompatible, anycompatible) RETURNS anycompatible LANGUAGE sql IMMUTABLE AS 'SELECT CASE WHEN $1 THEN $2 ELSE $3 END';
CREATE FUNCTION public.len(text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT length(rtrim($1))';
CREATE FUNCTION public.charindex(needle text, haystack text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT strpos(lower(haystack), lower(needle))';
CREATE FUNCTION public.charindex(needle text, haystack text, start integer) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE WHEN p = 0 THEN 0 ELSE p + s - 1 END
    FROM (SELECT greatest(start, 1) AS s) x, LATERAL (SELECT strpos(lower(substr(haystack, x.s)), lower(needle)) AS p) y $$;
CREATE FUNCTION public.space(integer) RETURNS text LANGUAGE sql IMMUTABLE AS $$SELECT repeat(' ', $1)$$;
CREATE FUNCTION public.replicate(text, integer) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT repeat($1, $2)';
CREATE FUNCTION public.round(double precision, integer) RETURNS double precision LANGUAGE sql IMMUTABLE AS 'SELECT round($1::numeric, $2)::double precision';
CREATE FUNCTION public.newid() RETURNS uuid LANGUAGE sql VOLATILE AS 'SELECT gen_random_uuid()';

-- SCOPE_IDENTITY() / @@IDENTITY: the last identity value this session generated.
CREATE FUNCTION public.scope_identity() RETURNS numeric LANGUAGE plpgsql VOLATILE AS $$
BEGIN RETURN lastval(); EXCEPTION WHEN object_not_in_prerequisite_state THEN RETURN NULL; END $$;

-- What EF's SQL Server provider asks the server: SERVERPROPERTY('EngineEdition') (3 = not Azure), the database list.
CREATE FUNCTION public.serverproperty(name text) RETURNS integer LANGUAGE sql IMMUTABLE AS
  $$SELECT CASE WHEN lower(name) = 'engineedition' THEN 3 END$$;
CREATE FUNCTION public.db_name() RETURNS citext LANGUAGE sql STABLE AS 'SELECT current_database()::citext';
CREATE FUNCTION public.db_id(name text) RETURNS integer LANGUAGE sql STABLE AS
  'SELECT oid::integer FROM pg_catalog.pg_database WHERE datname = lower(name)';
CREATE VIEW sys.databases AS SELECT datname::citext AS name, oid::integer AS database_id FROM pg_catalog.pg_database;

-- A string compared with an int column (or the other way round) is converted to int, as SQL Server does.
CREATE FUNCTION public.tsql_int_eq_citext(integer, citext) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 = $2::text::integer';
CREATE FUNCTION public.tsql_citext_eq_int(citext, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1::text::integer = $2';
CREATE OPERATOR public.= (LEFTARG = integer, RIGHTARG = citext, FUNCTION = public.tsql_int_eq_citext, COMMUTATOR = OPERATOR(public.=));
CREATE OPERATOR public.= (LEFTARG = citext, RIGHTARG = integer, FUNCTION = public.tsql_citext_eq_int, COMMUTATOR = OPERATOR(public.=));
