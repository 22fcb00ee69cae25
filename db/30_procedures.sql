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
