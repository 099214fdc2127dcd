/*
 * Gives one entry point for the message queue: it adds and fetches queued messages through the
 * shared queue repository. It also queries Telegram and email messages through their own
 * repositories. Insert commits the unit of work right after adding, so each inserted item is saved
 * at once, while the read methods never commit.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Services.CompositeService
{
    public class MessageQueueCompositeService : IMessageQueueCompositeService
    {
        private readonly ITelegramMessageRepository telegramMessageRepo;
        private readonly IEmailMessageRepository emailMessageRepo;
        private readonly IMessageQueueRepository messageQueueRepo;
        private readonly IUnitOfWork unitOfWork;

        public MessageQueueCompositeService(
            IEmailMessageRepository emailMessageRepo,
            ITelegramMessageRepository telegramMessageRepo,
            IMessageQueueRepository messageQueueRepo,
            IUnitOfWork unitOfWork)
        {
            this.emailMessageRepo = emailMessageRepo;
            this.telegramMessageRepo = telegramMessageRepo;
            this.messageQueueRepo = messageQueueRepo;
            this.unitOfWork = unitOfWork;
        }

        public void Insert<T>(T item) where T : MessageQueue
        {
            messageQueueRepo.Add(item);
            SaveQueue();
        }

        public T Get<T>(long ID) where T : MessageQueue
        {
            // The "is T" test matches the runtime subtype as well as the ID, so a row with this ID
            // but of another message type is not returned as T.
            var v = messageQueueRepo.Get(x => x.ID == ID && x is T);

            return (T)v;
        }

        /// <summary>
        /// The two GetMany overloads are told apart by the lambda's parameter type, TelegramMessage
        /// here and EmailMessage below.
        /// </summary>
        public IEnumerable<TelegramMessage> GetMany(Expression<Func<TelegramMessage, bool>> where)
        {
            return (telegramMessageRepo.GetMany(where));
        }

        public IEnumerable<EmailMessage> GetMany(Expression<Func<EmailMessage, bool>> where)
        {
            return (emailMessageRepo.GetMany(where));
        }

        private void SaveQueue()
        {
            unitOfWork.Commit();
        }
    }
}
