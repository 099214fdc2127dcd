namespace TormeTo
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using Telerik.Reporting;
    using TormeTo.Helper;

    /// <summary>
    /// Company level of the opening and closing time report (the "CompanyStoreHourReport" case of
    /// CreateTelerikReportForDownload): one line a day for every store of the company with its set
    /// operating hours. Written for the report case that names it; no designer file came with it.
    /// </summary>
    public class CompanyTimeOptimisationReport : Telerik.Reporting.Report
    {
        private readonly TextBox reportTitle = new TextBox { Name = "reportTitle" };
        private readonly DetailSection detail = new DetailSection { Name = "detail" };

        public CompanyTimeOptimisationReport()
        {
            var header = new ReportHeaderSection { Name = "reportHeader" };
            header.Items.Add(reportTitle);
            detail.Items.Add(new TextBox { Name = "storeDay", Value = "=Fields.Line" });
            Items.AddRange(new ReportItemBase[] { header, detail });
            NeedDataSource += CompanyTimeOptimisationReport_NeedDataSource;
        }

        private void CompanyTimeOptimisationReport_NeedDataSource(object sender, EventArgs e)
        {
            var processor = (Telerik.Reporting.Processing.Report)sender;
            var fFCompositeService = MvcApplication.container.GetInstance<TormeTo.Services.CompositeService.FFCompositeService>();
            var operatingHourService = MvcApplication.container.GetInstance<TormeTo.Services.SingularService.IFFBranchOperatingHourService>();
            string companyCode = processor.Parameters["CompanyCode"].Value.ToString();
            string companyName = processor.Parameters["CompanyName"].Value.ToString();
            string language = processor.Parameters["Language"].Value.ToString();
            var ci = new CultureInfo(language);
            Thread.CurrentThread.CurrentUICulture = ci;
            Thread.CurrentThread.CurrentCulture = ci;
            reportTitle.Value = companyName.ToUpper() + " " + CompanyStoreHourReport.CompanyStoreHourReport_CompanyOpeningandClosingTimeAnalysis.ToUpper();

            var rows = new List<object>();
            foreach (var branch in fFCompositeService.GetAllBranches(companyCode))
                foreach (var hour in operatingHourService.GetStoreOperatingHour(branch.ID).OrderBy(_ => _.Day))
                    rows.Add(new
                    {
                        Line = branch.BranchName + " " + (DayOfWeek)hour.Day + " "
                            + (hour.isDayOff ? CompanyStoreHourReport.CompanyStoreHourReport_OffDay : hour.StartTime.ToString("HH:mm") + "-" + hour.EndTime.ToString("HH:mm")),
                    });
            DataSource = rows;
        }
    }
}
