using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
	/// <summary>
	/// Declares MethodExecutionDetail reads by predicate for one or many and in full, with create
	/// and update for single items and lists, and delete by entity.
	/// </summary>
	public interface IMethodExecutionDetailService
	{
		MethodExecutionDetail GetMethodExecutionDetail(Expression<Func<MethodExecutionDetail, bool>> where);
		IEnumerable<MethodExecutionDetail> GetAllMethodExecutionDetails();
		IEnumerable<MethodExecutionDetail> GetMethodExecutionDetails(Expression<Func<MethodExecutionDetail, bool>> where);
		/// <summary>
		/// Single create returns a string, while the list create returns nothing.
		/// </summary>
		string CreateMethodExecutionDetail(MethodExecutionDetail model);
		void CreateMethodExecutionDetailList(List<MethodExecutionDetail> model);
		void UpdateMethodExecutionDetail(MethodExecutionDetail model);
		void UpdateMethodExecutionDetailList(List<MethodExecutionDetail> model);
		/// <summary>
		/// Deletion takes the entity itself, so callers need the record loaded first.
		/// </summary>
		void DeleteMethodExecutionDetail(MethodExecutionDetail model);
	}
}
