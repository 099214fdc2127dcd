using System;
using System.Data;
using System.Data.SqlClient;
using Xunit;

namespace SqlServer.Tests
{
    public class ProcedureTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture f;
        public ProcedureTests(ServerFixture f) { this.f = f; }

        SqlConnection Open(string db)
        {
            var c = new SqlConnection(f.ConnectionString(db)); c.Open();
            new SqlCommand("IF OBJECT_ID('dbo.Counts') IS NULL CREATE TABLE dbo.Counts (Id bigint IDENTITY(1,1) PRIMARY KEY, CameraId bigint NOT NULL, ValueIn int NOT NULL, At datetime NOT NULL)", c).ExecuteNonQuery();
            return c;
        }

        [Fact]
        public void ProcedureWithParametersControlFlowAndOutput()
        {
            using (var c = Open("Proc"))
            {
                new SqlCommand(@"CREATE PROCEDURE dbo.AddCount @camera bigint, @value int = 1, @total int OUTPUT
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @now datetime = DATEADD(day, -1, GETDATE());
    IF @value < 0
        RAISERROR('negative value', 16, 1);
    ELSE
    BEGIN
        INSERT INTO dbo.Counts (CameraId, ValueIn, At) VALUES (@camera, @value, @now);
    END
    SELECT @total = SUM(ValueIn) FROM dbo.Counts WHERE CameraId = @camera;
    SELECT CameraId, SUM(ValueIn) AS Total FROM dbo.Counts WHERE CameraId = @camera GROUP BY CameraId;
    RETURN 7;
END", c).ExecuteNonQuery();
                var cmd = new SqlCommand("DECLARE @t int; EXEC dbo.AddCount @camera = @cam, @value = 5, @total = @t OUTPUT; EXEC AddCount @cam, 2, @t OUTPUT; SET @out = @t", c);
                cmd.Parameters.AddWithValue("@cam", 42L);
                var o = cmd.Parameters.Add("@out", SqlDbType.Int); o.Direction = ParameterDirection.Output;
                using (var r = cmd.ExecuteReader())
                {
                    Assert.True(r.Read()); Assert.Equal(42L, r["CameraId"]); Assert.Equal(5, Convert.ToInt32(r["Total"]));
                    Assert.True(r.NextResult()); Assert.True(r.Read()); Assert.Equal(7, Convert.ToInt32(r["Total"]));
                }
                Assert.Equal(7, o.Value);
                var e = Assert.Throws<SqlException>(() => new SqlCommand("DECLARE @t int; EXEC AddCount 1, -1, @t OUTPUT", c).ExecuteNonQuery());
                Assert.Equal("negative value", e.Errors[0].Message);
                Assert.Contains("AddCount", (string)new SqlCommand("EXEC sp_helptext 'dbo.AddCount'", c).ExecuteScalar());
                Assert.Throws<SqlException>(() => new SqlCommand("EXEC NoSuchProcedure", c).ExecuteNonQuery());
            }
        }

        [Fact]
        public void TransactionsCommitAndRollBack()
        {
            using (var c = Open("Tran"))
            {
                using (var tx = c.BeginTransaction())
                {
                    var cmd = new SqlCommand("INSERT INTO Counts (CameraId, ValueIn, At) VALUES (@c, 1, @at)", c, tx);
                    cmd.Parameters.AddWithValue("@c", 1L); cmd.Parameters.AddWithValue("@at", DateTime.Now);
                    Assert.Equal(1, cmd.ExecuteNonQuery());
                    tx.Rollback();
                }
                using (var tx = c.BeginTransaction())
                {
                    new SqlCommand("INSERT INTO Counts (CameraId, ValueIn, At) VALUES (2, 1, '2024-01-01')", c, tx).ExecuteNonQuery();
                    tx.Commit();
                }
                Assert.Equal(1, (int)new SqlCommand("SELECT COUNT(*) FROM Counts", c).ExecuteScalar());
                Assert.Equal(2L, (long)new SqlCommand("SELECT CameraId FROM Counts", c).ExecuteScalar());
            }
        }
    }
}
