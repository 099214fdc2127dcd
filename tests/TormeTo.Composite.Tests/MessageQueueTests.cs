using System.Linq;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using Xunit;

namespace TormeTo.Composite.Tests
{
    /// <summary>
    /// The message queue job as Bootstrapper joins it: one database factory per request shared by
    /// the three repositories and the unit of work, under MessageQueueCompositeService.
    /// </summary>
    [Collection("SqlServer")]
    public class MessageQueueTests
    {
        readonly ServerFixture f;
        public MessageQueueTests(ServerFixture f) { this.f = f; f.CreateTables("MessageQueues"); }

        static MessageQueueCompositeService Service(IDatabaseFactory db) =>
            new MessageQueueCompositeService(new EmailMessageRepository(db), new TelegramMessageRepository(db),
                new MessageQueueRepository(db), new UnitOfWork(db));

        [Fact]
        public void QueuedMessagesAreStoredAndFoundByKind()
        {
            long mailId, chatId;
            using (var db = new DatabaseFactory())
            {
                var queue = Service(db);
                var mail = new EmailMessage { Subject = "Daily report", ToRecipient = "a@example.com", Content = "body" };
                var chat = new TelegramMessage { ToRecipient = "42", Content = "alert" };
                queue.Insert(mail);
                queue.Insert(chat);
                mailId = mail.ID; chatId = chat.ID;
                Assert.True(mailId > 0 && chatId > 0);
            }
            using (var db = new DatabaseFactory())
            {
                var queue = Service(db);
                Assert.Equal("Daily report", queue.Get<EmailMessage>(mailId).Subject);
                Assert.Equal("alert", queue.Get<TelegramMessage>(chatId).Content);
                // The type test: another kind's ID finds nothing.
                Assert.Null(queue.Get<EmailMessage>(chatId));
                Assert.Equal(new[] { mailId }, queue.GetMany((EmailMessage m) => m.ToRecipient != null).Select(m => m.ID));
            }
        }
    }
}
