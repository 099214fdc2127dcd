/*
 * Declares adding an FFAreaProfile, with saving as a separate Commit call.
 */
using TormeTo.Models;

namespace TormeTo.Services.SingularService
{
    public interface IAreaProfileService
    {
        void Add(FFAreaProfile areaProfile);

        void Commit();
    }
}
