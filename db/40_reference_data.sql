-- ADM-4 (ETAAdmin.InitialiseETANewGroup, ETA_DS and JobDetails read the default ETA in minutes)
INSERT INTO defaults (item, number, rowguid)
SELECT 'EasyLink Default ETA', 180, newid() WHERE NOT EXISTS (SELECT 1 FROM defaults WHERE item = 'EasyLink Default ETA');
-- ADM-7 (SystemHealthDS: row 3 is EasyLink Refresh, whose check goes stale after 7 minutes; row 7 is the advisory)
INSERT INTO ehasystemhealth (id, name, statusid, checkedtimestamp, listorder) VALUES
    (3, 'EasyLink Refresh', 1, getdate(), 3),
    (7, 'Advisory', 1, getdate(), 7)
ON CONFLICT DO NOTHING;
SELECT setval(pg_get_serial_sequence('ehasystemhealth', 'id'), GREATEST((SELECT max(id) FROM ehasystemhealth), 100));
-- ADM-7 (discount types of the voucher codes; the voucher grid shows the short name)
INSERT INTO menudiscounttype (id, name, status, listorder, shortname) VALUES
    (1, 'Percentage', true, 1, '%'),
    (2, 'Amount', true, 2, '$')
ON CONFLICT DO NOTHING;
SELECT setval(pg_get_serial_sequence('menudiscounttype', 'id'), GREATEST((SELECT max(id) FROM menudiscounttype), 100));
-- ADM-2 (client product types: EnumFileHandling.ClientProductType)
INSERT INTO menuehaclientproducttype (id, name, status, listorder, modifiedbyid, lastmodified) VALUES
    (1, 'Approved Part', true, 1, 1, getdate()),
    (2, 'Composite Product', true, 2, 1, getdate()),
    (3, 'Named Service', true, 3, 1, getdate()),
    (4, 'Service Fee', true, 4, 1, getdate())
ON CONFLICT DO NOTHING;
-- ADM-2 (work types: Enums.JobWorkType)
INSERT INTO menuehaworktype (id, name, status, listorder) VALUES (1, 'Emergency', true, 1), (2, 'Scheduled', true, 2)
ON CONFLICT DO NOTHING;
-- SUB-1 (ApplicationSettingRepository: setting 3 holds the areas of interest, the states offered for suburb categorisation)
INSERT INTO applicationsetting (id, mnemonic, description, setting, settingpayload) VALUES
    (3, 'SuburbCategorisationAreasOfInterest', 'States shown for suburb categorisation', NULL, NULL)
ON CONFLICT DO NOTHING;
SELECT setval(pg_get_serial_sequence('applicationsetting', 'id'), GREATEST((SELECT max(id) FROM applicationsetting), 100));
-- ADM-5 (script step completion actions: ScriptWorkflow.CompleteActionTypes; those acting on a job require one)
INSERT INTO menuehaworkflowcompleteaction (id, name, requiresjob, listorder, status) VALUES
    (1, 'Do Nothing', false, 1, true), (2, 'Navigate to URL', false, 2, true), (3, 'Allocate Job', true, 3, true),
    (4, 'Set Job Type', true, 4, true), (5, 'Start Workflow', false, 5, true), (6, 'Script Launcher', false, 6, true),
    (7, 'Lost Job', true, 7, true), (8, 'Create Direct', true, 8, true), (9, 'Create Quoted', true, 9, true),
    (10, 'Cancel then Create Direct', true, 10, true), (11, 'Cancel then Create Quoted', true, 11, true),
    (12, 'Display Recommendation', true, 12, true), (13, 'Job Type then BRARETRA Payment Gateway', true, 13, true),
    (14, 'Resolved over Phone', true, 14, true), (15, 'Job Type then DRATERIO Payment Gateway', true, 15, true),
    (16, 'Job Type Scheduled then DRATERIO Payment Gateway', true, 16, true)
ON CONFLICT DO NOTHING;
