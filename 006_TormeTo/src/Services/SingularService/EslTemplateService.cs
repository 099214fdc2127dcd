/*
 * Reads ESL templates for the current company and can look one up by a predicate.
 * GetAllMyTemplates projects the matching templates into EslTemplateViewModel items wrapped in a
 * MethodResponse, and turns any exception into IsSuccess false with the error details. Save
 * commits the shared unit of work.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.Helper;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public class EslTemplateService : IEslTemplateService
    {
        #region constructor Injection
        private readonly IEslTemplateRepository repository;
        private readonly IEslTagService tagService;
        private readonly IUnitOfWork unitOfWork;

        private readonly ICompanyRepository companyRepository;

        public EslTemplateService(IEslTemplateRepository repository, ICompanyRepository companyRepository, IEslTagService tagService, IUnitOfWork unitOfWork)
        {

            this.repository = repository;
            this.companyRepository = companyRepository;
            this.tagService = tagService;
            this.unitOfWork = unitOfWork;
        }
        #endregion constructor Injection

        public void Save()
        {
            this.unitOfWork.Commit();
        }

        public ESLTemplate GetOne(Expression<Func<ESLTemplate, bool>> where)
        {
            var query = this.repository.Get(where);
            return query;
        }



        public MethodResponse GetAllMyTemplates()
        {
            var output = new MethodResponse();
            try
            {
                // A template with no CompanyCode counts as shared and is always included;
                // otherwise its code must equal MyHelper.CompanyCode. Example: with current code
                // B, templates with a null code and with B pass, and one with A is dropped. Only
                // Id, Name and TagSize are copied.
                output.Data = repository.GetMany(w => (w.CompanyCode != null) ? (w.CompanyCode == MyHelper.CompanyCode) : true)
                                .Select(s => new EslTemplateViewModel
                                {
                                    Id = s.Id,
                                    Name = s.Name,
                                    TagSize = s.TagSize
                                }).ToList();

                output.IsSuccess = true;
            }
            catch (Exception ex)
            {
                // Data stays unset on failure, so callers must check IsSuccess before reading it.
                output.IsSuccess = false;
                output.Error = ex.GetExceptionDetails();
            }

            return output;
        }

    }
}
