-- KPI-1
INSERT INTO menuehakpi (id, name, ispercentage, worktypeid, showwithoutclient, inverttarget, exporttypeid, status, listorder)
VALUES (21, 'Emergency arrival within 60 minutes', true, 1, true, false, 1, true, 1),
       (24, 'Emergency dispatch within 2 minutes', true, 1, true, false, 1, true, 2)
ON CONFLICT DO NOTHING;
-- EXP-1 (the parent task of the scheduled extracts)
INSERT INTO ehasystemtask (name, status, lastmodified, lastmodifiedbyid, ehapumpid, parentid, lookupkey, listorder, jobleveltask)
SELECT 'Scheduled Extracts', true, getdate(), 1, 2, NULL, 'REPORT', 0, false
WHERE NOT EXISTS (SELECT 1 FROM ehasystemtask WHERE lookupkey = 'REPORT');
