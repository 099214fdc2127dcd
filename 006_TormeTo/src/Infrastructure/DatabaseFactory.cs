/*
 * Lazily creates one TormeToContext on the first Get call, returns that same instance on later
 * calls, and disposes it when the factory is disposed.
 */
using TormeTo.Databases;

namespace TormeTo.Infrastructure
{
    public class DatabaseFactory : Disposable, IDatabaseFactory
    {
        private TormeToContext dataContext;


        public TormeToContext Get()
        {
            return dataContext ?? (dataContext = new TormeToContext());
        }


        protected override void DisposeCore()
        {
            if (dataContext != null)
                dataContext.Dispose();
        }
    }
}
