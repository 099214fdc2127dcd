using System;
using System.Collections.Generic;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace TormeTo.Models
{
    /// <summary>
    /// A site software configuration document (MongoDB collection "SiteSoftwareContainer"): one
    /// config of one type for one branch, the newest by createTime being the one in force.
    /// </summary>
    [BsonIgnoreExtraElements]
    public class SiteSoftwareContainer
    {
        public const string ConfigTypePSMZone = "PSMZone";

        [BsonId, BsonRepresentation(BsonType.ObjectId)]
        public string _id { get; set; }
        public string FF_BranchId { get; set; }
        public string type { get; set; }
        public Dictionary<string, object> config { get; set; }
        public DateTime createTime { get; set; }
    }
}
