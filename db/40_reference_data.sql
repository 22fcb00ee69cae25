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
    (1, 'Custom Message', true, 1, 13, 2, true), (2, 'Close Or Redirect', true, 2, 10, 2, false),
    (3, 'Reservation', true, 3, 1, 2, false), (4, 'Reservation After Hours', true, 4, 1, 2, false),
    (5, 'Manual SMS', true, 5, 13, 2, false), (6, 'En Route Message 1', true, 6, 21, 2, false),
    (7, 'En Route Message X', true, 7, 21, 2, false), (8, 'Schedule Booking', true, 8, 13, 2, false),
    (9, 'Booking Reminder', true, 9, 13, 2, false), (10, 'Vendor Allocated', true, 10, 3, 2, true),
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
INSERT INTO menucountry (id, name, callingcode, rowguid, gst) VALUES (1, 'Australia', '61', newid(), 0.1) ON CONFLICT DO NOTHING;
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

-- CMP-2
INSERT INTO menuehajobnotetype (id, name, status, system, internal, listorder, displaytype) VALUES
  (1, 'Job', true, false, false, 1, 1),
  (2, 'System', true, true, true, 2, 1),
  (3, 'Audit', true, true, true, 3, 1),
  (4, 'View', true, false, false, 4, 1),
  (5, 'MDT', true, false, false, 5, 1),
  (6, 'Technician', true, false, false, 6, 1),
  (7, 'JOB_AMOUNT', true, true, true, 7, 1),
  (8, 'VENDOR_PRICE', true, true, true, 8, 1),
  (9, 'Payment', true, false, false, 9, 1),
  (10, 'PaymentAttempt', true, false, true, 10, 1),
  (11, 'BillingCompanyProcessingPayment', true, false, true, 11, 1),
  (12, 'JALREBEX', true, false, false, 12, 1),
  (13, 'GenerateNote', true, true, false, 13, 1),
  (14, 'JobFeedback', true, false, false, 14, 1),
  (15, 'LostJob', true, false, false, 15, 1),
  (16, 'ModerationWorking', true, false, true, 16, 1),
  (17, 'VendorPostingNote', true, false, false, 17, 1),
  (18, 'QuoteInclusions', true, false, false, 18, 1),
  (19, 'WorksCopy', true, false, false, 19, 1),
  (20, 'UserScript', true, false, false, 20, 1),
  (21, 'AppointmentStatus', true, false, false, 21, 1),
  (22, 'AutoInput', true, true, true, 22, 1),
  (23, 'ManualInput', true, false, false, 23, 1),
  (24, 'CompleteWorksNote', true, false, false, 24, 1),
  (25, 'Recommendation', true, false, false, 25, 1),
  (26, 'EmailedCustomer', true, false, false, 26, 1),
  (27, 'EmergencyJobNotes', true, false, false, 27, 1),
  (28, 'HomeAssistInfieldAppNote', true, false, false, 28, 1),
  (29, 'JobCompleteRuleNotFired', true, true, true, 29, 1),
  (30, 'JobSystemNoteMenuOption', true, true, true, 30, 1),
  (31, 'MemberSubscriptionJobLinkingNote', true, false, false, 31, 1),
  (32, 'Rate', true, false, false, 32, 1),
  (33, 'SMS', true, false, false, 33, 1),
  (34, 'SalesforceLog', true, true, true, 34, 1),
  (35, 'TriageDropout', true, false, false, 35, 1),
  (36, 'TriageToSchedule', true, false, false, 36, 1)
ON CONFLICT DO NOTHING;
SELECT setval(pg_get_serial_sequence('menuehajobnotetype', 'id'), (SELECT max(id) FROM menuehajobnotetype));
-- FBK-1
INSERT INTO menuehajobfeedbackstatus (id, name, status, listorder, hideuntilactive) VALUES
  (1, 'Submitted', true, 1, false),
  (2, 'Escalated', true, 2, false)
ON CONFLICT DO NOTHING;
SELECT setval(pg_get_serial_sequence('menuehajobfeedbackstatus', 'id'), (SELECT max(id) FROM menuehajobfeedbackstatus));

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
-- ADM-2 (home scheduled price types of a named service: Enums.HomeScheduledPriceType)
INSERT INTO menuehahomescheduledpricetype (id, name, displayname, status, listorder, modifiedbyid, lastmodified) VALUES
    (1, 'FixedPrice', 'Fixed Price', true, 1, 1, getdate()),
    (2, 'HourlyRate', 'Hourly Rate', true, 2, 1, getdate()),
    (3, 'Quote', 'Quote', true, 3, 1, getdate())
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

-- JOB-1 for client 1373: its internal company (29, EasyLink), in-hours window, nominated contact, and one job type
INSERT INTO company (id, name, status, rowguid, countryid, addresscountryid, lanteviabrandingcompany, estimatemarkupdefault) VALUES
    (29, 'EasyLink', true, newid(), 1, 1, false, 0)
ON CONFLICT DO NOTHING;
INSERT INTO clientcompanyinternalcompany (clientcompanyid, companyid, inhoursstarttime, inhoursfinishtime, insertedbyid, inserteddate)
SELECT 1373, 29, 288000000000, 612000000000, 1, getdate() WHERE NOT EXISTS (SELECT 1 FROM clientcompanyinternalcompany WHERE clientcompanyid = 1373);
INSERT INTO clientoffice (id, clientcompanyid, title, status, rowguid) VALUES (1, 1373, 'Head office', true, newid()) ON CONFLICT DO NOTHING;
INSERT INTO clientcontact (id, clientofficeid, firstname, lastname, nominatedjalvirencontact, status, internaladjuster, keycontact, rowguid) VALUES
    (1, 1, 'Claims', 'Desk', true, true, false, true, newid())
ON CONFLICT DO NOTHING;
INSERT INTO menujobtypegroup (id, code, externalname, status, insertedbyid, inserteddate, listorder) VALUES (1, 'PLUMB', 'Plumbing', true, 1, getdate(), 1)
ON CONFLICT DO NOTHING;
INSERT INTO menuehajobtype (id, code, description, jobtypegroupid, status, listorder, companyid) VALUES (1, 'BP', 'Burst pipe', 1, 1, 1, 29)
ON CONFLICT DO NOTHING;
INSERT INTO users (id, userid, firstname, lastname, status, imageclearedforrelease) VALUES (1, 'example', 'Example', 'Operator', true, false)
ON CONFLICT DO NOTHING;

-- CRM-11 (CRM dashboard KPI modes as MemberKPIES.GetMetrics numbers them, and the KPIs the dashboard lists:
-- per-channel children, SYNOTIA's dynamic sales-channel children, the forecast entering renewal, the renewal summaries)
INSERT INTO menumemberkpimode (id, name, listorder, status) VALUES
    (1, 'Membership Total', 1, true), (2, 'Membership New Business', 2, true), (3, 'Membership Renewals', 3, true),
    (4, 'Membership Forecast Renewals', 4, true), (5, 'Renewals Summary', 5, true)
ON CONFLICT DO NOTHING;
INSERT INTO menumemberkpi (id, modeid, name, isdrilldown, parentid, dynamicwhere, getchildrenmethodname, status, listorder, clientcompanyid) VALUES
    (1, 2, 'New Business', true, NULL, NULL, NULL, true, 1, NULL),
    (2, 2, 'Public Portal', false, 1, 'SourceID = 2', NULL, true, 1, NULL),
    (3, 2, 'EasyLink User', false, 1, 'SourceID = 3', NULL, true, 2, NULL),
    (4, 2, 'Sales Channels', true, NULL, 'Status = true', 'GetSYNOTIASalesChannels', true, 2, 1140),
    (5, 3, 'Renewals', false, NULL, NULL, NULL, true, 1, NULL),
    (6, 4, 'Subscriptions Expiring', false, NULL, NULL, NULL, true, 1, NULL),
    (7, 4, 'Entering Renewal', false, NULL, 'GetRenewalDateThresholdOffset,2', NULL, true, 2, NULL),
    (8, 5, 'Renewals Due', false, NULL, 'Due;', NULL, true, 1, NULL),
    (9, 5, 'Renewed', false, NULL, 'Renewed;', NULL, true, 2, NULL),
    (10, 5, 'Renewal Rate', false, NULL, 'Rate;', NULL, true, 3, NULL)
ON CONFLICT DO NOTHING;
