/*
 * Reads drive-through records directly from MongoDB by filtering the live_drivethru collection and
 * returning them newest first.
 */
using MongoDB.Driver;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories.MongoRepository
{
    public class DriveThroughMongoRepository
	{
		/// <summary>
		/// This field initializer runs before the constructor. Without a MongoConnection app
		/// setting, the parameterless MongoClient connects to the driver's default address.
		/// </summary>
		MongoClient client = ConfigurationManager.AppSettings["MongoConnection"] != null ? new MongoClient(ConfigurationManager.AppSettings["MongoConnection"]) : new MongoClient();
		private readonly IMongoDatabase database;

		public DriveThroughMongoRepository()
		{
			database = client.GetDatabase("footfallcounter");
		}

		public List<DriveThroughVM> GetDriveThroughLive(Expression<Func<DriveThroughVM, bool>> where)
		{
			var collection = database.GetCollection<DriveThroughVM>("live_drivethru");
			// The filter and sort are sent as one query, and ToList runs it and loads every match
			// into memory.
			var items = collection.AsQueryable().Where(where).OrderByDescending(o=>o.Timestamp).ToList();

			return items;
		}
	}
}
