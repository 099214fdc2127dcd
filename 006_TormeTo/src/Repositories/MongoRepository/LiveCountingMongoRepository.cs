/*
 * Fetches live counting records from the live_counting collection through a MongoService that each
 * repository instance creates for itself.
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
    public class LiveCountingMongoRepository
    {
        private MongoService mongoService;


        public LiveCountingMongoRepository()
        {
            mongoService = new MongoService();
        }



        public List<LiveCountingVM> GetLiveCounting(Expression<Func<LiveCountingVM, bool>> where)
        {

            // The caller's filter is passed through unchanged and no ordering is applied, so a
            // caller that needs sorted results must sort them itself.
            var list = mongoService.GetListFromMongo<LiveCountingVM>("live_counting", where);


            return list;
        }


    }


}
