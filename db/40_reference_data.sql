-- VEN-2
INSERT INTO menuehavendorsuburbpriority (id, priority, name) VALUES
 (1, 1, 'Primary'), (2, 2, 'Secondary'), (3, 3, 'Third'), (4, 4, 'Fourth'), (5, 5, 'Fifth')
ON CONFLICT DO NOTHING;
