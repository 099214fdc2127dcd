/*
 * Reads daily sales rows for a date range and maps them into view models. The rows can be filtered
 * by one branch, by one product, or by every branch of the company whose code is in
 * MyHelper.CompanyCode. When no end date is given, each of these three queries uses the start date
 * as the end, so it covers only that one date. GetProductDailySalesWithBranches returns the raw
 * rows instead. The two bulk write methods stage a list in the repository and then call the unit
 * of work's BulkCommit.
 */
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public class ProductDailySalesService : IProductDailySalesService
    {
        private readonly IProductDailySalesRepository repository;
        private readonly IFFBranchRepository branchRepository;
        private readonly IUnitOfWork unitOfWork;

        public ProductDailySalesService(IProductDailySalesRepository repository, IFFBranchRepository branchRepository, IUnitOfWork unitOfWork)
        {
            this.repository = repository;
            this.branchRepository = branchRepository;
            this.unitOfWork = unitOfWork;
        }

        public List<ProductDailySalesViewModel> GetProductDailySales(long branchId, DateTime fromDate, DateTime? toDate)
        {
            // toDate ?? fromDate makes a missing end date collapse the range to fromDate, with
            // both ends inclusive. For example, fromDate D and no toDate keep only rows whose Date
            // is exactly D. A missing Product yields an empty name instead of a failure.
            var model = repository.GetMany(w => w.BranchId == branchId && w.Date >= fromDate && w.Date <= (toDate ?? fromDate)).Select(s => new ProductDailySalesViewModel
            {
                DateTime = s.Date,
                TotalSales = s.TotalSales,
                TotalQuantity = s.TotalQuantity,
                ProductName = s.Product.IsNull() ? "" : s.Product.Name,
                ProductId = s.ProductId
            }).ToList();
            return model;
        }
        public List<ProductDailySalesViewModel> GetProductDailySales(string productId, DateTime fromDate, DateTime? toDate)
        {
            // Compares product ids as upper-cased strings, so the caller's id text matches
            // whatever its letter case. The product is fixed by the filter, so this view fills
            // branch fields instead of product fields.
            var model = repository.GetMany(w => w.ProductId.ToString().ToUpper() == productId.ToUpper() && w.Date >= fromDate && w.Date <= (toDate ?? fromDate)).Select(s => new ProductDailySalesViewModel
            {
                DateTime = s.Date,
                TotalSales = s.TotalSales,
                TotalQuantity = s.TotalQuantity,
                BranchId = s.BranchId,
                BranchName = s.Branch.IsNull() ? "" : s.Branch.BranchName,
                BranchCode = s.Branch.IsNull() ? "" : s.Branch.BranchCode
            }).ToList();
            return model;
        }

        public List<ProductDailySalesViewModel> GetProductDailySales(DateTime fromDate, DateTime? toDate)
        {
            // Collects the IDs of branches whose company has the current company code and is not
            // deleted. The Select is deferred, so it is only evaluated when the sales filter below
            // uses Contains.
            var branchList = branchRepository.GetMany(w => w.Company.CompanyCode == MyHelper.CompanyCode && w.Company.IsDeleted == false).Select(s => s.ID);

            // Rows here span many branches and products, so both the branch fields and the product
            // fields are filled, with empty text where either is missing.
            var model = repository.GetMany(w => branchList.Contains(w.BranchId) && w.Date >= fromDate && w.Date <= (toDate ?? fromDate)).Select(s => new ProductDailySalesViewModel
            {
                DateTime = s.Date,
                TotalSales = s.TotalSales,
                TotalQuantity = s.TotalQuantity,
                BranchId = s.BranchId,
                BranchName = s.Branch.IsNull() ? "" : s.Branch.BranchName,
                BranchCode = s.Branch.IsNull() ? "" : s.Branch.BranchCode,
                ProductName = s.Product.IsNull() ? "" : s.Product.Name,
                ProductId = s.ProductId
            }).ToList();
            return model;
        }

        /// <summary>
        /// Unlike the queries above, this takes an explicit inclusive start and end with no
        /// fallback, and returns the entity rows unmapped.
        /// </summary>
        public List<ProductDailySales> GetProductDailySalesWithBranches(List<long> branchIDList, DateTime startDate, DateTime endDate)
        {
            var model = repository.GetMany(b => branchIDList.Contains(b.BranchId)
                        && b.Date >= startDate && b.Date <= endDate).ToList();
            return model;
        }

        private void Save()
        {
            unitOfWork.Commit();
        }
        public void BulkCommit()
        {
            unitOfWork.BulkCommit();
        }

        /// <summary>
        /// BulkCommit runs straight after the bulk insert, so the rows are saved before the method
        /// returns.
        /// </summary>
        public void BulkInsertProductDailySales(List<ProductDailySales> model)
        {
            repository.BulkInsert(model);
            unitOfWork.BulkCommit();
        }

        public void BulkUpdateProductDailySales(List<ProductDailySales> model)
        {
            repository.BulkUpdate(model);
            unitOfWork.BulkCommit();
        }
    }
}
