using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
	/// <summary>
	/// Declares single and multiple reads by predicate and creation for NotificationGatewayHistory
	/// entries.
	/// </summary>
	public interface INotificationGatewayHistoryService
	{
		NotificationGatewayHistory GetNotificationGatewayHistory(Expression<Func<NotificationGatewayHistory, bool>> where);
		/// <summary>
		/// Returns a List, not a lazy IEnumerable.
		/// </summary>
		List<NotificationGatewayHistory> GetMultipleNotificationGatewayHistory(Expression<Func<NotificationGatewayHistory, bool>> where);
		void CreateNotificationGatewayHistory(NotificationGatewayHistory model);
	}
}
