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
