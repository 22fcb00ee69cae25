-- CRM-1 (EasyBuild core salutations are selectable while their Status is false; MenuSalutationRepository)
-- client membership statuses as EHAProductConfigurationAS names them: SYNOTIA (1373) pending 1, active 3, renewal due 4,
-- lapsed 5, cancelled 6; BRARETRA_QF (-101) pending 7, active 8, renewal due 9, lapsed 10, cancelled 11
INSERT INTO menuclientmembershipstatus (id, clientcompanyid, clientstatus, status, listorder, allowrenewal) VALUES
    (1, 1373, 'Pending', true, 1, false), (2, 1373, 'Suspended', true, 2, false), (3, 1373, 'Active', true, 3, false),
    (4, 1373, 'Renewal Due', true, 4, true), (5, 1373, 'Lapsed', true, 5, true), (6, 1373, 'Cancelled', true, 6, false),
    (7, -101, 'Pending', true, 1, false), (8, -101, 'Active', true, 2, false), (9, -101, 'Renewal Due', true, 3, true),
    (10, -101, 'Lapsed', true, 4, true), (11, -101, 'Cancelled', true, 5, false)
ON CONFLICT DO NOTHING;
INSERT INTO menuclientsubscriptionproduct (id, clientproductid, clientcompanyid, name, description, listorder, status, emailcompletiontopropertymanager, maximumallowedproperties, insertedbyid, inserteddate) VALUES
    (1, 1, 1373, 'Home Assist', 'Emergency home assistance', 1, true, false, 1, 1, '2020-01-01'),
    (2, 2, 1373, 'Landlord Assist', 'Emergency assistance for rental properties', 2, true, true, 5, 1, '2020-01-01'),
    (3, 1, -101, 'Home Assist', 'Emergency home assistance', 1, true, false, 1, 1, '2020-01-01')
ON CONFLICT DO NOTHING;
INSERT INTO menumemberbillingaddresstype (id, typename, status, listorder, isbilling, iscovered) VALUES
    (1, 'Billing and Covered', true, 1, true, true), (2, 'Billing Only', true, 2, true, false), (3, 'Covered Only', true, 3, false, true)
ON CONFLICT DO NOTHING;
INSERT INTO menuaddressoccupancetype (id, code, name, status, listorder, supresssubscriberdetails, emailcompletiontosubscriber) VALUES
    (1, 'OWN', 'Owner Occupier', true, 1, false, true), (2, 'TEN', 'Tenant', true, 2, true, false)
ON CONFLICT DO NOTHING;
INSERT INTO menumembersource (id, name, status, applicationid, styleid, userassignable, clientcompanyid, reportingvisible, listorder, voucherassignable) VALUES
    (1, 'Call Scripter', true, 1, 1, true, NULL, true, 1, false), (2, 'Public Portal', true, 6, 1, false, NULL, true, 2, true),
    (3, 'EasyLink User', true, 1, 1, true, NULL, true, 3, false)
ON CONFLICT DO NOTHING;
INSERT INTO menusalutation (id, name, listorder, status, rowguid) VALUES
    (1, 'Mr', 1, false, newid()), (2, 'Ms', 2, false, newid())
ON CONFLICT DO NOTHING;
INSERT INTO menustreettype (id, code, name, listorder, status, rowguid) VALUES
    (1, 'ST', 'Street', 1, true, newid()), (2, 'RD', 'Road', 2, true, newid())
ON CONFLICT DO NOTHING;
INSERT INTO menucountry (id, name, callingcode, rowguid, gst) VALUES (1, 'Australia', '61', newid(), 10) ON CONFLICT DO NOTHING;
INSERT INTO menucountrystate (id, name, countryid, rowguid, longname, timezoneinfoid) VALUES
    (1, 'NSW', 1, newid(), 'New South Wales', 'AUS Eastern Standard Time'), (2, 'VIC', 1, newid(), 'Victoria', 'AUS Eastern Standard Time')
ON CONFLICT DO NOTHING;
INSERT INTO menucountrystatecitysuburb (id, stateid, name, postcode, rowguid) VALUES
    (1, 1, 'Newtown', '2042', newid()), (2, 2, 'Fitzroy', '3065', newid())
ON CONFLICT DO NOTHING;
-- CRM-7
INSERT INTO clientcompany (id, name, groupcompany, status, rowguid, sendauthorisationcontract, allowassessmentdownload, removeadjusterreference) VALUES
    (1373, 'Synotia', false, true, newid(), false, false, false)
ON CONFLICT DO NOTHING;
INSERT INTO menuehajobnotetype (id, name, status, system, internal, listorder, displaytype) VALUES
    (31, 'Member Subscription Job Linking', true, true, true, 31, 1)
ON CONFLICT DO NOTHING;
-- CRM-8 (ProductManagerDS adds subscription products: their identity continues after the rows above)
SELECT setval(pg_get_serial_sequence('menuclientsubscriptionproduct', 'id'), (SELECT max(id) FROM menuclientsubscriptionproduct));
-- CRM-10 (transfer types as Enums TransferType numbers them; TransferTypeDS adds more after them)
INSERT INTO menutransfertype (id, name, format, status, listorder, clientcompanyid) VALUES
    (1, 'Bi-Daily Signup', 'CSV', true, 1, 1373), (3, 'Synotia Change File', 'CSV', true, 3, 1373), (9, 'Monthly Validation', 'XLSX', true, 9, NULL)
ON CONFLICT DO NOTHING;
SELECT setval(pg_get_serial_sequence('menutransfertype', 'id'), (SELECT max(id) FROM menutransfertype));
-- CRM-11 (the session fields OnlineMetricRepository counts the online join/renew funnel by)
INSERT INTO menusessionfields (id, name, status, stepid, listorder) VALUES
    (1, 'Member', true, '2', 1), (4, 'Suburb ID', true, '3', 4), (34, 'Finger Print', true, '4', 34), (38, 'SecurePay Summary Code', true, '5', 38),
    (46, 'Finger Print Response', true, '5', 46), (52, 'Web Service Timer', true, '1', 52), (65, 'CRM Member ID', true, '2', 65)
ON CONFLICT DO NOTHING;
