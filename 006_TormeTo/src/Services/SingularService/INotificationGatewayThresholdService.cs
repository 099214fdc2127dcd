using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
	/// <summary>
	/// Declares read-only access to NotificationGatewayThreshold records, one or a list, each
	/// chosen by a predicate expression.
	/// </summary>
	public interface INotificationGatewayThresholdService
	{
		NotificationGatewayThreshold GetNotificationGatewayThreshold(Expression<Func<NotificationGatewayThreshold, bool>> where);
		List<NotificationGatewayThreshold> GetMultipleNotificationGatewayThreshold(Expression<Func<NotificationGatewayThreshold, bool>> where);
	}
}
