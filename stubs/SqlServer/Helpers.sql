-- SQL Server stand-in (stubs/SqlServer): helpers installed into each PostgreSQL database the first time the
-- stand-in opens it, so that SQL Server functions and operators the kiosk's SQL and NHibernate's MsSql dialect
-- use have a home in PostgreSQL, with SQL Server's result types; plus sys.* and INFORMATION_SCHEMA views
-- whose names compare case-insensitively, as on SQL Server. Idempotent; the stand-in runs it again whenever
-- this file changes (it keeps the file's hash as the comment of schema tds_information_schema).

CREATE EXTENSION IF NOT EXISTS citext;

-- bit columns are boolean: let the integer literals 1/0 (and int parameters) stand for true/false.
UPDATE pg_cast SET castcontext = 'i'
 WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype AND castcontext <> 'i';

-- string concatenation with +
DO $$ BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '+' AND oprleft = 'text'::regtype AND oprright = 'text'::regtype) THEN
    CREATE OPERATOR public.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
  END IF;
END $$;

CREATE OR REPLACE FUNCTION public.getdate() RETURNS timestamp LANGUAGE sql STABLE
  AS $$ SELECT statement_timestamp()::timestamp(3) $$;
CREATE OR REPLACE FUNCTION public.getutcdate() RETURNS timestamp LANGUAGE sql STABLE
  AS $$ SELECT (statement_timestamp() AT TIME ZONE 'UTC')::timestamp(3) $$;
CREATE OR REPLACE FUNCTION public.sysdatetime() RETURNS timestamp LANGUAGE sql VOLATILE
  AS $$ SELECT clock_timestamp()::timestamp $$;

-- SCOPE_IDENTITY()/@@IDENTITY: the last identity value this connection generated (numeric(38,0) as SQL Server).
CREATE OR REPLACE FUNCTION public.scope_identity() RETURNS numeric LANGUAGE plpgsql VOLATILE AS $$
BEGIN
  RETURN lastval();
EXCEPTION WHEN object_not_in_prerequisite_state THEN
  RETURN NULL;
END $$;

CREATE OR REPLACE FUNCTION public.newid() RETURNS uuid LANGUAGE sql VOLATILE AS $$ SELECT gen_random_uuid() $$;
CREATE OR REPLACE FUNCTION public.len(text) RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT length(rtrim($1, ' ')) $$;
CREATE OR REPLACE FUNCTION public.datalength(text) RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT octet_length($1) $$;
CREATE OR REPLACE FUNCTION public.datalength(bytea) RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT octet_length($1) $$;
CREATE OR REPLACE FUNCTION public.space(int) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT repeat(' ', $1) $$;
CREATE OR REPLACE FUNCTION public.replicate(text, int) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT repeat($1, $2) $$;
CREATE OR REPLACE FUNCTION public.square(double precision) RETURNS double precision LANGUAGE sql IMMUTABLE AS $$ SELECT $1 * $1 $$;
-- CHARINDEX(find, in [, start]): 1-based, 0 when absent, case-insensitive like SQL Server's default collation.
CREATE OR REPLACE FUNCTION public.charindex(text, text, int DEFAULT 1) RETURNS int LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE WHEN strpos(lower(substr($2, greatest($3, 1))), lower($1)) = 0 THEN 0
              ELSE strpos(lower(substr($2, greatest($3, 1))), lower($1)) + greatest($3, 1) - 1 END $$;

-- Date parts. SQL Server's week starts on Sunday (DATEFIRST 7) and weekday 1 is Sunday.
CREATE OR REPLACE FUNCTION public.tds_datepart_name(text) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE lower($1)
    WHEN 'yy' THEN 'year' WHEN 'yyyy' THEN 'year' WHEN 'year' THEN 'year'
    WHEN 'qq' THEN 'quarter' WHEN 'q' THEN 'quarter' WHEN 'quarter' THEN 'quarter'
    WHEN 'mm' THEN 'month' WHEN 'm' THEN 'month' WHEN 'month' THEN 'month'
    WHEN 'dy' THEN 'dayofyear' WHEN 'y' THEN 'dayofyear' WHEN 'dayofyear' THEN 'dayofyear'
    WHEN 'dd' THEN 'day' WHEN 'd' THEN 'day' WHEN 'day' THEN 'day'
    WHEN 'wk' THEN 'week' WHEN 'ww' THEN 'week' WHEN 'week' THEN 'week'
    WHEN 'dw' THEN 'weekday' WHEN 'w' THEN 'weekday' WHEN 'weekday' THEN 'weekday'
    WHEN 'hh' THEN 'hour' WHEN 'hour' THEN 'hour'
    WHEN 'mi' THEN 'minute' WHEN 'n' THEN 'minute' WHEN 'minute' THEN 'minute'
    WHEN 'ss' THEN 'second' WHEN 's' THEN 'second' WHEN 'second' THEN 'second'
    WHEN 'ms' THEN 'millisecond' WHEN 'millisecond' THEN 'millisecond'
    ELSE lower($1) END $$;

CREATE OR REPLACE FUNCTION public.datepart(text, timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE tds_datepart_name($1)
    WHEN 'dayofyear' THEN extract(doy FROM $2)::int
    WHEN 'weekday' THEN extract(dow FROM $2)::int + 1
    WHEN 'week' THEN (extract(doy FROM $2)::int + extract(dow FROM date_trunc('year', $2))::int - 1) / 7 + 1
    WHEN 'millisecond' THEN (extract(milliseconds FROM $2)::int % 1000)
    ELSE date_part(tds_datepart_name($1), $2)::int END $$;
CREATE OR REPLACE FUNCTION public.datepart(text, timestamptz) RETURNS int LANGUAGE sql STABLE
  AS $$ SELECT public.datepart($1, $2::timestamp) $$;

CREATE OR REPLACE FUNCTION public.datename(text, timestamp) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE tds_datepart_name($1)
    WHEN 'month' THEN to_char($2, 'FMMonth')
    WHEN 'weekday' THEN to_char($2, 'FMDay')
    ELSE public.datepart($1, $2)::text END $$;

CREATE OR REPLACE FUNCTION public.dateadd(text, int, timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE tds_datepart_name($1)
    WHEN 'year' THEN $3 + make_interval(years => $2)
    WHEN 'quarter' THEN $3 + make_interval(months => 3 * $2)
    WHEN 'month' THEN $3 + make_interval(months => $2)
    WHEN 'week' THEN $3 + make_interval(days => 7 * $2)
    WHEN 'hour' THEN $3 + make_interval(hours => $2)
    WHEN 'minute' THEN $3 + make_interval(mins => $2)
    WHEN 'second' THEN $3 + make_interval(secs => $2)
    WHEN 'millisecond' THEN $3 + make_interval(secs => $2 / 1000.0)
    ELSE $3 + make_interval(days => $2) END $$;
-- DATEADD(dd, n, <int>) as NHibernate's date(): an int is a day count from 1900-01-01.
CREATE OR REPLACE FUNCTION public.dateadd(text, int, int) RETURNS timestamp LANGUAGE sql IMMUTABLE
  AS $$ SELECT public.dateadd($1, $2, timestamp '1900-01-01' + make_interval(days => $3)) $$;

-- DATEDIFF counts the boundaries crossed between the two dates, as SQL Server does.
CREATE OR REPLACE FUNCTION public.datediff(text, timestamp, timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE tds_datepart_name($1)
    WHEN 'year' THEN (extract(year FROM $3) - extract(year FROM $2))::int
    WHEN 'quarter' THEN ((extract(year FROM $3) * 4 + extract(quarter FROM $3)) - (extract(year FROM $2) * 4 + extract(quarter FROM $2)))::int
    WHEN 'month' THEN ((extract(year FROM $3) * 12 + extract(month FROM $3)) - (extract(year FROM $2) * 12 + extract(month FROM $2)))::int
    WHEN 'week' THEN (($3::date - extract(dow FROM $3)::int) - ($2::date - extract(dow FROM $2)::int)) / 7
    WHEN 'hour' THEN (extract(epoch FROM date_trunc('hour', $3) - date_trunc('hour', $2)) / 3600)::int
    WHEN 'minute' THEN (extract(epoch FROM date_trunc('minute', $3) - date_trunc('minute', $2)) / 60)::int
    WHEN 'second' THEN extract(epoch FROM date_trunc('second', $3) - date_trunc('second', $2))::int
    WHEN 'millisecond' THEN (extract(epoch FROM $3 - $2) * 1000)::int
    ELSE ($3::date - $2::date) END $$;
CREATE OR REPLACE FUNCTION public.datediff(text, int, timestamp) RETURNS int LANGUAGE sql IMMUTABLE
  AS $$ SELECT public.datediff($1, timestamp '1900-01-01' + make_interval(days => $2), $3) $$;
CREATE OR REPLACE FUNCTION public.datediff(text, timestamptz, timestamptz) RETURNS int LANGUAGE sql STABLE
  AS $$ SELECT public.datediff($1, $2::timestamp, $3::timestamp) $$;

-- CONVERT(varchar, x, style) and CONVERT(datetime, 'text', style).
CREATE OR REPLACE FUNCTION public.tds_convert_style(v timestamp, style int) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT to_char(v, CASE style
    WHEN 1 THEN 'MM/DD/YY' WHEN 101 THEN 'MM/DD/YYYY'
    WHEN 2 THEN 'YY.MM.DD' WHEN 102 THEN 'YYYY.MM.DD'
    WHEN 3 THEN 'DD/MM/YY' WHEN 103 THEN 'DD/MM/YYYY'
    WHEN 4 THEN 'DD.MM.YY' WHEN 104 THEN 'DD.MM.YYYY'
    WHEN 5 THEN 'DD-MM-YY' WHEN 105 THEN 'DD-MM-YYYY'
    WHEN 6 THEN 'DD Mon YY' WHEN 106 THEN 'DD Mon YYYY'
    WHEN 7 THEN 'Mon DD, YY' WHEN 107 THEN 'Mon DD, YYYY'
    WHEN 8 THEN 'HH24:MI:SS' WHEN 108 THEN 'HH24:MI:SS'
    WHEN 10 THEN 'MM-DD-YY' WHEN 110 THEN 'MM-DD-YYYY'
    WHEN 11 THEN 'YY/MM/DD' WHEN 111 THEN 'YYYY/MM/DD'
    WHEN 12 THEN 'YYMMDD' WHEN 112 THEN 'YYYYMMDD'
    WHEN 14 THEN 'HH24:MI:SS:MS' WHEN 114 THEN 'HH24:MI:SS:MS'
    WHEN 20 THEN 'YYYY-MM-DD HH24:MI:SS' WHEN 120 THEN 'YYYY-MM-DD HH24:MI:SS'
    WHEN 21 THEN 'YYYY-MM-DD HH24:MI:SS.MS' WHEN 121 THEN 'YYYY-MM-DD HH24:MI:SS.MS'
    WHEN 23 THEN 'YYYY-MM-DD'
    WHEN 126 THEN 'YYYY-MM-DD"T"HH24:MI:SS.MS' WHEN 127 THEN 'YYYY-MM-DD"T"HH24:MI:SS.MS'
    ELSE 'Mon DD YYYY FMHH12:MIAM' END) $$;
CREATE OR REPLACE FUNCTION public.tds_convert_style(v text, style int) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT v $$;
CREATE OR REPLACE FUNCTION public.tds_convert_style(v double precision, style int) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT v::text $$;
CREATE OR REPLACE FUNCTION public.tds_to_datetime(v text, style int) RETURNS timestamp LANGUAGE sql STABLE AS $$
  SELECT CASE
    WHEN style IN (3, 103) THEN to_timestamp(v, 'DD/MM/YYYY HH24:MI:SS')::timestamp
    WHEN style IN (4, 104) THEN to_timestamp(v, 'DD.MM.YYYY HH24:MI:SS')::timestamp
    WHEN style IN (5, 105) THEN to_timestamp(v, 'DD-MM-YYYY HH24:MI:SS')::timestamp
    WHEN style IN (1, 101) THEN to_timestamp(v, 'MM/DD/YYYY HH24:MI:SS')::timestamp
    WHEN style IN (10, 110) THEN to_timestamp(v, 'MM-DD-YYYY HH24:MI:SS')::timestamp
    WHEN style IN (12, 112) THEN to_timestamp(v, 'YYYYMMDD')::timestamp
    ELSE v::timestamp END $$;

CREATE OR REPLACE FUNCTION public.db_name() RETURNS text LANGUAGE sql STABLE
  AS $$ SELECT CASE current_database() WHEN 'postgres' THEN 'master' ELSE current_database()::text END $$;
CREATE OR REPLACE FUNCTION public.db_id(text) RETURNS int LANGUAGE sql STABLE
  AS $$ SELECT oid::int FROM pg_database WHERE datname = CASE lower($1) WHEN 'master' THEN 'postgres' ELSE lower($1) END $$;
CREATE OR REPLACE FUNCTION public.user_name() RETURNS text LANGUAGE sql STABLE AS $$ SELECT 'dbo'::text $$;
CREATE OR REPLACE FUNCTION public.suser_sname() RETURNS text LANGUAGE sql STABLE AS $$ SELECT 'sa'::text $$;
CREATE OR REPLACE FUNCTION public.schema_name() RETURNS text LANGUAGE sql STABLE AS $$ SELECT 'dbo'::text $$;

-- OBJECT_ID(N'[dbo].[name]' [, type]): the table/view/constraint's oid as int, or NULL.
CREATE OR REPLACE FUNCTION public.object_id(text) RETURNS int LANGUAGE sql STABLE AS $$
  SELECT coalesce(
    (SELECT c.oid::int FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
      WHERE n.nspname = 'public' AND c.relname = lower(regexp_replace(split_part($1, '.', array_length(string_to_array($1, '.'), 1)), '[\[\]"]', '', 'g'))
        AND c.relkind IN ('r', 'p', 'v', 'm', 'S')),
    (SELECT co.oid::int FROM pg_constraint co JOIN pg_namespace n ON n.oid = co.connamespace
      WHERE n.nspname = 'public' AND co.conname = lower(regexp_replace(split_part($1, '.', array_length(string_to_array($1, '.'), 1)), '[\[\]"]', '', 'g'))
      LIMIT 1)) $$;
CREATE OR REPLACE FUNCTION public.object_id(text, text) RETURNS int LANGUAGE sql STABLE AS $$ SELECT public.object_id($1) $$;
CREATE OR REPLACE FUNCTION public.objectproperty(int, text) RETURNS int LANGUAGE sql STABLE AS $$
  SELECT CASE lower($2)
    WHEN 'isusertable' THEN (SELECT (relkind IN ('r', 'p'))::int FROM pg_class WHERE oid = $1::oid)
    WHEN 'istable' THEN (SELECT (relkind IN ('r', 'p'))::int FROM pg_class WHERE oid = $1::oid)
    WHEN 'isview' THEN (SELECT (relkind IN ('v', 'm'))::int FROM pg_class WHERE oid = $1::oid)
    WHEN 'isprimarykey' THEN (SELECT (contype = 'p')::int FROM pg_constraint WHERE oid = $1::oid)
    WHEN 'isforeignkey' THEN (SELECT (contype = 'f')::int FROM pg_constraint WHERE oid = $1::oid)
    WHEN 'isconstraint' THEN (SELECT 1 FROM pg_constraint WHERE oid = $1::oid)
    END $$;
CREATE OR REPLACE FUNCTION public.objectpropertyex(int, text) RETURNS int LANGUAGE sql STABLE AS $$ SELECT public.objectproperty($1, $2) $$;
CREATE OR REPLACE FUNCTION public.object_name(int) RETURNS text LANGUAGE sql STABLE
  AS $$ SELECT relname::text FROM pg_class WHERE oid = $1::oid $$;

-- sys.* catalog views (names compare case-insensitively; type 'U' = table).
DROP VIEW IF EXISTS public.sysobjects;
DROP SCHEMA IF EXISTS sys CASCADE;
DROP SCHEMA IF EXISTS tds_information_schema CASCADE;
CREATE SCHEMA sys;
CREATE OR REPLACE VIEW sys.objects AS
  SELECT c.oid::int AS object_id, c.relname::citext AS name, 1 AS schema_id, 0 AS parent_object_id,
         (CASE c.relkind WHEN 'v' THEN 'V' WHEN 'm' THEN 'V' WHEN 'S' THEN 'SO' ELSE 'U' END)::citext AS type,
         (CASE c.relkind WHEN 'v' THEN 'VIEW' WHEN 'm' THEN 'VIEW' WHEN 'S' THEN 'SEQUENCE_OBJECT' ELSE 'USER_TABLE' END)::citext AS type_desc
    FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
   WHERE n.nspname = 'public' AND c.relkind IN ('r', 'p', 'v', 'm', 'S')
  UNION ALL
  SELECT co.oid::int, co.conname::citext, 1, co.conrelid::int,
         (CASE co.contype WHEN 'p' THEN 'PK' WHEN 'f' THEN 'F' WHEN 'u' THEN 'UQ' ELSE 'C' END)::citext,
         (CASE co.contype WHEN 'p' THEN 'PRIMARY_KEY_CONSTRAINT' WHEN 'f' THEN 'FOREIGN_KEY_CONSTRAINT'
               WHEN 'u' THEN 'UNIQUE_CONSTRAINT' ELSE 'CHECK_CONSTRAINT' END)::citext
    FROM pg_constraint co JOIN pg_namespace n ON n.oid = co.connamespace
   WHERE n.nspname = 'public' AND co.contype IN ('p', 'f', 'u', 'c');
CREATE OR REPLACE VIEW sys.tables AS SELECT object_id, name, schema_id, type, type_desc FROM sys.objects WHERE type = 'U';
CREATE OR REPLACE VIEW sys.views AS SELECT object_id, name, schema_id, type, type_desc FROM sys.objects WHERE type = 'V';
CREATE OR REPLACE VIEW sys.columns AS
  SELECT a.attrelid::int AS object_id, a.attname::citext AS name, a.attnum::int AS column_id,
         NOT a.attnotnull AS is_nullable, a.attidentity <> '' AS is_identity
    FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid JOIN pg_namespace n ON n.oid = c.relnamespace
   WHERE n.nspname = 'public' AND a.attnum > 0 AND NOT a.attisdropped;
CREATE OR REPLACE VIEW sys.foreign_keys AS
  SELECT co.oid::int AS object_id, co.conname::citext AS name, co.conrelid::int AS parent_object_id, co.confrelid::int AS referenced_object_id
    FROM pg_constraint co JOIN pg_namespace n ON n.oid = co.connamespace
   WHERE n.nspname = 'public' AND co.contype = 'f';
CREATE OR REPLACE VIEW sys.schemas AS SELECT 'dbo'::citext AS name, 1 AS schema_id;
CREATE OR REPLACE VIEW sys.databases AS
  SELECT (CASE datname WHEN 'postgres' THEN 'master' ELSE datname::text END)::citext AS name, oid::int AS database_id
    FROM pg_database WHERE NOT datistemplate;
-- SqlConnection.GetSchema("DataTypes") (NHibernate asks for it when building a session factory) lists CLR types.
CREATE OR REPLACE VIEW sys.assemblies AS SELECT NULL::citext AS name, 0 AS assembly_id WHERE false;
CREATE OR REPLACE VIEW sys.assembly_types AS
  SELECT 0 AS assembly_id, NULL::citext AS assembly_class, false AS is_nullable, false AS is_fixed_length, 0::smallint AS max_length WHERE false;
CREATE OR REPLACE VIEW sys.types AS
  SELECT NULL::citext AS name, 0 AS system_type_id, 0 AS user_type_id, 1 AS schema_id, 0::smallint AS max_length,
         false AS is_nullable, false AS is_user_defined, false AS is_table_type WHERE false;
CREATE OR REPLACE FUNCTION public.assemblyproperty(text, text) RETURNS text LANGUAGE sql STABLE AS $$ SELECT NULL::text $$;
CREATE OR REPLACE VIEW public.sysobjects AS
  SELECT name, object_id AS id, type AS xtype, type, parent_object_id AS parent_obj FROM sys.objects;

-- INFORMATION_SCHEMA as SQL Server shows it: schema dbo, SQL Server type names, case-insensitive names.
CREATE SCHEMA tds_information_schema;
CREATE OR REPLACE VIEW tds_information_schema.tables AS
  SELECT current_database()::citext AS table_catalog, 'dbo'::citext AS table_schema, table_name::text::citext AS table_name,
         (CASE table_type WHEN 'VIEW' THEN 'VIEW' ELSE 'BASE TABLE' END)::citext AS table_type
    FROM information_schema.tables WHERE table_schema = 'public';
CREATE OR REPLACE VIEW tds_information_schema.views AS
  SELECT table_catalog, table_schema, table_name FROM tds_information_schema.tables WHERE table_type = 'VIEW';
CREATE OR REPLACE VIEW tds_information_schema.columns AS
  SELECT current_database()::citext AS table_catalog, 'dbo'::citext AS table_schema, c.table_name::text::citext AS table_name,
         c.column_name::text::citext AS column_name, c.ordinal_position::int AS ordinal_position, c.column_default::text AS column_default,
         c.is_nullable::text::citext AS is_nullable,
         (CASE c.data_type
            WHEN 'integer' THEN 'int' WHEN 'boolean' THEN 'bit' WHEN 'character varying' THEN 'varchar'
            WHEN 'character' THEN 'char' WHEN 'text' THEN 'varchar' WHEN 'numeric' THEN 'decimal'
            WHEN 'double precision' THEN 'float' WHEN 'bytea' THEN 'varbinary' WHEN 'uuid' THEN 'uniqueidentifier'
            WHEN 'timestamp without time zone' THEN CASE WHEN coalesce(c.datetime_precision, 6) <= 3 THEN 'datetime' ELSE 'datetime2' END
            WHEN 'timestamp with time zone' THEN 'datetimeoffset' WHEN 'time without time zone' THEN 'time'
            ELSE c.data_type END)::citext AS data_type,
         (CASE WHEN c.data_type IN ('text', 'bytea') THEN -1 ELSE c.character_maximum_length END)::int AS character_maximum_length,
         c.numeric_precision::smallint AS numeric_precision, c.numeric_scale::int AS numeric_scale,
         c.datetime_precision::smallint AS datetime_precision
    FROM information_schema.columns c WHERE c.table_schema = 'public';
CREATE OR REPLACE VIEW tds_information_schema.table_constraints AS
  SELECT current_database()::citext AS constraint_catalog, 'dbo'::citext AS constraint_schema, constraint_name::text::citext AS constraint_name,
         current_database()::citext AS table_catalog, 'dbo'::citext AS table_schema, table_name::text::citext AS table_name,
         constraint_type::text::citext AS constraint_type
    FROM information_schema.table_constraints WHERE table_schema = 'public' AND constraint_type <> 'CHECK';
CREATE OR REPLACE VIEW tds_information_schema.key_column_usage AS
  SELECT current_database()::citext AS constraint_catalog, 'dbo'::citext AS constraint_schema, constraint_name::text::citext AS constraint_name,
         current_database()::citext AS table_catalog, 'dbo'::citext AS table_schema, table_name::text::citext AS table_name,
         column_name::text::citext AS column_name, ordinal_position::int AS ordinal_position
    FROM information_schema.key_column_usage WHERE table_schema = 'public';

-- SET IDENTITY_INSERT t OFF: move the identity past the explicit values inserted meanwhile.
CREATE OR REPLACE FUNCTION public.tds_reseed(t regclass) RETURNS void LANGUAGE plpgsql AS $$
DECLARE c name;
BEGIN
  SELECT attname INTO c FROM pg_attribute WHERE attrelid = t AND attidentity <> '' AND NOT attisdropped;
  IF c IS NOT NULL THEN
    EXECUTE format('SELECT setval(pg_get_serial_sequence(%L, %L), coalesce((SELECT max(%I) FROM %s), 0) + 1, false)', t::text, c, c, t);
  END IF;
END $$;

