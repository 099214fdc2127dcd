/*
 * Declares the ESL tag service: predicate lookups as entities or view models, create and update,
 * clearing tags by product or branch, bulk and price updates, a separate Save, label listing and
 * edits that return MethodResponse.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IEslTagService
    {
        EslTag GetOne(Expression<Func<EslTag, bool>> where);

        /// <summary>
        /// Returns view models, while GetTagListWhere returns EslTag entities for the same kind of
        /// predicate.
        /// </summary>
        List<EslTagViewModel> GetMany(Expression<Func<EslTag, bool>> where);

        List<EslTag> GetTagListWhere(Expression<Func<EslTag, bool>> where);

        void Create(EslTag eslTag);

        void Update(EslTag eslTag);

        void ClearTagProduct(string productId);

        void ClearTagStore(long branchid);

        void BulkUpdate(List<EslTag> tags);

        void UpdateToDefaultPrice(Product updatedProduct);

        void Save();
        /// <summary>
        /// Takes a predicate choosing which tags are affected, rather than a list of tags.
        /// </summary>
        void SetUpdate(Expression<Func<EslTag, bool>> where);

        MethodResponse GetLabelList(GetLabelListFilter filter, long BranchId);
        IEnumerable<EslTag> GetAllTagByIEnum();

        MethodResponse UpdateEslTag(EslTagLabelViewModel tagToUpdate);
        MethodResponse DeleteEslTag(string eslTagId);
        List<String> GetSelectorOptionListInJsonString(string fieldName);
    }
}
