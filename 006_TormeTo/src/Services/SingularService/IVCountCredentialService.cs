/*
 * Declares writes of VCountCredential records, each taking a list, plus GetMany, which takes no
 * filter.
 */
using System.Collections.Generic;
using System.Web;
using TormeTo.Models;

namespace TormeTo.Services.SingularService
{
    public interface IVCountCredentialService
    {
        void CreateVCountCredential(List<VCountCredential> vCountCredentials);
        void UpdateVCountCredential(List<VCountCredential> vCountCredentials);
        void DeleteVCountCredential(List<VCountCredential> vCountCredentials);
        IEnumerable<VCountCredential> GetMany();
    }
}
