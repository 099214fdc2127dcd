/*
 * Declares create, update and delete for a Jetson, a lookup by serial, and a predicate read.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IJetsonService
    {
        void CreateJetson(Jetson jetson);
        void UpdateJetson(Jetson jetson);
        void DeleteJetson(Jetson jetson);
        Jetson GetJetsonBySerial(string serial);
        IEnumerable<Jetson> GetMany(Expression<Func<Jetson, Boolean>> where);
    }
}
