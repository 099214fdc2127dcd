/*
 * Declares generic get and insert calls limited to MessageQueue subtypes. It also declares
 * separate predicate queries for TelegramMessage and EmailMessage.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.CompositeService
{
    public interface IMessageQueueCompositeService
    {
        /// <summary>
        /// T must derive from MessageQueue, so one call shape serves every queue message subtype.
        /// </summary>
        T Get<T>(long ID) where T : MessageQueue;

        void Insert<T>(T item) where T : MessageQueue;

        /// <summary>
        /// The two GetMany overloads differ only in the lambda's parameter type. A lambda whose
        /// body compiles against both types is ambiguous, so give its parameter type explicitly in
        /// that case.
        /// </summary>
        IEnumerable<TelegramMessage> GetMany(Expression<Func<TelegramMessage, bool>> where);

        IEnumerable<EmailMessage> GetMany(Expression<Func<EmailMessage, bool>> where);
    }
}
