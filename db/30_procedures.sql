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
