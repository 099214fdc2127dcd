using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
	/// <summary>
	/// Declares read-only access to NotificationGateway records: one by predicate or a list by
	/// predicate.
	/// </summary>
	public interface INotificationGatewayService
	{
		NotificationGateway GetNotificationGateway(Expression<Func<NotificationGateway, bool>> where);
		List<NotificationGateway> GetMultipleNotificationGateway(Expression<Func<NotificationGateway, bool>> where);
	}
}
