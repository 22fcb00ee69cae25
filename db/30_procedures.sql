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
CREATE OR REPLACE FUNCTION prsel_menuehajobtypebyjobcode(jobcode citext, companyid int)
RETURNS TABLE ("ID" int) LANGUAGE sql AS $$
    SELECT t.id FROM menuehajobtype t WHERE t.code = $1 AND t.companyid = $2 ORDER BY t.id LIMIT 1;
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

-- ADM-1
CREATE OR REPLACE FUNCTION prsel_menujobtypegroupbyjobtypeid(jobtypeid int)
RETURNS TABLE ("ID" int, "Code" citext) LANGUAGE sql AS $$
    SELECT g.id, g.code FROM menuehajobtype t JOIN menujobtypegroup g ON g.id = t.jobtypegroupid WHERE t.id = $1;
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

-- ADM-7 (a holiday without a state is kept in every state)
CREATE OR REPLACE FUNCTION prsel_publicholidaycheckdate(checkdate datetime, stateid int)
RETURNS TABLE ("Count" int) LANGUAGE sql AS $$
    SELECT count(*)::int FROM publicholiday p
    WHERE p.holidaydate::date = $1::date AND (p.stateid = $2 OR p.stateid IS NULL);
$$;

-- ADM-7
CREATE OR REPLACE FUNCTION prsel_publicholidaybydaterange(fromdate datetime, todate datetime, stateid int)
RETURNS TABLE ("ID" int, "HolidayDate" datetime, "Name" citext, "StateID" int) LANGUAGE sql AS $$
    SELECT p.id, p.holidaydate, p.name, p.stateid FROM publicholiday p
    WHERE p.holidaydate >= $1 AND p.holidaydate <= $2 AND (p.stateid = $3 OR p.stateid IS NULL)
    ORDER BY p.holidaydate;
$$;

-- ADM-7 (an item with a permission shows only to users holding it)
CREATE OR REPLACE FUNCTION prsel_menuehamenubyuserid(userid int)
RETURNS TABLE ("HeaderID" int, "HeaderName" citext, "HeaderListOrder" int, "ItemID" int, "ItemListOrder" int, "Name" citext,
               "Link" citext, "MenuItemTypeID" int, "IsDefault" boolean, "OnlyShowOnPages" citext, "NeverShowInSubMenu" boolean,
               "Target" citext) LANGUAGE sql AS $$
    SELECT h.id, h.name, h.listorder, i.id, i.listorder, i.name, i.link, i.menuitemtypeid, i.isdefault, i.onlyshowonpages,
           i.nevershowinsubmenu, NULL::citext
    FROM menuehamenuitem i JOIN menuehamenuheader h ON h.id = i.headerid
    WHERE i.status AND h.status
      AND (i.permissionid IS NULL OR EXISTS (SELECT 1 FROM ehauserpermission p WHERE p.userid = $1 AND p.permissiondetailid = i.permissionid))
    ORDER BY h.listorder, h.id, i.listorder, i.id;
$$;

-- ADM-5
CREATE OR REPLACE FUNCTION prsel_ehascriptworkflow(status boolean DEFAULT NULL, clientcompanyid int DEFAULT NULL,
                                                   requiresjob boolean DEFAULT NULL, id int DEFAULT NULL)
RETURNS TABLE ("ID" int, "Title" citext, "JobTypeID" int, "Code" citext, "JobEvent" int, "Status" boolean, "StartNodeID" int,
               "ClientCompanyID" int, "ClientName" citext, "RequiresJob" boolean, "CancelJobOnCancelScript" boolean) LANGUAGE sql AS $$
    SELECT w.id, w.title, w.jobtypeid, t.code, w.jobevent, w.status, w.startnodeid, w.clientcompanyid, cc.name,
           COALESCE(w.requiresjob, true), w.canceljoboncancelscript
    FROM ehascriptworkflow w
    LEFT JOIN menuehajobtype t ON t.id = w.jobtypeid
    LEFT JOIN clientcompany cc ON cc.id = w.clientcompanyid
    WHERE ($1 IS NULL OR w.status = $1) AND ($2 IS NULL OR w.clientcompanyid = $2)
      AND ($3 IS NULL OR COALESCE(w.requiresjob, true) = $3) AND ($4 IS NULL OR w.id = $4)
    ORDER BY cc.name, w.title;
$$;

-- ADM-5
CREATE OR REPLACE FUNCTION prsel_ehascriptworkflowbyclientid(jobeventid int, clientid int)
RETURNS TABLE ("ID" int, "Title" citext, "JobTypeID" int, "JobEvent" int, "Status" boolean, "StartNodeID" int,
               "ClientCompanyID" int, "ClientName" citext, "RequiresJob" boolean) LANGUAGE sql AS $$
    SELECT w.id, w.title, w.jobtypeid, w.jobevent, w.status, w.startnodeid, w.clientcompanyid, cc.name, COALESCE(w.requiresjob, true)
    FROM ehascriptworkflow w LEFT JOIN clientcompany cc ON cc.id = w.clientcompanyid
    WHERE w.jobevent = $1 AND w.clientcompanyid = $2 AND w.status AND w.requiresjob = false
    ORDER BY w.id;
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

-- ADM-5 (the active script of the job's client for the event: one for the job's type before one for any type)
CREATE OR REPLACE FUNCTION prsel_ehascriptworkflowbyjobid(jobid int, jobevent int)
RETURNS TABLE ("ID" int, "Job_No" citext, "JobType" citext, "JobTypeID" int, "JobEvent" int, "Title" citext, "StartNodeID" int,
               "Suburb" citext, "ETA" int, "JRCVD_DateTime" datetime, "MemberContact" citext) LANGUAGE sql AS $$
    SELECT j.id, j.job_no, t.code, j.jobtypeid, w.jobevent, w.title, w.startnodeid, j.suburb, j.eta, j.jrcvd_datetime, j.sitecontactname
    FROM ehajobview j
    JOIN ehascriptworkflow w ON w.clientcompanyid = j.clientcompanyid AND w.jobevent = $2 AND w.status
                            AND COALESCE(w.requiresjob, true) AND (w.jobtypeid IS NULL OR w.jobtypeid = j.jobtypeid)
    LEFT JOIN menuehajobtype t ON t.id = j.jobtypeid
    WHERE j.id = $1
    ORDER BY w.jobtypeid NULLS LAST, w.id DESC LIMIT 1;
$$;

-- ADM-6 (ClientHours: the client's in-hours window, in ticks)
CREATE OR REPLACE FUNCTION prsel_clientcompanynormalhours(clientcompanyid int)
RETURNS TABLE ("InHoursStartTime" bigint, "InHoursFinishTime" bigint) LANGUAGE sql AS $$
    SELECT ic.inhoursstarttime, ic.inhoursfinishtime FROM clientcompanyinternalcompany ic
    WHERE ic.clientcompanyid = $1 ORDER BY (ic.inhoursstarttime IS NULL), ic.id LIMIT 1;
$$;

-- ADM-6 (ClientWorkTypeMapping: the scheduled-works client and job company of an emergency client)
CREATE OR REPLACE FUNCTION prsel_ehaclientcompanyworktypemapbyemergencyclientid(emergencyclientid int)
RETURNS TABLE ("ID" int, "EmergencyClientID" int, "ScheduledClientID" int, "CompanyID" int) LANGUAGE sql AS $$
    SELECT m.id, m.emergencyclientid, m.scheduledclientid, m.companyid FROM ehaclientcompanyworktypemap m
    WHERE m.emergencyclientid = $1 ORDER BY m.id LIMIT 1;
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
