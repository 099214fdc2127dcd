-- One query per table (column tableList); each query returns that table's CREATE TABLE script
-- (column queryString): the columns in order with type and length, IDENTITY(1,1), NULL/NOT NULL and
-- default, then the primary key.
CREATE PROCEDURE dbo.GetAllTablesScriptor
AS
SELECT 'SELECT ''CREATE TABLE [dbo].[' + t.TABLE_NAME + '] ('' + STRING_AGG(CAST(''['' + c.COLUMN_NAME + ''] '' + c.DATA_TYPE'
     + ' + CASE WHEN c.DATA_TYPE IN (''decimal'', ''numeric'') THEN ''('' + CAST(c.NUMERIC_PRECISION AS varchar(10)) + '','' + CAST(c.NUMERIC_SCALE AS varchar(10)) + '')'''
     + ' WHEN c.CHARACTER_MAXIMUM_LENGTH IS NULL THEN '''' WHEN c.CHARACTER_MAXIMUM_LENGTH = -1 THEN ''(max)'''
     + ' ELSE ''('' + CAST(c.CHARACTER_MAXIMUM_LENGTH AS varchar(10)) + '')'' END'
     + ' + CASE WHEN COLUMNPROPERTY(OBJECT_ID(''[dbo].[' + t.TABLE_NAME + ']''), c.COLUMN_NAME, ''IsIdentity'') = 1 THEN '' IDENTITY(1,1)'' ELSE '''' END'
     + ' + CASE WHEN c.IS_NULLABLE = ''NO'' THEN '' NOT NULL'' ELSE '' NULL'' END'
     + ' + ISNULL('' DEFAULT '' + c.COLUMN_DEFAULT, '''') AS nvarchar(max)), '', '') WITHIN GROUP (ORDER BY c.ORDINAL_POSITION)'
     + ' + ISNULL((SELECT '', PRIMARY KEY ('' + STRING_AGG(''['' + k.COLUMN_NAME + '']'', '', '') WITHIN GROUP (ORDER BY k.ORDINAL_POSITION) + '')'''
     + ' FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS p JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE k ON k.CONSTRAINT_NAME = p.CONSTRAINT_NAME AND k.TABLE_NAME = p.TABLE_NAME'
     + ' WHERE p.TABLE_SCHEMA = ''dbo'' AND p.TABLE_NAME = ''' + t.TABLE_NAME + ''' AND p.CONSTRAINT_TYPE = ''PRIMARY KEY''), '''') + '');'' AS queryString'
     + ' FROM INFORMATION_SCHEMA.COLUMNS c WHERE c.TABLE_SCHEMA = ''dbo'' AND c.TABLE_NAME = ''' + t.TABLE_NAME + '''' AS tableList
FROM INFORMATION_SCHEMA.TABLES t
WHERE t.TABLE_SCHEMA = 'dbo' AND t.TABLE_TYPE = 'BASE TABLE' AND LEFT(t.TABLE_NAME, 2) <> '__'
ORDER BY t.TABLE_NAME
GO
