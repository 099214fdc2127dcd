// Stand-in for Z.EntityFramework.Extensions (not served): the options a bulk operation takes.
using System;
using System.Linq.Expressions;

namespace Z.EntityFramework.Extensions
{
    public class BulkOperation<T>
    {
        /// <summary>The columns a merge matches rows on, e.g. x => new { x.A, x.B }; the key when null.</summary>
        public Expression<Func<T, object>> ColumnPrimaryKeyExpression { get; set; }
    }
}
