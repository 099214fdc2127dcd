/*
 * Holds a tuner name and a list of integer counts, one per company.
 */
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    public class tunerVerifyingPerCompanyViewModel
    {
        public string name;
        public List<int> verifyingPerCompany;

        /// <summary>
        /// The list starts with numberOfCompany zeros, so 3 gives [0, 0, 0] and indexes 0 to 2 are
        /// usable at once. A negative count throws when the array is created.
        /// </summary>
        public tunerVerifyingPerCompanyViewModel(string name, int numberOfCompany)
        {
            this.name = name;
            this.verifyingPerCompany = new List<int>(new int[numberOfCompany]);
        }
    }
}
