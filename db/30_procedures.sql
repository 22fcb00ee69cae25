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
CREATE OR REPLACE FUNCTION prsel_daldefenuserbyid(id int)
RETURNS TABLE ("UserID" citext, "FirstName" citext, "LastName" citext, "Mobile" citext, "Phone" citext, "Email" citext)
LANGUAGE sql AS $$
SELECT u.userid, u.firstname, u.lastname, u.mobile, u.phone, u.email FROM users u WHERE u.id = $1;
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
CREATE OR REPLACE FUNCTION prsel_daldefenusereasybuildid(userid int)
RETURNS TABLE ("RecordID" int)
LANGUAGE sql AS $$
SELECT e.recordid FROM users u JOIN employees e ON e.loginname = u.userid WHERE u.id = $1;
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

-- ACC-4: a client company's own users see the clients it is mapped with (emergency <-> scheduled work)
CREATE OR REPLACE FUNCTION prsel_clientcompanymapping(clientcompanyid int, company citext DEFAULT NULL)
RETURNS TABLE ("ClientCompanyID" int)
LANGUAGE sql AS $$
SELECT m.scheduledclientid FROM ehaclientcompanyworktypemap m WHERE m.emergencyclientid = $1
UNION
SELECT m.emergencyclientid FROM ehaclientcompanyworktypemap m WHERE m.scheduledclientid = $1;
$$;

-- INT-2
CREATE OR REPLACE FUNCTION prupd_jobdetailsstatus(jobid int, statusid int)
RETURNS void LANGUAGE sql AS $$
UPDATE jobdetails SET statusid = $2 WHERE id = $1;
$$;

-- INT-2
CREATE OR REPLACE FUNCTION prins_jobstatus(jobid int, statusid int, insertedbyid int)
RETURNS void LANGUAGE sql AS $$
INSERT INTO jobstatus (jobid, statusid, insertedbyid, inserteddate) VALUES ($1, $2, $3, getdate());
$$;

-- INT-2
CREATE OR REPLACE FUNCTION prupd_jobdetailssubstatus(jobid int, substatusid int)
RETURNS void LANGUAGE sql AS $$
UPDATE jobdetails SET substatusid = $2 WHERE id = $1;
$$;

-- INT-2
CREATE OR REPLACE FUNCTION prins_jobsubstatus(jobid int, substatusid int, insertedbyid int)
RETURNS void LANGUAGE sql AS $$
INSERT INTO jobsubstatus (jobid, substatusid, insertedbyid, inserteddate) VALUES ($1, $2, $3, getdate());
$$;

-- MSG-1
CREATE OR REPLACE FUNCTION prsel_companybyid(id int)
RETURNS TABLE ("Name" citext, "ACN" citext, "Phone" citext, "PhoneInternal" citext, "Fax" citext, "StreetNumber" citext,
               "StreetName" citext, "StreetType" citext, "Suburb" citext, "State" citext, "PostCode" citext,
               "LetterheadName" citext, "StormMode" boolean, "MMSUsername" citext, "MMSPassword" citext,
               "SMSUsername" citext, "SMSPassword" citext)
LANGUAGE sql AS $$
SELECT c.name, c.acn, c.phone, c.phoneinternal, c.fax, c.streetnumber, c.streetname, c.streettype, c.suburb, c.state, c.postcode,
       c.letterheadname, c.stormmode, c.mmsusername, c.mmspassword, c.smsusername, c.smspassword
FROM company c WHERE c.id = $1;
$$;
