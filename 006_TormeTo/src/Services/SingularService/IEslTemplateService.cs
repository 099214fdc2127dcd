/*
 * Declares fetching one ESL template by predicate and listing all of the caller's templates as a
 * MethodResponse.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IEslTemplateService
    {
        ESLTemplate GetOne(Expression<Func<ESLTemplate, bool>> where);
        MethodResponse GetAllMyTemplates();
    }
}
