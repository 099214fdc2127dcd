/*
 * Plain classes that give JSON data a typed shape. RootObject wraps a Data object holding user
 * details and flags. RootObject2 holds a flat user record with an ID, name, email and active flag.
 */
using System.Data.Entity;
using System.Web;
using Newtonsoft.Json;

namespace TormeTo.App_Code.FootfallCounterSupportTicketing.App_Code
{
    public class Data
    {
        public bool status { get; set; }
        public string name { get; set; }
        public string userDisplayName { get; set; }
        public string userEmailAddress { get; set; }
        public bool is_developer { get; set; }
        public long odooUserId { get; set; }
    }

    /// <summary>
    /// Its property names match those of an ASP.NET MVC JsonResult, with the payload in Data. The
    /// properties typed object accept whatever JSON value appears.
    /// </summary>
    public class RootObject
    {
        public object ContentEncoding { get; set; }
        public object ContentType { get; set; }
        public Data Data { get; set; }
        public int JsonRequestBehavior { get; set; }
        public object MaxJsonLength { get; set; }
        public object RecursionLimit { get; set; }
    }

    public class RootObject2
    {
        public int UserID { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public bool IsActive { get; set; }
    }
}
