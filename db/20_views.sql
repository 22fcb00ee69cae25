-- Views read through the EF models (entity sets vw_*), written from what their callers read. The other vw_* entity
-- sets of the models, whose definitions cannot be told from the code, are plain tables in 10_schema.sql.
SET search_path = dbo, public;

-- active client companies for filters and names (ScriptDS, CompletionCodeDS, InvoiceRuleDS; EHAProductMessageConfig)
CREATE VIEW vw_ehaclientcompany AS
SELECT cc.id, cc.name, cc.status
FROM clientcompany cc;

-- feedback with the client of its job, filtered by client, vendor, category, type and severity (vw_ActiveFeedbackRepository)
CREATE VIEW vw_ehaactivefeedback AS
SELECT f.id, j.clientcompanyid, f.vendorid, f.categoryid, f.typeid, f.severityid
FROM ehajobfeedback f
JOIN ehajobview j ON j.id = f.jobid
JOIN menuehajobfeedbackstatus s ON s.id = f.statusid
WHERE s.status;

-- the job type groups each client company operates (vw_ClientCompanyJobTypeGroupRepository)
CREATE VIEW vw_daldefenclientcompanyjobtypegroup AS
SELECT DISTINCT cj.clientcompanyid, g.id AS jobtypegroupid, cc.name AS clientname, g.listorder AS jobtypegrouporder,
       g.externalname AS jobtypegroupname
FROM clientcompanyjobtype cj
JOIN clientcompany cc ON cc.id = cj.clientcompanyid
JOIN menuehajobtype jt ON jt.id = cj.jobtypeid
JOIN menujobtypegroup g ON g.id = jt.jobtypegroupid;

-- the job type groups (MenuJobTypeGroup of EasyBuild core)
CREATE VIEW vw_daldefenmenujobtypegroup AS
SELECT g.id, g.code, g.externalname, g.companyid, g.insertedbyid, g.inserteddate, g.listorder, g.status
FROM menujobtypegroup g;

-- countries with their EasyLink calling-code settings
CREATE VIEW vw_ehacountry AS
SELECT c.id AS countryid, c.name, COALESCE(ec.usecallingcode, false) AS usecallingcode, c.callingcode, ec.countrycode, c.gst
FROM menucountry c
LEFT JOIN menuehacountry ec ON ec.countryid = c.id;

-- suburbs with their state and country
CREATE VIEW vw_daldefenmastersuburb AS
SELECT s.id AS suburbid, s.name AS suburbname, st.name AS statename, s.postcode, st.id AS stateid, c.id AS countryid,
       c.name AS countryname, COALESCE(ec.usecallingcode, false) AS usecallingcode, c.callingcode, ec.countrycode
FROM menucountrystatecitysuburb s
JOIN menucountrystate st ON st.id = s.stateid
JOIN menucountry c ON c.id = st.countryid
LEFT JOIN menuehacountry ec ON ec.countryid = c.id;

-- EasyBuild core jobs as EasyLink reads them (EasyBuildJobRepository, vw_EHA_EBJobDetailsRepository)
CREATE VIEW vw_daldefen_ebjobdetails AS
SELECT jd.id, jd.projectid, jd.companyid, jd.statusid, jd.substatusid, jd.insurancecontactid, jd.insertedbyid, jd.inserteddate
FROM jobdetails jd;

-- JOB-2
-- the job grid (JobList.GetJobGridSelect; columns Enums.JobListConsts.Fields): ID is the job, JobID its EasyBuild core job,
-- a job without a job type has JobTypeID -1
CREATE VIEW vw_ehajoblist AS
SELECT j.id, j.easybuildid AS jobid, j.job_no, j.jrcvd_datetime, j.callername, j.address, j.suburb, j.jobtype,
       COALESCE(j.jobtypeid, -1) AS jobtypeid, j.status AS statusid, s.description AS status, j.vendorid, v.name AS vendor,
       j.clientcompanyid, cc.name AS clientname, j.eta
FROM ehajobview j
LEFT JOIN menuehajobviewstatus s ON s.id = j.status
LEFT JOIN vendorcompany v ON v.id = j.vendorid
LEFT JOIN clientcompany cc ON cc.id = j.clientcompanyid;

-- JOB-2
-- the held jobs: jobs held from processing show as Held (6); jobs without a job type are listed here too
CREATE VIEW vw_ehajoblistheld AS
SELECT l.id, l.jobid, l.job_no, l.jrcvd_datetime, l.callername, l.address, l.suburb, l.jobtype, l.jobtypeid,
       CASE WHEN j.processheld THEN 6 ELSE l.statusid END AS statusid, CASE WHEN j.processheld THEN 'Held'::citext ELSE l.status END AS status,
       l.vendorid, l.vendor, l.clientcompanyid, l.clientname, l.eta
FROM vw_ehajoblist l
JOIN ehajobview j ON j.id = l.id
WHERE j.processheld OR l.jobtypeid = -1 OR l.statusid = 6;

-- EXP-2
-- jobs with their status, source, work type, state, vendor, technician, client and EasyBuild project number (the JALREBEX
-- reconciliation); status, source and work type are joined (their IDs are NOT NULL), quoted jobs need further works
CREATE VIEW vw_ehajobexport AS
SELECT j.id, j.job_no, j.jrcvd_datetime, j.callername, j.jobtype, COALESCE(j.quote, false) AS furtherworksrequired, j.address,
       j.callerphone, j.callermobile, j.calleremail, j.dp_datetime, j.er_datetime, j.ar_datetime, j.jc_datetime, j.jc_code, j.jobamount,
       s.id AS statusid, s.description AS statusname, js.id AS jobsourceid, js.name AS jobsourcename, wt.id AS worktypeid, wt.name AS worktype,
       j.suburbid, j.suburb AS suburbname, j.postcode, st.name AS statename, j.vendorid, v.name AS vendorname, j.userid AS technicianid,
       u.firstname AS technicianfirstname, u.lastname AS technicianlastname, j.clientcompanyid, cc.name AS clientcompanyname,
       d.projectid AS easybuildid, j.stateid, j.timezoneinfoid, j.kpistart_datetime
FROM ehajobview j
JOIN menuehajobviewstatus s ON s.id = j.status
JOIN menuehajobsource js ON js.id = j.jobsource
JOIN menuehaworktype wt ON wt.id = j.worktypeid
LEFT JOIN menucountrystate st ON st.id = j.stateid
LEFT JOIN vendorcompany v ON v.id = j.vendorid
LEFT JOIN users u ON u.id = j.userid
LEFT JOIN clientcompany cc ON cc.id = j.clientcompanyid
LEFT JOIN jobdetails d ON d.id = j.easybuildid;

-- EXP-3
-- scheduled jobs (HomeScheduledDTS): report uploaded is the job's documentation attached, e-mailed the first inspection report
-- sent (job tracking 1), reschedules the reschedule events (job tracking 2), attended completed arrived and completed, lost the
-- last Lost status and finalised the last Complete, Exported, Lost or Cancel status of the status history
CREATE VIEW vw_ehahomescheduledexport AS
SELECT j.id, j.job_no, j.externalid AS externaljobid, j.clientcompanyid, j.address AS siteaddress, j.suburb AS suburbname, j.postcode,
       jt.code AS jobtypename, j.jrcvd_datetime AS registered, sc.appointmentdate, sc.appointmenttimeslotid,
       ts.starttime AS appointmentwindowstartticks, ts.endtime AS appointmentwindowendticks, j.ar_datetime AS arrivedtimestamp,
       j.jc_datetime AS completedtimestamp, j.documentationattached AS reportuploaded,
       (SELECT min(t.inserteddate) FROM ehajobtracking t WHERE t.jobid = j.id AND t.jobtrackingtypeid = 1)::datetime AS emailedtimestamp,
       j.callername, j.calleremail, j.callerphone, j.callermobile, j.member_no AS customerreference, j.sitecontactname,
       j.sitecontactemail, j.sitecontactmobile, j.sitecontactphone,
       (SELECT count(*) FROM ehajobtracking t WHERE t.jobid = j.id AND t.jobtrackingtypeid = 2)::int AS rescheduleevents,
       j.ar_datetime IS NOT NULL AND j.jc_datetime IS NOT NULL AS attendedcompleted, j.status AS statusid, s.description AS currentstatusname,
       (SELECT max(h.inserteddate) FROM ehajobviewstatus h WHERE h.jobid = j.id AND h.statusid = 4)::datetime AS losttimestamp,
       sc.lostreasonid, l.name AS lostreason,
       (SELECT max(h.inserteddate) FROM ehajobviewstatus h WHERE h.jobid = j.id AND h.statusid IN (2, 3, 4, 5))::datetime AS finalisedtimestamp,
       j.timezoneinfoid, j.jobamount, sc.gstrate, sc.customermarkuprate, sc.customerdiscountrate
FROM ehajobview j
JOIN ehajobviewscheduled sc ON sc.jobid = j.id
LEFT JOIN menuehajobtype jt ON jt.id = j.jobtypeid
LEFT JOIN ehatimeslot ts ON ts.id = sc.appointmenttimeslotid
LEFT JOIN menuehajobviewstatus s ON s.id = j.status
LEFT JOIN menuehalostreason l ON l.id = sc.lostreasonid;

-- the EasyLink database (EasyBuildDev), reached from the other databases through dblink on this server
CREATE EXTENSION IF NOT EXISTS dblink SCHEMA public;
CREATE OR REPLACE FUNCTION easylinkdb() RETURNS text LANGUAGE sql STABLE AS $$
    SELECT format('host=%s port=%s user=postgres dbname=easybuilddev', current_setting('unix_socket_directories'), current_setting('port'))
$$;

-- EXP-2, EXP-4
-- the jobs linked to members' subscriptions (MemberJob; the reconciliation exports): the job as vw_ehajobexport of the EasyLink
-- database gives it, read there through dblink on this server
CREATE VIEW vw_memberjobexport AS
SELECT (r.j).*, mj.memberid AS subscriptionid, mj.memberproductid AS subscriptionproductid, m.clientmembernumber, mp.membershiprenewaldate,
       mp.clientsubscriptionproductid, p.name AS productname, mj.inserteddate AS joblinkdate
FROM memberjob mj
JOIN member m ON m.id = mj.memberid
JOIN memberproduct mp ON mp.id = mj.memberproductid
LEFT JOIN menuclientsubscriptionproduct p ON p.id = mp.clientsubscriptionproductid
JOIN public.dblink(easylinkdb(),
            'SELECT j FROM dbo.vw_ehajobexport j') AS r(j vw_ehajobexport)
  ON (r.j).id = mj.jobid;

-- VEN-1: the available active vendors of company 29 (EasyLink) by job type and suburb, with priority, open complaint
-- and configuration (VendorAS.GetVendorListForDDL through vw_VendorAllocationRepository)
CREATE VIEW vw_daldefenvendorallocation AS
SELECT vj.vendorid, vj.jobtypeid, vs.suburbid, v.name AS vendorname, v.bypassohscheck, vs.priorityid,
       EXISTS (SELECT 1 FROM ehajobfeedback f WHERE f.vendorid = v.id AND f.statusid <> 5 AND (f.typeid IS NULL OR f.typeid <> 1)) AS complaint,
       c.internalghrvendor AS internaljalvirenvendor, c.instruction
FROM vendorjobtype vj
JOIN vendorsuburb vs ON vs.vendorid = vj.vendorid AND vs.companyid = vj.companyid
JOIN vendorcompany v ON v.id = vj.vendorid
JOIN vendoravailable va ON va.vendorid = v.id AND va.companyid = vj.companyid AND va.isavailable = 1
LEFT JOIN ehavendorconfiguration c ON c.vendorid = v.id
WHERE vj.companyid = 29 AND v.status = 1;

-- ALC-1: each master suburb once per EasyLink suburb category it has (none: once, without category)
-- (vwSuburbByMasterRepository, the allocation workbook's suburb filter)
CREATE VIEW vw_daldefensuburbbymastersuburb AS
SELECT s.id AS suburbid, s.name AS suburbname, s.stateid, st.name AS statename, s.postcode, es.id AS daldefensuburbid,
       es.categoryid
FROM menucountrystatecitysuburb s
LEFT JOIN menucountrystate st ON st.id = s.stateid
LEFT JOIN ehasuburb es ON es.suburbid = s.id;

-- ALC-1: the EasyLink company's (29) vendor suburb priorities by job type group (vw_VendorAllocationMatrixRepository)
CREATE VIEW vw_daldefenvendorsuburbjobtypegroup AS
SELECT (row_number() OVER (ORDER BY a.suburbid, a.vendorid, a.jobtypegroupid))::int AS id, a.*
FROM (SELECT DISTINCT vs.suburbid, vs.vendorid, vs.priorityid, jt.jobtypegroupid
      FROM vendorsuburb vs
      JOIN vendorjobtype vj ON vj.vendorid = vs.vendorid AND vj.companyid = vs.companyid
      JOIN menuehajobtype jt ON jt.id = vj.jobtypeid
      WHERE vs.companyid = 29) a;
-- a job's data as message templates use it: [COLUMN] tokens of SMSTokeniser, contact mobiles of JobMobileMessageDS (MSG-1)
CREATE VIEW vw_daldefenjobsmsdata AS
SELECT j.id AS jobid, j.job_no AS jobno, j.easybuildid AS easybuild_id, d.projectid AS project_id, j.jrcvd_datetime AS jrcvd,
       j.eta, j.timezoneinfoid AS tmz, j.callername AS caller_name, j.callerphone AS caller_phone, j.callermobile AS caller_mobile,
       j.sitecontactname AS sitecontact_name, j.sitecontactmobile AS sitecontact_mobile, j.sitecontactphone AS sitecontact_phone,
       concat_ws(', ', j.address, j.suburb)::citext AS address, coalesce(jt.code, j.jobtype) AS job_type, cc.name AS client_name,
       u.firstname AS technician_firstname, u.lastname AS technician_lastname, u.id AS technician_id, u.mobile AS technician_mobile,
       coalesce(d.companyid, jt.companyid) AS company_id, v.name AS contractor_name, j.vendorid AS vendor_id, j.clientcompanyid AS clientcompany_id,
       j.jobtypeid AS jobtype_id
FROM ehajobview j
LEFT JOIN jobdetails d ON d.id = j.easybuildid
LEFT JOIN menuehajobtype jt ON jt.id = j.jobtypeid
LEFT JOIN clientcompany cc ON cc.id = j.clientcompanyid
LEFT JOIN users u ON u.id = j.userid
LEFT JOIN vendorcompany v ON v.id = j.vendorid;

-- the SMS/MMS gateway logins of the EasyBuild company a job belongs to (its core job's company, else its job type's) (MSG-1)
CREATE VIEW vw_ehasmscredentials AS
SELECT j.id AS jobid, j.easybuildid AS easybuildjobid, c.id AS companyid, c.smsusername, c.smspassword, c.mmsusername, c.mmspassword
FROM ehajobview j
LEFT JOIN jobdetails d ON d.id = j.easybuildid
LEFT JOIN menuehajobtype jt ON jt.id = j.jobtypeid
JOIN company c ON c.id = coalesce(d.companyid, jt.companyid);

-- CRM-6, CRM-7: a member's addresses with their subscription, occupance, street type, suburb and state, as triage
-- searches them (MemberDS.SearchMemberAddress) and jobs look them up (MemberDS.LookupSubscriptionProductByJob)
CREATE VIEW vw_memberaddresssearch AS
SELECT a.id, a.memberid, a.memberproductid, a.suburbid, a.streettypeid, m.clientcompanyid, a.status AS addressstatus,
       COALESCE(mp.status, false) AS productstatus,
       COALESCE(mp.clientsubscriptionproductid, a.clientsubscriptionproductid, 0) AS clientsubscriptionproductid,
       mp.clientstatusid, mp.joindate, mp.membershiprenewaldate, a.billingaddress, a.addressoccupancetypeid,
       o.name AS occupance,
       concat_ws(' ', l.line1, s.name, cs.name, s.postcode)::citext AS searchaddress,
       (l.line1 || ', ' || concat_ws(' ', s.name, cs.name, s.postcode))::citext AS formataddress,
       a.streetnumber, a.streetname, st.name AS streettype, s.name AS suburb, cs.name AS state, COALESCE(s.stateid, 0) AS stateid,
       s.postcode, COALESCE(o.supresssubscriberdetails, false) AS supresssubscriberdetails, a.ismuted,
       l.line1 AS addressline1, a.streetsuffix, a.deliverypointid
FROM memberaddress a
JOIN member m ON m.id = a.memberid
LEFT JOIN memberproduct mp ON mp.id = a.memberproductid
LEFT JOIN menuaddressoccupancetype o ON o.id = a.addressoccupancetypeid
LEFT JOIN menustreettype st ON st.id = a.streettypeid
LEFT JOIN menucountrystatecitysuburb s ON s.id = a.suburbid
LEFT JOIN menucountrystate cs ON cs.id = s.stateid
CROSS JOIN LATERAL (SELECT concat_ws(' ', a.streetnumber, a.streetname, st.name, NULLIF(a.streetsuffix, ''))::citext AS line1) l;

-- client products with the names of their type, job type, group, price type and work type (ClientProductDS grid and export)
CREATE VIEW vw_ehaclientproduct AS
SELECT p.id, p.clientcompanyid, p.externalid, p.productcode, p.description, p.salesprice, p.contractorcost, p.jobtypeid,
       p.jobtypegroupid, p.worktypeid, p.clientproducttypeid, p.status, p.zeropricejob, p.inclusions, p.exclusions,
       p.instructions, p.homescheduledpricetypeid, p.certificatepricerule, p.estimatedduration,
       pt.name AS clientproducttypename, jt.code AS jobtypename, g.code AS jobtypegroupname,
       hp.displayname AS homescheduledpricetypename, wt.name AS worktypename
FROM menuehaclientproduct p
LEFT JOIN menuehaclientproducttype pt ON pt.id = p.clientproducttypeid
LEFT JOIN menuehajobtype jt ON jt.id = p.jobtypeid
LEFT JOIN menujobtypegroup g ON g.id = p.jobtypegroupid
LEFT JOIN menuehahomescheduledpricetype hp ON hp.id = p.homescheduledpricetypeid
LEFT JOIN menuehaworktype wt ON wt.id = p.worktypeid;

-- client coverage suburbs (CRM ClientCompanySuburb) with their suburb, state and country, which live in the EasyBuild
-- core database: read there through dblink on this server (ClientSuburbDS, SuburbCategorisationDS)
CREATE VIEW vw_suburbclientsuburb AS
SELECT cs.id, cs.suburbid, s.suburbname, s.postcode, s.stateid, s.statename, cs.clientcompanyid, cs.coveredwef,
       s.usecallingcode, s.countrycode
FROM clientcompanysuburb cs
JOIN public.dblink(easylinkdb(),
            'SELECT suburbid, suburbname, postcode, stateid, statename, usecallingcode, countrycode FROM dbo.vw_daldefenmastersuburb')
     AS s(suburbid int, suburbname citext, postcode citext, stateid int, statename citext, usecallingcode boolean, countrycode citext)
  ON s.suburbid = cs.suburbid;

-- CRM-11: the online portal's sessions by type: a renewal session carries the member's CRM ID (session field 65, the
-- renewal funnel's member step), any other is a join (OnlineMetricRepository)
CREATE VIEW vw_sessiontypes AS
SELECT s.id, s.inserteddate, s.sourceid, s.status, s.userid,
       (CASE WHEN EXISTS (SELECT 1 FROM sessionstep ss WHERE ss.sessionid = s.id AND ss.sessionfieldid = 65) THEN 'RENEW' ELSE 'JOIN' END)::citext AS sessiontype
FROM session s;

-- CRM-9: the EasyLink users, who invite client-portal users (ClientUserRepository), read from the EasyLink database through
-- dblink; they are of the EasyLink User channel (3), may invite, take payments and invite in every channel
CREATE VIEW vw_ehausers AS
SELECT u.*, 3 AS sourceid, 1 AS caninvite, 0 AS nopaymentgateway, 0 AS onlyinviteinchannel
FROM public.dblink(easylinkdb(),
            'SELECT id, userid, password, salutation, firstname, lastname, vendorid, clientcompanyid, salt, status, email FROM dbo.users')
     AS u(id int, userid citext, password citext, salutation citext, firstname citext, lastname citext, vendorid int, clientcompanyid int,
          salt citext, status boolean, email citext);

-- a vendor's active users (technicians) with their start suburb and instructions, an open complaint against them, an embargo
-- from one whose severity enforces it, and their login if it was today (vw_UserTechnicianAllocationRepository)
CREATE VIEW vw_daldefenusertechnicianallocation AS
SELECT u.id AS userid, u.firstname, u.lastname, u.mobile, u.vendorid,
       EXISTS (SELECT 1 FROM ehajobfeedback f WHERE f.tradesmanid = u.id AND f.statusid <> 5 AND (f.typeid IS NULL OR f.typeid <> 1)) AS complaint,
       EXISTS (SELECT 1 FROM ehajobfeedback f JOIN menuehajobfeedbackseverity fs ON fs.id = f.severityid
               WHERE f.tradesmanid = u.id AND f.statusid <> 5 AND fs.enforceembargo) AS embargo,
       vu.businessdayinstruction, vu.nonbusinessdayinstruction, vu.startsuburbid, s.name AS startsuburbname,
       (CASE WHEN u.lastloggedin >= current_date THEN u.lastloggedin END)::datetime AS loggedintoday,
       'vw_DALDEFENUserTechnicianAllocation'::citext AS discriminator
FROM users u
LEFT JOIN ehavendoruser vu ON vu.userid = u.id
LEFT JOIN menucountrystatecitysuburb s ON s.id = vu.startsuburbid
WHERE u.vendorid IS NOT NULL AND u.status;

-- the SYNOTIA client's (1373) members in their shape from before products: each member with its first product
CREATE VIEW vw_synotia_membersbackwardscompat AS
SELECT m.id, m.clientcompanyid, mp.status, m.salutationid, m.firstname, m.lastname, m.gender, mp.cosigner, m.dateofbirth,
       m.tempmembernumber, m.clientmembernumber, mp.joindate, mp.membershiprenewaldate, m.freetextnote, m.phone, m.mobile,
       m.afterhoursphone, m.email, m.primarycontactmethodid, m.acceptedcompanytandc, mp.acceptedproducttandc, m.marketingconsent,
       m.electronicmarketingconsent, mp.joinedatincident, mp.alertwheninarea, mp.referralsourceid,
       COALESCE(m.insertedbyid, mp.insertedbyid) AS insertedbyid, COALESCE(m.inserteddate, mp.inserteddate) AS inserteddate,
       m.lastexporteddate, m.existingclientmember, m.australianresident, m.sourceid, mp.clientstatusid, m.applicationid,
       mp.clientreferrercode, mp.clientsubscriptionproductid, m.clientmembershiplevel, mp.id AS memberproductid
FROM member m
JOIN LATERAL (SELECT * FROM memberproduct p WHERE p.memberid = m.id AND NOT p.isdeleted ORDER BY p.id LIMIT 1) mp ON true
WHERE m.clientcompanyid = 1373;

-- INT-1: each job in the JALREBEX feed, its own values beside the feed's (JobDS.GetJALREBEXJobsToUpdate)
CREATE VIEW vw_ehajobdataracvwip AS
SELECT j.id AS jobid, j.job_no, j.jc_code, f.jccode AS jalrebex_jccode, j.status, j.mdtcomment, f.mdtcomment AS jalrebex_mdtcomment,
       j.address, f.address AS jalrebex_address, j.suburb, f.suburb AS jalrebex_suburb, j.suburbid, j.postcode,
       f.postcode AS jalrebex_postcode, j.callername, f.callername AS jalrebex_callername, j.callerphone,
       f.callerphone AS jalrebex_callerphone, j.member_no, f.memberno AS jalrebex_memberno, j.jobtype, f.jobtype AS jalrebex_jobtype,
       j.jobtypeid, j.joinedatincident, f.joinatincident AS jalrebex_joinatincident
FROM ehajobjalrebexfeed f
JOIN ehajobview j ON j.id = f.jobid;
