-- One query per table (column tableList); each query returns that table's CREATE TABLE script
-- (column queryString).
CREATE PROCEDURE dbo.GetAllTablesScriptor
AS
SELECT 'SELECT ''CREATE TABLE [dbo].[' + t.TABLE_NAME + '] ('' + STRING_AGG(CAST(''['' + c.COLUMN_NAME + ''] '' + c.DATA_TYPE'
     + ' + CASE WHEN c.CHARACTER_MAXIMUM_LENGTH IS NULL THEN '''' WHEN c.CHARACTER_MAXIMUM_LENGTH = -1 THEN ''(max)'''
     + ' ELSE ''('' + CAST(c.CHARACTER_MAXIMUM_LENGTH AS varchar(10)) + '')'' END'
     + ' + CASE WHEN c.IS_NULLABLE = ''NO'' THEN '' NOT NULL'' ELSE '' NULL'' END AS nvarchar(max)), '', '') + '');'' AS queryString'
     + ' FROM INFORMATION_SCHEMA.COLUMNS c WHERE c.TABLE_SCHEMA = ''dbo'' AND c.TABLE_NAME = ''' + t.TABLE_NAME + '''' AS tableList
FROM INFORMATION_SCHEMA.TABLES t
WHERE t.TABLE_SCHEMA = 'dbo' AND t.TABLE_TYPE = 'BASE TABLE' AND LEFT(t.TABLE_NAME, 2) <> '__'
ORDER BY t.TABLE_NAME
GO
