/*
 * Reads two settings directly from a TormeToContext that is opened and disposed within each call.
 * One is a module updater configuration stored as a serialized value under a Miscellaneous key;
 * the other is the local server's identification row. Both methods catch every exception and
 * return whatever their local variable holds at that point.
 */
using TormeTo.Databases;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public class MiscService
    {
        public static ModuleUpdaterConfigVM GetModuleUpdaterConfig()
        {
            // Stays null when no row has this key, or when the query or the deserialization
            // throws.
            ModuleUpdaterConfigVM model = null;
                    
            string thisKey = "ModuleUpdaterConfig";
            try
            {
                using (var db = new TormeToContext())
                {
                    var modConfig = db.Miscellaneous.Where(w => w.Key == thisKey).FirstOrDefault();

                    if (modConfig != null)
                    {
                        model = modConfig.Value.Deserialize<ModuleUpdaterConfigVM>();
                    }
                }
            }
            catch (Exception ex)
            {

            }
            

            return model;
        }

        public static ServerIdentification ThisServerDetails()
        {
            ServerIdentification model = new ServerIdentification();

            try
            {
                using (var db = new TormeToContext())
                {
                    // The query result replaces the new instance, so null comes back when no row
                    // has a non-empty GUID.
                    model = db.ServerIdentification.Where(w => !String.IsNullOrEmpty(w.GUID)).FirstOrDefault();                   
                }
            }
            catch
            {
            }
            return model;
        }
    }
}
