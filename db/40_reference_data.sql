-- JOB-1
-- job creation sources (Enums.JobCreationSource); the system numbers the jobs of the sources marked isautojobno
SET search_path = dbo, public;
INSERT INTO menuehajobsource (id, name, status, isautojobno) VALUES
    (1, 'Import', true, false), (2, 'EasyBuild', true, true), (3, 'EVBERA', true, true), (4, 'SYNOTIA Import', true, false),
    (5, 'Lettermail', true, true), (6, 'PELDENOR Lost', true, false), (7, 'ReAllocation', true, false),
    (8, 'Web Job Completed', true, false), (9, 'SYNOTIA Reallocate', true, false), (10, 'Triage Portal BRARETRA', true, true),
    (11, 'Triage Portal SYNOTIA', true, true), (12, 'Triage Portal EvteRix', true, true), (13, 'EHA Multichannel', true, true)
ON CONFLICT DO NOTHING;
-- JOB-2
-- job statuses (Enums.JobStatus)
INSERT INTO menuehajobviewstatus (id, description, listorder, status, viewable, workflowstep) VALUES
    (1, 'Dispatched', 1, true, true, true), (2, 'Complete', 2, true, true, true), (3, 'Exported', 3, true, true, false),
    (4, 'Lost', 4, true, true, false), (5, 'Cancel', 5, true, true, false), (6, 'Held', 6, true, true, false),
    (7, 'On Site', 7, true, true, true), (8, 'Travelling To Site', 8, true, true, true),
    (9, 'Parts Fitted Pending Certification', 9, true, true, true), (10, 'Completion Code Submitted', 10, true, true, true),
    (11, 'Lost Awaiting Invoice', 11, true, true, false), (12, 'Job Activity', 12, true, false, false),
    (13, 'Accepted', 13, true, true, true), (14, 'New', 14, true, true, true), (15, 'Scheduled', 15, true, true, true),
    (16, 'Booked', 16, true, true, true), (17, 'Awaiting Quote', 17, true, true, true), (18, 'Awaiting Scope', 18, true, true, true),
    (19, 'Quoted', 19, true, true, true)
ON CONFLICT DO NOTHING;
-- JOB-5
-- job note types (Enums.JobNoteTypes); displaytype is Enums.DisplayType (1 editable, 2 viewable, 3 system)
INSERT INTO menuehajobnotetype (id, name, status, system, internal, listorder, displaytype) VALUES
    (1, 'Job', true, false, false, 1, 1), (2, 'System', true, true, false, 2, 3), (3, 'Audit', true, true, true, 3, 3),
    (4, 'View', true, false, false, 4, 2), (5, 'MDT', true, false, false, 5, 2), (6, 'Technician', true, false, false, 6, 1),
    (7, 'Job Amount', true, true, true, 7, 3), (8, 'Vendor Price', true, true, true, 8, 3), (9, 'Payment', true, true, true, 9, 3),
    (10, 'Payment Attempt', true, true, true, 10, 3), (11, 'Billing Company Processing Payment', true, true, true, 11, 3),
    (12, 'JALREBEX', true, true, false, 12, 3), (13, 'Generate Note', true, true, false, 13, 3), (14, 'Job Feedback', true, false, true, 14, 1),
    (15, 'Lost Job', true, true, false, 15, 3), (16, 'Moderation Working', true, false, true, 16, 1),
    (17, 'Vendor Posting Note', true, false, false, 17, 1), (18, 'Quote Inclusions', true, false, false, 18, 1),
    (19, 'Works Copy', true, true, false, 19, 3), (20, 'User Script', true, true, false, 20, 3),
    (21, 'Appointment Status', true, true, false, 21, 3), (22, 'Auto Input', true, true, false, 22, 3),
    (23, 'Manual Input', true, false, false, 23, 1), (24, 'Complete Works Note', true, false, false, 24, 1),
    (25, 'Recommendation', true, false, false, 25, 1), (26, 'Emailed Customer', true, true, false, 26, 3),
    (27, 'Emergency Job Notes', true, false, false, 27, 1), (28, 'Home Assist Infield App Note', true, false, false, 28, 2),
    (29, 'Job Complete Rule Not Fired', true, true, true, 29, 3), (30, 'Job System Note Menu Option', true, true, false, 30, 3),
    (31, 'Member Subscription Job Linking Note', true, true, false, 31, 3), (32, 'Rate', true, true, true, 32, 3),
    (33, 'SMS', true, true, false, 33, 3), (34, 'Salesforce Log', true, true, true, 34, 3),
    (35, 'Triage Dropout', true, true, false, 35, 3), (36, 'Triage To Schedule', true, true, false, 36, 3)
ON CONFLICT DO NOTHING;
-- JOB-6
-- job relationship types (Enums.JobRelationshipTypes)
INSERT INTO menuehajobrelationshiptype (id, name, status, listorder, modifiedbyid, lastmodified) VALUES
    (1, 'Related', true, 1, 1, '2020-01-01'), (2, 'Spawned From', true, 2, 1, '2020-01-01'), (3, 'Child To Parent', true, 3, 1, '2020-01-01'),
    (4, 'Secondary', true, 4, 1, '2020-01-01'), (5, 'Job Reallocation', true, 5, 1, '2020-01-01'),
    (6, 'Work Order Quote', true, 6, 1, '2020-01-01'), (7, 'Build Successor', true, 7, 1, '2020-01-01')
ON CONFLICT DO NOTHING;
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
