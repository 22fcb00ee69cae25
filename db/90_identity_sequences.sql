-- Reference rows are inserted with explicit ids; move every identity sequence past the highest id in its table so
-- that the library's own inserts get fresh ids.
DO $$
DECLARE r record;
BEGIN
    FOR r IN SELECT c.table_schema, c.table_name, c.column_name FROM information_schema.columns c
             WHERE c.table_schema = 'dbo' AND c.is_identity = 'YES'
    LOOP
        EXECUTE format('SELECT setval(pg_get_serial_sequence(%L, %L), GREATEST((SELECT max(%I) FROM %I.%I), 0) + 1, false)',
                       r.table_schema || '.' || r.table_name, r.column_name, r.column_name, r.table_schema, r.table_name);
    END LOOP;
END $$;
