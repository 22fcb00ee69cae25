-- KPI-1
INSERT INTO menuehakpi (id, name, ispercentage, worktypeid, showwithoutclient, inverttarget, exporttypeid, status, listorder)
VALUES (21, 'Emergency arrival within 60 minutes', true, 1, true, false, 1, true, 1),
       (24, 'Emergency dispatch within 2 minutes', true, 1, true, false, 1, true, 2),
       (18, 'Quoted works sales conversion', true, 2, true, false, 2, true, 3)
ON CONFLICT DO NOTHING;
-- EXP-1 (the parent task of the scheduled extracts)
INSERT INTO ehasystemtask (name, status, lastmodified, lastmodifiedbyid, ehapumpid, parentid, lookupkey, listorder, jobleveltask)
SELECT 'Scheduled Extracts', true, getdate(), 1, 2, NULL, 'REPORT', 0, false
WHERE NOT EXISTS (SELECT 1 FROM ehasystemtask WHERE lookupkey = 'REPORT');
-- KPI-2 (the two contractor KPIs, Enums.VendorKPIs, and their rating bands, best first)
INSERT INTO menuehavendorkpi (id, name, weight, inverttarget, lowestratingscorethreshold, status)
VALUES (1, 'Arrival on time', 1, false, 0.2, true), (2, 'First time full repair', 1, false, 0.2, true)
ON CONFLICT DO NOTHING;
INSERT INTO ehavendorkpirating (id, kpiid, name, colour, rangestart, rangeend, ispercentage, listorder)
VALUES (1, 1, 'Good', 'Green', 0.8, 1, true, 1), (2, 1, 'Fair', 'Amber', 0.5, 0.8, true, 2), (3, 1, 'Poor', 'Red', 0, 0.5, true, 3),
       (4, 2, 'Good', 'Green', 0.8, 1, true, 1), (5, 2, 'Fair', 'Amber', 0.5, 0.8, true, 2), (6, 2, 'Poor', 'Red', 0, 0.5, true, 3)
ON CONFLICT DO NOTHING;
