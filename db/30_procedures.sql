-- KPI-1
CREATE OR REPLACE FUNCTION prsel_ehakpiimportantdates()
RETURNS TABLE ("Today" date, "Yesterday" date, "Tomorrow" date, "WeekStart" date, "PreviousWeekStart" date,
               "MonthStart" date, "PreviousMonthStart" date, "YearStart" date)
LANGUAGE sql STABLE AS $$
    SELECT d, d - 1, d + 1, date_trunc('week', d)::date, date_trunc('week', d)::date - 7,
           date_trunc('month', d)::date, (date_trunc('month', d) - interval '1 month')::date, date_trunc('year', d)::date
    FROM (SELECT getdate()::date AS d) t
$$;

-- KPI-1
CREATE OR REPLACE FUNCTION ehakpi_periodcounts(stamps timestamp[])
RETURNS TABLE ("Today" numeric, "Yesterday" numeric, "WeekToday" numeric, "LastWeek" numeric,
               "MonthToday" numeric, "LastMonth" numeric, "YTD" numeric)
LANGUAGE sql STABLE AS $$
    SELECT count(*) FILTER (WHERE s >= k."Today" AND s < k."Tomorrow"),
           count(*) FILTER (WHERE s >= k."Yesterday" AND s < k."Today"),
           count(*) FILTER (WHERE s >= k."WeekStart" AND s < k."Tomorrow"),
           count(*) FILTER (WHERE s >= k."PreviousWeekStart" AND s < k."WeekStart"),
           count(*) FILTER (WHERE s >= k."MonthStart" AND s < k."Tomorrow"),
           count(*) FILTER (WHERE s >= k."PreviousMonthStart" AND s < k."MonthStart"),
           count(*) FILTER (WHERE s >= k."YearStart" AND s < k."Tomorrow")
    FROM prsel_ehakpiimportantdates() k LEFT JOIN unnest(stamps) s ON true
$$;

-- KPI-1
CREATE OR REPLACE FUNCTION ehakpi_jobs(clientid int, jobtypegroupid int, suburbcategoryid int)
RETURNS SETOF ehajobview LANGUAGE sql STABLE AS $$
    SELECT j.* FROM ehajobview j
    WHERE ($1 IS NULL OR j.clientcompanyid = $1)
      AND ($2 IS NULL OR EXISTS (SELECT 1 FROM menuehajobtype t WHERE t.id = j.jobtypeid AND t.jobtypegroupid = $2))
      AND ($3 IS NULL OR EXISTS (SELECT 1 FROM ehasuburb s WHERE s.suburbid = j.suburbid AND s.categoryid = $3))
      AND coalesce(j.jc_code, '') <> 'CANCEL'
$$;

-- KPI-1
CREATE OR REPLACE FUNCTION prsel_menuehakpi(status boolean, showmode boolean, clientid int DEFAULT NULL, worktypeid boolean DEFAULT NULL)
RETURNS TABLE ("ID" int, "Name" citext, "IsPercentage" boolean, "WorkTypeID" int, "InvertTarget" boolean,
               "ExportTypeID" int, "PermissionID" int, "ListOrder" int)
LANGUAGE sql STABLE AS $$
    SELECT k.id, k.name, k.ispercentage, k.worktypeid, k.inverttarget, k.exporttypeid, k.permissionid, k.listorder
    FROM menuehakpi k
    WHERE k.status = $1
      AND (NOT $2 OR $3 IS NOT NULL OR coalesce(k.showwithoutclient, false))
      AND ($4 IS NULL OR k.worktypeid = CASE WHEN $4 THEN 1 ELSE 2 END)
    ORDER BY k.listorder, k.id
$$;

-- KPI-1 (RecordID = Enums.KPIs: the job counts the dashboard's ratios rest on, by date received)
CREATE OR REPLACE FUNCTION prsel_ehakpijobcounts(clientid int DEFAULT NULL, jobtypegroupid int DEFAULT NULL, suburbcategoryid int DEFAULT NULL)
RETURNS TABLE ("RecordID" int, "Today" numeric, "Yesterday" numeric, "WeekToday" numeric, "LastWeek" numeric,
               "MonthToday" numeric, "LastMonth" numeric, "YTD" numeric)
LANGUAGE sql STABLE AS $$
    WITH j AS (SELECT * FROM ehakpi_jobs($1, $2, $3)),
    r(id, stamps) AS (
        SELECT 1, array_agg(jrcvd_datetime) FILTER (WHERE worktypeid = 1) FROM j
        UNION ALL SELECT 2, array_agg(jrcvd_datetime) FILTER (WHERE worktypeid = 1 AND dp_datetime IS NOT NULL) FROM j
        UNION ALL SELECT 3, array_agg(jrcvd_datetime) FILTER (WHERE worktypeid = 1 AND ar_datetime IS NOT NULL) FROM j
        UNION ALL SELECT 4, array_agg(jrcvd_datetime) FILTER (WHERE dp_datetime IS NOT NULL AND ar_datetime IS NOT NULL) FROM j
        UNION ALL SELECT 5, array_agg(jrcvd_datetime) FILTER (WHERE ar_datetime IS NOT NULL AND jc_datetime IS NOT NULL) FROM j
        UNION ALL SELECT 6, array_agg(jrcvd_datetime) FILTER (WHERE worktypeid = 2) FROM j
        UNION ALL SELECT 7, array_agg(jrcvd_datetime) FILTER (WHERE jc_datetime IS NOT NULL) FROM j
        UNION ALL SELECT 8, array_agg(jrcvd_datetime) FILTER (WHERE worktypeid = 2 AND coalesce(quote, false)) FROM j
        UNION ALL SELECT 9, array_agg(jrcvd_datetime) FILTER (WHERE jc_datetime IS NOT NULL) FROM j)
    SELECT r.id, c.* FROM r CROSS JOIN LATERAL ehakpi_periodcounts(coalesce(r.stamps, '{}')) c ORDER BY r.id
$$;

-- KPI-1 (emergency jobs reached on site within @ArrivalTime minutes of being received)
CREATE OR REPLACE FUNCTION prsel_ehakpiarrivaltimecounts(clientid int DEFAULT NULL, jobtypegroupid int DEFAULT NULL, suburbcategoryid int DEFAULT NULL, arrivaltime int DEFAULT NULL)
RETURNS TABLE ("Today" numeric, "Yesterday" numeric, "WeekToday" numeric, "LastWeek" numeric,
               "MonthToday" numeric, "LastMonth" numeric, "YTD" numeric)
LANGUAGE sql STABLE AS $$
    SELECT c.* FROM ehakpi_periodcounts(coalesce((SELECT array_agg(jrcvd_datetime) FROM ehakpi_jobs($1, $2, $3)
        WHERE worktypeid = 1 AND ar_datetime IS NOT NULL
          AND ar_datetime <= coalesce(kpistart_datetime, jrcvd_datetime) + make_interval(mins => $4)), '{}')) c
$$;

-- KPI-1 (emergency jobs dispatched within @DispatchTime minutes of being received)
CREATE OR REPLACE FUNCTION prsel_ehakpidispatchtimecounts(clientid int DEFAULT NULL, jobtypegroupid int DEFAULT NULL, suburbcategoryid int DEFAULT NULL, dispatchtime int DEFAULT NULL)
RETURNS TABLE ("Today" numeric, "Yesterday" numeric, "WeekToday" numeric, "LastWeek" numeric,
               "MonthToday" numeric, "LastMonth" numeric, "YTD" numeric)
LANGUAGE sql STABLE AS $$
    SELECT c.* FROM ehakpi_periodcounts(coalesce((SELECT array_agg(jrcvd_datetime) FROM ehakpi_jobs($1, $2, $3)
        WHERE worktypeid = 1 AND dp_datetime IS NOT NULL
          AND dp_datetime <= coalesce(kpistart_datetime, jrcvd_datetime) + make_interval(mins => $4)), '{}')) c
$$;
