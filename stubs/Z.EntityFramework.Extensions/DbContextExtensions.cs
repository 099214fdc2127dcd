// Stand-in for Z.EntityFramework.Extensions (not served). The bulk operations write the given
// entities straight to their table with parameterized SQL built from the DbContext's mapping, in one
// transaction (the context's own, if one is open); the change tracker is left as it was.
// BulkSaveChanges saves the tracked changes as SaveChanges does. The extension class sits in the
// global namespace, where callers without a using of Z.EntityFramework.Extensions find it.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Mapping;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using Z.EntityFramework.Extensions;

public static class DbContextExtensions
{
    public static void BulkSaveChanges(this DbContext context)
    {
        context.SaveChanges();
    }

    /// <summary>Inserts every entity; a store-generated identity is read back into the entity.</summary>
    public static void BulkInsert<T>(this DbContext context, IEnumerable<T> entities) where T : class
    {
        var map = TableMap.For<T>(context);
        Run(context, entities, entity => map.Insert(context, entity));
    }

    /// <summary>Updates each entity's row, found by its key.</summary>
    public static void BulkUpdate<T>(this DbContext context, IEnumerable<T> entities) where T : class
    {
        var map = TableMap.For<T>(context);
        Run(context, entities, entity => map.Update(context, entity, map.Keys));
    }

    /// <summary>Deletes each entity's row, found by its key.</summary>
    public static void BulkDelete<T>(this DbContext context, IEnumerable<T> entities) where T : class
    {
        var map = TableMap.For<T>(context);
        Run(context, entities, entity => map.Delete(context, entity));
    }

    public static void BulkMerge<T>(this DbContext context, IEnumerable<T> entities) where T : class
    {
        BulkMerge(context, entities, null);
    }

    /// <summary>Updates the row that matches each entity on ColumnPrimaryKeyExpression (the key
    /// when not set) and inserts the entity where no row matches.</summary>
    public static void BulkMerge<T>(this DbContext context, IEnumerable<T> entities, Action<BulkOperation<T>> options) where T : class
    {
        var operation = new BulkOperation<T>();
        options?.Invoke(operation);
        var map = TableMap.For<T>(context);
        var match = operation.ColumnPrimaryKeyExpression == null ? map.Keys : map.ColumnsOf(operation.ColumnPrimaryKeyExpression);
        Run(context, entities, entity =>
        {
            if (map.Update(context, entity, match) == 0)
                map.Insert(context, entity);
        });
    }

    private static void Run<T>(DbContext context, IEnumerable<T> entities, Action<T> write)
    {
        var list = entities.ToList();
        if (list.Count == 0)
            return;
        var own = context.Database.CurrentTransaction == null ? context.Database.BeginTransaction() : null;
        try
        {
            foreach (var entity in list)
                write(entity);
            own?.Commit();
        }
        finally
        {
            own?.Dispose();
        }
    }

    private sealed class Column
    {
        public PropertyInfo Property;
        public string Name;
        public bool Generated;
    }

    private sealed class TableMap
    {
        private string table;
        private List<Column> columns;
        public List<Column> Keys;

        public static TableMap For<T>(DbContext context)
        {
            var workspace = ((IObjectContextAdapter)context).ObjectContext.MetadataWorkspace;
            var clrTypes = (ObjectItemCollection)workspace.GetItemCollection(DataSpace.OSpace);
            var objectType = workspace.GetItems<EntityType>(DataSpace.OSpace).Single(e => clrTypes.GetClrType(e) == typeof(T));
            var conceptualType = workspace.GetItems<EntityType>(DataSpace.CSpace).Single(e => e.Name == objectType.Name);
            var fragment = workspace.GetItems<EntityContainerMapping>(DataSpace.CSSpace).Single()
                .EntitySetMappings.SelectMany(s => s.EntityTypeMappings)
                .First(m => m.EntityType == conceptualType || m.IsOfEntityTypes.Contains(conceptualType))
                .Fragments.Single();
            var store = fragment.StoreEntitySet;
            var map = new TableMap
            {
                table = "[" + (store.Schema ?? "dbo") + "].[" + (store.Table ?? store.Name) + "]",
                columns = fragment.PropertyMappings.OfType<ScalarPropertyMapping>().Select(p => new Column
                {
                    Property = typeof(T).GetProperty(p.Property.Name),
                    Name = p.Column.Name,
                    Generated = p.Column.IsStoreGeneratedIdentity || p.Column.IsStoreGeneratedComputed
                }).ToList()
            };
            var keyNames = conceptualType.KeyMembers.Select(k => k.Name).ToList();
            map.Keys = map.columns.Where(c => keyNames.Contains(c.Property.Name)).ToList();
            return map;
        }

        /// <summary>The columns named by an expression such as x => new { x.A, x.B } or x => x.A.</summary>
        public List<Column> ColumnsOf(LambdaExpression expression)
        {
            var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            var members = body is NewExpression created
                ? created.Arguments.Select(a => ((MemberExpression)a).Member.Name)
                : new[] { ((MemberExpression)body).Member.Name };
            return members.Select(m => columns.Single(c => c.Property.Name == m)).ToList();
        }

        public void Insert(DbContext context, object entity)
        {
            var sql = new StringBuilder();
            var parameters = new List<DbParameter>();
            var written = columns.Where(c => !c.Generated).ToList();
            sql.Append("INSERT ").Append(table).Append("(")
               .Append(string.Join(", ", written.Select(c => "[" + c.Name + "]")))
               .Append(") VALUES (")
               .Append(string.Join(", ", written.Select(c => Parameter(context, parameters, c.Property.GetValue(entity)))))
               .Append(")");
            var identity = columns.FirstOrDefault(c => c.Generated && Keys.Contains(c));
            if (identity == null)
            {
                context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, sql.ToString(), parameters.ToArray());
                return;
            }
            // As EF itself does for SQL Server: the new identity is selected in the same batch.
            sql.Append("\r\nSELECT [").Append(identity.Name).Append("]\r\nFROM ").Append(table)
               .Append("\r\nWHERE @@ROWCOUNT > 0 AND [").Append(identity.Name).Append("] = scope_identity()");
            var type = Nullable.GetUnderlyingType(identity.Property.PropertyType) ?? identity.Property.PropertyType;
            var id = context.Database.SqlQuery(type, sql.ToString(), parameters.ToArray()).Cast<object>().Single();
            identity.Property.SetValue(entity, id);
        }

        /// <summary>Sets every written column but those matched on; returns the rows changed.</summary>
        public int Update(DbContext context, object entity, List<Column> match)
        {
            var sql = new StringBuilder();
            var parameters = new List<DbParameter>();
            var set = columns.Where(c => !c.Generated && !match.Contains(c) && !Keys.Contains(c)).ToList();
            if (set.Count == 0)
                set = match.Where(c => !c.Generated).Take(1).ToList();
            sql.Append("UPDATE ").Append(table).Append(" SET ")
               .Append(string.Join(", ", set.Select(c => "[" + c.Name + "] = " + Parameter(context, parameters, c.Property.GetValue(entity)))));
            Where(context, sql, parameters, entity, match);
            return context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, sql.ToString(), parameters.ToArray());
        }

        public void Delete(DbContext context, object entity)
        {
            var sql = new StringBuilder();
            var parameters = new List<DbParameter>();
            sql.Append("DELETE FROM ").Append(table);
            Where(context, sql, parameters, entity, Keys);
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, sql.ToString(), parameters.ToArray());
        }

        private static void Where(DbContext context, StringBuilder sql, List<DbParameter> parameters, object entity, List<Column> match)
        {
            sql.Append(" WHERE ").Append(string.Join(" AND ", match.Select(c =>
            {
                var value = c.Property.GetValue(entity);
                return value == null ? "[" + c.Name + "] IS NULL" : "[" + c.Name + "] = " + Parameter(context, parameters, value);
            })));
        }

        private static string Parameter(DbContext context, List<DbParameter> parameters, object value)
        {
            var parameter = context.Database.Connection.CreateCommand().CreateParameter();
            parameter.ParameterName = "p" + parameters.Count;
            // Enums are stored as their numbers, as EF stores them.
            parameter.Value = value == null ? DBNull.Value : value.GetType().IsEnum ? Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType())) : value;
            parameters.Add(parameter);
            return "@" + parameter.ParameterName;
        }
    }
}
