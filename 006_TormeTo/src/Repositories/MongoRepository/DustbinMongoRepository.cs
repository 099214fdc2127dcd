/*
 * Fetches live dustbin records through a MongoService that each repository instance creates for
 * itself.
 */
using MongoDB.Driver;
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Web;
using AutoMapper;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using System.Linq.Expressions;
using System.Web.UI.WebControls;

namespace TormeTo.Repositories.MongoRepository
{
    public class DustbinMongoRepository
    {
        private MongoService mongoService;


        public DustbinMongoRepository()
        {
            mongoService = new MongoService();
        }



        public List<DustbinLiveVM> GetDustbinLive(Expression<Func<DustbinLiveVM, bool>> where)
        {
            // The caller's filter is passed unchanged to live_dustbin, and unlike
            // DriveThroughMongoRepository, no ordering is applied here.
            var list = mongoService.GetListFromMongo<DustbinLiveVM>("live_dustbin", where);

            return list;
        }

    }


}
