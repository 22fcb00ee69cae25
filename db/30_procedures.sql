-- VEN-1: vendors with an open complaint (feedback not resolved, not positive) and users under embargo
CREATE OR REPLACE FUNCTION prsel_ehavendorbyjobtypeandsuburb(suburbid int, jobtypeid int, companyid int)
RETURNS TABLE ("VendorID" int, "BypassOHSCheck" boolean, "Name" citext, "PhoneAfterHrs" citext, "Phone" citext, "Mobile" citext, "Complaint" boolean)
LANGUAGE sql STABLE AS $$
SELECT v.id, COALESCE(v.bypassohscheck, false), v.name, c.phoneafterhrs, c.phone, c.mobile,
       EXISTS (SELECT 1 FROM ehajobfeedback f WHERE f.vendorid = v.id AND f.statusid <> 5 AND (f.typeid IS NULL OR f.typeid <> 1))
FROM vendorcompany v
JOIN vendorsuburb vs ON vs.vendorid = v.id AND vs.suburbid = $1 AND vs.companyid = $3
JOIN vendorjobtype vj ON vj.vendorid = v.id AND vj.jobtypeid = $2 AND vj.companyid = $3
JOIN vendoravailable va ON va.vendorid = v.id AND va.companyid = $3 AND va.isavailable = 1
LEFT JOIN LATERAL (SELECT * FROM vendorcontact c WHERE c.vendorid = v.id ORDER BY c.id LIMIT 1) c ON true
WHERE v.status = 1
ORDER BY vs.priorityid, v.name $$;

-- VEN-1
CREATE OR REPLACE FUNCTION prsel_ehaallvendorsbyjobtypeandsuburb(suburbid int, jobtypeid int, companyid int)
RETURNS TABLE ("VendorID" int, "Name" citext, "PriorityID" int, "BypassOHSCheck" boolean, "IsAvailable" boolean, "Status" int)
LANGUAGE sql STABLE AS $$
SELECT v.id, v.name, vs.priorityid, COALESCE(v.bypassohscheck, false), COALESCE(va.isavailable, 0) = 1, v.status
FROM vendorcompany v
JOIN vendorsuburb vs ON vs.vendorid = v.id AND vs.suburbid = $1 AND vs.companyid = $3
JOIN vendorjobtype vj ON vj.vendorid = v.id AND vj.jobtypeid = $2 AND vj.companyid = $3
LEFT JOIN vendoravailable va ON va.vendorid = v.id AND va.companyid = $3
ORDER BY vs.priorityid, v.name $$;

-- VEN-1: 1 when a certificate of the vendor has expired (or expires within a month)
CREATE OR REPLACE FUNCTION prsel_vendorcertexpired(vendorid int, checkexpiryaddmonth boolean)
RETURNS TABLE ("Expired" boolean)
LANGUAGE sql STABLE AS $$
SELECT EXISTS (SELECT 1 FROM vendorcertificate c JOIN vendorcompany v ON v.id = c.vendorid
               WHERE c.vendorid = $1 AND NOT COALESCE(v.bypasscertificatecheck, false)
                 AND c.expirydate < CASE WHEN $2 THEN getdate() + interval '1 month' ELSE getdate() END) $$;

-- VEN-1
CREATE OR REPLACE FUNCTION prsel_vendorcompanyinductedemployeeexists(vendorid int)
RETURNS TABLE ("Exists" boolean)
LANGUAGE sql STABLE AS $$
SELECT EXISTS (SELECT 1 FROM employees e JOIN employeeinduction i ON i.employeeid = e.recordid
               WHERE e.vendorid = $1 AND e.status) $$;

-- VEN-1: the vendor's active technicians, with open complaints and embargoes against them
CREATE OR REPLACE FUNCTION prsel_ehausersbyvendorid(vendorid int)
RETURNS TABLE ("ID" int, "Complaint" boolean, "Embargo" boolean)
LANGUAGE sql STABLE AS $$
SELECT u.id,
       EXISTS (SELECT 1 FROM ehajobfeedback f WHERE f.tradesmanid = u.id AND f.statusid <> 5 AND (f.typeid IS NULL OR f.typeid <> 1)),
       EXISTS (SELECT 1 FROM ehajobfeedback f JOIN menuehajobfeedbackseverity s ON s.id = f.severityid
               WHERE f.tradesmanid = u.id AND f.statusid <> 5 AND s.enforceembargo)
FROM users u
WHERE u.vendorid = $1 AND u.status
ORDER BY u.firstname, u.lastname $$;

-- VEN-1
CREATE OR REPLACE FUNCTION prsel_daldefenuserbyid(id int)
RETURNS TABLE ("ID" int, "UserID" citext, "FirstName" citext, "LastName" citext, "Mobile" citext, "Phone" citext, "Email" citext)
LANGUAGE sql STABLE AS $$
SELECT u.id, u.userid, u.firstname, u.lastname, u.mobile, u.phone, u.email FROM users u WHERE u.id = $1 $$;

-- VEN-2
CREATE OR REPLACE FUNCTION prsel_daldefenusereasybuildid(userid int)
RETURNS TABLE ("RecordID" int)
LANGUAGE sql STABLE AS $$
SELECT e.recordid FROM users u JOIN employees e ON e.loginname = u.userid WHERE u.id = $1 ORDER BY e.recordid LIMIT 1 $$;

-- VEN-1
CREATE OR REPLACE FUNCTION prsel_ehauservendorbycontact(vendorid int)
RETURNS TABLE ("VendorName" citext, "VendorPhone" citext, "VendorAfterHoursPhone" citext, "UserID" int, "FirstName" citext,
               "LastName" citext, "UserPhone" citext, "UserMobile" citext, "Email" citext)
LANGUAGE sql STABLE AS $$
SELECT v.name, c.phone, c.phoneafterhrs, u.id, u.firstname, u.lastname, u.phone, u.mobile, u.email
FROM vendorcompany v
LEFT JOIN LATERAL (SELECT * FROM vendorcontact c WHERE c.vendorid = v.id ORDER BY c.id LIMIT 1) c ON true
LEFT JOIN users u ON u.vendorid = v.id AND u.status
WHERE v.id = $1
ORDER BY u.id $$;

-- VEN-2
CREATE OR REPLACE FUNCTION prsel_vendorcompanybyid(id int)
RETURNS TABLE ("ID" int, "Name" citext, "Status" int, "BypassOHSCheck" boolean)
LANGUAGE sql STABLE AS $$
SELECT v.id, v.name, v.status, v.bypassohscheck FROM vendorcompany v WHERE v.id = $1 $$;

-- VEN-2
CREATE OR REPLACE FUNCTION prsel_vendorcontactbyvendorid(vendorid int)
RETURNS TABLE ("ID" int, "PhoneAfterHrs" citext, "Phone" citext, "Mobile" citext)
LANGUAGE sql STABLE AS $$
SELECT c.id, c.phoneafterhrs, c.phone, c.mobile FROM vendorcontact c WHERE c.vendorid = $1 ORDER BY c.id $$;

-- VEN-2
CREATE OR REPLACE FUNCTION prsel_vendoravailable(companyid int, vendorid int)
RETURNS TABLE ("ID" int, "IsAvailable" boolean, "DefaultInHoursHourlyRate" numeric, "DefaultOutHoursHourlyRate" numeric,
               "DefaultPublicHolidayHourlyRate" numeric, "DefaultInHoursPrice" numeric, "DefaultOutHoursPrice" numeric,
               "DefaultPublicHolidayPrice" numeric, "ExternalID" citext)
LANGUAGE sql STABLE AS $$
SELECT a.id, a.isavailable = 1, a.defaultinhourshourlyrate, a.defaultouthourshourlyrate, a.defaultpublicholidayhourlyrate,
       a.defaultinhoursprice, a.defaultouthoursprice, a.defaultpublicholidayprice, a.externalid
FROM vendoravailable a WHERE a.companyid = $1 AND a.vendorid = $2 ORDER BY a.id LIMIT 1 $$;

-- VEN-2
CREATE OR REPLACE FUNCTION prsel_vendoravailablecount(vendorid int, companyid int)
RETURNS TABLE ("Count" int)
LANGUAGE sql STABLE AS $$
SELECT count(*)::int FROM vendoravailable a WHERE a.vendorid = $1 AND a.companyid = $2 $$;

-- VEN-2
CREATE OR REPLACE FUNCTION prupd_ehavendoravailable(vendorid int, companyid int, available boolean)
RETURNS void LANGUAGE sql AS $$
UPDATE vendoravailable SET isavailable = CASE WHEN $3 THEN 1 ELSE 0 END WHERE vendorid = $1 AND companyid = $2 $$;

-- VEN-2
CREATE OR REPLACE FUNCTION prins_vendoravailable(vendorid int, companyid int, isavailable boolean, insertedby int)
RETURNS void LANGUAGE sql AS $$
INSERT INTO vendoravailable (vendorid, companyid, isavailable, insertedbyid, inserteddate, allareas)
VALUES ($1, $2, CASE WHEN $3 THEN 1 ELSE 0 END, $4, getdate(), false) $$;

-- VEN-2
CREATE OR REPLACE FUNCTION prins_vendorjobtype(vendorid int, jobtypeid int, insertedby int, companyid int)
RETURNS void LANGUAGE sql AS $$
INSERT INTO vendorjobtype (vendorid, jobtypeid, companyid, insertedbyid, inserteddate) VALUES ($1, $2, $4, $3, getdate()) $$;

-- VEN-2
CREATE OR REPLACE FUNCTION prsel_vendorjobtype(vendorid int, companyid int)
RETURNS TABLE ("ID" int, "JobTypeID" int)
LANGUAGE sql STABLE AS $$
SELECT j.id, j.jobtypeid FROM vendorjobtype j WHERE j.vendorid = $1 AND j.companyid = $2 ORDER BY j.jobtypeid $$;

-- VEN-2
CREATE OR REPLACE FUNCTION prsel_vendorjobtypecount(vendorid int, jobtypeid int, companyid int)
RETURNS TABLE ("Count" int)
LANGUAGE sql STABLE AS $$
SELECT count(*)::int FROM vendorjobtype j WHERE j.vendorid = $1 AND j.jobtypeid = $2 AND j.companyid = $3 $$;

-- VEN-2
CREATE OR REPLACE FUNCTION prins_vendornotes(vendorid int, typeid int, note text, insertedbyid int, inserteddate timestamp)
RETURNS void LANGUAGE sql AS $$
INSERT INTO vendornote (vendorid, typeid, note, insertedbyid, inserteddate, rowguid) VALUES ($1, $2, $3, $4, $5, gen_random_uuid()) $$;

-- VEN-2
CREATE OR REPLACE FUNCTION prins_vendorsuburb(vendorid int, suburbid int, priorityid int, insertedby int, companyid int)
RETURNS void LANGUAGE sql AS $$
INSERT INTO vendorsuburb (vendorid, suburbid, priorityid, companyid, insertedbyid, inserteddate) VALUES ($1, $2, $3, $5, $4, getdate()) $$;

-- VEN-2
CREATE OR REPLACE FUNCTION prupd_vendorsuburb(id int, suburbid int, vendorid int, priorityid int)
RETURNS void LANGUAGE sql AS $$
UPDATE vendorsuburb SET suburbid = $2, vendorid = $3, priorityid = $4 WHERE vendorsuburb.id = $1 $$;

-- VEN-2
CREATE OR REPLACE FUNCTION prdel_vendorsuburb(id int)
RETURNS void LANGUAGE sql AS $$
DELETE FROM vendorsuburb WHERE vendorsuburb.id = $1 $$;

-- VEN-2: a vendor's suburbs (one suburb when SuburbID is given)
CREATE OR REPLACE FUNCTION prsel_vendorsuburb(vendorid int, companyid int, suburbid int DEFAULT NULL)
RETURNS TABLE ("ID" int, "SuburbID" int, "PriorityID" int)
LANGUAGE sql STABLE AS $$
SELECT s.id, s.suburbid, s.priorityid FROM vendorsuburb s
WHERE s.vendorid = $1 AND s.companyid = $2 AND ($3 IS NULL OR s.suburbid = $3) ORDER BY s.suburbid $$;

-- VEN-2
CREATE OR REPLACE FUNCTION prsel_vendorsuburbcount(vendorid int, suburbid int, companyid int)
RETURNS TABLE ("Count" int)
LANGUAGE sql STABLE AS $$
SELECT count(*)::int FROM vendorsuburb s WHERE s.vendorid = $1 AND s.suburbid = $2 AND s.companyid = $3 $$;

-- VEN-2
CREATE OR REPLACE FUNCTION prsel_vendorsuburbmaxprioritybysuburb(suburbid int, companyid int)
RETURNS TABLE ("Priority" int)
LANGUAGE sql STABLE AS $$
SELECT max(p.priority) FROM vendorsuburb s JOIN menuehavendorsuburbpriority p ON p.id = s.priorityid
WHERE s.suburbid = $1 AND s.companyid = $2 $$;

-- VEN-2
CREATE OR REPLACE FUNCTION prsel_menuehavendorsuburbpriority(priority int)
RETURNS TABLE ("ID" int, "Name" citext)
LANGUAGE sql STABLE AS $$
SELECT p.id, p.name FROM menuehavendorsuburbpriority p WHERE p.priority = $1 $$;

-- VEN-2: other vendors holding the suburb at that priority for one of the job types
CREATE OR REPLACE FUNCTION prsel_vendorsuburbbysuburbpriority(suburbid int, priorityid int, vendorid int, companyid int, jobtypelist json)
RETURNS TABLE ("VendorID" int, "VendorName" citext)
LANGUAGE sql STABLE AS $$
SELECT DISTINCT v.id, v.name
FROM vendorsuburb s
JOIN vendorcompany v ON v.id = s.vendorid
JOIN vendorjobtype j ON j.vendorid = s.vendorid AND j.companyid = s.companyid
WHERE s.suburbid = $1 AND s.priorityid = $2 AND s.vendorid <> $3 AND s.companyid = $4
  AND j.jobtypeid IN (SELECT t.id FROM json_to_recordset($5) AS t(id int)) $$;

-- VEN-2: other vendors holding the job type at one of the suburb priorities
CREATE OR REPLACE FUNCTION prsel_vendorbyjobtypeandsuburbprioritylist(jobtypeid int, vendorid int, suburbpriority json, companyid int DEFAULT 29)
RETURNS TABLE ("VendorID" int, "VendorName" citext)
LANGUAGE sql STABLE AS $$
SELECT DISTINCT v.id, v.name
FROM vendorjobtype j
JOIN vendorcompany v ON v.id = j.vendorid
JOIN vendorsuburb s ON s.vendorid = j.vendorid AND s.companyid = j.companyid
JOIN json_to_recordset($3) AS t(id int, foreignid int) ON t.id = s.suburbid AND t.foreignid = s.priorityid
WHERE j.jobtypeid = $1 AND j.vendorid <> $2 AND j.companyid = $4 $$;

-- VEN-2
CREATE OR REPLACE FUNCTION prsel_vendorclientprice(vendorid int, clientid int)
RETURNS TABLE ("InHoursHourlyRate" numeric, "OutHoursHourlyRate" numeric, "PublicHolidayHourlyRate" numeric,
               "InHoursPrice" numeric, "OutHoursPrice" numeric, "PublicHolidayPrice" numeric)
LANGUAGE sql STABLE AS $$
SELECT p.inhourshourlyrate, p.outhourshourlyrate, p.publicholidayhourlyrate, p.inhoursprice, p.outhoursprice, p.publicholidayprice
FROM vendorclientprice p WHERE p.vendorid = $1 AND p.clientid = $2 $$;

-- VEN-2: the job types the vendors in the list cover
CREATE OR REPLACE FUNCTION prsel_ehajobtypesbyvendors(vendorlist json, companyid int)
RETURNS TABLE ("VendorID" int, "JobTypeID" int, "JobType" citext)
LANGUAGE sql STABLE AS $$
SELECT j.vendorid, j.jobtypeid, t.description
FROM vendorjobtype j
JOIN menuehajobtype t ON t.id = j.jobtypeid
WHERE j.companyid = $2 AND j.vendorid IN (SELECT l.id FROM json_to_recordset($1) AS l(id int))
ORDER BY j.vendorid, t.description $$;

-- VEN-1
CREATE OR REPLACE FUNCTION prsel_menuehajobtypebyjobcode(jobcode text, companyid int)
RETURNS TABLE ("ID" int)
LANGUAGE sql STABLE AS $$
SELECT t.id FROM menuehajobtype t WHERE t.code = $1::citext AND t.companyid = $2 ORDER BY t.id LIMIT 1 $$;

-- VEN-1
CREATE OR REPLACE FUNCTION prsel_menucountrystatecitysuburbbyname(name text, postcode text)
RETURNS TABLE ("ID" int, "StateID" int)
LANGUAGE sql STABLE AS $$
SELECT s.id, s.stateid FROM menucountrystatecitysuburb s WHERE s.name = $1::citext AND s.postcode = $2::citext ORDER BY s.id $$;

-- VEN-2: a client's in-hours window (ticks), the EasyLink company's (29) setting first
CREATE OR REPLACE FUNCTION prsel_clientcompanynormalhours(clientcompanyid int)
RETURNS TABLE ("InHoursStartTime" bigint, "InHoursFinishTime" bigint)
LANGUAGE sql STABLE AS $$
SELECT c.inhoursstarttime, c.inhoursfinishtime FROM clientcompanyinternalcompany c
WHERE c.clientcompanyid = $1 ORDER BY (c.companyid = 29) DESC, c.id LIMIT 1 $$;

-- VEN-2: 1 when the date is a public holiday of the state (or of every state)
CREATE OR REPLACE FUNCTION prsel_publicholidaycheckdate(checkdate timestamp, stateid int)
RETURNS TABLE ("IsPublicHoliday" int)
LANGUAGE sql STABLE AS $$
SELECT count(*)::int FROM publicholiday h WHERE h.holidaydate::date = $1::date AND (h.stateid IS NULL OR h.stateid = $2) $$;
