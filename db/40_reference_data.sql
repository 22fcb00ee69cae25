-- ADM-4 (ETAAdmin.InitialiseETANewGroup, ETA_DS and JobDetails read the default ETA in minutes)
INSERT INTO defaults (item, number, rowguid)
SELECT 'EasyLink Default ETA', 180, newid() WHERE NOT EXISTS (SELECT 1 FROM defaults WHERE item = 'EasyLink Default ETA');
