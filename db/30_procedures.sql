-- CMP-2
CREATE OR REPLACE FUNCTION prsel_daldefenuserbyid(id int)
RETURNS TABLE ("ID" int, "UserID" citext, "FirstName" citext, "LastName" citext, "Mobile" citext, "Phone" citext, "Email" citext)
LANGUAGE sql STABLE AS $$
  SELECT u.id, u.userid, u.firstname, u.lastname, u.mobile, u.phone, u.email FROM users u WHERE u.id = $1
$$;
CREATE OR REPLACE FUNCTION prsel_daldefenusereasybuildid(userid int)
RETURNS TABLE ("EasyBuildUserID" int)
LANGUAGE sql STABLE AS $$
  SELECT e.recordid FROM users u JOIN employees e ON e.loginname = u.userid WHERE u.id = $1 ORDER BY e.recordid LIMIT 1
$$;
CREATE OR REPLACE FUNCTION prsel_menuehalostreason(id int)
RETURNS TABLE ("ID" int, "Name" citext, "Status" boolean, "ListOrder" int, "InsertedByID" int, "InsertedDate" datetime)
LANGUAGE sql STABLE AS $$
  SELECT r.id, r.name, r.status, r.listorder, r.insertedbyid, r.inserteddate FROM menuehalostreason r WHERE r.id = $1
$$;
CREATE OR REPLACE FUNCTION prsel_ehajobviewscheduledbyjobid(jobid int)
RETURNS TABLE ("ID" int, "JobID" int, "QuoteAttached" boolean, "ScopeAttached" boolean, "EmergencyID" int, "AppointmentDate" datetime,
  "AppointmentTimeslotID" int, "VendorQuoteText" citext, "ScopeOfWork" citext, "AdminHours" numeric, "AdminRate" numeric, "AdminUser" int,
  "ScopeTypeID" int, "QuotePrice" numeric, "QuoteMarkup" numeric, "HourlyRate" numeric, "MaterialsMarkup" numeric, "PaymentTypeID" int,
  "LostReasonID" int, "InsertedByID" int, "InsertedDate" datetime, "SalesPrice" numeric, "GSTRate" numeric, "TimezoneInfoID" citext,
  "ReferrerClientCompanyID" int, "ReferrerClient" citext, "ReferrerJobTypeID" int, "ReferrerJobType" citext,
  "CustomerMarkupRate" numeric, "CustomerDiscountRate" numeric)
LANGUAGE sql STABLE AS $$
  SELECT s.id, s.jobid, s.quoteattached, s.scopeattached, s.emergencyid, s.appointmentdate, s.appointmenttimeslotid, s.vendorquotetext,
         s.scopeofwork, s.adminhours, s.adminrate, s.adminuser, s.scopetypeid, s.quoteprice, s.quotemarkup, s.hourlyrate, s.materialsmarkup,
         s.paymenttypeid, s.lostreasonid, s.insertedbyid, s.inserteddate, s.salesprice, COALESCE(s.gstrate, j.gstrate), j.timezoneinfoid,
         s.referrerclientcompanyid, c.name, s.referrerjobtypeid, t.description, s.customermarkuprate, s.customerdiscountrate
    FROM ehajobviewscheduled s JOIN ehajobview j ON j.id = s.jobid
    LEFT JOIN clientcompany c ON c.id = s.referrerclientcompanyid
    LEFT JOIN menuehajobtype t ON t.id = s.referrerjobtypeid
   WHERE s.jobid = $1
$$;
CREATE OR REPLACE FUNCTION prupd_ehajobviewscheduled(id int, emergencyid int, quoteattached boolean, scopeattached boolean, appointment datetime,
  appointmenttimeslotid int, vendorquotetext citext, scopeofwork citext, scopetypeid int, adminhours numeric, adminrate numeric, adminuser int,
  quoteprice numeric, salesprice numeric, quotemarkup numeric, hourlyrate numeric, materialsmarkup numeric, paymenttypeid int, lostreasonid int)
RETURNS void LANGUAGE sql AS $$
  UPDATE ehajobviewscheduled SET emergencyid = $2, quoteattached = $3, scopeattached = $4, appointmentdate = $5, appointmenttimeslotid = $6,
         vendorquotetext = $7, scopeofwork = $8, scopetypeid = $9, adminhours = $10, adminrate = $11, adminuser = $12, quoteprice = $13,
         salesprice = $14, quotemarkup = $15, hourlyrate = $16, materialsmarkup = $17, paymenttypeid = $18, lostreasonid = $19
   WHERE ehajobviewscheduled.id = $1
$$;
CREATE OR REPLACE FUNCTION prins_ehajobviewstatus(jobid int, statusid int, insertedbyid int)
RETURNS void LANGUAGE sql AS $$
  INSERT INTO ehajobviewstatus (jobid, statusid, insertedbyid, inserteddate) VALUES ($1, $2, $3, getdate())
$$;
CREATE OR REPLACE FUNCTION prupd_jobdetailsstatus(jobid int, statusid int)
RETURNS void LANGUAGE sql AS $$
  UPDATE jobdetails SET statusid = $2 WHERE id = $1
$$;
CREATE OR REPLACE FUNCTION prins_jobstatus(jobid int, statusid int, insertedbyid int)
RETURNS void LANGUAGE sql AS $$
  INSERT INTO jobstatus (jobid, statusid, insertedbyid, inserteddate) SELECT $1, $2, $3, getdate() WHERE EXISTS (SELECT 1 FROM jobdetails WHERE id = $1)
$$;
CREATE OR REPLACE FUNCTION prupd_jobdetailssubstatus(jobid int, substatusid int)
RETURNS void LANGUAGE sql AS $$
  UPDATE jobdetails SET substatusid = $2 WHERE id = $1
$$;
CREATE OR REPLACE FUNCTION prins_jobsubstatus(jobid int, substatusid int, insertedbyid int)
RETURNS void LANGUAGE sql AS $$
  INSERT INTO jobsubstatus (jobid, substatusid, insertedbyid, inserteddate) SELECT $1, $2, $3, getdate() WHERE EXISTS (SELECT 1 FROM jobdetails WHERE id = $1)
$$;
CREATE OR REPLACE FUNCTION prupd_ehajobview(id int, address citext DEFAULT NULL, suburb citext DEFAULT NULL, postcode citext DEFAULT NULL,
  callername citext DEFAULT NULL, callerphone citext DEFAULT NULL, memberno citext DEFAULT NULL, jobtype citext DEFAULT NULL,
  certificate boolean DEFAULT NULL, callermobile citext DEFAULT NULL, calleremail citext DEFAULT NULL, sitecontactname citext DEFAULT NULL,
  sitecontactphone citext DEFAULT NULL, sitecontactmobile citext DEFAULT NULL, sitecontactemail citext DEFAULT NULL, jai boolean DEFAULT NULL,
  suburbid int DEFAULT NULL, stateid int DEFAULT NULL, jobtypeid int DEFAULT NULL, jobheld boolean DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
  UPDATE ehajobview SET address = $2, suburb = $3, postcode = $4, callername = $5, callerphone = $6, member_no = $7,
         jobtype = COALESCE($8, ehajobview.jobtype), certificate = COALESCE($9, ehajobview.certificate), callermobile = $10, calleremail = $11,
         sitecontactname = $12, sitecontactphone = $13, sitecontactmobile = $14, sitecontactemail = $15,
         joinedatincident = COALESCE($16, ehajobview.joinedatincident), suburbid = COALESCE($17, ehajobview.suburbid),
         stateid = COALESCE($18, ehajobview.stateid), jobtypeid = COALESCE($19, ehajobview.jobtypeid), processheld = COALESCE($20, ehajobview.processheld)
   WHERE ehajobview.id = $1
$$;
CREATE OR REPLACE FUNCTION prsel_menuehajobnotetype(id int)
RETURNS TABLE ("ID" int, "Name" citext, "Status" boolean, "System" boolean, "Internal" boolean, "ListOrder" int, "DisplayType" int)
LANGUAGE sql STABLE AS $$
  SELECT t.id, t.name, t.status, t.system, t.internal, t.listorder, t.displaytype FROM menuehajobnotetype t WHERE t.id = $1
$$;
CREATE OR REPLACE FUNCTION prins_ehajobviewnote(jobviewid int, notes citext, internal boolean, notetypeid int, addedby citext DEFAULT NULL, mnemonic citext DEFAULT NULL)
RETURNS TABLE ("ID" int)
LANGUAGE sql AS $$
  INSERT INTO ehajobviewnote (jobviewid, notes, internal, notetypeid, addedby, addeddate, mnemonic) VALUES ($1, $2, $3, $4, $5, getdate(), $6) RETURNING id
$$;
-- CMP-1
CREATE OR REPLACE FUNCTION prdel_ehajobviewnotesbyjobandtype(jobviewid int, notetypeid int)
RETURNS void LANGUAGE sql AS $$
  DELETE FROM ehajobviewnote WHERE ehajobviewnote.jobviewid = $1 AND ehajobviewnote.notetypeid = $2
$$;
CREATE OR REPLACE FUNCTION prupd_ehajobquote(jobviewid int, quote boolean, quotedetail citext DEFAULT NULL, addedby citext DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
  UPDATE ehajobview SET quote = $2 WHERE id = $1;
  UPDATE ehajobquotedetail SET details = $3 WHERE ehajobquotedetail.jobviewid = $1;
  IF NOT FOUND THEN
    INSERT INTO ehajobquotedetail (jobviewid, details) VALUES ($1, $3);
  END IF;
END $$;
CREATE OR REPLACE FUNCTION prsel_eharelatedjobsbycountparent(jobid int, relationshiptypeid int)
RETURNS TABLE ("ID" int, "Status" int, "Job_No" citext, "Count" int, "ParentJobID" int, "ParentJobNo" citext)
LANGUAGE sql STABLE AS $$
  WITH p AS (SELECT r.parentjobid, pj.job_no, count(*) OVER () AS n FROM eharelatedjobs r JOIN ehajobview pj ON pj.id = r.parentjobid
              WHERE r.relatedjobid = $1 AND r.relationshiptypeid = $2 ORDER BY r.id LIMIT 1),
       s AS (SELECT j.id, j.status, j.job_no FROM p JOIN eharelatedjobs r ON r.parentjobid = p.parentjobid AND r.relationshiptypeid = $2
               JOIN ehajobview j ON j.id = r.relatedjobid)
  SELECT s.id, s.status, s.job_no, p.n::int, p.parentjobid, p.job_no FROM p CROSS JOIN s
  UNION ALL
  SELECT NULL, NULL, NULL, 0, 0, NULL WHERE NOT EXISTS (SELECT 1 FROM p)
$$;
CREATE OR REPLACE FUNCTION prsel_ehaclientcompanyworktypemapbyemergencyclientid(emergencyclientid int)
RETURNS TABLE ("ID" int, "EmergencyClientID" int, "ScheduledClientID" int, "CompanyID" int)
LANGUAGE sql STABLE AS $$
  SELECT m.id, m.emergencyclientid, m.scheduledclientid, m.companyid FROM ehaclientcompanyworktypemap m WHERE m.emergencyclientid = $1 ORDER BY m.id LIMIT 1
$$;
-- FBK-1
CREATE OR REPLACE FUNCTION prsel_ehajobfeedbackbyjobid(jobid int)
RETURNS TABLE ("ID" int, "JobID" int, "InsertedByID" int, "InsertedDate" datetime, "CategoryID" int, "CategoryName" citext, "TypeID" int,
  "TypeName" citext, "SeverityID" int, "Severity" citext, "StatusID" int, "Status" citext, "Description" citext, "Reference" citext,
  "Escalated" boolean, "VendorID" int, "TradesmanID" int)
LANGUAGE sql STABLE AS $$
  SELECT f.id, f.jobid, f.insertedbyid, f.inserteddate, f.categoryid, c.name, f.typeid, t.name, f.severityid, v.name, f.statusid, s.name,
         f.description, f.reference, f.escalated, f.vendorid, f.tradesmanid
    FROM ehajobfeedback f
    LEFT JOIN menuehajobfeedbackcategory c ON c.id = f.categoryid
    LEFT JOIN menuehajobfeedbacktype t ON t.id = f.typeid
    LEFT JOIN menuehajobfeedbackseverity v ON v.id = f.severityid
    LEFT JOIN menuehajobfeedbackstatus s ON s.id = f.statusid
   WHERE f.jobid = $1
   ORDER BY f.id DESC
$$;
CREATE OR REPLACE FUNCTION prins_ehajobfeedback(jobid int, description citext, reference citext, typeid int, severityid int, statusid int,
  escalated boolean, categoryid int, vendorid int, tradesmanid int, insertedbyid int)
RETURNS TABLE ("ID" int)
LANGUAGE sql AS $$
  INSERT INTO ehajobfeedback (jobid, description, reference, typeid, severityid, statusid, escalated, categoryid, vendorid, tradesmanid, insertedbyid, inserteddate)
  VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, getdate()) RETURNING id
$$;
CREATE OR REPLACE FUNCTION prupd_ehajobfeedback(id int, jobid int, description citext, reference citext, typeid int, severityid int, statusid int,
  escalated boolean, categoryid int, vendorid int, tradesmanid int)
RETURNS void LANGUAGE sql AS $$
  UPDATE ehajobfeedback SET jobid = $2, description = $3, reference = $4, typeid = $5, severityid = $6, statusid = $7, escalated = $8,
         categoryid = $9, vendorid = $10, tradesmanid = $11
   WHERE ehajobfeedback.id = $1
$$;
CREATE OR REPLACE FUNCTION prsel_menuehajobfeedbackcategory(id int DEFAULT NULL)
RETURNS TABLE ("ID" int, "Name" citext, "Status" boolean, "ListOrder" int, "AttachToVendor" boolean)
LANGUAGE sql STABLE AS $$
  SELECT c.id, c.name, c.status, c.listorder, c.attachtovendor FROM menuehajobfeedbackcategory c WHERE $1 IS NULL OR c.id = $1 ORDER BY c.listorder
$$;
CREATE OR REPLACE FUNCTION prins_ehajobfeedbackstatus(statusid int, feedbackid int, insertedbyid int)
RETURNS void LANGUAGE sql AS $$
  INSERT INTO ehajobfeedbackstatus (feedbackid, statusid, insertedbyid, inserteddate) VALUES ($2, $1, $3, getdate());
  UPDATE ehajobfeedback SET statusid = $1 WHERE id = $2
$$;
CREATE OR REPLACE FUNCTION prsel_ehajobfeedbackstatus(feedbackid int)
RETURNS TABLE ("ID" int, "FeedbackID" int, "StatusID" int, "Status" citext, "InsertedByID" int, "InsertedBy" citext, "InsertedDate" datetime)
LANGUAGE sql STABLE AS $$
  SELECT h.id, h.feedbackid, h.statusid, s.name, h.insertedbyid, u.userid, h.inserteddate
    FROM ehajobfeedbackstatus h
    LEFT JOIN menuehajobfeedbackstatus s ON s.id = h.statusid
    LEFT JOIN users u ON u.id = h.insertedbyid
   WHERE h.feedbackid = $1
   ORDER BY h.inserteddate, h.id
$$;
CREATE OR REPLACE FUNCTION prsel_menuehajobfeedbackstatus(id int DEFAULT NULL, status boolean DEFAULT NULL)
RETURNS TABLE ("ID" int, "Name" citext, "Status" boolean, "ListOrder" int, "HideUntilActive" boolean, "MaxStatusDays" int)
LANGUAGE sql STABLE AS $$
  SELECT s.id, s.name, s.status, s.listorder, s.hideuntilactive, s.maxstatusdays FROM menuehajobfeedbackstatus s
   WHERE ($1 IS NULL OR s.id = $1) AND ($2 IS NULL OR s.status = $2) ORDER BY s.listorder
$$;
-- QUO-1
CREATE OR REPLACE FUNCTION prsel_daldefenuserhourlyrate(userid int)
RETURNS TABLE ("HourlyRate" numeric)
LANGUAGE sql STABLE AS $$
  SELECT e.hourlyrate FROM users u JOIN employees e ON e.loginname = u.userid WHERE u.id = $1 ORDER BY e.recordid LIMIT 1
$$;
CREATE OR REPLACE FUNCTION prins_ehajobquoteheader(jobid int, description citext, jobamount numeric, vendoramount numeric, materials numeric, insertedbyid int)
RETURNS TABLE ("ID" int)
LANGUAGE sql AS $$
  INSERT INTO ehajobquoteheader (jobid, description, accepted, jobamount, materials, vendorcost, insertedbyid, inserteddate)
  VALUES ($1, $2, false, $3, $5, $4, $6, getdate()) RETURNING id
$$;
CREATE OR REPLACE FUNCTION prupd_ehajobquoteheader(quoteheaderid int, accepted boolean DEFAULT NULL, vendorcost numeric DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
  UPDATE ehajobquoteheader SET accepted = COALESCE($2, ehajobquoteheader.accepted), vendorcost = COALESCE($3, ehajobquoteheader.vendorcost)
   WHERE id = $1
$$;
CREATE OR REPLACE FUNCTION prsel_ehajobquoteheader(jobid int DEFAULT NULL, id int DEFAULT NULL, accepted boolean DEFAULT NULL)
RETURNS TABLE ("ID" int, "JobID" int, "Description" citext, "Accepted" boolean, "JobAmount" numeric, "Materials" numeric, "VendorCost" numeric,
  "InsertedByID" int, "InsertedDate" datetime)
LANGUAGE sql STABLE AS $$
  SELECT h.id, h.jobid, h.description, h.accepted, h.jobamount, h.materials, h.vendorcost, h.insertedbyid, h.inserteddate
    FROM ehajobquoteheader h
   WHERE ($1 IS NULL OR h.jobid = $1) AND ($2 IS NULL OR $2 = 0 OR h.id = $2) AND ($3 IS NULL OR h.accepted = $3)
   ORDER BY h.id
$$;
CREATE OR REPLACE FUNCTION prins_ehajobquoteitem(quoteheaderid int, description citext, clientunitamount numeric, vendorunitamount numeric,
  quantity numeric, quoteitemtype int, insertedbyid int)
RETURNS TABLE ("ID" int)
LANGUAGE sql AS $$
  INSERT INTO ehajobquoteitem (quoteheaderid, description, quoteitemtypeid, clientunitamount, vendorunitamount, quantity, insertedbyid, inserteddate)
  VALUES ($1, $2, $6, $3, $4, $5, $7, getdate()) RETURNING id
$$;
CREATE OR REPLACE FUNCTION prupd_ehajobquoteitem(quoteitemid int, vendorcost numeric)
RETURNS void LANGUAGE sql AS $$
  UPDATE ehajobquoteitem SET vendorunitamount = $2 WHERE id = $1
$$;
CREATE OR REPLACE FUNCTION prsel_ehajobquoteitem(quoteitemid int DEFAULT NULL, quoteheaderid int DEFAULT NULL, jobid int DEFAULT NULL, accepted boolean DEFAULT NULL)
RETURNS TABLE ("ID" int, "QuoteHeaderID" int, "JobID" int, "Description" citext, "QuoteItemTypeID" int, "ClientUnitAmount" numeric,
  "VendorUnitAmount" numeric, "Quantity" numeric, "ClientProductID" int, "InsertedByID" int, "InsertedDate" datetime)
LANGUAGE sql STABLE AS $$
  SELECT i.id, i.quoteheaderid, h.jobid, i.description, i.quoteitemtypeid, i.clientunitamount, i.vendorunitamount, i.quantity, i.clientproductid,
         i.insertedbyid, i.inserteddate
    FROM ehajobquoteitem i JOIN ehajobquoteheader h ON h.id = i.quoteheaderid
   WHERE ($1 IS NULL OR i.id = $1) AND ($2 IS NULL OR i.quoteheaderid = $2) AND ($3 IS NULL OR h.jobid = $3) AND ($4 IS NULL OR h.accepted = $4)
   ORDER BY i.quoteheaderid, i.id
$$;
CREATE OR REPLACE FUNCTION prsel_ehajobviewbyid(id int)
RETURNS TABLE ("ID" int, "Job_No" citext, "StatusID" int, "JobAmount" double precision, "MaterialSpend" numeric, "VendorPrice" numeric, "GSTRate" numeric,
  "VendorID" int, "UserID" int, "ClientCompanyID" int, "JobTypeID" int, "JobType" citext, "WorkTypeID" int)
LANGUAGE sql STABLE AS $$
  SELECT j.id, j.job_no, j.status, j.jobamount, j.materialspend, j.vendorprice, j.gstrate, j.vendorid, j.userid, j.clientcompanyid, j.jobtypeid,
         j.jobtype, j.worktypeid
    FROM ehajobview j WHERE j.id = $1
$$;
-- CMP-5
CREATE OR REPLACE FUNCTION prins_ehajobinvoice(invoicenumber citext, addedby citext)
RETURNS TABLE ("InvoiceID" int)
LANGUAGE sql AS $$
  INSERT INTO ehajobviewinvoice (invoicenumber, invoicedate, totalinvoiced, totalgst, addedby, addeddate, status)
  VALUES ($1, getdate(), 0, 0, $2, getdate(), true) RETURNING id
$$;
CREATE OR REPLACE FUNCTION prupd_ehajobviewinvoice(invoiceid int)
RETURNS void LANGUAGE sql AS $$
  UPDATE ehajobviewinvoice i
     SET totalinvoiced = COALESCE((SELECT sum(j.jobamount) FROM ehajobview j WHERE j.invoiceid = i.id), 0),
         totalgst = COALESCE((SELECT sum(j.jobamount * COALESCE(j.gstrate, 0)) FROM ehajobview j WHERE j.invoiceid = i.id), 0)
   WHERE i.id = $1
$$;
CREATE OR REPLACE FUNCTION prupd_ehajobviewinvoicestate(invoiceid int, invoicestatus boolean)
RETURNS void LANGUAGE sql AS $$
  UPDATE ehajobviewinvoice SET status = $2 WHERE id = $1
$$;
CREATE OR REPLACE FUNCTION prsel_ehajobviewinvoice(invoiceid int DEFAULT NULL, vendorid int DEFAULT NULL, clientcompanyid int DEFAULT NULL)
RETURNS TABLE ("ID" int, "InvoiceNumber" citext, "InvoiceDate" datetime, "TotalInvoiced" double precision, "TotalGST" double precision,
  "Notes" citext, "AddedBy" citext, "AddedDate" datetime, "InvoiceStatus" boolean, "JobCount" int)
LANGUAGE sql STABLE AS $$
  SELECT i.id, i.invoicenumber, i.invoicedate, i.totalinvoiced, i.totalgst, i.notes, i.addedby, i.addeddate, i.status,
         (SELECT count(*)::int FROM ehajobview j WHERE j.invoiceid = i.id)
    FROM ehajobviewinvoice i
   WHERE ($1 IS NULL OR i.id = $1)
     AND ($2 IS NULL OR EXISTS (SELECT 1 FROM ehajobview j WHERE j.invoiceid = i.id AND j.vendorid = $2))
     AND ($3 IS NULL OR EXISTS (SELECT 1 FROM ehajobview j WHERE j.invoiceid = i.id AND j.clientcompanyid = $3))
   ORDER BY i.id DESC
$$;
CREATE OR REPLACE FUNCTION prsel_ehainvoicejob(invoiceid int, vendorid int DEFAULT NULL, clientcompanyid int DEFAULT NULL)
RETURNS TABLE ("ID" int, "Job_No" citext, "JRCVD_DateTime" datetime, "JobType" citext, "JC_Code" citext, "JobAmount" double precision,
  "GSTRate" numeric, "VendorID" int, "ClientCompanyID" int, "Status" int)
LANGUAGE sql STABLE AS $$
  SELECT j.id, j.job_no, j.jrcvd_datetime, j.jobtype, j.jc_code, j.jobamount, j.gstrate, j.vendorid, j.clientcompanyid, j.status
    FROM ehajobview j
   WHERE j.invoiceid = $1 AND ($2 IS NULL OR j.vendorid = $2) AND ($3 IS NULL OR j.clientcompanyid = $3)
   ORDER BY j.id
$$;
CREATE OR REPLACE FUNCTION prsel_clientcompanynormalhours(clientcompanyid int)
RETURNS TABLE ("ClientCompanyID" int, "CompanyID" int, "InHoursStartTime" bigint, "InHoursFinishTime" bigint)
LANGUAGE sql STABLE AS $$
  SELECT c.clientcompanyid, c.companyid, c.inhoursstarttime, c.inhoursfinishtime FROM clientcompanyinternalcompany c
   WHERE c.clientcompanyid = $1 ORDER BY c.inhoursstarttime IS NULL, c.id LIMIT 1
$$;
CREATE OR REPLACE FUNCTION prsel_publicholidaycheckdate(checkdate datetime, stateid int)
RETURNS TABLE ("HolidayCount" int)
LANGUAGE sql STABLE AS $$
  SELECT count(*)::int FROM publicholiday h WHERE h.holidaydate::date = $1::date AND (h.stateid IS NULL OR h.stateid = $2)
$$;
-- CMP-3
-- job documents live in the documents database (EasyBuildDevDocument), reached from the ADO procedures through dblink
CREATE EXTENSION IF NOT EXISTS dblink SCHEMA public;
CREATE OR REPLACE FUNCTION prins_ehajobdoc(jobviewid int, filename citext, fileattachment bytea, filetype citext, filelength int, attachmenttypeid int, insertedbyid int)
RETURNS TABLE ("NewJobDocID" int)
LANGUAGE sql AS $$
  SELECT d.id FROM public.dblink(format('host=127.0.0.1 port=%s user=postgres dbname=easybuilddevdocument', current_setting('port')),
         format('INSERT INTO dbo.ehajobviewdoc (jobviewid, filename, fileattachment, filetype, filelength, attachmenttypeid, insertedbyid, inserteddate)
                 VALUES (%s, %L, %L::bytea, %L, %s, %s, %s, getdate()) RETURNING id', $1, $2, $3, $4, COALESCE($5::text, 'NULL'), COALESCE($6::text, 'NULL'), COALESCE($7::text, 'NULL')))
         AS d(id int)
$$;
CREATE OR REPLACE FUNCTION prupd_ehajobviewdocexternalupload(docid json, userid int)
RETURNS void LANGUAGE sql AS $$
  SELECT public.dblink_exec(format('host=127.0.0.1 port=%s user=postgres dbname=easybuilddevdocument', current_setting('port')),
         format('UPDATE dbo.ehajobviewdoc SET externaluploadbyid = %s, externaluploaddate = getdate() WHERE id = ANY (%L::int[])', $2,
                (SELECT COALESCE(array_agg(k.id), '{}') FROM json_to_recordset($1) AS k(id int))))
$$;
