/*
 * Builds a per-day dwell-time report for one camera. Counting values are summed into daily visitor
 * totals per camera and calendar day. Each daily total is joined to threshold rows that hold
 * counts per dwell bucket. The matches are filtered to the camera and date range, converted into
 * bucket percentages and ordered by date.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace TormeTo.Repositories
{
	public interface IFFCameraWifiThresValueRepository : IRepository<FFCameraWifiThresValue>
	{
		List<DwellTimeData> GetWifiThres(long cameraId, DateTime dateFrom, DateTime dateTo);
	}

	public class FFCameraWifiThresValueRepository : RepositoryBase<FFCameraWifiThresValue>, IFFCameraWifiThresValueRepository
	{
		#region Properties
		private TormeTo.Databases.TormeToContext dataContext;
		protected readonly IDbSet<FFCameraWifiThresValue> dbset;
		protected IDatabaseFactory DatabaseFactory
		{
			get;
			private set;
		}

		protected TormeTo.Databases.TormeToContext DataContext
		{
			// The context is created on first access, so DatabaseFactory must already be set when
			// this is read.
			get { return dataContext ?? (dataContext = DatabaseFactory.Get()); }
		}
		#endregion
		public FFCameraWifiThresValueRepository(IDatabaseFactory databaseFactory)
			: base(databaseFactory)
		{
			DatabaseFactory = databaseFactory;
			// This depends on DatabaseFactory being assigned just above; swapping the two lines
			// would make DataContext call Get on a null factory.
			dbset = DataContext.Set<FFCameraWifiThresValue>();
		}

		public List<DwellTimeData> GetWifiThres(long cameraId, DateTime dateFrom, DateTime dateTo)
		{
			List<DwellTimeData> result;
			var thresValues = dbset;
			// Yields one row per camera and calendar day, with ValueIn summed over the whole day
			// and ValueDateTime set to the day's earliest reading.
			var qcount = DataContext.ffCameraCountingValue.GroupBy(
				g => new { cam = g.CameraId, datetime = DbFunctions.TruncateTime((DateTime?)g.ValueDateTime) }
				).Select(v => new
				{
					CameraId = v.FirstOrDefault().CameraId,
					ValueDateTime = v.Min(m => m.ValueDateTime),
					ValueIn = v.Sum(s => s.ValueIn)
				});

			// Each threshold row whose camera and day match produces its own entry; days present
			// on only one side are dropped.
			var a3 = thresValues.Join(qcount, w =>
			new
			{
				cameraId = w.CameraId,
				ValueDateTime = DbFunctions.TruncateTime((DateTime?)w.ValueDateTime)
			}, c =>
			new
			{
				cameraId = c.CameraId,
				ValueDateTime = DbFunctions.TruncateTime((DateTime?)c.ValueDateTime)
			},
			(w, c) => new { w.CameraId, DateTime = w.ValueDateTime, c.ValueIn, LessThan15 = w.Fifteen, Between15to30 = w.Thirty, MoreThan30 = w.Over, Total = (w.Fifteen + w.Thirty + w.Over) }).Where(wc => wc.CameraId == cameraId && wc.DateTime >= dateFrom && wc.DateTime < dateTo);

			// Percentages are truncated to int, so bucket counts 1, 1, 1 give 33 each, totalling
			// 99 rather than 100; a zero total yields all zeros.
			result = a3.Select(q => new DwellTimeData
			{
				Date = (DateTime)DbFunctions.TruncateTime(q.DateTime),
				TotalCount = q.ValueIn,
				LessThan15mins = (int)(q.Total == 0 ? 0 : 100 * ((q.LessThan15 * 1.0) / q.Total)),
				Between15Till30mins = (int)(q.Total == 0 ? 0 : 100 * ((q.Between15to30 * 1.0) / q.Total)),
				LargerThan30mins = (int)(q.Total == 0 ? 0 : 100 * ((q.MoreThan30 * 1.0) / q.Total))
			}).OrderBy(o => o.Date).ToList();

			return result;
		}
	}
}
