/*
 * Declares lookup, create, update and delete of UpdateControl records, with single and list forms
 * of create and update.
 */
using System;
using System.Collections.Generic;
using System.Web;
using TormeTo.Models;
using System.Linq.Expressions;
using TormeTo.ViewModel;
using MongoDB.Bson;
using RestSharp;
using TormeTo.Helper;
using System.Net.Http;


namespace TormeTo.Services.SingularService
{
    public interface IUpdateControlService
    {
        UpdateControl GetUpdateControl(Expression<Func<UpdateControl, bool>> where);
        IEnumerable<UpdateControl> GetAllUpdateControls();
        IEnumerable<UpdateControl> GetUpdateControls(Expression<Func<UpdateControl, bool>> where);
        void CreateUpdateControl(UpdateControl model);
        void CreateUpdateControlList(List<UpdateControl> model);
        void UpdateUpdateControl(UpdateControl model);
        void UpdateUpdateControlList(List<UpdateControl> model);
        /// <summary>
        /// Returns a long, unlike CreateUpdateControl, which takes the same model and returns
        /// nothing.
        /// </summary>
        long CreateNewUpdateControl(UpdateControl model);   
        /// <summary>
        /// Deletes by passing the model, not an id.
        /// </summary>
        void DeleteUpdateControl(UpdateControl model);   
    }
}
