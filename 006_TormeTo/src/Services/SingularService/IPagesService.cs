using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
	/// <summary>
	/// Declares Pages reads, create and update for single items or lists, delete and activate by
	/// long id, and a parameterless save.
	/// </summary>
	public interface IPagesService
	{
		/// <summary>
		/// Reads take a getDeleted flag that defaults to false, so records flagged as deleted are
		/// left out unless callers opt in.
		/// </summary>
		Pages GetPage(Expression<Func<Pages, bool>> where, bool getDeleted = false);
		IEnumerable<Pages> GetPages(Expression<Func<Pages, bool>> where, bool getDeleted = false);

		void CreatePages(Pages model);

		void CreatePages(List<Pages> model);

		void UpdatePages(Pages model);
		void UpdatePages(List<Pages> model);

		/// <summary>
		/// Delete and activate both take a long id, so a page can be switched back on by id.
		/// </summary>
		void DeletePagesById(long id);

		void ActivatePagesById(long id);

		IEnumerable<Pages> GetAllPages(bool GetDeleted = false);
		void SavePages();
	}
}
