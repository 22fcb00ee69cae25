-- CRM-7
-- a user's login and contact details (AdminUser.LoadUser; the job note of MemberDS.BindJobToSubscription names its author)
CREATE OR REPLACE FUNCTION prsel_daldefenuserbyid(id int)
RETURNS TABLE ("ID" int, "UserID" citext, "FirstName" citext, "LastName" citext, "Mobile" citext, "Phone" citext, "Email" citext)
LANGUAGE sql STABLE AS $$
    SELECT u.id, u.userid, u.firstname, u.lastname, u.mobile, u.phone, u.email FROM users u WHERE u.id = $1;
$$;
-- CRM-8
-- which of the listed permissions a user holds (UserAdminPermissions.GetUserPermissions; PermissionAS.IsUserSuperuser)
CREATE OR REPLACE FUNCTION prsel_ehauserpermissionsbypermissionlist(userid int, permissions json)
RETURNS TABLE ("PermissionDetailID" int)
LANGUAGE sql STABLE AS $$
    SELECT DISTINCT p.permissiondetailid
    FROM ehauserpermission p
    JOIN json_to_recordset($2) AS k(id int) ON k.id = p.permissiondetailid
    WHERE p.userid = $1;
$$;
