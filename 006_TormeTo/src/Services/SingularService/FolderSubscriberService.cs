/*
 * Holds an injected folder-subscriber repository and unit of work, and exposes no operations
 * besides the constructor that stores them.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class FolderSubscriberService: IFolderSubscriberService
    {
        private readonly IFolderSubscriberRepository FolderSubscriberRepository;
        private readonly IUnitOfWork unitOfWork;

        public FolderSubscriberService(IFolderSubscriberRepository FolderSubscriberRepository, IUnitOfWork unitOfWork)
        {
            this.FolderSubscriberRepository = FolderSubscriberRepository;
            this.unitOfWork = unitOfWork;
        }
    }
}
