/*
 * Declares the FFChatMessage repository contract, adding a query by user id string and a long
 * startTime that returns FFChatMessageViewModel rows.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface IFFChatMessageRepository : IRepository<FFChatMessage>
    {
        List<FFChatMessageViewModel> GetMessage(string userId, long startTime); //FF-326
    }
}
