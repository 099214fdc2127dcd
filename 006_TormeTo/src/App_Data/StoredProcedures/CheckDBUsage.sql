-- Space used by the database: one row of the database name, "table:MB" pairs and the total MB.
CREATE PROCEDURE dbo.CheckDBUsage
AS
SELECT DB_NAME() AS DatabaseName,
       ISNULL(STRING_AGG(CAST(t.TABLE_NAME + ':' + CAST(CAST(s.reserved_page_count * 8 / 1024.0 AS decimal(18, 2)) AS varchar(30)) AS nvarchar(max)), ';'), '') AS TotalTableUsage,
       CAST(ISNULL(SUM(s.reserved_page_count), 0) * 8 / 1024.0 AS float) AS TotalUsageMB
FROM INFORMATION_SCHEMA.TABLES t
JOIN sys.dm_db_partition_stats s ON s.object_id = OBJECT_ID(t.TABLE_SCHEMA + '.' + t.TABLE_NAME)
WHERE t.TABLE_TYPE = 'BASE TABLE'
GO
