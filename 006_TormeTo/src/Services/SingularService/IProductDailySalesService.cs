/*
 * Declares reads of product daily sales and batch writes of them; bulk insert and update take
 * lists of ProductDailySales, and committing is left to a separate BulkCommit call.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Net.Http;
using System.Net.Http.Headers;
using TormeTo.ViewModel;
using TormeTo.Models;

namespace TormeTo.Services.SingularService
{
    public interface IProductDailySalesService
    {
        List<ProductDailySalesViewModel> GetProductDailySales(long branchId, DateTime fromDate, DateTime? toDate);
        /// <summary>
        /// Unlike the GetProductDailySales overloads, this takes many branch ids and a required end
        /// date, and returns entities rather than view models.
        /// </summary>
        List<ProductDailySales> GetProductDailySalesWithBranches(List<long> branchIDList, DateTime startDate, DateTime endDate);
        List<ProductDailySalesViewModel> GetProductDailySales(string productId, DateTime fromDate, DateTime? toDate);
        List<ProductDailySalesViewModel> GetProductDailySales(DateTime fromDate, DateTime? toDate);
        void BulkCommit();
        void BulkInsertProductDailySales(List<ProductDailySales> model);
        void BulkUpdateProductDailySales(List<ProductDailySales> model);
    }
}
