/*
 * Declares a mixed contract: CRUD over Miscellaneous records by predicate or in full, a raw
 * support-portal SqlConnection, access-setting and live-server reads, read and update pairs for
 * two patch statuses, and a string-returning counter log.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
	public interface IMiscellaneousService
	{
		Miscellaneous GetMiscellaneous(Expression<Func<Miscellaneous, bool>> where);
		IEnumerable<Miscellaneous> GetAllMiscellaneouss();

		IEnumerable<Miscellaneous> GetMiscellaneouss(Expression<Func<Miscellaneous, bool>> where);

		/// <summary>
		/// Single create returns a string, the list create nothing.
		/// </summary>
		string CreateMiscellaneous(Miscellaneous model);

		void CreateMiscellaneousList(List<Miscellaneous> model);

		void UpdateMiscellaneous(Miscellaneous model);

		void UpdateMiscellaneousList(List<Miscellaneous> model);

		void DeleteMiscellaneous(Miscellaneous model);

		/// <summary>
		/// Hands back a System.Data.SqlClient connection object rather than entities, so callers
		/// work with ADO.NET directly.
		/// </summary>
		SqlConnection GetSupportPortalDBConnection();

		GetSupportPortalAccessSettingResponse GetSupportPortalAccessSetting();

		GetLiveServerAddressResponse GetLiveServerAddressResponse();

		GetCounterAllocationHistoryPatchStatusResponse GetCounterAllocationHistoryPatchStatus();

		GetDalvitorCounterFirstAllocationPatchStatusResponse GetDalvitorCounterFirstAllocationPatchStatus();

		/// <summary>
		/// Both patch-status updates take no arguments, so the caller supplies no status value.
		/// </summary>
		void UpdateDalvitorCounterFirstAllocationPatchStatusResponse();

		void UpdateCounterAllocationHistoryPatchStatusResponse();

		/// <summary>
		/// Returns its result as a plain string.
		/// </summary>
		string LogGetCounterDetails();

	}
}
