using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using TormeTo.Helper;
using Xunit;

namespace TormeTo.Helper.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void AccessTokenRoundTripCarriesTheClaims()
        {
            string token = Utility.EncryptAccessToken("C01", "B02", "", "alice", "Acme", "admin", 1);

            AccessToken claims = Utility.DecryptAccessToken(token.Replace("+", " ").Replace(" ", "+"));

            Assert.Equal("C01", claims.CompanyCode);
            Assert.Equal("B02", claims.BranchCode);
            Assert.Equal("alice", claims.UserName);
            Assert.Equal("Acme", claims.CompanyName);
            Assert.Equal("admin", claims.Role);
            Assert.Equal(1, claims.extReport);
        }

        [Fact]
        public void ForeignOrDamagedTokensGiveNoClaims()
        {
            Assert.Null(Utility.DecryptAccessToken("not a token"));
            Assert.Null(Utility.DecryptAccessToken(Utility.EncodeTo64("{\"UserName\":\"mallory\"}")));
            Assert.Null(Utility.DecryptLoginAccessToken(Utility.EncryptAccessToken("C01", "", "", "", "Acme", "admin")));
        }

        [Fact]
        public void UnZipExtractsAnArchiveAndRefusesOneWithAnEntryOutsideTheFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string folder = Path.Combine(dir, "a", "b") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            Func<string, string> archive = name =>
            {
                string zip = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".zip");
                using (var entries = new ZipArchive(File.Create(zip), ZipArchiveMode.Create))
                    entries.CreateEntry(name);
                return zip;
            };

            Assert.True(Utility.UnZip(archive("verificationResult.txt"), folder));
            Assert.True(File.Exists(folder + "verificationResult.txt"));
            Assert.False(Utility.UnZip(archive("..\\..\\escaped.txt"), folder));
            Assert.False(Utility.UnzipAndReplace(archive("..\\..\\escaped.txt"), folder));
            Assert.Empty(Directory.GetFiles(dir, "escaped.txt", SearchOption.AllDirectories));
            Directory.Delete(dir, true);
        }

        public class Row
        {
            public string Name { get; set; }
            public int ValueIn { get; set; }
        }

        [Fact]
        public void ConvertFileContentToObjectsReadsAListAndASingleObject()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string listFile = Utility.WriteToFile("rows", "[{\"Name\":\"a\",\"ValueIn\":3},{\"Name\":\"b\",\"ValueIn\":5}]", "json", dir + Path.DirectorySeparatorChar);
            string oneFile = Utility.WriteToFile("row", Utility.ConvertModelToString(new Row { Name = "c", ValueIn = 7 }), "json", dir + Path.DirectorySeparatorChar);
            var reader = new Utility.ConvertFileContentToObjects<Row>();

            List<Row> rows = reader.MapContentToObjects(listFile);
            Row one = reader.MapContentToObject(oneFile);

            Assert.Equal(new[] { "a", "b" }, rows.ConvertAll(r => r.Name));
            Assert.Equal(8, rows[0].ValueIn + rows[1].ValueIn);
            Assert.Equal("c", one.Name);
            Assert.Equal(7, one.ValueIn);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void DataTableGeneratorNamesColumnsForDisplayAndReadsPropertiesOrKeys()
        {
            var columns = new List<TormeTo.ViewModel.ExportViewModel>
            {
                new TormeTo.ViewModel.ExportViewModel("ValueIn", "Visitors"),
                new TormeTo.ViewModel.ExportViewModel("Name", "Site")
            };
            var rows = new List<object>
            {
                new Row { Name = "a", ValueIn = 3 },
                new Dictionary<string, object> { { "Name", "b" } }
            };

            var table = new Utility.DataTableGenerator<object>().GenerateDataTableWithFilter(rows, columns, "-");

            Assert.Equal(new[] { "Visitors", "Site" }, new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName });
            Assert.Equal(new object[] { 3, "a" }, table.Rows[0].ItemArray);
            // A key or property the row lacks gets the text given for empty values.
            Assert.Equal(new object[] { "-", "b" }, table.Rows[1].ItemArray);
        }

        [Fact]
        public void FinancialWeeksCountFromTheWeekHoldingTheYearStart()
        {
            // Financial year from 1 April, weeks from Monday: 1 April 2026 is a Wednesday.
            Assert.Equal(1, Utility.GetWeekCount(new DateTime(2026, 4, 1), 4, 1, (int)DayOfWeek.Monday));
            Assert.Equal(1, Utility.GetWeekCount(new DateTime(2026, 4, 5), 4, 1, (int)DayOfWeek.Monday));
            Assert.Equal(2, Utility.GetWeekCount(new DateTime(2026, 4, 6), 4, 1, (int)DayOfWeek.Monday));
            // March still belongs to the year that started the April before.
            Assert.Equal(53, Utility.GetWeekCount(new DateTime(2026, 3, 31), 4, 1, (int)DayOfWeek.Monday));
        }

        [Fact]
        public void DirectoryTypesResolveThroughTheDirectoryEnumUnderRoot()
        {
            string dir = Utility.GetDirectoryLocation("Export PDF", "Zone Daily Report", "");

            Assert.Equal(Utility.GetDirectoryLocation(TormeTo.Enums.RCCPDirectory.ExportPDF) + @"Zone Daily Report\", dir);
            Assert.True(Directory.Exists(Utility.Root() + dir));
        }
    }
}
