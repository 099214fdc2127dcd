-- The tables whose data the backup writes out, one per row (column TableName), by name.
CREATE PROCEDURE dbo.AllTableOrdinanceGetter
AS
SELECT t.TABLE_NAME AS TableName
FROM INFORMATION_SCHEMA.TABLES t
WHERE t.TABLE_SCHEMA = 'dbo' AND t.TABLE_TYPE = 'BASE TABLE' AND LEFT(t.TABLE_NAME, 2) <> '__'
ORDER BY t.TABLE_NAME
GO
