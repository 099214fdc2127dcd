/*
 * Reads washroom reset records from the live_washroomreset_trigger collection through a
 * MongoService created for each repository instance.
 */
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories.MongoRepository
{
    public class WashroomResetLogRepository
    {
        private MongoService mongoService;


        public WashroomResetLogRepository()
        {
            mongoService = new MongoService();
        }



        public List<WashroomResetLogVM> GetMany(Expression<Func<WashroomResetLogVM, bool>> where)
        {

            // The filter is passed through unchanged, and no ordering or deletion check is added.
            var list = mongoService.GetListFromMongo<WashroomResetLogVM>("live_washroomreset_trigger", where);


            return list;
        }


    }


}
