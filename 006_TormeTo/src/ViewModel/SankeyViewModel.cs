/*
 * Holds the graph for a Sankey chart: nodes with type, id, parent, name, number and color, and
 * links joining a source id to a target id with a double value.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class SankeyViewModel
    {
        public List<SankeyNode> nodes { get; set; }
        public List<SankeyLink> links { get; set; }
    }

    public class SankeyNode
    {
        public String type { get; set; }
        public string id { get; set; }
        public string parent { get; set; }
        public string name { get; set; }
        public double number { get; set; }
        public string color { get; set; }

    }

    public class SankeyLink
    {
        public string source { get; set; }
        public string target { get; set; }
        public double value { get; set; }
    }
}
