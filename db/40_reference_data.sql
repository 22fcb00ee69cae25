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

-- MSG-1..4: job events (ScriptWorkflow.JobEvents), communication task handlers and tasks (JobDS EventTasks 1-3, the SMS
-- task of job event SendSMS), message events (Enums.EHAEvent, MenuEHAEvent.SMSEventIDs, JobDS EventOption) and the
-- message template lookups
INSERT INTO menuehajobevent (id, name, listorder, status, communicationstatus) VALUES
    (1, 'Create', 1, true, true), (2, 'Dispatch', 2, true, true), (3, 'Allocate', 3, true, true), (4, 'ETA Warning', 4, true, true),
    (5, 'Arrive', 5, true, true), (6, 'Complete', 6, true, true), (7, 'ETA Update', 7, true, true), (8, 'Triage', 8, true, false),
    (9, 'Investigate', 9, true, false), (10, 'Cancel', 10, true, true), (11, 'Message', 11, true, true),
    (12, 'Completion Docs Attached', 12, true, true), (13, 'Send SMS', 13, true, true), (14, 'Distribute Files', 14, true, true),
    (15, 'Updated Technician', 15, true, true), (16, 'Generated Docs', 16, true, true), (17, 'Preview Docs', 17, true, true),
    (18, 'Insert JRMP', 18, true, true), (19, 'Generate JRMP Report', 19, true, true),
    (20, 'Generate Scheduled Scope Of Works', 20, true, true), (21, 'Enroute Job', 21, true, true), (22, 'Confirm Booking', 22, true, true),
    (23, 'Schedule Booking Email', 23, true, true), (24, 'Schedule Booking SMS', 24, true, true),
    (25, 'Reminder Booking SMS', 25, true, true), (26, 'jalmeBex Rating', 26, true, true), (27, 'Sign Off', 27, true, false)
ON CONFLICT DO NOTHING;
INSERT INTO menuehacommunicationtaskhandler (id, name, status, handlerdefinition, requiresaclient) VALUES
    (1, 'Email', true, 'EmailHandler', false), (2, 'SMS', true, 'SMSHandler', false), (3, 'Document', true, 'DocumentHandler', true)
ON CONFLICT DO NOTHING;
INSERT INTO menuehacommunicationtask (id, name, status, listorder, clientcompanyid, jobeventid, startoptimistic,
    movepessimisticthreshold, exponentialbackoffthreshold, maximumretries, processinmessagepump, handlerid) VALUES
    (1, 'Send Completion Email', true, 1, NULL, 23, true, 3, 5, 10, true, 1),
    (2, 'Send Scheduled SMS', true, 2, NULL, 24, true, 3, 5, 10, true, 2),
    (3, 'Send Reminder SMS', true, 3, NULL, 25, true, 3, 5, 10, true, 2),
    (4, 'Send SMS', true, 4, NULL, 13, true, 3, 5, 10, true, 2),
    (5, 'Send Job Email', true, 5, NULL, 11, true, 3, 5, 10, true, 1),
    (6, 'Insert Job Risk Management Plan', true, 6, NULL, 18, true, 3, 5, 10, true, 3),
    (7, 'Generate Job Risk Management Plan Report', true, 7, NULL, 19, true, 3, 5, 10, true, 3),
    (8, 'Send jalmeBex Rating', true, 8, NULL, 26, true, 3, 5, 10, true, 1)
ON CONFLICT DO NOTHING;
INSERT INTO menuehaevent (id, eventname, status, listorder, jobeventid, communicationtaskhandlerid, allowmultipleconfigs) VALUES
    (1, 'Custom Message', true, 1, 13, 2, true), (2, 'Manual SMS', true, 2, 13, 2, false),
    (3, 'Reservation', true, 3, 1, 2, false), (4, 'Reservation After Hours', true, 4, 1, 2, false),
    (5, 'Close Or Redirect', true, 5, 10, 2, false), (6, 'En Route Message 1', true, 6, 21, 2, false),
    (7, 'En Route Message X', true, 7, 21, 2, false), (8, 'Schedule Booking', true, 8, 23, 2, false),
    (9, 'Booking Reminder', true, 9, 25, 2, false), (10, 'Vendor Allocated', true, 10, 3, 2, true),
    (11, 'Technician Arrived', true, 11, 5, 2, false), (12, 'Job Completed', true, 12, 6, 2, false)
ON CONFLICT DO NOTHING;
INSERT INTO menuehamessagetype (id, messagetype, status, listorder) VALUES (1, 'SMS', true, 1), (2, 'MMS', true, 2) ON CONFLICT DO NOTHING;
INSERT INTO menuehamessagetemplatecontacttype (id, contacttype, status, listorder) VALUES
    (1, 'Site Contact If Available Else Caller', true, 1), (2, 'Caller', true, 2), (3, 'Assigned Technician', true, 3)
ON CONFLICT DO NOTHING;
INSERT INTO menuehamessagetemplatecontactpreference (id, preference, status, listorder) VALUES
    (1, 'Prefer Mobile Or Email Address', true, 1) ON CONFLICT DO NOTHING;
DO $$
DECLARE t text;
BEGIN
    FOREACH t IN ARRAY ARRAY['menuehajobevent', 'menuehacommunicationtaskhandler', 'menuehacommunicationtask', 'menuehaevent',
                             'menuehamessagetype', 'menuehamessagetemplatecontacttype', 'menuehamessagetemplatecontactpreference'] LOOP
        EXECUTE format('SELECT setval(pg_get_serial_sequence(%L, ''id''), greatest(1000, (SELECT max(id) + 1 FROM %I)), false)', t, t);
    END LOOP;
END $$;

-- MSG-1, MSG-2, INT-1, INT-2: the job note types their notes are written with (Enums.JobNoteTypes)
INSERT INTO menuehajobnotetype (id, name, status, system, internal, listorder, displaytype) VALUES
    (2, 'System', true, true, true, 2, 1), (12, 'JALREBEX', true, true, false, 12, 1), (33, 'SMS', true, true, false, 33, 1),
    (34, 'Salesforce Log', true, true, true, 34, 1)
ON CONFLICT DO NOTHING;
