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
