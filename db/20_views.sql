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
