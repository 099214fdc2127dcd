using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Declares the contract for MagicMirrorCompanyLink records: single and multiple reads by
    /// predicate, a full listing, single and list create and update, delete by entity, and
    /// mirror-id lookup.
    /// </summary>
    public interface IMagicMirrorCompanyLinkService
    {
        MagicMirrorCompanyLink GetMagicMirrorCompanyLink(Expression<Func<MagicMirrorCompanyLink, bool>> where);

        IEnumerable<MagicMirrorCompanyLink> GetAllMagicMirrorCompanyLinks();

        IEnumerable<MagicMirrorCompanyLink> GetMagicMirrorCompanyLinks(Expression<Func<MagicMirrorCompanyLink, bool>> where);

        /// <summary>
        /// Single create returns a string, whereas the list create below returns nothing.
        /// </summary>
        string CreateMagicMirrorCompanyLink(MagicMirrorCompanyLink model);

        void CreateMagicMirrorCompanyLinkList(List<MagicMirrorCompanyLink> model);

        void UpdateMagicMirrorCompanyLink(MagicMirrorCompanyLink model);

        void UpdateMagicMirrorCompanyLinkList(List<MagicMirrorCompanyLink> model);

        /// <summary>
        /// Deletion takes the entity itself rather than an id.
        /// </summary>
        void DeleteMagicMirrorCompanyLink(MagicMirrorCompanyLink model);

        /// <summary>
        /// Maps a list of company id strings to a list of mirror id strings.
        /// </summary>
        List<string> getMirrorIDsByCompanyIds(List<string> companyId);

    }
}
