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
