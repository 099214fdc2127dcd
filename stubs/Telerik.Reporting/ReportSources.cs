// Stands in for Telerik Reporting (commercial, not served by any registry): report sources, which
// name the report to run and carry the parameter values its caller sets.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class Parameter
    {
        public Parameter() { }
        public Parameter(string name, object value) { Name = name; Value = value; }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ParameterCollection : ListBase<Parameter>
    {
        public void Add(string name, object value) => Add(new Parameter(name, value));
        public Parameter this[string name]
        {
            get { foreach (var p in this) if (p.Name == name) return p; return null; }
        }
    }

    public abstract class ReportSource
    {
        public ParameterCollection Parameters { get; } = new ParameterCollection();

        /// <summary>The report definition this source names.</summary>
        internal abstract Report CreateReport();
    }

    public class InstanceReportSource : ReportSource
    {
        public IReportDocument ReportDocument { get; set; }
        internal override Report CreateReport() => (Report)ReportDocument;
    }

    public class TypeReportSource : ReportSource
    {
        /// <summary>Assembly-qualified (or loaded-assembly) name of a Report subclass.</summary>
        public string TypeName { get; set; }

        internal override Report CreateReport()
        {
            var type = Type.GetType(TypeName);
            if (type == null)
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                    if ((type = asm.GetType(TypeName)) != null) break;
            if (type == null) throw new InvalidOperationException("Report type not found: " + TypeName);
            return (Report)Activator.CreateInstance(type);
        }
    }
}
