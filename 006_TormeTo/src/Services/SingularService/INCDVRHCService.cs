using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Declares NCDVRHC reads: latest entries overall or for a company code, and entries by name.
    /// </summary>
    public interface INCDVRHCService
    {
        IEnumerable<NCDVRHC> GetLatest();

        IEnumerable<NCDVRHC> GetLatest(string companyCode);

        IEnumerable<NCDVRHC> GetByName(string name);
    }
}
