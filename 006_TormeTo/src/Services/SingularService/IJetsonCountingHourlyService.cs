/*
 * Declares insert and update for a single JetsonCountingHourly model.
 */
using TormeTo.Models;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IJetsonCountingHourlyService
    {
        void InsertJetsonCountingHourly(JetsonCountingHourly model);
        void UpdateJetsonCountingHourly(JetsonCountingHourly model);
    }
}
