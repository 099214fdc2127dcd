/*
 * Wraps a list of tag strings in a single Tags property.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class ParamJSON
    {
        public List<string> Tags { get; set; }
    }
}
