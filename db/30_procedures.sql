-- CRM-7
-- a user's login and contact details (AdminUser.LoadUser; the job note of MemberDS.BindJobToSubscription names its author)
CREATE OR REPLACE FUNCTION prsel_daldefenuserbyid(id int)
RETURNS TABLE ("ID" int, "UserID" citext, "FirstName" citext, "LastName" citext, "Mobile" citext, "Phone" citext, "Email" citext)
LANGUAGE sql STABLE AS $$
    SELECT u.id, u.userid, u.firstname, u.lastname, u.mobile, u.phone, u.email FROM users u WHERE u.id = $1;
$$;
