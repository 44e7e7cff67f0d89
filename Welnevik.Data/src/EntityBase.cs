using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Welnevik.Data
{
    /// <summary>
    /// Base of the generated entities. The helpers run the SQL text they are given on the
    /// caller's context and leave disposing it to the caller.
    /// </summary>
    [Serializable]
    public abstract class EntityBase : IEntityState
    {
        private EntityState mEntityState = new EntityState();

        public EntityState EntityState
        {
            get { return mEntityState; }
        }

        bool IEntityState._Loaded
        {
            get { return mEntityState._Loaded; }
            set { mEntityState._Loaded = value; }
        }

        /// <summary>
        /// Reads one row of the select into the properties.
        /// </summary>
        protected abstract void OnLoadData(IDataReader reader);

        protected object Convert(Type type, object value)
        {
            return Command.ChangeType(value, type);
        }

        /// <summary>
        /// select [where] [group by] [order by]; null parts are left out.
        /// </summary>
        protected static IList<T> OnList<T>(IConnectinContext context, string select, Expression expression, Region region, string orderBy, string groupBy) where T : EntityBase, new()
        {
            return new Command(select).Where(expression).Tail(groupBy, orderBy).List(context, region, reader =>
            {
                T item = new T();
                item.OnLoadData(reader);
                item.mEntityState._Loaded = true;
                return item;
            });
        }

        /// <summary>
        /// The first row, or null.
        /// </summary>
        protected static T OnListFirst<T>(IConnectinContext context, string select, Expression expression, string orderBy, string groupBy) where T : EntityBase, new()
        {
            return OnList<T>(context, select, expression, new Region(0, 1), orderBy, groupBy).FirstOrDefault();
        }

        /// <summary>
        /// With a group string the groups are counted.
        /// </summary>
        protected static int OnCount(IConnectinContext context, string table, Expression expression, string groupBy)
        {
            return System.Convert.ToInt32(new Command("select count(*) from (select 1 from " + table).Where(expression).Tail(groupBy, null).Append(") _t").ExecuteScalar(context));
        }

        /// <summary>
        /// function(field) as the database returns it; field is SQL text.
        /// </summary>
        protected static object OnAggregation(IConnectinContext context, string table, string function, string field, bool distinct, Expression expression, string groupBy)
        {
            return new Command("select " + function + "(" + (distinct ? "DISTINCT " : "") + field + ") from " + table).Where(expression).Tail(groupBy, null).ExecuteScalar(context);
        }

        /// <summary>
        /// A null expression deletes every row.
        /// </summary>
        protected static void OnDelete(IConnectinContext context, string table, Expression expression)
        {
            new Command("delete from " + table).Where(expression).Execute(context);
        }

        /// <summary>
        /// The row whose key column equals id, or null.
        /// </summary>
        protected static T OnLoad<T>(IConnectinContext context, string select, string keyField, object id) where T : EntityBase, new()
        {
            return OnListFirst<T>(context, select, new FieldInfo(null, keyField).Eq(id), null, null);
        }

        /// <summary>
        /// Inserts, or updates when loaded; key.Value holds the key afterwards.
        /// </summary>
        protected void OnSave(IConnectinContext context, string table, IList<Field> fields, Field key)
        {
            mEntityState.Save(context, table, fields, key);
        }

        protected void OnDeleteObject(IConnectinContext context, string table, string keyField, object keyValue)
        {
            OnDelete(context, table, new FieldInfo(table, keyField).Eq(keyValue));
        }
    }
}
