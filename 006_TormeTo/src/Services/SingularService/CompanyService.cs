/*
 * Reads and writes Company records through the company repository and commits each change through
 * the unit of work. Most reads pass straight to the repository, either with the caller's filter or
 * with a fixed filter on company code. Each write adds, updates or deletes through the repository
 * and then calls SaveCompany, so every change is saved on its own. GetCompanyByResellerCompanyCode
 * is the only method that uses the camera repository: it collects the companies reached through a
 * reseller's cameras and merges them with the companies tied to that reseller directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public class CompanyService : ICompanyService
    {
        private readonly ICompanyRepository companyRepository;
        private readonly IFFCameraRepository ffCameraRepository;

        private readonly IUnitOfWork unitOfWork;

        public CompanyService(ICompanyRepository companyRepository, IFFCameraRepository ffCameraRepository, IUnitOfWork unitOfWork)
        {
            this.companyRepository = companyRepository;
            this.ffCameraRepository = ffCameraRepository;
            this.unitOfWork = unitOfWork;
        }
        #region ICompanyService Members

        public IEnumerable<Company> GetCompanies()
        {
            var companies = companyRepository.GetAll();
            return companies;
        }

        /// <summary>
        /// With no code passed, this falls back to MyHelper.CompanyCode. Any exception from the
        /// lookup is swallowed and null is returned instead. The initial new Company() is always
        /// replaced, either by the lookup result or by null.
        /// </summary>
        public Company ThisCompany(string companyCode = null)
        {
            var company = new Company();

            try
            {
                if (companyCode.IsNullOrEmpty())
                {
                    company = companyRepository.Get(w => w.CompanyCode == MyHelper.CompanyCode);
                }
                else
                {
                    company = companyRepository.Get(w => w.CompanyCode == companyCode);
                }
            }
            catch (Exception)
            {
                company = null;
            }

            return company;
        }

        public ParentCompanyViewModel CheckParentCompanyResponse(Company company)
        {
            // A company counts as a parent only if it has at least one child with FensaTix set and
            // not deleted.
            var allChildCompany = GetMany(w => w.ParentCompanyId == company.ID && w.FensaTix && !w.IsDeleted);
            // IsParentCompany is true exactly when ChildCompanyList has at least one entry.
            var response = new ParentCompanyViewModel()
            {
                ChildCompanyList = allChildCompany.ToList(),
                IsParentCompany = allChildCompany.Any()
            };
            return response;
        }

        public IEnumerable<Company> GetMany(Expression<Func<Company, bool>> where)
        {
            var company = companyRepository.GetMany(where);
            return company;
        }

        public IEnumerable<Company> GetManyPaging(Expression<Func<Company, bool>> where, Func<IQueryable<Company>, IOrderedQueryable<Company>> order, int skip, int records)
        {
            var company = companyRepository.GetManyPaging(where, order, skip, records);
            return company;
        }
        public Company GetCompany(long id)
        {
            var company = companyRepository.GetById(id);
            return company;
        }

        /// <summary>
        /// Only the caller's filter applies here, so unlike GetCompany(string) this can return a
        /// deleted company.
        /// </summary>
        public Company GetCompanyWhere(Expression<Func<Company, bool>> where)
        {
            var company = companyRepository.Get(where);
            return company;
        }

        public Company GetCompany(string companyCode)
        {
            var company = companyRepository.Get(w => w.CompanyCode == companyCode && w.IsDeleted == false);
            return company;
        }

        public Company GetCompanyByCompanyCodeAndResellerCompanyCode(string companyCode, string resellerCompanyCode)
        {
            // There is no IsDeleted filter, so a deleted company whose codes both match is still
            // returned.
            var company = companyRepository.Get(w => w.CompanyCode == companyCode && w.ResellerCompanyCode == resellerCompanyCode);
            return company;
        }

        public List<CompanyViewModel> GetCompaniesByCompanyCodeList(List<string> counterCompanyCodeList)
        {
            // An empty code list matches no company and gives an empty list. Only these fields are
            // copied. UserId lands in UserID, and ResellerCompanyCode lands in
            // resellerCompanyCode.
            var companyList = companyRepository.GetMany(w => counterCompanyCodeList.Contains(w.CompanyCode)).Select(s => new CompanyViewModel()
            {
                ID = s.ID,
                CompanyCode = s.CompanyCode,
                CompanyName = s.CompanyName,
                UpdatedDateTime = s.UpdatedDateTime,
                UserID = s.UserId,
                ShowOutValue = s.ShowOutValue,
                resellerCompanyCode = s.ResellerCompanyCode,
                ExportCount = s.ExportCount
            }).ToList();

            return companyList;
        }

        public List<Company> GetCompanyByResellerCompanyCode(string resellerCompanyCode)
        {
            // Sorting by CompanyCode puts cameras of the same company next to each other. This
            // lets the loop skip repeats by comparing each camera with the last company added.
            var cameraByResellerCompanyCode = ffCameraRepository.GetCameraByResellerCompanyCode(resellerCompanyCode).OrderBy(o => o.CompanyCode).ToList();
            var companyList = new List<Company>();
            var company = new Company();
            for (int i = 0; i < cameraByResellerCompanyCode.Count(); i++)
            {
                // Cameras whose CompanyCode is the literal "New" are ignored.
                if (cameraByResellerCompanyCode[i].CompanyCode != "New")
                {
                    // For cameras coded A, A, B, lookups run only for A and B, giving [A, B]. If a
                    // lookup finds nothing, company keeps the earlier match, so each later camera
                    // with that missing code triggers another lookup.
                    if (company.CompanyCode != cameraByResellerCompanyCode[i].CompanyCode)
                    {
                        // GetCompany excludes deleted companies, so nothing is added here when
                        // a camera points at a deleted or missing company.
                        var found = GetCompany(cameraByResellerCompanyCode[i].CompanyCode);
                        if (found != null)
                        {
                            company = found;
                            companyList.Add(company);
                        }
                    }
                }

            }
            // This adds the non-deleted companies under this reseller, plus the company whose own
            // code is the reseller code.
            var companies = GetMany(w => (w.ResellerCompanyCode == resellerCompanyCode || w.CompanyCode == resellerCompanyCode) && w.IsDeleted == false).ToList();
            foreach (var com in companies)
            {
                companyList.Add(com);
            }
            // The two sources can overlap. Distinct drops repeats as judged by Company equality,
            // and the result is then sorted by CompanyName.
            companyList = companyList.Distinct().OrderBy(o => o.CompanyName).ToList();
            return companyList;
        }

        public void CreateCompany(Company company)
        {
            companyRepository.Add(company);
            SaveCompany();
        }

        public long ResellerCreateCompany(Company company)
        {
            companyRepository.Add(company);
            SaveCompany();

            // The ID is read only after the commit, so any key set during the save is the one
            // returned.
            return company.ID;
        }

        public void DeleteCompany(long id)
        {
            var company = companyRepository.GetById(id);
            companyRepository.Delete(company);
            SaveCompany();
        }

        public void UpdateCompany(Company company)
        {
            companyRepository.Update(company);
            SaveCompany();
        }

        public void SaveCompany()
        {
            unitOfWork.Commit();
        }

        #endregion

    }
}
