-- KPI-1
CREATE OR REPLACE FUNCTION prsel_ehakpiimportantdates()
RETURNS TABLE ("Today" datetime, "Yesterday" datetime, "Tomorrow" datetime, "WeekStart" datetime, "PreviousWeekStart" datetime,
               "MonthStart" datetime, "PreviousMonthStart" datetime, "YearStart" datetime)
LANGUAGE sql STABLE AS $$
    SELECT d, d - 1, d + 1, date_trunc('week', d), date_trunc('week', d) - interval '7 days',
           date_trunc('month', d), date_trunc('month', d) - interval '1 month', date_trunc('year', d)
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

-- KPI-1, EXP-3 (jobs received in the range, by the dashboard's filters; @CancelOnly: cancelled jobs only)
CREATE OR REPLACE FUNCTION prsel_ehajobexport(startdate datetime, enddate datetime, vendorid int DEFAULT NULL, clientcompanyid int DEFAULT NULL,
    groupid int DEFAULT NULL, suburbcategoryid int DEFAULT NULL, worktypeid int DEFAULT NULL, cancelonly boolean DEFAULT false)
RETURNS TABLE ("JobNo" citext, "EasyBuildID" int, "JobReceivedDate" datetime, "CompletionCode" citext, "JobType" citext, "JobTypeGroup" citext,
               "Status" citext, "Suburb" citext, "PostCode" citext, "Client" citext, "Contractor" citext, "SalesPrice" double precision,
               "MaterialSpend" numeric, "DispatchedTime" datetime, "EnRouteTime" datetime, "ArrivedDate" datetime, "CompletedDate" datetime,
               "Certificate" boolean, "Quoted" boolean, "DocumentsAttached" boolean, "JobSite" citext, "Caller" citext, "CallerPhone" citext,
               "CallerEmail" citext, "JoinedAtIncident" boolean)
LANGUAGE sql STABLE AS $$
    SELECT j.job_no, j.easybuildid, j.jrcvd_datetime, j.jc_code, j.jobtype, g.code, s.description, j.suburb, j.postcode, c.name, v.name,
           j.jobamount, j.materialspend, j.dp_datetime, j.er_datetime, j.ar_datetime, j.jc_datetime, j.certificate, j.quote,
           j.documentationattached, j.address, j.callername, j.callerphone, j.calleremail, j.joinedatincident
    FROM ehajobview j
    LEFT JOIN menuehajobtype t ON t.id = j.jobtypeid
    LEFT JOIN menujobtypegroup g ON g.id = t.jobtypegroupid
    LEFT JOIN menuehajobviewstatus s ON s.id = j.status
    LEFT JOIN clientcompany c ON c.id = j.clientcompanyid
    LEFT JOIN vendorcompany v ON v.id = j.vendorid
    WHERE j.jrcvd_datetime >= $1 AND j.jrcvd_datetime < $2::date + 1
      AND ($3 IS NULL OR j.vendorid = $3) AND ($4 IS NULL OR j.clientcompanyid = $4)
      AND ($5 IS NULL OR t.jobtypegroupid = $5)
      AND ($6 IS NULL OR EXISTS (SELECT 1 FROM ehasuburb e WHERE e.suburbid = j.suburbid AND e.categoryid = $6))
      AND ($7 IS NULL OR j.worktypeid = $7)
      AND (NOT $8 OR j.jc_code = 'CANCEL')
    ORDER BY j.jrcvd_datetime, j.id
$$;

-- KPI-1 (scheduled works jobs received in the range with their scheduling; @LostOnly: jobs with a lost reason only)
CREATE OR REPLACE FUNCTION prsel_ehascheduledjobexport(startdate datetime, enddate datetime, vendorid int DEFAULT NULL, clientcompanyid int DEFAULT NULL,
    groupid int DEFAULT NULL, suburbcategoryid int DEFAULT NULL, worktypeid int DEFAULT NULL, lostonly boolean DEFAULT false)
RETURNS TABLE ("JobNo" citext, "EasyBuildID" int, "JobReceivedDate" datetime, "CompletionCode" citext, "JobType" citext, "JobTypeGroup" citext,
               "ScopeOfWork" citext, "Appointment" datetime, "CompletedDate" datetime, "Suburb" citext, "PostCode" citext, "Client" citext,
               "Contractor" citext, "SalesPrice" numeric, "QuoteAttached" boolean, "ScopeAttached" boolean, "AdminHours" numeric,
               "JobSite" citext, "Caller" citext, "CallerPhone" citext, "LostReason" citext)
LANGUAGE sql STABLE AS $$
    SELECT j.job_no, j.easybuildid, j.jrcvd_datetime, j.jc_code, j.jobtype, g.code, sc.scopeofwork, sc.appointmentdate, j.jc_datetime,
           j.suburb, j.postcode, c.name, v.name, sc.salesprice, sc.quoteattached, sc.scopeattached, sc.adminhours,
           j.address, j.callername, j.callerphone, l.name
    FROM ehajobview j
    JOIN ehajobviewscheduled sc ON sc.jobid = j.id
    LEFT JOIN menuehajobtype t ON t.id = j.jobtypeid
    LEFT JOIN menujobtypegroup g ON g.id = t.jobtypegroupid
    LEFT JOIN menuehalostreason l ON l.id = sc.lostreasonid
    LEFT JOIN clientcompany c ON c.id = j.clientcompanyid
    LEFT JOIN vendorcompany v ON v.id = j.vendorid
    WHERE j.jrcvd_datetime >= $1 AND j.jrcvd_datetime < $2::date + 1
      AND ($3 IS NULL OR j.vendorid = $3) AND ($4 IS NULL OR j.clientcompanyid = $4)
      AND ($5 IS NULL OR t.jobtypegroupid = $5)
      AND ($6 IS NULL OR EXISTS (SELECT 1 FROM ehasuburb e WHERE e.suburbid = j.suburbid AND e.categoryid = $6))
      AND ($7 IS NULL OR j.worktypeid = $7)
      AND (NOT $8 OR sc.lostreasonid IS NOT NULL)
    ORDER BY j.jrcvd_datetime, j.id
$$;

-- EXP-2 (the client companies processed with a client: itself and the companies under it)
CREATE OR REPLACE FUNCTION prsel_clientcompanyprocessmapping(clientcompanyid int)
RETURNS TABLE ("ClientCompanyID" int)
LANGUAGE sql STABLE AS $$
    SELECT $1 UNION SELECT c.id FROM clientcompany c WHERE c.parentcompanyid = $1 ORDER BY 1
$$;

-- KPI-3 (jobs received in the range by vendor: arrivals within @ArrivalThreshold minutes, full repairs; then the sales totals)
CREATE OR REPLACE FUNCTION prsel_daldefenjobviewbyvendor(startdate datetime, enddate datetime, arrivalthreshold int, repaircode citext,
    repaircodeparts citext, clientid int DEFAULT NULL, vendorid int DEFAULT NULL)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE
    jobs refcursor := 'jobs';
    sales refcursor := 'sales';
BEGIN
    OPEN jobs FOR
        SELECT j.vendorid AS "VendorID", v.name AS "VendorName", count(*)::int AS "JobCount",
               count(*) FILTER (WHERE j.ar_datetime <= coalesce(j.kpistart_datetime, j.jrcvd_datetime) + make_interval(mins => $3))::int AS "OnTimeCount",
               count(*) FILTER (WHERE j.jc_code IN ($4, $5))::int AS "RepairCount",
               coalesce(sum(j.jobamount), 0)::numeric AS "JobValue", coalesce(sum(j.vendorprice), 0)::numeric AS "JobCost"
        FROM ehajobview j LEFT JOIN vendorcompany v ON v.id = j.vendorid
        WHERE j.jrcvd_datetime >= $1 AND j.jrcvd_datetime < $2::date + 1 AND coalesce(j.jc_code, '') <> 'CANCEL'
          AND ($6 IS NULL OR j.clientcompanyid = $6) AND ($7 IS NULL OR j.vendorid = $7)
        GROUP BY j.vendorid, v.name ORDER BY v.name, j.vendorid;
    RETURN NEXT jobs;
    OPEN sales FOR
        SELECT count(*)::int AS "JobCount", coalesce(sum(j.jobamount), 0)::numeric AS "JobValue", coalesce(sum(j.vendorprice), 0)::numeric AS "JobCost"
        FROM ehajobview j
        WHERE j.jrcvd_datetime >= $1 AND j.jrcvd_datetime < $2::date + 1 AND coalesce(j.jc_code, '') <> 'CANCEL'
          AND ($6 IS NULL OR j.clientcompanyid = $6) AND ($7 IS NULL OR j.vendorid = $7);
    RETURN NEXT sales;
END
$$;

-- KPI-3 (jobs received in the range per zone of their suburb)
CREATE OR REPLACE FUNCTION prsel_daldefenjobcountsbyzone(fromdate datetime, todate datetime, clientcompanyid int DEFAULT NULL, vendorid int DEFAULT NULL,
    worktypeid int DEFAULT NULL, jobtypegroupid int DEFAULT NULL)
RETURNS TABLE ("ZoneID" int, "Zone" citext, "JobCount" int)
LANGUAGE sql STABLE AS $$
    SELECT z.id, coalesce(z.name, 'None'), count(*)::int
    FROM ehajobview j
    LEFT JOIN menucountrystatecitysuburb s ON s.id = j.suburbid
    LEFT JOIN menuzone z ON z.id = s.zoneid
    LEFT JOIN menuehajobtype t ON t.id = j.jobtypeid
    WHERE j.jrcvd_datetime >= $1 AND j.jrcvd_datetime < $2::date + 1
      AND ($3 IS NULL OR j.clientcompanyid = $3) AND ($4 IS NULL OR j.vendorid = $4)
      AND ($5 IS NULL OR j.worktypeid = $5) AND ($6 IS NULL OR t.jobtypegroupid = $6)
    GROUP BY z.id, z.name ORDER BY 3 DESC, 2
$$;

-- KPI-3 (jobs received in the range per suburb, within one zone or all)
CREATE OR REPLACE FUNCTION prsel_daldefenjobcountsbysuburbbyzone(zoneid int, fromdate datetime, todate datetime, clientcompanyid int DEFAULT NULL,
    vendorid int DEFAULT NULL, worktypeid int DEFAULT NULL, jobtypegroupid int DEFAULT NULL)
RETURNS TABLE ("SuburbID" int, "Suburb" citext, "PostCode" citext, "JobCount" int)
LANGUAGE sql STABLE AS $$
    SELECT j.suburbid, coalesce(s.name, j.suburb), coalesce(s.postcode, j.postcode), count(*)::int
    FROM ehajobview j
    LEFT JOIN menucountrystatecitysuburb s ON s.id = j.suburbid
    LEFT JOIN menuehajobtype t ON t.id = j.jobtypeid
    WHERE ($1 IS NULL OR s.zoneid = $1) AND j.jrcvd_datetime >= $2 AND j.jrcvd_datetime < $3::date + 1
      AND ($4 IS NULL OR j.clientcompanyid = $4) AND ($5 IS NULL OR j.vendorid = $5)
      AND ($6 IS NULL OR j.worktypeid = $6) AND ($7 IS NULL OR t.jobtypegroupid = $7)
    GROUP BY j.suburbid, coalesce(s.name, j.suburb), coalesce(s.postcode, j.postcode) ORDER BY 4 DESC, 2
$$;

-- KPI-3 (jobs received per month of the range)
CREATE OR REPLACE FUNCTION prsel_ehajobcountbymonth(fromdate datetime, todate datetime, clientid int DEFAULT NULL)
RETURNS TABLE ("InYear" int, "InMonth" int, "InQuarter" int, "JobCount" int)
LANGUAGE sql STABLE AS $$
    SELECT year(j.jrcvd_datetime), month(j.jrcvd_datetime), (month(j.jrcvd_datetime) - 1) / 3 + 1, count(*)::int
    FROM ehajobview j
    WHERE j.jrcvd_datetime >= $1 AND j.jrcvd_datetime < $2::date + 1 AND ($3 IS NULL OR j.clientcompanyid = $3)
    GROUP BY 1, 2, 3 ORDER BY 1, 2
$$;

-- KPI-3
CREATE OR REPLACE FUNCTION prins_ehaincidentratereportheader(clientcompanyid int, insertedbyid int)
RETURNS TABLE ("HeaderID" int)
LANGUAGE sql AS $$
    INSERT INTO ehaincidentratereportheader (clientcompanyid, insertedbyid, inserteddate) VALUES ($1, $2, getdate()) RETURNING id
$$;

-- KPI-3 (@IncidentRateValues: one row per month)
CREATE OR REPLACE FUNCTION prins_ehaincidentratereportdetail(incidentratevalues json, headerid int)
RETURNS void
LANGUAGE sql AS $$
    INSERT INTO ehaincidentratereportdetail (headerid, incidentyear, incidentquarter, incidentmonth, jobcount, newmembercount)
    SELECT $2, v.incidentyear, v.incidentquarter, v.incidentmonth, v.jobcount, v.newmembercount
    FROM json_to_recordset($1) AS v(incidentyear int, incidentquarter int, incidentmonth int, jobcount int, newmembercount int)
$$;

-- KPI-3
CREATE OR REPLACE FUNCTION prdel_ehaincidentratereportdetail(headerid int)
RETURNS void
LANGUAGE sql AS $$
    DELETE FROM ehaincidentratereportdetail WHERE headerid = $1
$$;

-- KPI-2
CREATE OR REPLACE FUNCTION prsel_menuehavendorkpi(id int)
RETURNS TABLE ("ID" int, "Name" citext, "Weight" numeric, "InvertTarget" boolean, "LowestRatingScoreThreshold" numeric)
LANGUAGE sql STABLE AS $$
    SELECT k.id, k.name, k.weight, k.inverttarget, k.lowestratingscorethreshold FROM menuehavendorkpi k WHERE k.id = $1
$$;

-- KPI-2 (the rating bands of a KPI, best first)
CREATE OR REPLACE FUNCTION prsel_ehavendorkpirating(kpiid int)
RETURNS TABLE ("ID" int, "Name" citext, "Colour" citext, "RangeStart" numeric, "RangeEnd" numeric, "IsPercentage" boolean)
LANGUAGE sql STABLE AS $$
    SELECT r.id, r.name, r.colour, r.rangestart, r.rangeend, r.ispercentage FROM ehavendorkpirating r WHERE r.kpiid = $1 ORDER BY r.listorder, r.id
$$;

-- KPI-2 (a contractor's jobs per month received: on time = arrived within @ArrivalKPI minutes, full repair = completed with either code)
CREATE OR REPLACE FUNCTION ehavendor_monthlyjobs(vendorid int, arrivalkpi int, completecode citext, completecodeparts citext, clientcompanyid int)
RETURNS TABLE (vendorid int, monthstart date, jobcount int, ontime int, fullrepair int)
LANGUAGE sql STABLE AS $$
    SELECT j.vendorid, date_trunc('month', j.jrcvd_datetime)::date, count(*)::int,
           count(*) FILTER (WHERE j.ar_datetime <= coalesce(j.kpistart_datetime, j.jrcvd_datetime) + make_interval(mins => $2))::int,
           count(*) FILTER (WHERE j.jc_code IN ($3, $4))::int
    FROM ehajobview j
    WHERE j.vendorid IS NOT NULL AND coalesce(j.jc_code, '') <> 'CANCEL'
      AND ($1 IS NULL OR j.vendorid = $1) AND ($5 IS NULL OR j.clientcompanyid = $5)
    GROUP BY 1, 2
$$;

-- KPI-2 (per contractor, the last three whole months: Month1 three months ago .. Month3 last month)
CREATE OR REPLACE FUNCTION prsel_ehavendorbykpi(arrivalkpi int, completecode citext, completecodeparts citext, vendorid int DEFAULT NULL, clientcompanyid int DEFAULT NULL)
RETURNS TABLE ("VendorID" int, "VendorName" citext, "CountMonth1" int, "CountMonth2" int, "CountMonth3" int,
               "KPI1Month1" int, "KPI1Month2" int, "KPI1Month3" int, "KPI2Month1" int, "KPI2Month2" int, "KPI2Month3" int)
LANGUAGE sql STABLE AS $$
    WITH m AS (SELECT date_trunc('month', getdate())::date AS thismonth),
    d AS (SELECT x.*, (extract(year FROM age(m.thismonth, x.monthstart)) * 12 + extract(month FROM age(m.thismonth, x.monthstart)))::int AS ago
          FROM ehavendor_monthlyjobs($4, $1, $2, $3, $5) x, m)
    SELECT d.vendorid, v.name,
           coalesce(sum(d.jobcount) FILTER (WHERE ago = 3), 0)::int, coalesce(sum(d.jobcount) FILTER (WHERE ago = 2), 0)::int, coalesce(sum(d.jobcount) FILTER (WHERE ago = 1), 0)::int,
           coalesce(sum(d.ontime) FILTER (WHERE ago = 3), 0)::int, coalesce(sum(d.ontime) FILTER (WHERE ago = 2), 0)::int, coalesce(sum(d.ontime) FILTER (WHERE ago = 1), 0)::int,
           coalesce(sum(d.fullrepair) FILTER (WHERE ago = 3), 0)::int, coalesce(sum(d.fullrepair) FILTER (WHERE ago = 2), 0)::int, coalesce(sum(d.fullrepair) FILTER (WHERE ago = 1), 0)::int
    FROM d LEFT JOIN vendorcompany v ON v.id = d.vendorid
    WHERE d.ago BETWEEN 1 AND 3
    GROUP BY d.vendorid, v.name ORDER BY v.name, d.vendorid
$$;

-- KPI-2 (a contractor's history, one row per month with its rates)
CREATE OR REPLACE FUNCTION prsel_ehavendorperformance(vendorid int, arrivalkpi int, completecode citext, completecodeparts citext, clientcompanyid int DEFAULT NULL)
RETURNS TABLE ("Year" int, "Month" int, "JobCount" int, "ArrivalRate" numeric, "FullRepairRate" numeric)
LANGUAGE sql STABLE AS $$
    SELECT year(x.monthstart), month(x.monthstart), sum(x.jobcount)::int,
           sum(x.ontime)::numeric / sum(x.jobcount), sum(x.fullrepair)::numeric / sum(x.jobcount)
    FROM ehavendor_monthlyjobs($1, $2, $3, $4, $5) x
    GROUP BY x.monthstart ORDER BY x.monthstart DESC
$$;

-- KPI-2 (a contractor's jobs received in one month)
CREATE OR REPLACE FUNCTION prsel_ehavendorperformancebymonth(vendorid int, year int, month int, clientcompanyid int DEFAULT NULL)
RETURNS TABLE ("JobNo" citext, "Received" datetime, "Arrived" datetime, "Completed" datetime, "CompletionCode" citext, "Suburb" citext, "ClientCompanyID" int)
LANGUAGE sql STABLE AS $$
    SELECT j.job_no, j.jrcvd_datetime, j.ar_datetime, j.jc_datetime, j.jc_code, j.suburb, j.clientcompanyid
    FROM ehajobview j
    WHERE j.vendorid = $1 AND year(j.jrcvd_datetime) = $2 AND month(j.jrcvd_datetime) = $3 AND ($4 IS NULL OR j.clientcompanyid = $4)
    ORDER BY j.jrcvd_datetime
$$;

-- KPI-1 (the feedback raised on jobs received in the range)
CREATE OR REPLACE FUNCTION prsel_ehajobexportfeedback(startdate datetime, enddate datetime, vendorid int DEFAULT NULL, clientcompanyid int DEFAULT NULL,
    groupid int DEFAULT NULL, suburbcategoryid int DEFAULT NULL, worktypeid int DEFAULT NULL)
RETURNS TABLE ("JobNo" citext, "EasyBuildID" int, "JobReceivedDate" datetime, "CompletionCode" citext, "JobType" citext, "Suburb" citext,
               "Client" citext, "Contractor" citext, "Description" citext, "Reference" citext, "TypeName" citext, "CategoryName" citext,
               "SeverityName" citext, "StatusName" citext, "Escalated" boolean, "ArrivedDate" datetime, "CompletedDate" datetime,
               "JobSite" citext, "Caller" citext, "CallerPhone" citext)
LANGUAGE sql STABLE AS $$
    SELECT j.job_no, j.easybuildid, j.jrcvd_datetime, j.jc_code, j.jobtype, j.suburb, c.name, v.name, f.description, f.reference,
           ft.name, fc.name, fs.name, st.name, f.escalated, j.ar_datetime, j.jc_datetime, j.address, j.callername, j.callerphone
    FROM ehajobfeedback f
    JOIN ehajobview j ON j.id = f.jobid
    LEFT JOIN menuehajobtype t ON t.id = j.jobtypeid
    LEFT JOIN menuehajobfeedbacktype ft ON ft.id = f.typeid
    LEFT JOIN menuehajobfeedbackcategory fc ON fc.id = f.categoryid
    LEFT JOIN menuehajobfeedbackseverity fs ON fs.id = f.severityid
    LEFT JOIN menuehajobfeedbackstatus st ON st.id = f.statusid
    LEFT JOIN clientcompany c ON c.id = j.clientcompanyid
    LEFT JOIN vendorcompany v ON v.id = coalesce(f.vendorid, j.vendorid)
    WHERE j.jrcvd_datetime >= $1 AND j.jrcvd_datetime < $2::date + 1
      AND ($3 IS NULL OR coalesce(f.vendorid, j.vendorid) = $3) AND ($4 IS NULL OR j.clientcompanyid = $4)
      AND ($5 IS NULL OR t.jobtypegroupid = $5)
      AND ($6 IS NULL OR EXISTS (SELECT 1 FROM ehasuburb e WHERE e.suburbid = j.suburbid AND e.categoryid = $6))
      AND ($7 IS NULL OR j.worktypeid = $7)
    ORDER BY j.jrcvd_datetime, f.id
$$;

-- KPI-1 (a client's target for a KPI)
CREATE OR REPLACE FUNCTION prsel_ehaclientkpi(kpiid int, clientid int)
RETURNS TABLE ("KPIID" int, "ClientID" int, "Target" numeric)
LANGUAGE sql STABLE AS $$
    SELECT k.kpiid, k.clientcompanyid, k.target FROM ehaclientkpi k WHERE k.kpiid = $1 AND k.clientcompanyid = $2
$$;

-- KPI-1 (the average of the values per period, each value dated by its stamp)
CREATE OR REPLACE FUNCTION ehakpi_periodaverages(stamps timestamp[], vals numeric[])
RETURNS TABLE ("Today" numeric, "Yesterday" numeric, "WeekToday" numeric, "LastWeek" numeric,
               "MonthToday" numeric, "LastMonth" numeric, "YTD" numeric)
LANGUAGE sql STABLE AS $$
    SELECT avg(v) FILTER (WHERE s >= k."Today" AND s < k."Tomorrow"),
           avg(v) FILTER (WHERE s >= k."Yesterday" AND s < k."Today"),
           avg(v) FILTER (WHERE s >= k."WeekStart" AND s < k."Tomorrow"),
           avg(v) FILTER (WHERE s >= k."PreviousWeekStart" AND s < k."WeekStart"),
           avg(v) FILTER (WHERE s >= k."MonthStart" AND s < k."Tomorrow"),
           avg(v) FILTER (WHERE s >= k."PreviousMonthStart" AND s < k."MonthStart"),
           avg(v) FILTER (WHERE s >= k."YearStart" AND s < k."Tomorrow")
    FROM prsel_ehakpiimportantdates() k LEFT JOIN unnest(stamps, vals) AS u(s, v) ON true
$$;

-- KPI-1 (completed jobs closed with the full repair codes)
CREATE OR REPLACE FUNCTION prsel_ehakpifullrepaircounts(clientid int DEFAULT NULL, jobtypegroupid int DEFAULT NULL, suburbcategoryid int DEFAULT NULL,
    completecode citext DEFAULT NULL, completecodeparts citext DEFAULT NULL)
RETURNS TABLE ("Today" numeric, "Yesterday" numeric, "WeekToday" numeric, "LastWeek" numeric,
               "MonthToday" numeric, "LastMonth" numeric, "YTD" numeric)
LANGUAGE sql STABLE AS $$
    SELECT c.* FROM ehakpi_periodcounts(coalesce((SELECT array_agg(jrcvd_datetime) FROM ehakpi_jobs($1, $2, $3)
        WHERE jc_datetime IS NOT NULL AND jc_code IN ($4, $5)), '{}')) c
$$;

-- KPI-1 (completed jobs that drew a complaint)
CREATE OR REPLACE FUNCTION prsel_ehakpijobcomplaintcounts(clientid int DEFAULT NULL, jobtypegroupid int DEFAULT NULL, suburbcategoryid int DEFAULT NULL)
RETURNS TABLE ("Today" numeric, "Yesterday" numeric, "WeekToday" numeric, "LastWeek" numeric,
               "MonthToday" numeric, "LastMonth" numeric, "YTD" numeric)
LANGUAGE sql STABLE AS $$
    SELECT c.* FROM ehakpi_periodcounts(coalesce((SELECT array_agg(j.jrcvd_datetime) FROM ehakpi_jobs($1, $2, $3) j
        WHERE j.jc_datetime IS NOT NULL AND EXISTS (SELECT 1 FROM ehajobfeedback f WHERE f.jobid = j.id)), '{}')) c
$$;

-- KPI-1 (quoted works jobs whose quote was accepted; all, emergency and scheduled)
CREATE OR REPLACE FUNCTION ehakpi_soldquotes(clientid int, jobtypegroupid int, suburbcategoryid int, worktypeid int)
RETURNS TABLE ("Today" numeric, "Yesterday" numeric, "WeekToday" numeric, "LastWeek" numeric,
               "MonthToday" numeric, "LastMonth" numeric, "YTD" numeric)
LANGUAGE sql STABLE AS $$
    SELECT c.* FROM ehakpi_periodcounts(coalesce((SELECT array_agg(j.jrcvd_datetime) FROM ehakpi_jobs($1, $2, $3) j
        WHERE ($4 IS NULL OR j.worktypeid = $4) AND EXISTS (SELECT 1 FROM ehajobquoteheader q WHERE q.jobid = j.id AND q.accepted)), '{}')) c
$$;
CREATE OR REPLACE FUNCTION prsel_ehakpisuccessfulquotescounts(clientid int DEFAULT NULL, jobtypegroupid int DEFAULT NULL, suburbcategoryid int DEFAULT NULL)
RETURNS TABLE ("Today" numeric, "Yesterday" numeric, "WeekToday" numeric, "LastWeek" numeric, "MonthToday" numeric, "LastMonth" numeric, "YTD" numeric)
LANGUAGE sql STABLE AS $$ SELECT * FROM ehakpi_soldquotes($1, $2, $3, NULL) $$;
CREATE OR REPLACE FUNCTION prsel_ehakpisuccessfulquotesemergencycounts(clientid int DEFAULT NULL, jobtypegroupid int DEFAULT NULL, suburbcategoryid int DEFAULT NULL)
RETURNS TABLE ("Today" numeric, "Yesterday" numeric, "WeekToday" numeric, "LastWeek" numeric, "MonthToday" numeric, "LastMonth" numeric, "YTD" numeric)
LANGUAGE sql STABLE AS $$ SELECT * FROM ehakpi_soldquotes($1, $2, $3, 1) $$;
CREATE OR REPLACE FUNCTION prsel_ehakpisuccessfulquotesnonemergcounts(clientid int DEFAULT NULL, jobtypegroupid int DEFAULT NULL, suburbcategoryid int DEFAULT NULL)
RETURNS TABLE ("Today" numeric, "Yesterday" numeric, "WeekToday" numeric, "LastWeek" numeric, "MonthToday" numeric, "LastMonth" numeric, "YTD" numeric)
LANGUAGE sql STABLE AS $$ SELECT * FROM ehakpi_soldquotes($1, $2, $3, 2) $$;

-- KPI-1 (average minutes on site, arrival to completion)
CREATE OR REPLACE FUNCTION prsel_ehakpitimeonsite(clientid int DEFAULT NULL, jobtypegroupid int DEFAULT NULL, suburbcategoryid int DEFAULT NULL)
RETURNS TABLE ("Today" numeric, "Yesterday" numeric, "WeekToday" numeric, "LastWeek" numeric, "MonthToday" numeric, "LastMonth" numeric, "YTD" numeric)
LANGUAGE sql STABLE AS $$
    SELECT a.* FROM (SELECT coalesce(array_agg(jrcvd_datetime), '{}') s, coalesce(array_agg((extract(epoch FROM jc_datetime - ar_datetime) / 60)::numeric), '{}') v
                     FROM ehakpi_jobs($1, $2, $3) WHERE ar_datetime IS NOT NULL AND jc_datetime IS NOT NULL) x
    CROSS JOIN LATERAL ehakpi_periodaverages(x.s, x.v) a
$$;

-- KPI-1 (average minutes from the job's KPI start to arrival, emergency jobs)
CREATE OR REPLACE FUNCTION prsel_ehakpiavresponsetime(clientid int DEFAULT NULL, jobtypegroupid int DEFAULT NULL, suburbcategoryid int DEFAULT NULL)
RETURNS TABLE ("Today" numeric, "Yesterday" numeric, "WeekToday" numeric, "LastWeek" numeric, "MonthToday" numeric, "LastMonth" numeric, "YTD" numeric)
LANGUAGE sql STABLE AS $$
    SELECT a.* FROM (SELECT coalesce(array_agg(jrcvd_datetime), '{}') s,
                            coalesce(array_agg((extract(epoch FROM ar_datetime - coalesce(kpistart_datetime, jrcvd_datetime)) / 60)::numeric), '{}') v
                     FROM ehakpi_jobs($1, $2, $3) WHERE worktypeid = 1 AND ar_datetime IS NOT NULL) x
    CROSS JOIN LATERAL ehakpi_periodaverages(x.s, x.v) a
$$;

-- KPI-1 (jobs received in the range whose ETA was changed: each ETA note "ETA set to ..." with the job)
CREATE OR REPLACE FUNCTION prsel_ehajobexportupdateeta(startdate datetime, enddate datetime, vendorid int DEFAULT NULL, clientcompanyid int DEFAULT NULL,
    groupid int DEFAULT NULL, suburbcategoryid int DEFAULT NULL, worktypeid int DEFAULT NULL)
RETURNS TABLE ("JobNo" citext, "EasyBuildID" int, "JobReceivedDate" datetime, "CompletionCode" citext, "JobType" citext, "Suburb" citext,
               "Client" citext, "Contractor" citext, "NoteText" citext, "NoteDate" datetime, "DispatchedTime" datetime, "ArrivedDate" datetime,
               "CompletedDate" datetime, "JobSite" citext, "Caller" citext, "CallerPhone" citext)
LANGUAGE sql STABLE AS $$
    SELECT j.job_no, j.easybuildid, j.jrcvd_datetime, j.jc_code, j.jobtype, j.suburb, c.name, v.name, n.notes, n.addeddate,
           j.dp_datetime, j.ar_datetime, j.jc_datetime, j.address, j.callername, j.callerphone
    FROM ehajobviewnote n
    JOIN ehajobview j ON j.id = n.jobviewid
    LEFT JOIN menuehajobtype t ON t.id = j.jobtypeid
    LEFT JOIN clientcompany c ON c.id = j.clientcompanyid
    LEFT JOIN vendorcompany v ON v.id = j.vendorid
    WHERE n.notes LIKE 'ETA %' AND j.jrcvd_datetime >= $1 AND j.jrcvd_datetime < $2::date + 1
      AND ($3 IS NULL OR j.vendorid = $3) AND ($4 IS NULL OR j.clientcompanyid = $4)
      AND ($5 IS NULL OR t.jobtypegroupid = $5)
      AND ($6 IS NULL OR EXISTS (SELECT 1 FROM ehasuburb e WHERE e.suburbid = j.suburbid AND e.categoryid = $6))
      AND ($7 IS NULL OR j.worktypeid = $7)
    ORDER BY j.jrcvd_datetime, n.id
$$;

-- KPI-1 (jobs whose ETA was changed)
CREATE OR REPLACE FUNCTION prsel_ehakpi_etachange(clientid int DEFAULT NULL, jobtypegroupid int DEFAULT NULL, suburbcategoryid int DEFAULT NULL)
RETURNS TABLE ("Today" numeric, "Yesterday" numeric, "WeekToday" numeric, "LastWeek" numeric, "MonthToday" numeric, "LastMonth" numeric, "YTD" numeric)
LANGUAGE sql STABLE AS $$
    SELECT c.* FROM ehakpi_periodcounts(coalesce((SELECT array_agg(j.jrcvd_datetime) FROM ehakpi_jobs($1, $2, $3) j
        WHERE EXISTS (SELECT 1 FROM ehajobviewnote n WHERE n.jobviewid = j.id AND n.notes LIKE 'ETA %')), '{}')) c
$$;
