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
CREATE EXTENSION IF NOT EXISTS dblink;
CREATE VIEW vw_suburbclientsuburb AS
SELECT cs.id, cs.suburbid, s.suburbname, s.postcode, s.stateid, s.statename, cs.clientcompanyid, cs.coveredwef,
       s.usecallingcode, s.countrycode
FROM clientcompanysuburb cs
JOIN dblink('host=127.0.0.1 dbname=easybuilddev user=postgres port=' || current_setting('port'),
            'SELECT suburbid, suburbname, postcode, stateid, statename, usecallingcode, countrycode FROM dbo.vw_daldefenmastersuburb')
     AS s(suburbid int, suburbname citext, postcode citext, stateid int, statename citext, usecallingcode boolean, countrycode citext)
  ON s.suburbid = cs.suburbid;
