/*
 * Public fields for a verification type, problem statement, company, action, serial, day count and
 * online flag.
 */
using TormeTo.Repositories;

namespace TormeTo.ViewModel
{
    public class VerificationTypeViewModel
    {
        public string type, Verification_ProblemStatement, companyCode, action, serial;
        public int numberOfDays;
        public bool isOnline;
    }
}
