using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using SqlServerStandIn;
using Xunit;

namespace PredictiveAnalytics.Tests
{
    /// <summary>
    /// Runs PredictiveAnalytics.exe under Mono as 001 starts it: from TormeTo/Fensatix/Superbug/
    /// PredictiveAnalytics, against the SQL Server stand-in (PostgreSQL must run: .ci/sqlserver.sh)
    /// holding counting history made here, posting to a listener that stands in for the web app.
    /// </summary>
    public class ProgramRunTests : IDisposable
    {
        static readonly DateTime Start = new DateTime(2026, 3, 2); // a Monday
        readonly string root = Path.Combine(Path.GetTempPath(), "pa-run-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(root, true); } catch (Exception) { }
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static void Execute(SqlConnection connection, string sql, params object[] values)
        {
            using (var command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
                command.ExecuteNonQuery();
            }
        }

        static void MakeHistory(string connectionString, int counters)
        {
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                Execute(connection, "CREATE TABLE FFBranchSummaryDailyReports (ID bigint IDENTITY(1,1) PRIMARY KEY, BranchId bigint NOT NULL, [Date] bigint NOT NULL, ValueIn int NOT NULL)");
                Execute(connection, "CREATE TABLE FFBranchOperatingHours (ID bigint IDENTITY(1,1) PRIMARY KEY, StartTime datetime NOT NULL, EndTime datetime NOT NULL, [Day] int NOT NULL, isDayOff bit NOT NULL, BranchId bigint NOT NULL)");
                Execute(connection, "CREATE TABLE FFCameras (ID bigint IDENTITY(1,1) PRIMARY KEY, BranchID bigint NOT NULL, WindowSize int NOT NULL, CompanyCode nvarchar(50), CounterCameraType nvarchar(50), [Action] nvarchar(50), Serial nvarchar(50))");
                Execute(connection, "CREATE TABLE CounterHealthChecks (ID bigint IDENTITY(1,1) PRIMARY KEY, Serial nvarchar(50), IsSiteVerified bit NOT NULL)");
                Execute(connection, "CREATE TABLE FFCameraHourlyValues (ID bigint IDENTITY(1,1) PRIMARY KEY, CameraId bigint NOT NULL, ValueIn int NOT NULL, ValueDateTime datetime NOT NULL)");
                for (int c = 1; c <= counters; c++)
                    Execute(connection, "INSERT INTO FFCameras (BranchID, WindowSize, CompanyCode, CounterCameraType, Serial) VALUES (5, 3, 'ACME', '3DPi', @p0)", "SN-" + c);
                Execute(connection, "INSERT INTO CounterHealthChecks (Serial, IsSiteVerified) VALUES ('SN-1', 1)");
                for (int day = 0; day < 7; day++)
                {
                    Execute(connection, "INSERT INTO FFBranchOperatingHours (StartTime, EndTime, [Day], isDayOff, BranchId) VALUES (@p0, @p1, @p2, @p3, 5)",
                        new DateTime(2000, 1, 1, 10, 0, 0), new DateTime(2000, 1, 1, 22, 0, 0), day, day == (int)DayOfWeek.Sunday);
                }
                // 120 days before the start: Saturdays 300, other days about 100.
                for (int d = 1; d <= 120; d++)
                {
                    DateTime date = Start.AddDays(-d);
                    Execute(connection, "INSERT INTO FFBranchSummaryDailyReports (BranchId, [Date], ValueIn) VALUES (5, @p0, @p1)",
                        (long)(date - new DateTime(1970, 1, 1)).TotalSeconds, date.DayOfWeek == DayOfWeek.Saturday ? 300 : 100 + d % 5);
                }
                // Two weeks of hours before the start for each counter: 40 an hour from 10:00 to 21:59.
                for (int h = 1; h <= 336 * counters; h++)
                {
                    DateTime hour = Start.AddHours(-1 - (h - 1) % 336);
                    Execute(connection, "INSERT INTO FFCameraHourlyValues (CameraId, ValueIn, ValueDateTime) VALUES (@p2, @p0, @p1)", hour.Hour >= 10 && hour.Hour < 22 ? 40 : 0, hour, 1 + (h - 1) / 336);
                }
            }
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void ForecastRunReadsHistoryPostsPredictionsAndLogsThem(int counters)
        {
            string procedures = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../006_TormeTo/src/App_Data/StoredProcedures"));
            var server = new Server(0, new Backend(SqlServerStandIn.Program.DefaultPostgres, procedures));
            server.Start();
            string connectionString = "Data Source=127.0.0.1," + server.Port + ";Initial Catalog=pa_run_" + Guid.NewGuid().ToString("N").Substring(0, 8) + ";User ID=sa;Password=x;Pooling=false";
            MakeHistory(connectionString, counters);

            string folder = Path.Combine(root, "TormeTo/Fensatix/Superbug/PredictiveAnalytics");
            Directory.CreateDirectory(folder);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string name in new[] { "PredictiveAnalytics.exe", "XGBoost.dll", "Newtonsoft.Json.dll", "MathNet.Numerics.dll", "RestSharp.dll", "DotNetZip.dll" })
            {
                File.Copy(Path.Combine(bin, name), Path.Combine(folder, name));
            }
            int webPort = FreePort();
            string config = File.ReadAllText(Path.Combine(bin, "../../../../002_PredictiveAnalytics/App.config"))
                .Replace("Data Source=127.0.0.1,14330;Initial Catalog=TormeTo;User ID=ffc_user;Password=ffc_user", connectionString)
                .Replace("http://127.0.0.1:8080/", "http://127.0.0.1:" + webPort + "/")
                .Replace("\"StartDateTimestamp\" value=\"0\"", "\"StartDateTimestamp\" value=\"" + (long)(Start - new DateTime(1970, 1, 1)).TotalSeconds + "\"");
            File.WriteAllText(Path.Combine(folder, "PredictiveAnalytics.exe.config"), config);

            var web = new HttpListener();
            web.Prefixes.Add("http://127.0.0.1:" + webPort + "/");
            web.Start();
            Task<string> posted = Task.Run(() =>
            {
                HttpListenerContext context = web.GetContext();
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                string path = context.Request.Url.AbsolutePath;
                context.Response.StatusCode = 200;
                context.Response.Close();
                return path + "\n" + body;
            });

            var info = new ProcessStartInfo("mono", "PredictiveAnalytics.exe") { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            string output;
            using (var process = Process.Start(info))
            {
                process.StandardInput.Close();
                Task<string> error = process.StandardError.ReadToEndAsync();
                output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(300000), "timed out");
                Assert.True(process.ExitCode == 0, output + error.Result);
            }
            web.Stop();
            server.Stop();

            Assert.True(posted.IsCompleted, output);
            string[] request = posted.Result.Split(new[] { '\n' }, 2);
            Assert.Equal("/api/Action/UpdateBranchAndCounterPrediction", request[0]);
            Assert.Equal(request[1].Trim(), File.ReadAllText(Path.Combine(root, "TormeTo/RccpBackup/Tools/CPLog/data-AggregatedPredictionData.txt")).Trim());
            Assert.Contains("Hourly counter level prediction results", output);
            Assert.Equal(1 + counters, output.Split(new[] { " --> Anomaly score = " }, StringSplitOptions.None).Length - 1);   // branch and each counter

            JObject data = JObject.Parse(request[1]);
            Assert.Equal("predicted", (string)data["BranchList"][0]["DataPredictionStatus"]);
            var daily = data["AggregatedDailyBranchPredictions"].Select(p => new { Day = new DateTime(1970, 1, 1).AddSeconds((ulong)p["Date"]).DayOfWeek, Value = (uint)p["AverageValue"] }).ToList();
            Assert.Equal(7, daily.Count);
            Assert.Equal(0u, daily.Single(p => p.Day == DayOfWeek.Sunday).Value);
            Assert.InRange(daily.Single(p => p.Day == DayOfWeek.Saturday).Value, 250u, 350u);
            var hourly = data["AggregatedCounterHourlyPredictions"].Select(p => new { Hour = ((DateTime)p["ValueDateTime"]).Hour, Value = (uint)p["AverageValue"] }).ToList();
            Assert.Equal(24 * counters, hourly.Count);
            Assert.All(hourly.Where(p => p.Hour < 10 || p.Hour >= 22), p => Assert.Equal(0u, p.Value));
            Assert.All(hourly.Where(p => p.Hour >= 10 && p.Hour < 22), p => Assert.InRange(p.Value, 30u, 50u));
        }
    }
}
