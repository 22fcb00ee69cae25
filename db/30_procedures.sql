-- job documents live in the documents database (EasyBuildDevDocument), reached from the ADO procedures through dblink
CREATE EXTENSION IF NOT EXISTS dblink SCHEMA public;
CREATE OR REPLACE FUNCTION docsdb() RETURNS text LANGUAGE sql STABLE AS $$
    SELECT format('host=%s port=%s user=postgres dbname=easybuilddevdocument', current_setting('unix_socket_directories'), current_setting('port'))
$$;
CREATE OR REPLACE FUNCTION docs_ehajobviewdoc() RETURNS SETOF ehajobviewdoc LANGUAGE sql STABLE AS $$
    SELECT * FROM public.dblink(docsdb(), 'SELECT * FROM dbo.ehajobviewdoc') AS d(id int, jobviewid int, filename citext, fileattachment bytea,
        filetype citext, filelength int, attachmenttypeid int, insertedbyid int, inserteddate datetime, externaluploadbyid int, externaluploaddate datetime)
$$;
CREATE OR REPLACE FUNCTION docs_ehajobviewimage() RETURNS SETOF ehajobviewimage LANGUAGE sql STABLE AS $$
    SELECT * FROM public.dblink(docsdb(), 'SELECT * FROM dbo.ehajobviewimage') AS i(id int, jobviewid int, typeid int, filepath citext, jobimage bytea,
        thumbnail bytea, description citext, insertedbyid int, inserteddate datetime)
$$;
-- JOB-1
-- job sources whose job numbers the system gives (JobDetails.GetJobSourcesForNextJobNo)
CREATE OR REPLACE FUNCTION prsel_menuehajobsourceidsbyautono()
RETURNS TABLE ("ID" int) LANGUAGE sql AS $$
    SELECT s.id FROM menuehajobsource s WHERE s.isautojobno AND s.status ORDER BY s.id;
$$;

-- JOB-1
-- next job number of the day a job is created: yyMMdd and a four-digit running number over the auto-numbered sources
CREATE OR REPLACE FUNCTION prsel_ehanextjobno(jobcreated datetime DEFAULT NULL, jobsources json DEFAULT NULL, newjobno citext DEFAULT NULL)
RETURNS TABLE ("NewJobNo" citext) LANGUAGE sql AS $$
    SELECT (to_char($1, 'YYMMDD') || lpad((COALESCE(max(substr(j.job_no, 7, 4)::int), 0) + 1)::text, 4, '0'))::citext
    FROM ehajobview j
    WHERE j.job_no ~ ('^' || to_char($1, 'YYMMDD') || '[0-9]{4}$')
      AND j.jobsource IN (SELECT s.id FROM json_to_recordset($2) AS s(id int));
$$;

-- JOB-1
-- the EasyBuild core job behind an emergency job
CREATE OR REPLACE FUNCTION prins_job(title citext DEFAULT NULL, companyid int DEFAULT NULL, divisionid int DEFAULT NULL, statusid int DEFAULT NULL, scopeid int DEFAULT NULL, producttypeid int DEFAULT NULL,
    covertypeid int DEFAULT NULL, buildingtypeid int DEFAULT NULL, originatorid int DEFAULT NULL, onselltoid int DEFAULT NULL, reportfee numeric DEFAULT NULL, jobdescription citext DEFAULT NULL,
    flashnotes citext DEFAULT NULL, excessstatusid int DEFAULT NULL, excessamount numeric DEFAULT NULL, referencenumber citext DEFAULT NULL, policynumber citext DEFAULT NULL,
    claimnumber citext DEFAULT NULL, purchaseorder citext DEFAULT NULL, quoteduedate datetime DEFAULT NULL, streetnumber citext DEFAULT NULL, streetname citext DEFAULT NULL,
    streettypeid int DEFAULT NULL, suburbid int DEFAULT NULL, stateid int DEFAULT NULL, postcode citext DEFAULT NULL, countryid int DEFAULT NULL, coordinatorid int DEFAULT NULL, estimatorid int DEFAULT NULL,
    estimatoradminid int DEFAULT NULL, managerid int DEFAULT NULL, opportunityownerid int DEFAULT NULL, supervisorid int DEFAULT NULL, inheritedfromid int DEFAULT NULL, addedbyid int DEFAULT NULL,
    adjustercontactid int DEFAULT NULL, insurancecontactid int DEFAULT NULL, dateofloss datetime DEFAULT NULL, cateventid int DEFAULT NULL)
RETURNS TABLE ("NewJobID" int) LANGUAGE plpgsql AS $$
DECLARE newid int;
BEGIN
    INSERT INTO jobdetails (companyid, statusid, insurancecontactid, insertedbyid, inserteddate, title, claimnumber,
        streetnumber, streetname, streettypeid, suburbid, stateid, postcode, countryid)
    VALUES ($2, $4, $37, $35, getdate(), $1, $18, $21, $22, $23, $24, $25, $26, $27)
    RETURNING id INTO newid;
    UPDATE jobdetails SET projectid = newid::text WHERE id = newid;
    RETURN QUERY SELECT newid;
END $$;

-- JOB-1
CREATE OR REPLACE FUNCTION prupd_ehajobbudgetquote(jobid int DEFAULT NULL, quotedamount numeric DEFAULT NULL, revisedquotedamount numeric DEFAULT NULL, expectedmarkup numeric DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    UPDATE jobdetails SET quotedamount = $2, revisedquotedamount = $3, expectedmarkup = $4 WHERE id = $1;
$$;

-- JOB-1
CREATE OR REPLACE FUNCTION prins_jobcontact(jobid int DEFAULT NULL, typeid int DEFAULT NULL, indcomp citext DEFAULT NULL, abn citext DEFAULT NULL, clientcontactid int DEFAULT NULL, notes citext DEFAULT NULL,
    addedbyid int DEFAULT NULL, fax citext DEFAULT NULL, phone2 citext DEFAULT NULL, streetnumber citext DEFAULT NULL, streetname citext DEFAULT NULL, streettypeid int DEFAULT NULL, suburbid int DEFAULT NULL,
    stateid int DEFAULT NULL, postcode citext DEFAULT NULL, countryid int DEFAULT NULL, companyname citext DEFAULT NULL, primarycontact boolean DEFAULT NULL, jobcontact boolean DEFAULT NULL,
    salutationid int DEFAULT NULL, firstname citext DEFAULT NULL, lastname citext DEFAULT NULL, phone1 citext DEFAULT NULL, mobile citext DEFAULT NULL, email citext DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO jobcontact (jobid, typeid, addedbyid, streetnumber, streetname, streettypeid, suburbid, stateid, postcode,
        countryid, companyname, primarycontact, jobcontact, salutationid, firstname, lastname, phone1, mobile, email, inserteddate)
    VALUES ($1, $2, $7, $10, $11, $12, $13, $14, $15, $16, $17, $18, $19, $20, $21, $22, $23, $24, $25, getdate());
$$;

-- JOB-1
-- the emergency job (EHAJobView); a scheduled job gets its vendor and tradesman at once
CREATE OR REPLACE FUNCTION prins_ehajob(callername citext DEFAULT NULL, callerphone citext DEFAULT NULL, callermobile citext DEFAULT NULL, calleremail citext DEFAULT NULL,
    sitecontactname citext DEFAULT NULL, sitecontactphone citext DEFAULT NULL, sitecontactmobile citext DEFAULT NULL, sitecontactemail citext DEFAULT NULL, clientid int DEFAULT NULL,
    memberno citext DEFAULT NULL, jobtypeid int DEFAULT NULL, jobtype citext DEFAULT NULL, address citext DEFAULT NULL, suburbid int DEFAULT NULL, suburb citext DEFAULT NULL, postcode citext DEFAULT NULL, eta int DEFAULT NULL,
    stateid int DEFAULT NULL, easybuildid int DEFAULT NULL, job_no citext DEFAULT NULL, jrcvd_datetime datetime DEFAULT NULL, jobamount double precision DEFAULT NULL, status int DEFAULT NULL,
    jobsource int DEFAULT NULL, worktypeid int DEFAULT NULL, kpistarttime datetime DEFAULT NULL, gstrate numeric DEFAULT NULL, vendorid int DEFAULT NULL, tradesmanid int DEFAULT NULL)
RETURNS TABLE ("NewJobID" int) LANGUAGE sql AS $$
    INSERT INTO ehajobview (callername, callerphone, callermobile, calleremail, sitecontactname, sitecontactphone,
        sitecontactmobile, sitecontactemail, clientcompanyid, member_no, jobtypeid, jobtype, address, suburbid, suburb,
        postcode, eta, stateid, easybuildid, job_no, jrcvd_datetime, jobamount, status, jobsource, worktypeid,
        kpistart_datetime, gstrate, vendorid, userid, joinedatincident)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18, $19, $20, $21, $22, $23, $24,
        $25, $26, $27, $28, $29, false)
    RETURNING id;
$$;

-- JOB-1
CREATE OR REPLACE FUNCTION prins_ehajobviewscheduled(jobid int DEFAULT NULL, insertedbyid int DEFAULT NULL, referrerclientcompanyid int DEFAULT NULL, referrerjobtypeid int DEFAULT NULL, gstrate numeric DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO ehajobviewscheduled (jobid, insertedbyid, inserteddate, referrerclientcompanyid, referrerjobtypeid, gstrate,
        scopeattached, quoteattached, emergencyid, certificaterequired)
    VALUES ($1, $2, getdate(), $3, $4, $5, false, false, 0, false);
$$;

-- JOB-1
-- a status change of a job: its history row, and the job takes the status (JobDetails.UpdateJobStatus, CMP-1)
CREATE OR REPLACE FUNCTION prins_ehajobviewstatus(jobid int DEFAULT NULL, statusid int DEFAULT NULL, insertedbyid int DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO ehajobviewstatus (jobid, statusid, insertedbyid, inserteddate) VALUES ($1, $2, $3, getdate());
    UPDATE ehajobview SET status = $2 WHERE ehajobview.id = $1;
$$;

-- JOB-1
CREATE OR REPLACE FUNCTION prins_ehajobviewnote(jobviewid int DEFAULT NULL, notes citext DEFAULT NULL, internal boolean DEFAULT NULL, notetypeid int DEFAULT NULL, addedby citext DEFAULT NULL, mnemonic citext DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO ehajobviewnote (jobviewid, notes, internal, notetypeid, addedby, addeddate, mnemonic)
    VALUES ($1, $2, $3, $4, $5, getdate(), NULLIF($6, ''));
$$;


-- JOB-1
-- the markup % on a client's job price: the estimate markup default of the client's internal company (ClientPricing.GetMarkup)
CREATE OR REPLACE FUNCTION prsel_clientcompanymarkup(clientcompanyid int DEFAULT NULL, price double precision DEFAULT NULL)
RETURNS TABLE ("Markup" numeric) LANGUAGE sql AS $$
    SELECT c.estimatemarkupdefault FROM clientcompanyinternalcompany ci JOIN company c ON c.id = ci.companyid
    WHERE ci.clientcompanyid = $1 ORDER BY ci.id LIMIT 1;
$$;

-- JOB-1
-- the EasyBuild employee of an EasyLink user: the employee with the user's login name (AdminUser.GetEasyBuildUserID)
CREATE OR REPLACE FUNCTION prsel_daldefenusereasybuildid(userid int DEFAULT NULL)
RETURNS TABLE ("EasyBuildID" int) LANGUAGE sql AS $$
    SELECT e.recordid FROM users u JOIN employees e ON e.loginname = u.userid WHERE u.id = $1 ORDER BY e.recordid LIMIT 1;
$$;
-- JOB-1
CREATE OR REPLACE FUNCTION prsel_jobdetailssiteaddressbyjobid(jobid int DEFAULT NULL)
RETURNS TABLE ("StreetNumber" citext, "StreetName" citext, "StreetTypeID" int, "SuburbID" int, "StateID" int, "PostCode" citext, "CountryID" int)
LANGUAGE sql AS $$
    SELECT jd.streetnumber, jd.streetname, jd.streettypeid, jd.suburbid, jd.stateid, jd.postcode, jd.countryid FROM jobdetails jd WHERE jd.id = $1;
$$;

-- JOB-1
CREATE OR REPLACE FUNCTION prsel_jobdetailsbyid(id int DEFAULT NULL)
RETURNS TABLE ("ID" int, "ProjectID" citext, "CompanyID" int, "StatusID" int, "SubStatusID" int, "Title" citext, "ClaimNumber" citext)
LANGUAGE sql AS $$
    SELECT jd.id, jd.projectid, jd.companyid, jd.statusid, jd.substatusid, jd.title, jd.claimnumber FROM jobdetails jd WHERE jd.id = $1;
$$;

-- JOB-1
-- the job's contacts: the primary (key) contact is the caller, the job contact is the nominated site contact
CREATE OR REPLACE FUNCTION prsel_jobcontactsbyjobid(jobid int DEFAULT NULL)
RETURNS TABLE ("ID" int, "KeyContact" boolean, "NominatedContact" boolean, "SalutationID" int, "FirstName" citext, "LastName" citext,
    "CompanyName" citext, "Phone1" citext, "Mobile" citext, "Email" citext)
LANGUAGE sql AS $$
    SELECT c.id, c.primarycontact, c.jobcontact, c.salutationid, c.firstname, c.lastname, c.companyname, c.phone1, c.mobile, c.email
    FROM jobcontact c WHERE c.jobid = $1 ORDER BY c.id;
$$;

-- JOB-2
-- edits of a job; a job type is only changed when one is sent, SuburbID/StateID/JobHeld only when sent
CREATE OR REPLACE FUNCTION prupd_ehajobview(id int DEFAULT NULL, address citext DEFAULT NULL, suburb citext DEFAULT NULL, postcode citext DEFAULT NULL,
    callername citext DEFAULT NULL, callerphone citext DEFAULT NULL, memberno citext DEFAULT NULL, jobtype citext DEFAULT NULL,
    certificate boolean DEFAULT NULL, callermobile citext DEFAULT NULL, calleremail citext DEFAULT NULL, sitecontactname citext DEFAULT NULL,
    sitecontactphone citext DEFAULT NULL, sitecontactmobile citext DEFAULT NULL, sitecontactemail citext DEFAULT NULL, jai boolean DEFAULT NULL,
    suburbid int DEFAULT NULL, stateid int DEFAULT NULL, jobtypeid int DEFAULT NULL, jobheld boolean DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    UPDATE ehajobview SET address = $2, suburb = $3, postcode = $4, callername = $5, callerphone = $6, member_no = $7,
        jobtype = COALESCE($8, jobtype), certificate = $9, callermobile = $10, calleremail = $11, sitecontactname = $12,
        sitecontactphone = $13, sitecontactmobile = $14, sitecontactemail = $15, joinedatincident = COALESCE($16, joinedatincident),
        suburbid = COALESCE($17, suburbid), stateid = COALESCE($18, stateid), jobtypeid = COALESCE($19, jobtypeid),
        processheld = COALESCE($20, processheld)
    WHERE ehajobview.id = $1;
$$;

-- JOB-2
CREATE OR REPLACE FUNCTION prsel_menuehajobviewstatus(status boolean DEFAULT NULL, viewable boolean DEFAULT NULL)
RETURNS TABLE ("ID" int, "Description" citext, "ListOrder" int, "Status" boolean, "Viewable" boolean) LANGUAGE sql AS $$
    SELECT s.id, s.description, s.listorder, s.status, s.viewable FROM menuehajobviewstatus s
    WHERE ($1 IS NULL OR s.status = $1) AND ($2 IS NULL OR s.viewable = $2)
    ORDER BY s.listorder, s.id;
$$;

-- JOB-2
-- the client companies seen with a client company: its emergency/scheduled works partners (ClientCompanyMappingService)
CREATE OR REPLACE FUNCTION prsel_clientcompanymapping(clientcompanyid int DEFAULT NULL, company citext DEFAULT NULL)
RETURNS TABLE ("ClientCompanyID" int) LANGUAGE sql AS $$
    SELECT m.scheduledclientid FROM ehaclientcompanyworktypemap m WHERE m.emergencyclientid = $1
    UNION SELECT m.emergencyclientid FROM ehaclientcompanyworktypemap m WHERE m.scheduledclientid = $1;
$$;

-- JOB-4
CREATE OR REPLACE FUNCTION prupd_ehajobvieweta(id int DEFAULT NULL, eta int DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    UPDATE ehajobview SET eta = $2 WHERE ehajobview.id = $1;
$$;

-- JOB-4
-- a user of the EasyLink sites (AdminUser.LoadUser)
CREATE OR REPLACE FUNCTION prsel_daldefenuserbyid(id int DEFAULT NULL)
RETURNS TABLE ("ID" int, "UserID" citext, "FirstName" citext, "LastName" citext, "Mobile" citext, "Phone" citext, "Email" citext,
    "VendorID" int, "ClientCompanyID" int, "Status" boolean) LANGUAGE sql AS $$
    SELECT u.id, u.userid, u.firstname, u.lastname, u.mobile, u.phone, u.email, u.vendorid, u.clientcompanyid, u.status
    FROM users u WHERE u.id = $1;
$$;

-- JOB-5
-- a note type, or all of them (ID; @Status filters active ones)
CREATE OR REPLACE FUNCTION prsel_menuehajobnotetype(id int DEFAULT NULL, status boolean DEFAULT NULL)
RETURNS TABLE ("ID" int, "Name" citext, "Internal" boolean, "SystemNote" boolean, "Status" boolean, "ListOrder" int, "DisplayType" int)
LANGUAGE sql AS $$
    SELECT t.id, t.name, t.internal, t.system, t.status, t.listorder, t.displaytype FROM menuehajobnotetype t
    WHERE ($1 IS NULL OR t.id = $1) AND ($2 IS NULL OR t.status = $2) ORDER BY t.listorder, t.id;
$$;

-- JOB-5
CREATE OR REPLACE FUNCTION prsel_menuehajobnotetypebydisplaytype(displaytypes json DEFAULT NULL)
RETURNS TABLE ("ID" int, "Name" citext) LANGUAGE sql AS $$
    SELECT t.id, t.name FROM menuehajobnotetype t
    WHERE t.status AND t.displaytype IN (SELECT d.id FROM json_to_recordset($1) AS d(id int)) ORDER BY t.listorder, t.id;
$$;

-- JOB-5
-- a job's notes of the given types, newest first; without @Internal = false internal notes are left out, without
-- @ViewCosts = false the job amount and vendor price notes, in vendor mode the job amount notes
CREATE OR REPLACE FUNCTION prsel_ehajobviewnote(jobviewid int DEFAULT NULL, internal boolean DEFAULT NULL, viewcosts boolean DEFAULT NULL,
    vendormode boolean DEFAULT NULL, notetypeids json DEFAULT NULL)
RETURNS TABLE ("ID" int, "JobViewID" int, "Notes" citext, "Internal" boolean, "NoteTypeID" int, "NoteType" citext, "AddedBy" citext,
    "AddedDate" datetime, "Mnemonic" citext) LANGUAGE sql AS $$
    SELECT n.id, n.jobviewid, n.notes, n.internal, n.notetypeid, t.name, n.addedby, n.addeddate, n.mnemonic
    FROM ehajobviewnote n LEFT JOIN menuehajobnotetype t ON t.id = n.notetypeid
    WHERE n.jobviewid = $1
      AND ($2 IS NULL OR $2 OR NOT COALESCE(n.internal, false))
      AND ($3 IS NULL OR $3 OR n.notetypeid NOT IN (7, 8))
      AND (NOT COALESCE($4, false) OR n.notetypeid <> 7)
      AND ($5 IS NULL OR n.notetypeid IN (SELECT k.id FROM json_to_recordset($5) AS k(id int)))
    ORDER BY n.addeddate DESC, n.id DESC;
$$;

-- JOB-5
CREATE OR REPLACE FUNCTION prdel_ehajobviewnotesbyjobandtype(jobviewid int DEFAULT NULL, notetypeid int DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM ehajobviewnote n WHERE n.jobviewid = $1 AND n.notetypeid = $2;
$$;

-- JOB-5
-- status and sub-status history of the EasyBuild core job; the job takes the new status
CREATE OR REPLACE FUNCTION prins_jobstatus(jobid int DEFAULT NULL, statusid int DEFAULT NULL, insertedbyid int DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO jobstatus (jobid, statusid, insertedbyid, inserteddate) VALUES ($1, $2, $3, getdate());
    UPDATE jobdetails SET statusid = $2 WHERE id = $1;
$$;

-- JOB-5
CREATE OR REPLACE FUNCTION prins_jobsubstatus(jobid int DEFAULT NULL, substatusid int DEFAULT NULL, insertedbyid int DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO jobsubstatus (jobid, substatusid, insertedbyid, inserteddate) VALUES ($1, $2, $3, getdate());
    UPDATE jobdetails SET substatusid = $2 WHERE id = $1;
$$;

-- JOB-5
-- attachments of a job (old JobDocs); the file name first, so that ExecuteScalar with @ID gives a document's name
CREATE OR REPLACE FUNCTION prsel_ehajobviewdoc(jobid int DEFAULT NULL, id int DEFAULT NULL)
RETURNS TABLE ("FileName" citext, "ID" int, "JobViewID" int, "FileType" citext, "FileLength" int, "AttachmentTypeID" int,
    "InsertedByID" int, "InsertedDate" datetime, "ExternalUploadByID" int, "ExternalUploadDate" datetime) LANGUAGE sql AS $$
    SELECT d.filename, d.id, d.jobviewid, d.filetype, d.filelength, d.attachmenttypeid, d.insertedbyid, d.inserteddate,
           d.externaluploadbyid, d.externaluploaddate
    FROM docs_ehajobviewdoc() d WHERE d.jobviewid = $1 AND ($2 IS NULL OR d.id = $2) ORDER BY d.inserteddate DESC, d.id DESC;
$$;

CREATE OR REPLACE FUNCTION prins_ehajobdoc(jobviewid int, filename citext, fileattachment bytea, filetype citext, filelength int, attachmenttypeid int, insertedbyid int)
RETURNS TABLE ("NewJobDocID" int)
LANGUAGE sql AS $$
  SELECT d.id FROM public.dblink(docsdb(),
         format('INSERT INTO dbo.ehajobviewdoc (jobviewid, filename, fileattachment, filetype, filelength, attachmenttypeid, insertedbyid, inserteddate)
                 VALUES (%s, %L, %L::bytea, %L, %s, %s, %s, getdate()) RETURNING id', $1, $2, $3, $4, COALESCE($5::text, 'NULL'), COALESCE($6::text, 'NULL'), COALESCE($7::text, 'NULL')))
         AS d(id int)
$$;

-- JOB-5
-- deletes an attachment and gives back its job (none when there was no such attachment)
CREATE OR REPLACE FUNCTION prdel_ehajobviewdoc(attachmentid int DEFAULT NULL)
RETURNS TABLE ("JobViewID" int) LANGUAGE sql AS $$
    SELECT d.id FROM public.dblink(docsdb(), format('DELETE FROM dbo.ehajobviewdoc WHERE id = %s RETURNING jobviewid', COALESCE($1::text, 'NULL'))) AS d(id int);
$$;

-- JOB-5
CREATE OR REPLACE FUNCTION prsel_ehajobviewdocattachment(docid int DEFAULT NULL)
RETURNS TABLE ("FileAttachment" bytea, "FileType" citext, "FileLength" int, "FileName" citext) LANGUAGE sql AS $$
    SELECT d.fileattachment, d.filetype, d.filelength, d.filename FROM docs_ehajobviewdoc() d WHERE d.id = $1;
$$;

CREATE OR REPLACE FUNCTION prupd_ehajobviewdocexternalupload(docid json, userid int)
RETURNS void LANGUAGE sql AS $$
  SELECT public.dblink_exec(docsdb(),
         format('UPDATE dbo.ehajobviewdoc SET externaluploadbyid = %s, externaluploaddate = getdate() WHERE id = ANY (%L::int[])', $2,
                (SELECT COALESCE(array_agg(k.id), '{}') FROM json_to_recordset($1) AS k(id int))))
$$;

-- JOB-5
CREATE OR REPLACE FUNCTION prsel_ehajobviewimagebyid(id int DEFAULT NULL)
RETURNS TABLE ("ID" int, "JobViewID" int, "FilePath" citext, "JobImage" bytea, "Description" citext) LANGUAGE sql AS $$
    SELECT i.id, i.jobviewid, i.filepath, i.jobimage, i.description FROM docs_ehajobviewimage() i WHERE i.id = $1;
$$;

-- JOB-6
CREATE OR REPLACE FUNCTION prins_eharelatedjobs(parentjobid int DEFAULT NULL, relatedjobid int DEFAULT NULL, relationshiptypeid int DEFAULT NULL,
    insertedbyid int DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO eharelatedjobs (parentjobid, relatedjobid, relationshiptypeid, insertedbyid, inserteddate) VALUES ($1, $2, $3, $4, getdate());
$$;

-- JOB-6
-- a job and its siblings (the other jobs of its parent by the relationship), with the number of its parents and the first parent
-- (RelatedJobs.Load reads Count, ParentJobID and ParentJobNo as output parameters)
CREATE OR REPLACE FUNCTION prsel_eharelatedjobsbycountparent(jobid int DEFAULT NULL, relationshiptypeid int DEFAULT NULL)
RETURNS TABLE ("ID" int, "Status" int, "Job_No" citext, "Count" int, "ParentJobID" int, "ParentJobNo" citext) LANGUAGE sql AS $$
    WITH parents AS (
        SELECT r.parentjobid, r.id FROM eharelatedjobs r WHERE r.relatedjobid = $1 AND r.relationshiptypeid = $2
    ), parent AS (
        SELECT p.parentjobid, pj.job_no FROM parents p JOIN ehajobview pj ON pj.id = p.parentjobid ORDER BY p.id LIMIT 1
    )
    SELECT j.id, j.status, j.job_no, (SELECT count(*) FROM parents)::int, COALESCE((SELECT parentjobid FROM parent), 0),
           (SELECT job_no FROM parent)
    FROM ehajobview j
    WHERE j.id = $1
       OR j.id IN (SELECT r.relatedjobid FROM eharelatedjobs r WHERE r.relationshiptypeid = $2 AND r.parentjobid = (SELECT parentjobid FROM parent))
    ORDER BY j.id <> $1, j.id;
$$;

-- JOB-6
-- the jobs a job was re-allocated to
CREATE OR REPLACE FUNCTION prsel_ehajobviewbyreallocation(jobid int DEFAULT NULL)
RETURNS TABLE ("ID" int, "Job_No" citext, "JobType" citext, "JobTypeID" int, "StatusID" int, "Status" citext, "VendorID" int,
    "JRCVD_DateTime" datetime) LANGUAGE sql AS $$
    SELECT j.id, j.job_no, j.jobtype, j.jobtypeid, j.status, s.description, j.vendorid, j.jrcvd_datetime
    FROM eharelatedjobs r JOIN ehajobview j ON j.id = r.relatedjobid LEFT JOIN menuehajobviewstatus s ON s.id = j.status
    WHERE r.parentjobid = $1 AND r.relationshiptypeid = 5
    ORDER BY j.id;
$$;

-- JOB-6
-- the scheduled works client and company an emergency works client maps to (ClientWorkTypeMapping)
CREATE OR REPLACE FUNCTION prsel_ehaclientcompanyworktypemapbyemergencyclientid(emergencyclientid int DEFAULT NULL)
RETURNS TABLE ("ID" int, "EmergencyClientID" int, "ScheduledClientID" int, "CompanyID" int) LANGUAGE sql AS $$
    SELECT m.id, m.emergencyclientid, m.scheduledclientid, m.companyid FROM ehaclientcompanyworktypemap m
    WHERE m.emergencyclientid = $1 ORDER BY m.id LIMIT 1;
$$;

-- JOB-7
-- the number of public holidays on a date in a state (a holiday without a state is national)
CREATE OR REPLACE FUNCTION prsel_publicholidaycheckdate(checkdate datetime DEFAULT NULL, stateid int DEFAULT NULL)
RETURNS TABLE ("HolidayCount" int) LANGUAGE sql AS $$
    SELECT count(*)::int FROM publicholiday h
    WHERE h.holidaydate::date = $1::date AND (h.stateid IS NULL OR h.stateid = $2);
$$;

-- JOB-7
-- a client's callout prices for a job type group (ClientPricing.GetPrice)
CREATE OR REPLACE FUNCTION prsel_clientcompanyprice(clientcompanyid int DEFAULT NULL, jobtypegroupid int DEFAULT NULL)
RETURNS TABLE ("InHoursPrice" numeric, "OutHoursPrice" numeric, "PublicHolidayPrice" numeric) LANGUAGE sql AS $$
    SELECT p.inhoursprice, p.outhoursprice, p.publicholidayprice FROM clientcompanyprice p
    WHERE p.clientcompanyid = $1 AND p.jobtypegroupid = $2 ORDER BY p.id DESC LIMIT 1;
$$;

-- JOB-7
-- a client's hourly rates for a job type group (ClientPricing.GetHourlyRate)
CREATE OR REPLACE FUNCTION prsel_clientcompanyhourlyrate(clientcompanyid int DEFAULT NULL, jobtypegroupid int DEFAULT NULL)
RETURNS TABLE ("InHoursHourlyRate" numeric, "OutHoursHourlyRate" numeric, "PublicHolidayHourlyRate" numeric) LANGUAGE sql AS $$
    SELECT r.inhourshourlyrate, r.outhourshourlyrate, r.publicholidayhourlyrate FROM clientcompanyhourlyrate r
    WHERE r.clientcompanyid = $1 AND r.jobtypegroupid = $2 ORDER BY r.id DESC LIMIT 1;
$$;

-- JOB-7
-- the amounts of a job (JobPricing.Load)
CREATE OR REPLACE FUNCTION prsel_ehajobviewbyid(id int DEFAULT NULL)
RETURNS TABLE ("ID" int, "Job_No" citext, "JobAmount" double precision, "MaterialSpend" numeric, "GSTRate" numeric, "StatusID" int,
    "VendorPrice" numeric, "ClientCompanyID" int, "VendorID" int) LANGUAGE sql AS $$
    SELECT j.id, j.job_no, j.jobamount, j.materialspend, j.gstrate, j.status, j.vendorprice, j.clientcompanyid, j.vendorid
    FROM ehajobview j WHERE j.id = $1;
$$;

-- JOB-7
-- the job type group of a job type (JobTypeGroup.GetGroupIDByJobTypeID)
CREATE OR REPLACE FUNCTION prsel_menujobtypegroupbyjobtypeid(jobtypeid int DEFAULT NULL)
RETURNS TABLE ("JobTypeGroupID" int, "Code" citext) LANGUAGE sql AS $$
    SELECT g.id, g.code FROM menuehajobtype t JOIN menujobtypegroup g ON g.id = t.jobtypegroupid WHERE t.id = $1;
$$;

-- JOB-3
-- call-script workflows, one or all, with their job type code and client (ScriptWorkflow.GetScriptData, GetWorkflowsForDDL, Workflow.Load)
CREATE OR REPLACE FUNCTION prsel_ehascriptworkflow(status boolean DEFAULT NULL, clientcompanyid int DEFAULT NULL, requiresjob boolean DEFAULT NULL,
    id int DEFAULT NULL)
RETURNS TABLE ("ID" int, "Title" citext, "JobTypeID" int, "Code" citext, "JobEvent" int, "Status" boolean, "StartNodeID" int,
    "ClientCompanyID" int, "ClientName" citext, "RequiresJob" boolean, "CancelJobOnCancelScript" boolean) LANGUAGE sql AS $$
    SELECT w.id, w.title, w.jobtypeid, t.code, w.jobevent, w.status, w.startnodeid, w.clientcompanyid, cc.name, w.requiresjob,
           w.canceljoboncancelscript
    FROM ehascriptworkflow w
    LEFT JOIN menuehajobtype t ON t.id = w.jobtypeid
    LEFT JOIN clientcompany cc ON cc.id = w.clientcompanyid
    WHERE ($1 IS NULL OR w.status = $1) AND ($2 IS NULL OR w.clientcompanyid = $2)
      AND ($3 IS NULL OR COALESCE(w.requiresjob, true) = $3) AND ($4 IS NULL OR w.id = $4)
    ORDER BY w.title, w.id;
$$;

-- JOB-3
-- the active workflow a client runs for a job event (ScriptWorkflow.IsClientScriptEvent)
CREATE OR REPLACE FUNCTION prsel_ehascriptworkflowbyclientid(jobeventid int DEFAULT NULL, clientid int DEFAULT NULL)
RETURNS TABLE ("ID" int, "Title" citext, "JobTypeID" int, "JobEvent" int, "Status" boolean, "StartNodeID" int, "ClientCompanyID" int,
    "ClientName" citext, "RequiresJob" boolean) LANGUAGE sql AS $$
    SELECT w.id, w.title, w.jobtypeid, w.jobevent, w.status, w.startnodeid, w.clientcompanyid, cc.name, w.requiresjob
    FROM ehascriptworkflow w LEFT JOIN clientcompany cc ON cc.id = w.clientcompanyid
    WHERE w.status AND w.jobevent = $1 AND w.clientcompanyid = $2
    ORDER BY w.id LIMIT 1;
$$;

-- JOB-3
-- the active workflow of a job's client for a job event, the one for the job's own job type before a general one, with the
-- job's details (ScriptWorkflow.IsScriptedJob)
CREATE OR REPLACE FUNCTION prsel_ehascriptworkflowbyjobid(jobid int DEFAULT NULL, jobevent int DEFAULT NULL)
RETURNS TABLE ("ID" int, "Job_No" citext, "JobType" citext, "JobTypeID" int, "JobEvent" int, "Title" citext, "StartNodeID" int,
    "Suburb" citext, "ETA" int, "JRCVD_DateTime" datetime, "MemberContact" citext, "WorkflowID" int) LANGUAGE sql AS $$
    SELECT j.id, j.job_no, j.jobtype, j.jobtypeid, w.jobevent, w.title, w.startnodeid, j.suburb, j.eta, j.jrcvd_datetime,
           (COALESCE(j.callername, '') || ' ' || COALESCE(j.callerphone, j.callermobile, ''))::citext, w.id
    FROM ehajobview j
    JOIN ehascriptworkflow w ON w.clientcompanyid = j.clientcompanyid AND w.jobevent = $2 AND w.status
                             AND (w.jobtypeid IS NULL OR w.jobtypeid = j.jobtypeid) AND COALESCE(w.requiresjob, true)
    WHERE j.id = $1
    ORDER BY w.jobtypeid IS NULL, w.id LIMIT 1;
$$;

-- JOB-3
CREATE OR REPLACE FUNCTION prins_ehajobviewquestionanswer(jobviewid int DEFAULT NULL, question citext DEFAULT NULL, answer citext DEFAULT NULL,
    insertedbyid int DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO ehajobviewquestionanswer (jobviewid, question, answer, insertedbyid, inserteddate) VALUES ($1, $2, $3, $4, getdate());
$$;

-- JOB-3
CREATE OR REPLACE FUNCTION prdel_ehajobviewquestionanswerbyjobid(jobviewid int DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM ehajobviewquestionanswer q WHERE q.jobviewid = $1;
$$;


-- JOB-9
-- the scheduled works details of a job with its referrer client and job type and the job's timezone
CREATE OR REPLACE FUNCTION prsel_ehajobviewscheduledbyjobid(jobid int DEFAULT NULL)
RETURNS TABLE ("ID" int, "JobID" int, "QuoteAttached" boolean, "ScopeAttached" boolean, "EmergencyID" int, "AppointmentDate" datetime,
    "AppointmentTimeslotID" int, "VendorQuoteText" citext, "ScopeOfWork" citext, "AdminHours" numeric, "AdminRate" numeric, "AdminUser" int,
    "ScopeTypeID" int, "QuotePrice" numeric, "QuoteMarkup" numeric, "HourlyRate" numeric, "MaterialsMarkup" numeric, "PaymentTypeID" int,
    "LostReasonID" int, "InsertedByID" int, "InsertedDate" datetime, "SalesPrice" numeric, "GSTRate" numeric, "TimezoneInfoID" citext,
    "ReferrerClientCompanyID" int, "ReferrerClient" citext, "ReferrerJobTypeID" int, "ReferrerJobType" citext,
    "CustomerMarkupRate" numeric, "CustomerDiscountRate" numeric) LANGUAGE sql AS $$
    SELECT s.id, s.jobid, s.quoteattached, s.scopeattached, s.emergencyid, s.appointmentdate, s.appointmenttimeslotid, s.vendorquotetext,
           s.scopeofwork, s.adminhours, s.adminrate, s.adminuser, s.scopetypeid, s.quoteprice, s.quotemarkup, s.hourlyrate,
           s.materialsmarkup, s.paymenttypeid, s.lostreasonid, s.insertedbyid, s.inserteddate, s.salesprice, s.gstrate, j.timezoneinfoid,
           s.referrerclientcompanyid, rc.name, s.referrerjobtypeid, rt.code, s.customermarkuprate, s.customerdiscountrate
    FROM ehajobviewscheduled s
    JOIN ehajobview j ON j.id = s.jobid
    LEFT JOIN clientcompany rc ON rc.id = s.referrerclientcompanyid
    LEFT JOIN menuehajobtype rt ON rt.id = s.referrerjobtypeid
    WHERE s.jobid = $1;
$$;

-- JOB-9
CREATE OR REPLACE FUNCTION prupd_ehajobviewscheduled(id int DEFAULT NULL, emergencyid int DEFAULT NULL, quoteattached boolean DEFAULT NULL,
    scopeattached boolean DEFAULT NULL, appointment datetime DEFAULT NULL, appointmenttimeslotid int DEFAULT NULL, vendorquotetext citext DEFAULT NULL,
    scopeofwork citext DEFAULT NULL, scopetypeid int DEFAULT NULL, adminhours numeric DEFAULT NULL, adminrate numeric DEFAULT NULL,
    adminuser int DEFAULT NULL, quoteprice numeric DEFAULT NULL, salesprice numeric DEFAULT NULL, quotemarkup numeric DEFAULT NULL,
    hourlyrate numeric DEFAULT NULL, materialsmarkup numeric DEFAULT NULL, paymenttypeid int DEFAULT NULL, lostreasonid int DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    UPDATE ehajobviewscheduled SET emergencyid = COALESCE($2, emergencyid), quoteattached = COALESCE($3, quoteattached),
        scopeattached = COALESCE($4, scopeattached), appointmentdate = $5, appointmenttimeslotid = $6, vendorquotetext = $7, scopeofwork = $8,
        scopetypeid = $9, adminhours = $10, adminrate = $11, adminuser = $12, quoteprice = $13, salesprice = $14, quotemarkup = $15,
        hourlyrate = $16, materialsmarkup = $17, paymenttypeid = $18, lostreasonid = $19
    WHERE ehajobviewscheduled.id = $1;
$$;

-- JOB-9
CREATE OR REPLACE FUNCTION prupd_jobdetailsstatus(jobid int DEFAULT NULL, statusid int DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    UPDATE jobdetails SET statusid = $2 WHERE id = $1;
$$;

-- JOB-9
CREATE OR REPLACE FUNCTION prupd_jobdetailssubstatus(jobid int DEFAULT NULL, substatusid int DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    UPDATE jobdetails SET substatusid = $2 WHERE id = $1;
$$;

-- JOB-9
-- appointment time slots (start and end as TimeSpan ticks)
CREATE OR REPLACE FUNCTION prsel_ehatimeslotbyid(id int DEFAULT NULL)
RETURNS TABLE ("ID" int, "StartTime" bigint, "EndTime" bigint, "Status" boolean) LANGUAGE sql AS $$
    SELECT t.id, t.starttime, t.endtime, t.status FROM ehatimeslot t WHERE t.id = $1;
$$;

-- JOB-9
CREATE OR REPLACE FUNCTION prsel_ehatimeslot(status boolean DEFAULT NULL)
RETURNS TABLE ("ID" int, "StartTime" bigint, "EndTime" bigint, "Status" boolean) LANGUAGE sql AS $$
    SELECT t.id, t.starttime, t.endtime, t.status FROM ehatimeslot t WHERE $1 IS NULL OR t.status = $1 ORDER BY t.starttime, t.id;
$$;

-- JOB-9
-- scheduled works jobs in the given statuses: booked today, on a date and/or in a time slot, of a client or vendor
CREATE OR REPLACE FUNCTION prsel_ehajobviewscheduled(status json DEFAULT NULL, todayonly boolean DEFAULT NULL, selecteddate datetime DEFAULT NULL,
    selectedtimeslotid int DEFAULT NULL, clientid int DEFAULT NULL, vendorid int DEFAULT NULL)
RETURNS TABLE ("ID" int, "Job_No" citext, "JRCVD_DateTime" datetime, "CallerName" citext, "Address" citext, "Suburb" citext,
    "JobType" citext, "StatusID" int, "Status" citext, "ClientCompanyID" int, "ClientName" citext, "VendorID" int, "Vendor" citext,
    "AppointmentDate" datetime, "AppointmentTimeslotID" int) LANGUAGE sql AS $$
    SELECT j.id, j.job_no, j.jrcvd_datetime, j.callername, j.address, j.suburb, j.jobtype, j.status, st.description, j.clientcompanyid,
           cc.name, j.vendorid, v.name, s.appointmentdate, s.appointmenttimeslotid
    FROM ehajobview j
    JOIN ehajobviewscheduled s ON s.jobid = j.id
    LEFT JOIN menuehajobviewstatus st ON st.id = j.status
    LEFT JOIN clientcompany cc ON cc.id = j.clientcompanyid
    LEFT JOIN vendorcompany v ON v.id = j.vendorid
    WHERE j.status IN (SELECT k.id FROM json_to_recordset($1) AS k(id int))
      AND (NOT COALESCE($2, false) OR s.appointmentdate::date = getdate()::date)
      AND ($3 IS NULL OR s.appointmentdate::date = $3::date)
      AND ($4 IS NULL OR s.appointmenttimeslotid = $4)
      AND ($5 IS NULL OR j.clientcompanyid = $5) AND ($6 IS NULL OR j.vendorid = $6)
    ORDER BY s.appointmentdate, j.id;
$$;

-- JOB-9
-- when each of the given jobs reached each status (the latest time per status)
CREATE OR REPLACE FUNCTION prsel_ehajobviewstatus(joblist json DEFAULT NULL)
RETURNS TABLE ("JobID" int, "StatusID" int, "Happened" datetime) LANGUAGE sql AS $$
    SELECT s.jobid, s.statusid, max(s.inserteddate)::datetime FROM ehajobviewstatus s
    WHERE s.jobid IN (SELECT k.id FROM json_to_recordset($1) AS k(id int))
    GROUP BY s.jobid, s.statusid ORDER BY s.jobid, s.statusid;
$$;

-- JOB-9
-- the number of appointments per time slot and day of the week (0 Sunday) in the week from a date
CREATE OR REPLACE FUNCTION prsel_ehajobviewscheduledbytimeslot(startdate datetime DEFAULT NULL, clientid int DEFAULT NULL, vendorid int DEFAULT NULL)
RETURNS TABLE ("AppointmentTimeslotID" int, "DayValue" int, "Jobs" int) LANGUAGE sql AS $$
    SELECT s.appointmenttimeslotid, extract(dow FROM s.appointmentdate)::int, count(*)::int
    FROM ehajobviewscheduled s JOIN ehajobview j ON j.id = s.jobid
    WHERE s.appointmentdate >= $1::date AND s.appointmentdate < $1::date + 7 AND s.appointmenttimeslotid IS NOT NULL
      AND ($2 IS NULL OR j.clientcompanyid = $2) AND ($3 IS NULL OR j.vendorid = $3)
    GROUP BY 1, 2;
$$;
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


-- VEN-2: a client's in-hours window (ticks), the EasyLink company's (29) setting first
CREATE OR REPLACE FUNCTION prsel_clientcompanynormalhours(clientcompanyid int)
RETURNS TABLE ("InHoursStartTime" bigint, "InHoursFinishTime" bigint)
LANGUAGE sql STABLE AS $$
SELECT c.inhoursstarttime, c.inhoursfinishtime FROM clientcompanyinternalcompany c
WHERE c.clientcompanyid = $1 ORDER BY (c.companyid = 29) DESC, c.id LIMIT 1 $$;

-- ACC-1
CREATE OR REPLACE FUNCTION prsel_daldefenusercredentials(username citext, status boolean)
RETURNS TABLE ("Password" citext, "Salt" citext, "ID" int, "UserID" citext, "TermsAccepted" boolean, "ClientCompanyID" int)
LANGUAGE sql AS $$
SELECT u.password, u.salt, u.id, u.userid, u.termsaccepted, u.clientcompanyid
FROM users u WHERE u.userid = $1 AND u.status = $2;
$$;

-- ACC-1
CREATE OR REPLACE FUNCTION prupd_daldefenuserlastloggedin(userid int, lastloggedin datetime)
RETURNS void LANGUAGE sql AS $$
UPDATE users SET lastloggedin = $2 WHERE id = $1;
$$;

-- ACC-1
CREATE OR REPLACE FUNCTION prupd_daldefenuserpassword(userid int, password citext, salt citext)
RETURNS void LANGUAGE sql AS $$
UPDATE users SET password = $2, salt = $3 WHERE id = $1;
$$;


-- ACC-1
CREATE OR REPLACE FUNCTION prupd_daldefenusersterms(userid int)
RETURNS void LANGUAGE sql AS $$
UPDATE users SET termsaccepted = true WHERE id = $1;
$$;

-- ACC-1
CREATE OR REPLACE FUNCTION prupd_daldefenuserforgotpassword(userid int, forgotpasswordtoken citext, tokenexpiry datetime)
RETURNS void LANGUAGE sql AS $$
UPDATE users SET forgotpasswordtoken = $2, forgottokenexpiry = $3 WHERE id = $1;
$$;

-- ACC-1
CREATE OR REPLACE FUNCTION prsel_daldefenuserbyforgotpasswordtoken(forgotpasswordtoken citext)
RETURNS TABLE ("ID" int, "ForgotTokenExpiry" datetime)
LANGUAGE sql AS $$
SELECT u.id, u.forgottokenexpiry FROM users u WHERE u.forgotpasswordtoken = $1;
$$;

-- ACC-4
CREATE OR REPLACE FUNCTION prsel_menuehauserpermission(userid int, typeid int)
RETURNS TABLE ("ID" int, "Name" citext, "HeaderID" int, "GroupName" citext, "UserID" int)
LANGUAGE sql AS $$
SELECT d.id, d.name, h.id, h.name, p.userid
FROM menuehauserpermissiondetail d
JOIN menuehauserpermissionheader h ON h.id = d.headerid
LEFT JOIN ehauserpermission p ON p.permissiondetailid = d.id AND p.userid = $1
WHERE d.status AND h.status AND h.typeid = $2
ORDER BY h.name, d.name;
$$;

-- ACC-4
CREATE OR REPLACE FUNCTION prins_ehauserpermission(userid int, permissions json)
RETURNS void LANGUAGE sql AS $$
INSERT INTO ehauserpermission (userid, permissiondetailid)
SELECT $1, x.id FROM json_to_recordset($2) AS x(id int)
WHERE NOT EXISTS (SELECT 1 FROM ehauserpermission p WHERE p.userid = $1 AND p.permissiondetailid = x.id);
$$;

-- ACC-4
CREATE OR REPLACE FUNCTION prdel_ehauserpermission(userid int, permissions json)
RETURNS void LANGUAGE sql AS $$
DELETE FROM ehauserpermission p USING json_to_recordset($2) AS x(id int)
WHERE p.userid = $1 AND p.permissiondetailid = x.id;
$$;

-- ACC-4
CREATE OR REPLACE FUNCTION prins_ehauserpermissionhistory(userid int, changedby int, action int, permissions json)
RETURNS void LANGUAGE sql AS $$
INSERT INTO ehauserpermissionhistory (userid, permissiondetailid, action, changedbyid, changed)
SELECT $1, x.id, $3, $2, getdate() FROM json_to_recordset($4) AS x(id int);
$$;

-- ACC-4
CREATE OR REPLACE FUNCTION prsel_ehauserpermissionhistory(userid int, typeid int)
RETURNS TABLE ("ID" int, "AlteredBy" citext, "Permission" citext, "Action" citext, "Changed" datetime)
LANGUAGE sql AS $$
SELECT hi.id, (u.firstname || ' ' || u.lastname)::citext, d.name,
       (CASE hi.action WHEN 1 THEN 'Added' WHEN 2 THEN 'Removed' END)::citext, hi.changed
FROM ehauserpermissionhistory hi
JOIN menuehauserpermissiondetail d ON d.id = hi.permissiondetailid
JOIN menuehauserpermissionheader h ON h.id = d.headerid
LEFT JOIN users u ON u.id = hi.changedbyid
WHERE hi.userid = $1 AND h.typeid = $2
ORDER BY hi.changed DESC, hi.id DESC;
$$;

-- ACC-4
CREATE OR REPLACE FUNCTION prsel_ehauserpermission(userid int, headerid int DEFAULT NULL, typeid int DEFAULT NULL, permissiondetailid int DEFAULT NULL)
RETURNS TABLE ("ID" int)
LANGUAGE sql AS $$
SELECT p.permissiondetailid
FROM ehauserpermission p
JOIN menuehauserpermissiondetail d ON d.id = p.permissiondetailid
JOIN menuehauserpermissionheader h ON h.id = d.headerid
WHERE p.userid = $1 AND d.status AND h.status
  AND ($2 IS NULL OR h.id = $2) AND ($3 IS NULL OR h.typeid = $3) AND ($4 IS NULL OR d.id = $4);
$$;

-- ACC-4
CREATE OR REPLACE FUNCTION prsel_ehauserpermissionsbypermissionlist(userid int, permissions json)
RETURNS TABLE ("PermissionDetailID" int)
LANGUAGE sql AS $$
SELECT p.permissiondetailid FROM ehauserpermission p
WHERE p.userid = $1 AND p.permissiondetailid IN (SELECT x.id FROM json_to_recordset($2) AS x(id int));
$$;


-- ACC-4
CREATE OR REPLACE FUNCTION prsel_menuehamenubyuserid(userid int)
RETURNS TABLE ("HeaderID" int, "HeaderName" citext, "HeaderListOrder" int, "ItemID" int, "ItemListOrder" int, "Name" citext,
               "Link" citext, "MenuItemTypeID" int, "IsDefault" boolean, "OnlyShowOnPages" citext, "NeverShowInSubMenu" boolean, "Target" citext)
LANGUAGE sql AS $$
SELECT h.id, h.name, h.listorder, i.id, i.listorder, i.name, i.link, i.menuitemtypeid, i.isdefault, i.onlyshowonpages,
       i.nevershowinsubmenu, NULL::citext
FROM menuehamenuitem i
JOIN menuehamenuheader h ON h.id = i.headerid
WHERE i.status AND h.status
  AND (i.permissionid IS NULL OR EXISTS (SELECT 1 FROM ehauserpermission p WHERE p.userid = $1 AND p.permissiondetailid = i.permissionid))
ORDER BY h.listorder, h.id, i.listorder;
$$;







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

-- KPI-2 (per contractor, the last three whole months: Month1 last month .. Month3 three months ago)
CREATE OR REPLACE FUNCTION prsel_ehavendorbykpi(arrivalkpi int, completecode citext, completecodeparts citext, vendorid int DEFAULT NULL, clientcompanyid int DEFAULT NULL)
RETURNS TABLE ("VendorID" int, "VendorName" citext, "CountMonth1" int, "CountMonth2" int, "CountMonth3" int,
               "KPI1Month1" int, "KPI1Month2" int, "KPI1Month3" int, "KPI2Month1" int, "KPI2Month2" int, "KPI2Month3" int)
LANGUAGE sql STABLE AS $$
    WITH m AS (SELECT date_trunc('month', getdate())::date AS thismonth),
    d AS (SELECT x.*, (extract(year FROM age(m.thismonth, x.monthstart)) * 12 + extract(month FROM age(m.thismonth, x.monthstart)))::int AS ago
          FROM ehavendor_monthlyjobs($4, $1, $2, $3, $5) x, m)
    SELECT d.vendorid, v.name,
           coalesce(sum(d.jobcount) FILTER (WHERE ago = 1), 0)::int, coalesce(sum(d.jobcount) FILTER (WHERE ago = 2), 0)::int, coalesce(sum(d.jobcount) FILTER (WHERE ago = 3), 0)::int,
           coalesce(sum(d.ontime) FILTER (WHERE ago = 1), 0)::int, coalesce(sum(d.ontime) FILTER (WHERE ago = 2), 0)::int, coalesce(sum(d.ontime) FILTER (WHERE ago = 3), 0)::int,
           coalesce(sum(d.fullrepair) FILTER (WHERE ago = 1), 0)::int, coalesce(sum(d.fullrepair) FILTER (WHERE ago = 2), 0)::int, coalesce(sum(d.fullrepair) FILTER (WHERE ago = 3), 0)::int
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


-- CMP-2, ADM-7 (a lost reason, or all of them; @Status filters active ones)
CREATE OR REPLACE FUNCTION prsel_menuehalostreason(id int DEFAULT NULL, status boolean DEFAULT NULL)
RETURNS TABLE ("ID" int, "Name" citext, "Status" boolean, "ListOrder" int, "InsertedByID" int, "InsertedDate" datetime)
LANGUAGE sql STABLE AS $$
  SELECT r.id, r.name, r.status, r.listorder, r.insertedbyid, r.inserteddate FROM menuehalostreason r
  WHERE ($1 IS NULL OR r.id = $1) AND ($2 IS NULL OR r.status = $2) ORDER BY r.listorder, r.id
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

-- SUB-3
CREATE OR REPLACE FUNCTION prsel_menucountrystatecitysuburbbyid(id int)
RETURNS TABLE ("ID" int, "Name" citext, "PostCode" citext, "StateID" int, "ZoneID" int) LANGUAGE sql AS $$
    SELECT s.id, s.name, s.postcode, s.stateid, s.zoneid FROM menucountrystatecitysuburb s WHERE s.id = $1;
$$;

-- SUB-3
CREATE OR REPLACE FUNCTION prsel_menucountrystatecitysuburbbyname(name citext, postcode citext)
RETURNS TABLE ("ID" int, "StateID" int, "ZoneID" int) LANGUAGE sql AS $$
    SELECT s.id, s.stateid, s.zoneid FROM menucountrystatecitysuburb s
    WHERE s.name = $1 AND s.postcode = $2 ORDER BY s.id;
$$;

-- SUB-3
CREATE OR REPLACE FUNCTION prsel_menucountrystatecitysuburbbystateid(stateid int)
RETURNS TABLE ("ID" int, "name" citext) LANGUAGE sql AS $$
    SELECT s.id, s.name || ' ' || COALESCE(s.postcode, '') FROM menucountrystatecitysuburb s
    WHERE s.stateid = $1 ORDER BY s.name, s.postcode;
$$;

-- SUB-3
CREATE OR REPLACE FUNCTION prsel_menucountrystatecitysuburbbystateidds(stateid int)
RETURNS TABLE ("ID" int, "name" citext) LANGUAGE sql AS $$
    SELECT s.id, s.name FROM menucountrystatecitysuburb s WHERE s.stateid = $1 ORDER BY s.name;
$$;

-- SUB-3
CREATE OR REPLACE FUNCTION prsel_menuzone()
RETURNS TABLE ("ID" int, "Name" citext, "StateID" int) LANGUAGE sql AS $$
    SELECT z.id, z.name, z.stateid FROM menuzone z WHERE z.status ORDER BY z.name;
$$;

-- ADM-6
CREATE OR REPLACE FUNCTION prsel_companybyid(id int)
RETURNS TABLE ("ID" int, "Name" citext, "ACN" citext, "Phone" citext, "PhoneInternal" citext, "Fax" citext,
               "StreetNumber" citext, "StreetName" citext, "StreetType" citext, "Suburb" citext, "State" citext,
               "PostCode" citext, "LetterheadName" citext, "StormMode" boolean, "MMSUsername" citext,
               "MMSPassword" citext, "SMSUsername" citext, "SMSPassword" citext) LANGUAGE sql AS $$
    SELECT c.id, c.name, c.acn, c.phone, c.phoneinternal, c.fax, c.streetnumber, c.streetname, c.streettype, c.suburb,
           c.state, c.postcode, c.letterheadname, c.stormmode, c.mmsusername, c.mmspassword, c.smsusername, c.smspassword
    FROM company c WHERE c.id = $1;
$$;

-- ADM-6
CREATE OR REPLACE FUNCTION prsel_companylogobycompanyid(companyid int)
RETURNS TABLE ("Logo" bytea) LANGUAGE sql AS $$
    SELECT l.logo FROM companylogos l WHERE l.companyid = $1 ORDER BY l.id DESC LIMIT 1;
$$;

-- ADM-1
CREATE OR REPLACE FUNCTION prsel_menuehajobtypeall(companyid int, status boolean DEFAULT NULL, id int DEFAULT NULL, code citext DEFAULT NULL)
RETURNS TABLE ("ID" int, "Code" citext, "Description" citext, "Status" boolean, "ListOrder" int, "MaterialSpend" boolean,
               "JobTypeGroupID" int, "CompanyID" int) LANGUAGE sql AS $$
    SELECT t.id, t.code, t.description, COALESCE(t.status, 0) <> 0, t.listorder, COALESCE(t.materialspend, 0) <> 0,
           t.jobtypegroupid, t.companyid
    FROM menuehajobtype t
    WHERE t.companyid = $1 AND ($2 IS NULL OR (COALESCE(t.status, 0) <> 0) = $2) AND ($3 IS NULL OR t.id = $3)
      AND ($4 IS NULL OR t.code = $4)
    ORDER BY t.listorder, t.code;
$$;

-- ADM-1
CREATE OR REPLACE FUNCTION prsel_menuehajobtype(companyid int)
RETURNS TABLE ("ID" int, "Code" citext, "Description" citext, "ListOrder" int) LANGUAGE sql AS $$
    SELECT t.id, t.code, t.description, t.listorder FROM menuehajobtype t
    WHERE t.companyid = $1 AND COALESCE(t.status, 0) <> 0 ORDER BY t.listorder, t.code;
$$;

-- ADM-1
CREATE OR REPLACE FUNCTION prins_menuehajobtype(code citext, description citext, status boolean, listorder int, insertedby int,
                                                materialspend boolean, groupid int, companyid int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO menuehajobtype (code, description, status, listorder, insertedbyid, inserteddate, materialspend, jobtypegroupid, companyid)
    VALUES ($1, $2, $3::int, $4, $5, getdate(), $6::int, $7, $8);
$$;

-- ADM-1
CREATE OR REPLACE FUNCTION prupd_menuehajobtype(id int, description citext, status boolean, listorder int, materialspend boolean, groupid int)
RETURNS void LANGUAGE sql AS $$
    UPDATE menuehajobtype SET description = $2, status = $3::int, listorder = $4, materialspend = $5::int, jobtypegroupid = $6
    WHERE menuehajobtype.id = $1;
$$;


-- ADM-1
CREATE OR REPLACE FUNCTION prsel_ehajobtypebyclient(companyid int, clientcompanyid int)
RETURNS TABLE ("ID" int, "Name" citext) LANGUAGE sql AS $$
    SELECT t.id, t.code FROM clientcompanyjobtype cj JOIN menuehajobtype t ON t.id = cj.jobtypeid
    WHERE cj.companyid = $1 AND cj.clientcompanyid = $2 AND COALESCE(t.status, 0) <> 0 ORDER BY t.listorder, t.code;
$$;

-- ADM-1
CREATE OR REPLACE FUNCTION prsel_menujobtypegroup(companyid int, status boolean DEFAULT NULL, id int DEFAULT NULL)
RETURNS TABLE ("ID" int, "Code" citext, "ExternalName" citext, "ListOrder" int, "Status" boolean, "HideInFilter" boolean)
LANGUAGE sql AS $$
    SELECT g.id, g.code, g.externalname, g.listorder, g.status, COALESCE(g.hideinfilter, false) FROM menujobtypegroup g
    WHERE g.companyid = $1 AND ($2 IS NULL OR g.status = $2) AND ($3 IS NULL OR g.id = $3)
    ORDER BY g.listorder, g.code;
$$;

-- ADM-1
CREATE OR REPLACE FUNCTION prsel_menujobtypegroupbyclient(clientcompanyid int, companyid int)
RETURNS TABLE ("ID" int, "Name" citext, "HideInFilter" boolean) LANGUAGE sql AS $$
    SELECT g.id, g.code, COALESCE(g.hideinfilter, false) FROM menujobtypegroup g
    WHERE g.companyid = $2 AND g.status AND EXISTS (SELECT 1 FROM clientcompanyjobtype cj JOIN menuehajobtype t ON t.id = cj.jobtypeid
                                                   WHERE cj.clientcompanyid = $1 AND t.jobtypegroupid = g.id)
    ORDER BY g.listorder, g.code;
$$;

-- ADM-1
CREATE OR REPLACE FUNCTION prsel_menujobtypegroupbycode(code citext, companyid int)
RETURNS TABLE ("ID" int) LANGUAGE sql AS $$
    SELECT g.id FROM menujobtypegroup g WHERE g.code = $1 AND g.companyid = $2 ORDER BY g.id LIMIT 1;
$$;


-- ADM-4
CREATE OR REPLACE FUNCTION prsel_ehazoneeta(companyid int, stateid int DEFAULT NULL)
RETURNS TABLE ("ID" int, "ZoneID" int, "Zone" citext, "State" citext, "JobTypeGroupID" int, "Code" citext, "ETA" int)
LANGUAGE sql AS $$
    SELECT e.id, z.id, z.name, st.name, e.jobtypegroupid, e.code, e.eta
    FROM menuzone z
    LEFT JOIN menucountrystate st ON st.id = z.stateid
    LEFT JOIN (SELECT ze.id, ze.zoneid, ze.jobtypegroupid, g.code, g.listorder, ze.eta FROM ehazoneeta ze
               JOIN menujobtypegroup g ON g.id = ze.jobtypegroupid WHERE g.companyid = $1) e ON e.zoneid = z.id
    WHERE z.status AND ($2 IS NULL OR z.stateid = $2)
    ORDER BY st.name, z.name, e.listorder, e.code;
$$;

-- ADM-4
CREATE OR REPLACE FUNCTION prsel_menuzonebystateid(stateid int DEFAULT NULL)
RETURNS TABLE ("ZoneID" int, "Zone" citext, "State" citext) LANGUAGE sql AS $$
    SELECT z.id, z.name, st.name FROM menuzone z LEFT JOIN menucountrystate st ON st.id = z.stateid
    WHERE z.status AND ($1 IS NULL OR z.stateid = $1) ORDER BY st.name, z.name;
$$;

-- ADM-4
CREATE OR REPLACE FUNCTION prsel_ehazoneetabyzonegroup(groupid int, zoneid int)
RETURNS TABLE ("ETA" int) LANGUAGE sql AS $$
    SELECT (SELECT e.eta FROM ehazoneeta e WHERE e.jobtypegroupid = $1 AND e.zoneid = $2 ORDER BY e.id LIMIT 1);
$$;

-- ADM-4
CREATE OR REPLACE FUNCTION prsel_ehazoneetacountbyzonegroup(groupid int, zoneid int)
RETURNS TABLE ("Count" int) LANGUAGE sql AS $$
    SELECT count(*)::int FROM ehazoneeta e WHERE e.jobtypegroupid = $1 AND e.zoneid = $2;
$$;

-- ADM-4
CREATE OR REPLACE FUNCTION prins_ehazonegroupeta(groupid int, zoneid int, eta int, userid int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO ehazoneeta (zoneid, jobtypegroupid, eta, insertedbyid, inserteddate) VALUES ($2, $1, $3, $4, getdate());
$$;

-- ADM-4
CREATE OR REPLACE FUNCTION prupd_ehazonegroupeta(groupid int, zoneid int, eta int, userid int)
RETURNS void LANGUAGE sql AS $$
    UPDATE ehazoneeta SET eta = $3, updatedbyid = $4, updateddate = getdate()
    WHERE jobtypegroupid = $1 AND ehazoneeta.zoneid = $2;
$$;

-- ADM-4
CREATE OR REPLACE FUNCTION prupd_ehazonegroupetaall(eta int, userid int, companyid int, stateid int DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    UPDATE ehazoneeta e SET eta = $1, updatedbyid = $2, updateddate = getdate()
    FROM menujobtypegroup g, menuzone z
    WHERE g.id = e.jobtypegroupid AND g.companyid = $3 AND z.id = e.zoneid AND ($4 IS NULL OR z.stateid = $4);
$$;

-- ADM-4
CREATE OR REPLACE FUNCTION prins_ehazonegroupetabygroup(eta int, groupid int, userid int, zones json)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO ehazoneeta (zoneid, jobtypegroupid, eta, insertedbyid, inserteddate)
    SELECT z.id, $2, $1, $3, getdate() FROM json_to_recordset($4) AS z(id int)
    WHERE z.id > 0 AND NOT EXISTS (SELECT 1 FROM ehazoneeta e WHERE e.zoneid = z.id AND e.jobtypegroupid = $2);
$$;

-- ADM-7
CREATE OR REPLACE FUNCTION prsel_defaultslookupitem(item citext)
RETURNS TABLE ("RecordID" int, "Item" citext, "Number" numeric, "Text" citext, "Dates" datetime, "Text2" citext) LANGUAGE sql AS $$
    SELECT d.recordid, d.item, d.number, d.text, d.dates, d.text2 FROM defaults d WHERE d.item = $1 ORDER BY d.recordid LIMIT 1;
$$;

-- ADM-7
CREATE OR REPLACE FUNCTION prupd_defaultsnumberbyitem(item citext, number numeric)
RETURNS void LANGUAGE sql AS $$
    UPDATE defaults SET number = $2 WHERE defaults.item = $1;
$$;

-- ADM-7
CREATE OR REPLACE FUNCTION prsel_defaultbyid(rowid int)
RETURNS TABLE ("Text" citext) LANGUAGE sql AS $$
    SELECT d.text FROM defaults d WHERE d.recordid = $1;
$$;

-- ADM-3 (MenuEHARecommendation is the table MenuDALDEFENRecommendation)
CREATE OR REPLACE FUNCTION prsel_menueharecommendationall(companyid int, id int DEFAULT NULL)
RETURNS TABLE ("ID" int, "Description" citext, "Status" boolean, "ListOrder" int, "IsRequired" boolean, "ClientCompanyID" int,
               "ClientName" citext, "JobTypeID" int, "JobType" citext, "JC_Code" citext) LANGUAGE sql AS $$
    SELECT r.id, r.description, r.status, r.listorder, r.isrequired, r.clientcompanyid, cc.name, r.jobtypeid, t.code, r.jc_code
    FROM menudaldefenrecommendation r
    LEFT JOIN clientcompany cc ON cc.id = r.clientcompanyid
    LEFT JOIN menuehajobtype t ON t.id = r.jobtypeid
    WHERE r.companyid = $1 AND ($2 IS NULL OR r.id = $2)
    ORDER BY r.listorder, r.description;
$$;

-- ADM-3
CREATE OR REPLACE FUNCTION prsel_menueharecommendation(companyid int)
RETURNS TABLE ("ID" int, "Description" citext, "ListOrder" int) LANGUAGE sql AS $$
    SELECT r.id, r.description, r.listorder FROM menudaldefenrecommendation r
    WHERE r.companyid = $1 AND r.status ORDER BY r.listorder, r.description;
$$;

-- ADM-3
CREATE OR REPLACE FUNCTION prins_menueharecommendation(description citext, status boolean, listorder int, insertedbyid int,
                                                       isrequired boolean, companyid int, jc_code citext DEFAULT NULL,
                                                       clientcompanyid int DEFAULT NULL, jobtypeid int DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO menudaldefenrecommendation (description, status, listorder, insertedbyid, inserteddate, isrequired, jc_code,
                                            clientcompanyid, jobtypeid, companyid)
    VALUES ($1, $2, $3, $4, getdate(), $5, NULLIF($7, ''), NULLIF($8, 0), NULLIF($9, 0), $6);
$$;

-- ADM-3
CREATE OR REPLACE FUNCTION prupd_menueharecommendation(id int, description citext, status boolean, listorder int, isrequired boolean,
                                                       jc_code citext DEFAULT NULL, clientcompanyid int DEFAULT NULL, jobtypeid int DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    UPDATE menudaldefenrecommendation SET description = $2, status = $3, listorder = $4, isrequired = $5, jc_code = NULLIF($6, ''),
           clientcompanyid = NULLIF($7, 0), jobtypeid = NULLIF($8, 0)
    WHERE menudaldefenrecommendation.id = $1;
$$;


-- ADM-7
CREATE OR REPLACE FUNCTION prsel_publicholidaybydaterange(fromdate datetime, todate datetime, stateid int)
RETURNS TABLE ("ID" int, "HolidayDate" datetime, "Name" citext, "StateID" int) LANGUAGE sql AS $$
    SELECT p.id, p.holidaydate, p.name, p.stateid FROM publicholiday p
    WHERE p.holidaydate >= $1 AND p.holidaydate <= $2 AND (p.stateid = $3 OR p.stateid IS NULL)
    ORDER BY p.holidaydate;
$$;




-- ADM-5
CREATE OR REPLACE FUNCTION prins_ehascriptworkflow(startnodeid int, jobevent int, title citext, status boolean, insertedby int,
                                                   requiresjob boolean, clientid int, jobtype int DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO ehascriptworkflow (startnodeid, jobtypeid, jobevent, title, status, insertedbyid, inserteddate, requiresjob,
                                   clientcompanyid, canceljoboncancelscript)
    VALUES ($1, $8, $2, $3, $4, $5, getdate(), $6, NULLIF($7, 0), false);
$$;

-- ADM-5
CREATE OR REPLACE FUNCTION prupd_ehascriptworkflowstartnode(id int, startnodeid int)
RETURNS void LANGUAGE sql AS $$
    UPDATE ehascriptworkflow SET startnodeid = $2 WHERE ehascriptworkflow.id = $1;
$$;

-- ADM-5
CREATE OR REPLACE FUNCTION prsel_ehaworkflownodebyid(nodeid int)
RETURNS TABLE ("ID" int, "LeftID" int, "RightID" int, "OtherID" int, "NodeTitle" citext, "Text" citext, "IsDecision" boolean,
               "DecisionLeftText" citext, "DecisionRightText" citext, "DecisionOtherText" citext, "IsQuestion" boolean,
               "Question" citext, "IsFormatVariable" boolean, "FormatVariable" int, "IsDescription" boolean,
               "CompleteActionID" int, "CompleteActionParam" citext, "NodeDataID" int) LANGUAGE sql AS $$
    SELECT n.id, n.leftid, n.rightid, n.otherid, d.title, d.text, d.isdecision, d.lefttext, d.righttext, d.othertext, d.isquestion,
           d.question, d.isformatvariable, d.formatvariable, d.isdescription, d.completeactionid, d.completeactionparam, n.nodedataid
    FROM ehaworkflownode n JOIN ehaworkflownodedata d ON d.id = n.nodedataid WHERE n.id = $1;
$$;

-- ADM-5
CREATE OR REPLACE FUNCTION prins_ehaworkflownodedata(isdecision boolean, isdescription boolean, isquestion boolean,
        isformatvariable boolean, text citext, title citext, status boolean, insertedby int, lefttext citext DEFAULT NULL,
        righttext citext DEFAULT NULL, othertext citext DEFAULT NULL, formatvariable int DEFAULT NULL, question citext DEFAULT NULL,
        completeactionid int DEFAULT NULL, completeactionparam citext DEFAULT NULL)
RETURNS TABLE ("NewDataID" int) LANGUAGE sql AS $$
    INSERT INTO ehaworkflownodedata (isdecision, isdescription, isquestion, isformatvariable, text, title, status, insertedbyid,
                                     inserteddate, lefttext, righttext, othertext, formatvariable, question, completeactionid,
                                     completeactionparam)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, getdate(), $9, $10, $11, $12, $13, $14, $15) RETURNING id;
$$;

-- ADM-5
CREATE OR REPLACE FUNCTION prupd_ehaworkflownodedata(id int, isdecision boolean, isdescription boolean, isquestion boolean,
        isformatvariable boolean, text citext, title citext, lefttext citext DEFAULT NULL, righttext citext DEFAULT NULL,
        othertext citext DEFAULT NULL, formatvariable int DEFAULT NULL, question citext DEFAULT NULL,
        completeactionid int DEFAULT NULL, completeactionparam citext DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    UPDATE ehaworkflownodedata SET isdecision = $2, isdescription = $3, isquestion = $4, isformatvariable = $5, text = $6,
           title = $7, lefttext = $8, righttext = $9, othertext = $10, formatvariable = $11, question = $12,
           completeactionid = $13, completeactionparam = $14
    WHERE ehaworkflownodedata.id = $1;
$$;

-- ADM-5
CREATE OR REPLACE FUNCTION prins_ehaworkflownode(nodedataid int, insertedby int, status boolean, leftid int DEFAULT NULL,
                                                 rightid int DEFAULT NULL, otherid int DEFAULT NULL)
RETURNS TABLE ("NewNodeID" int) LANGUAGE sql AS $$
    INSERT INTO ehaworkflownode (nodedataid, leftid, rightid, otherid, status, insertedbyid, inserteddate)
    VALUES ($1, $4, $5, $6, $3, $2, getdate()) RETURNING id;
$$;

-- ADM-5
CREATE OR REPLACE FUNCTION prupd_ehaworkflownode(id int, leftid int DEFAULT NULL, rightid int DEFAULT NULL, otherid int DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    UPDATE ehaworkflownode SET leftid = $2, rightid = $3, otherid = $4 WHERE ehaworkflownode.id = $1;
$$;

-- ADM-5 (the node itself and every node below it)
CREATE OR REPLACE FUNCTION prsel_ehaworkflownodedescendantsbyid(id int)
RETURNS TABLE ("ID" int, "NodeDataID" int) LANGUAGE sql AS $$
    WITH RECURSIVE tree AS (
        SELECT n.id, n.nodedataid, n.leftid, n.rightid, n.otherid FROM ehaworkflownode n WHERE n.id = $1
        UNION
        SELECT c.id, c.nodedataid, c.leftid, c.rightid, c.otherid FROM tree t
        JOIN ehaworkflownode c ON c.id IN (t.leftid, t.rightid, t.otherid))
    SELECT tree.id, tree.nodedataid FROM tree;
$$;

-- ADM-5 (how many parents the node has outside the nodes to be deleted)
CREATE OR REPLACE FUNCTION prsel_ehaworkflownodeparentbyid(orphanlist json, id int)
RETURNS TABLE ("Count" int) LANGUAGE sql AS $$
    SELECT count(*)::int FROM ehaworkflownode p
    WHERE $2 IN (p.leftid, p.rightid, p.otherid)
      AND p.id NOT IN (SELECT o.id FROM json_to_recordset($1) AS o(id int, foreignid int));
$$;

-- ADM-5 (the nodes, their data and response items; links to them are cleared)
CREATE OR REPLACE FUNCTION prdel_ehaworkflownode(nodelist json)
RETURNS void LANGUAGE sql AS $$
    UPDATE ehaworkflownode SET leftid = NULLIF(leftid, l.id), rightid = NULLIF(rightid, l.id), otherid = NULLIF(otherid, l.id)
    FROM json_to_recordset($1) AS l(id int, foreignid int)
    WHERE l.id IN (ehaworkflownode.leftid, ehaworkflownode.rightid, ehaworkflownode.otherid);
    DELETE FROM ehaworkflownode WHERE id IN (SELECT l.id FROM json_to_recordset($1) AS l(id int, foreignid int));
    DELETE FROM ehaworkflownodedataresponseitem WHERE nodedataid IN (SELECT l.foreignid FROM json_to_recordset($1) AS l(id int, foreignid int));
    DELETE FROM ehaworkflownodedata WHERE id IN (SELECT l.foreignid FROM json_to_recordset($1) AS l(id int, foreignid int));
$$;

-- ADM-5 (a row when the child is linked from the parent)
CREATE OR REPLACE FUNCTION prsel_ehaworkflownodebyparentid(parentid int, childid int)
RETURNS TABLE ("ID" int) LANGUAGE sql AS $$
    SELECT n.id FROM ehaworkflownode n WHERE n.id = $1 AND $2 IN (n.leftid, n.rightid, n.otherid);
$$;

-- ADM-5 (the steps of the script below the root, but the current one)
CREATE OR REPLACE FUNCTION prsel_ehaworkflownodelistbyrootnode(rootnodeid int, currentnodeid int)
RETURNS TABLE ("ID" int, "Title" citext) LANGUAGE sql AS $$
    SELECT n.id, d.title FROM prsel_ehaworkflownodedescendantsbyid($1) t
    JOIN ehaworkflownode n ON n.id = t."ID" JOIN ehaworkflownodedata d ON d.id = n.nodedataid
    WHERE n.id <> $2 ORDER BY n.id;
$$;

-- ADM-5
CREATE OR REPLACE FUNCTION prsel_ehaworkflowcompletionoptionsbynodes(completeaction int, nodelist json)
RETURNS TABLE ("CompleteActionParam" citext) LANGUAGE sql AS $$
    SELECT d.completeactionparam FROM ehaworkflownode n JOIN ehaworkflownodedata d ON d.id = n.nodedataid
    WHERE d.completeactionid = $1 AND n.id IN (SELECT l.id FROM json_to_recordset($2) AS l(id int));
$$;

-- ADM-5
CREATE OR REPLACE FUNCTION prsel_ehaworkflownoderesponseitemsbyid(nodeid int)
RETURNS TABLE ("ID" int, "NodeDataID" int, "Description" citext, "EnableTextEntry" boolean, "ListOrder" int, "Status" boolean,
               "InsertedByID" int) LANGUAGE sql AS $$
    SELECT r.id, r.nodedataid, r.description, r.enabletextentry, r.listorder, r.status, r.insertedbyid
    FROM ehaworkflownode n JOIN ehaworkflownodedataresponseitem r ON r.nodedataid = n.nodedataid
    WHERE n.id = $1 ORDER BY r.listorder, r.id;
$$;

-- ADM-5
CREATE OR REPLACE FUNCTION prins_ehaworkflownodedataresponseitem(nodedataid int, description citext, enabletextentry boolean,
                                                                 listorder int, status boolean, insertedbyid int)
RETURNS TABLE ("ID" int) LANGUAGE sql AS $$
    INSERT INTO ehaworkflownodedataresponseitem (nodedataid, description, enabletextentry, listorder, status, insertedbyid, inserteddate)
    VALUES ($1, $2, $3, $4, $5, $6, getdate()) RETURNING id;
$$;

-- ADM-5
CREATE OR REPLACE FUNCTION prupd_ehaworkflownodedataresponseitem(id int, description citext, enabletextentry boolean, listorder int,
                                                                 status boolean)
RETURNS void LANGUAGE sql AS $$
    UPDATE ehaworkflownodedataresponseitem SET description = $2, enabletextentry = $3, listorder = $4, status = $5
    WHERE ehaworkflownodedataresponseitem.id = $1;
$$;

-- ADM-5
CREATE OR REPLACE FUNCTION prdel_ehaworkflownodedataresponseitem(id int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM ehaworkflownodedataresponseitem WHERE ehaworkflownodedataresponseitem.id = $1;
$$;

-- ADM-5 (actions that need no job, or all of them)
CREATE OR REPLACE FUNCTION prsel_menuehaworkflowcompleteaction(status boolean DEFAULT NULL, requiresjob boolean DEFAULT NULL)
RETURNS TABLE ("ID" int, "Name" citext) LANGUAGE sql AS $$
    SELECT a.id, a.name FROM menuehaworkflowcompleteaction a
    WHERE ($1 IS NULL OR a.status = $1) AND ($2 IS NULL OR a.requiresjob = $2) ORDER BY a.listorder;
$$;

-- ADM-5 (each step below the node with its depth, the node itself at level 1)
CREATE OR REPLACE FUNCTION prsel_ehaworkflownodetreelevel(id int)
RETURNS TABLE ("ID" int, "TreeLevel" int) LANGUAGE sql AS $$
    WITH RECURSIVE tree AS (
        SELECT n.id, n.leftid, n.rightid, n.otherid, 1 AS lvl, ARRAY[n.id] AS path FROM ehaworkflownode n WHERE n.id = $1
        UNION ALL
        SELECT c.id, c.leftid, c.rightid, c.otherid, t.lvl + 1, t.path || c.id FROM tree t
        JOIN ehaworkflownode c ON c.id IN (t.leftid, t.rightid, t.otherid) WHERE NOT c.id = ANY (t.path))
    SELECT tree.id, min(tree.lvl)::int FROM tree GROUP BY tree.id ORDER BY 2, 1;
$$;




-- ADM-6 (ClientJobType: a row when the client operates the job type)
CREATE OR REPLACE FUNCTION prsel_clientcompanyjobtype(clientcompanyid int, companyid int, jobtypeid int)
RETURNS TABLE ("ID" int, "JobTypeID" int) LANGUAGE sql AS $$
    SELECT cj.id, cj.jobtypeid FROM clientcompanyjobtype cj
    WHERE cj.clientcompanyid = $1 AND cj.companyid = $2 AND cj.jobtypeid = $3;
$$;

-- ADM-6 (ClientJobType: the client's job type in a job-type group)
CREATE OR REPLACE FUNCTION prsel_clientcompanyjobtypebyjobtypegroup(clientcompanyid int, companyid int, jobtypegroupid int)
RETURNS TABLE ("JobTypeID" int) LANGUAGE sql AS $$
    SELECT cj.jobtypeid FROM clientcompanyjobtype cj JOIN menuehajobtype t ON t.id = cj.jobtypeid
    WHERE cj.clientcompanyid = $1 AND cj.companyid = $2 AND t.jobtypegroupid = $3
    ORDER BY t.listorder, t.id LIMIT 1;
$$;

-- QUO-2
-- the parts markup rate a client is charged on variations: the variation markup default of the client's internal company (MarkupService.GetByClient)
CREATE OR REPLACE FUNCTION prsel_clientcompanymarkuprate(clientcompanyid int DEFAULT NULL)
RETURNS TABLE ("MarkupRate" numeric) LANGUAGE sql AS $$
    SELECT c.variationmarkupdefault FROM clientcompanyinternalcompany ci JOIN company c ON c.id = ci.companyid
    WHERE ci.clientcompanyid = $1 ORDER BY ci.id LIMIT 1;
$$;

-- KPI-1
-- a KPI of the menu with the export its drill-down gives (KPI.Load, KPIExport.GetKPIExportType)
CREATE OR REPLACE FUNCTION prsel_menuehakpibyid(id int DEFAULT NULL)
RETURNS TABLE ("ID" int, "Name" citext, "IsPercentage" boolean, "WorkTypeID" int, "ExportTypeID" int, "Status" boolean, "ListOrder" int)
LANGUAGE sql STABLE AS $$
    SELECT k.id, k.name, k.ispercentage, k.worktypeid, k.exporttypeid, k.status, k.listorder FROM menuehakpi k WHERE k.id = $1;
$$;

-- JOB-9
-- the steps of a scheduled works job in workflow order, each with when the job last reached it (none when it did not)
CREATE OR REPLACE FUNCTION prsel_ehajobviewstatusbyscheduled(jobid int DEFAULT NULL)
RETURNS TABLE ("ID" int, "Description" citext, "StatusChange" datetime) LANGUAGE sql STABLE AS $$
    SELECT s.id, s.description, (SELECT max(h.inserteddate) FROM ehajobviewstatus h WHERE h.jobid = $1 AND h.statusid = s.id)::datetime
    FROM unnest(ARRAY[15, 17, 18, 19, 16, 2, 4]) WITH ORDINALITY AS w(statusid, step)
    JOIN menuehajobviewstatus s ON s.id = w.statusid ORDER BY w.step;
$$;

-- JOB-9, QUO-1
-- the quote inclusions (standard notes) on offer, and whether the job includes each (ScheduledJobInclusions)
CREATE OR REPLACE FUNCTION prsel_ehajobviewscheduledinclusionbyjobid(jobid int DEFAULT NULL)
RETURNS TABLE ("ID" int, "ItemDescription" citext, "Selected" boolean) LANGUAGE sql STABLE AS $$
    SELECT q.id, q.itemdescription, s.id IS NOT NULL FROM ehaquoteinclusion q
    LEFT JOIN ehajobviewscheduledinclusion s ON s.inclusionid = q.id AND s.jobid = $1
    WHERE q.status OR s.id IS NOT NULL ORDER BY q.listorder, q.id;
$$;

-- JOB-9, QUO-1 (@InclusionIDList: key list)
CREATE OR REPLACE FUNCTION prins_ehajobviewscheduledinclusion(jobid int DEFAULT NULL, insertedbyid int DEFAULT NULL, inclusionidlist json DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO ehajobviewscheduledinclusion (jobid, inclusionid, insertedbyid, inserteddate)
    SELECT $1, l.id, $2, getdate() FROM json_to_recordset($3) AS l(id int);
$$;

-- JOB-9, QUO-1
CREATE OR REPLACE FUNCTION prdel_ehajobviewscheduledinclusion(jobid int DEFAULT NULL, inclusionidlist json DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM ehajobviewscheduledinclusion
    WHERE ehajobviewscheduledinclusion.jobid = $1 AND inclusionid IN (SELECT l.id FROM json_to_recordset($2) AS l(id int));
$$;

-- QUO-1 (the inclusions of a key list, QuoteInclusion.GetQuoteInclusions)
CREATE OR REPLACE FUNCTION prsel_ehaquoteinclusionbyidlist(idlist json DEFAULT NULL)
RETURNS TABLE ("ID" int, "ItemDescription" citext) LANGUAGE sql STABLE AS $$
    SELECT q.id, q.itemdescription FROM ehaquoteinclusion q WHERE q.id IN (SELECT l.id FROM json_to_recordset($1) AS l(id int)) ORDER BY q.listorder, q.id;
$$;

-- JOB-9, QUO-1
-- the set-price products on offer, and whether and how many of each the job includes (ScheduledJobSetPriceList)
CREATE OR REPLACE FUNCTION prsel_ehajobviewscheduledsetpricebyjobid(jobid int DEFAULT NULL)
RETURNS TABLE ("ID" int, "ItemDescription" citext, "Price" numeric, "Cost" numeric, "Selected" boolean, "Quantity" int)
LANGUAGE sql STABLE AS $$
    SELECT p.id, p.itemdescription, p.price, p.cost, s.id IS NOT NULL, s.quantity FROM ehasetpriceproduct p
    LEFT JOIN ehajobviewscheduledsetprice s ON s.setpriceid = p.id AND s.jobid = $1
    WHERE p.status OR s.id IS NOT NULL ORDER BY p.listorder, p.id;
$$;

-- JOB-9, QUO-1 (@SetPriceIDList: foreign key list of product ID and quantity)
CREATE OR REPLACE FUNCTION prins_ehajobviewscheduledsetprice(jobid int DEFAULT NULL, insertedbyid int DEFAULT NULL, setpriceidlist json DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO ehajobviewscheduledsetprice (jobid, setpriceid, quantity, insertedbyid, inserteddate)
    SELECT $1, l.id, l.foreignid, $2, getdate() FROM json_to_recordset($3) AS l(id int, foreignid int);
$$;

-- JOB-9, QUO-1 (@SetPriceIDQtyList: foreign key list of product ID and new quantity)
CREATE OR REPLACE FUNCTION prupd_ehajobviewscheduledsetprice(jobid int DEFAULT NULL, setpriceidqtylist json DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    UPDATE ehajobviewscheduledsetprice SET quantity = l.foreignid FROM json_to_recordset($2) AS l(id int, foreignid int)
    WHERE ehajobviewscheduledsetprice.jobid = $1 AND ehajobviewscheduledsetprice.setpriceid = l.id;
$$;

-- JOB-9, QUO-1 (@SetPriceIDList: key list)
CREATE OR REPLACE FUNCTION prdel_ehajobviewscheduledsetprice(jobid int DEFAULT NULL, setpriceidlist json DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM ehajobviewscheduledsetprice
    WHERE ehajobviewscheduledsetprice.jobid = $1 AND setpriceid IN (SELECT l.id FROM json_to_recordset($2) AS l(id int));
$$;

-- QUO-1 (the products of a foreign key list, SetPriceProduct.GetSetPriceProducts)
CREATE OR REPLACE FUNCTION prsel_ehasetpriceproductbyidlist(idlist json DEFAULT NULL)
RETURNS TABLE ("ID" int, "ItemDescription" citext, "Price" numeric, "Cost" numeric) LANGUAGE sql STABLE AS $$
    SELECT p.id, p.itemdescription, p.price, p.cost FROM ehasetpriceproduct p
    WHERE p.id IN (SELECT l.id FROM json_to_recordset($1) AS l(id int, foreignid int)) ORDER BY p.listorder, p.id;
$$;

-- ACC-4
-- the client companies a contractor works for: those it has prices with (VendorClientPrice, EasyBuild core database,
-- read through dblink from the CRM database the caller connects to)
CREATE OR REPLACE FUNCTION prsel_contractorclientmapping(vendorid int DEFAULT NULL, company citext DEFAULT NULL)
RETURNS TABLE ("ClientCompanyID" int) LANGUAGE sql STABLE AS $$
    SELECT DISTINCT p.clientid FROM public.dblink(easylinkdb(),
        format('SELECT clientid FROM dbo.vendorclientprice WHERE vendorid = %L', $1)) AS p(clientid int)
    ORDER BY 1;
$$;

-- CMP-4
-- the manager on call (AdminUser.GetManagerOnCall)
CREATE OR REPLACE FUNCTION prsel_daldefenusermanageroncall()
RETURNS TABLE ("ID" int, "FirstName" citext, "LastName" citext, "Mobile" citext, "Email" citext) LANGUAGE sql STABLE AS $$
    SELECT u.id, u.firstname, u.lastname, u.mobile, u.email FROM users u WHERE u.managementoncall = 1 ORDER BY u.id LIMIT 1;
$$;

-- CMP-4
CREATE OR REPLACE FUNCTION prsel_menuehapaymenttype(id int DEFAULT NULL)
RETURNS TABLE ("ID" int, "Name" citext, "Status" boolean, "ListOrder" int, "UsesPaymentGateway" boolean, "Hidden" boolean)
LANGUAGE sql STABLE AS $$
    SELECT p.id, p.name, p.status, p.listorder, p.usespaymentgateway, p.hidden FROM menuehapaymenttype p WHERE p.id = $1;
$$;

-- CMP-5
-- the jobs of an invoice for export (JobInvoice.GetInvoiceJobExportSelect), of the caller's vendor or client when given
CREATE OR REPLACE FUNCTION prsel_ehainvoicejobexport(invoiceid int DEFAULT NULL, vendorid int DEFAULT NULL, clientcompanyid int DEFAULT NULL)
RETURNS TABLE ("Incident Date" datetime, "Job Number" citext, "EasyBuild Project ID" citext, "Job Type" citext, "Completion Code" citext,
    "Invoice Number" citext, "Calculated Cost ex GST" double precision, "Calculated Cost inc GST" double precision, "Docs Attached" citext)
LANGUAGE sql STABLE AS $$
    SELECT j.jrcvd_datetime, j.job_no, jd.projectid, j.jobtype, j.jc_code, i.invoicenumber, j.jobamount,
           j.jobamount * (1 + COALESCE(j.gstrate, 0)), CASE WHEN j.documentationattached THEN 'Yes' ELSE 'No' END::citext
    FROM ehajobview j JOIN ehajobviewinvoice i ON i.id = j.invoiceid LEFT JOIN jobdetails jd ON jd.id = j.easybuildid
    WHERE j.invoiceid = $1 AND ($2 IS NULL OR j.vendorid = $2) AND ($3 IS NULL OR j.clientcompanyid = $3)
    ORDER BY j.jrcvd_datetime, j.id;
$$;

-- ADM-7
-- a scope type of scheduled works, or all of them (@Status filters active ones)
CREATE OR REPLACE FUNCTION prsel_menuehascopetype(id int DEFAULT NULL, status boolean DEFAULT NULL)
RETURNS TABLE ("ID" int, "Name" citext, "Status" boolean, "ListOrder" int, "PriceTypeID" int) LANGUAGE sql STABLE AS $$
    SELECT t.id, t.name, t.status, t.listorder, t.pricetypeid FROM menuehascopetype t
    WHERE ($1 IS NULL OR t.id = $1) AND ($2 IS NULL OR t.status = $2) ORDER BY t.listorder, t.id;
$$;
