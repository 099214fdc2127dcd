/*
 * Stores ESL action log entries and builds the display list for one item. GetActionLogList filters
 * entries by item type and id and maps them to view models with AutoMapper. It fills each one with
 * a user name from the user service, a detail string and a time shifted by the caller's hour
 * offset. It returns them newest first inside a MethodResponse, and any exception comes back as an
 * error in that response instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System.Linq;
using TormeTo.ViewModel;
using TormeTo.Helper;
 
namespace TormeTo.Services.SingularService
{

    public class EslActionLogService : IEslActionLogService
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IEslActionLogRepository actionLogRepository;
        private readonly IUserService UserService;
        public EslActionLogService(IEslActionLogRepository actionLogRepository, IUnitOfWork unitOfWork,IUserService UserService)
        {
            this.actionLogRepository = actionLogRepository;
            this.unitOfWork = unitOfWork;
            this.UserService = UserService;
        }


        public void Create(ESLActionLog eslActionLog)
        {
            actionLogRepository.Add(eslActionLog);
            Save();
        }
        public void Update(ESLActionLog eslActionLog)
        {
            actionLogRepository.Update(eslActionLog);
            Save();
        }


        public void Save()
        {
            unitOfWork.Commit();
        }

        public List<ESLActionLog> GetActionLogListWhere(Expression<Func<ESLActionLog, bool>> where)
        {
            return actionLogRepository.GetMany(where).ToList();
        }
        public ESLActionLog GetOne(Expression<Func<ESLActionLog, bool>> where)
        {
            var modelItem = actionLogRepository.Get(where);
            return modelItem;
        }
        public MethodResponse GetActionLogList(int EslItemTypeInt,string ItemID,int tmz)
        {
            var response = new MethodResponse();
            try
            {
                 
                // Both sides are upper-cased, so the item id matches regardless of case.
                var EslActionLogList = GetActionLogListWhere(w => w.EslItemType == EslItemTypeInt && w.ItemID.ToUpper() == ItemID.ToUpper());
                if (EslItemTypeInt == 4)
                {
                    // For item type 4, only entries with ActionID 2 are kept. This filter runs in
                    // memory on the list already loaded.
                    EslActionLogList = EslActionLogList.Where(x => x.ActionID == 2).ToList();
                }
                var EslActionLogListViewModel = AutoMapper.Mapper.Map<List<ESLActionLog>, List<EslActionLogViewModel>>(EslActionLogList);
                EslActionLogListViewModel.ForEach(x => {
                // Makes one user lookup per entry. If the user comes back null, reading UserName
                // throws, the catch below handles it, and the whole response fails.
                var us = UserService.GetUser(x.UserID);
                    x.Username = us.UserName;
                    if(x.ActionID == 1)
                    {
                        // ActionID 1 entries get the enum description in bold, then a line break,
                        // then the stored details, as an HTML fragment.
                        x.ActionLogDetailString = "<b>" +  ((TormeTo.Enums.EslActionID)x.ActionID).GetEnumDescription()  + "</b><br>" + x.ActionDetails;
                    }
                    else
                    {
                        x.ActionLogDetailString = x.ActionDetails;
                    }
                    // tmz is a number of whole hours added to the stored time. For example, 14:30
                    // with tmz = -3 shows as 11:30. A null OccurredDateTime makes Value throw, and
                    // the catch below handles it.
                    x.OccurredDateTimeString = x.OccurredDateTime.Value.AddHours(tmz).ToString("yyyy-MMM-dd HH:mm");
                });
                // Sorting uses the original OccurredDateTime, not the shifted string, so the order
                // does not depend on tmz.
                response.Data = EslActionLogListViewModel.OrderByDescending(w => w.OccurredDateTime);
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.Error = ex.GetExceptionDetails();
            }
            return response;
        }

    }
}
