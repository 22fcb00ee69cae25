-- ACC-4: the permission menu (detail IDs are Enums.UserPermissions, header IDs Enums.UserPermissionHeaders; header type = Enums.UserMode)
INSERT INTO menuehauserpermissionheadertype (id, name) VALUES (1, 'Normal'), (2, 'API') ON CONFLICT DO NOTHING;
INSERT INTO menuehauserpermissionheader (id, name, status, typeid) VALUES
    (1, 'Jobs', true, 1), (2, 'Administration', true, 1), (3, 'Infield', true, 1), (4, 'Triage', true, 2)
ON CONFLICT DO NOTHING;
INSERT INTO menuehauserpermissiondetail (id, name, headerid, status) VALUES
    (1, 'View Job List', 1, true), (2, 'Job List', 1, true), (3, 'View Clients Job Stats', 1, true),
    (4, 'View Client Products', 1, true), (5, 'View Performance Dashboard', 1, true), (6, 'View Find A Job', 1, true),
    (7, 'View Create Job', 1, true), (8, 'Manage Users', 2, true), (9, 'Allocation Admin - Upload Workbooks', 2, true),
    (10, 'Infield App Access', 3, true), (11, 'Triage BRARETRA', 4, true), (12, 'Triage SYNOTIA', 4, true),
    (13, 'Triage EVTERIX', 4, true), (14, 'Triage Client', 4, true)
ON CONFLICT DO NOTHING;
SELECT setval(pg_get_serial_sequence('menuehauserpermissionheader', 'id'), 100, false) WHERE (SELECT max(id) FROM menuehauserpermissionheader) < 100;
SELECT setval(pg_get_serial_sequence('menuehauserpermissiondetail', 'id'), 100, false) WHERE (SELECT max(id) FROM menuehauserpermissiondetail) < 100;
