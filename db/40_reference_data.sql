-- VEN-2
INSERT INTO menuehavendorsuburbpriority (id, priority, name) VALUES
 (1, 1, 'Primary'), (2, 2, 'Secondary'), (3, 3, 'Third'), (4, 4, 'Fourth'), (5, 5, 'Fifth')
ON CONFLICT DO NOTHING;
-- ALC-1
INSERT INTO menuehaallocationworkbookstatus (id, name, status, listorder) VALUES
 (1, 'Template downloaded', true, 1), (2, 'Download generated', true, 2), (3, 'Export workbook', true, 3),
 (5, 'Allocation booklet', true, 5), (6, 'Advisory sent', true, 6), (7, 'Scheduled for integration', true, 7),
 (9, 'Integrated', true, 9), (10, 'Age expired', true, 10), (11, 'Cancelled', true, 11), (12, 'Error', true, 12)
ON CONFLICT DO NOTHING;
-- ALC-1: the suburb category type that groups suburbs into allocation zones on the workbook pages
INSERT INTO menudaldefensuburbcategorytype (id, name, userassignable, status, listorder, updatedbyid, updateddate, showincategorisation,
       usesearchcontrol, allocationadminfilter, allocationexportgroup, kpifilter) VALUES
 (3, 'Allocation Zone', true, true, 3, 1, '2020-01-01', true, false, true, true, false)
ON CONFLICT DO NOTHING;
-- VEN-2, ALC-1: identities continue after the explicit ids
SELECT setval(pg_get_serial_sequence('menuehavendorsuburbpriority', 'id'), (SELECT max(id) FROM menuehavendorsuburbpriority));
SELECT setval(pg_get_serial_sequence('menuehaallocationworkbookstatus', 'id'), (SELECT max(id) FROM menuehaallocationworkbookstatus));
SELECT setval(pg_get_serial_sequence('menudaldefensuburbcategorytype', 'id'), (SELECT max(id) FROM menudaldefensuburbcategorytype));
