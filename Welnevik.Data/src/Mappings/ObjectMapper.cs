/*
 * Reads the mapping attributes of a DataObject class once per type and keeps the table, the mapped
 * columns, the key column and the select text. List, Load, Count, Delete, Edit and Save each open
 * one connection from DBContext.Context and dispose it when they return. Read fills properties by
 * position, so it relies on mSelect listing the columns in mColumns order. Save checks [NotNull]
 * and [Unique], collects the columns that the setters reported to EntityState, and passes them to
 * EntityState.Save. [Encrypt] values go through Crypt when written and when read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Welnevik.Data.Validates;

namespace Welnevik.Data.Mappings
{
    /// <summary>
    /// The table and columns of a DataObject class, from its own attributes or, when the class
    /// has no [Table], from a [Table] interface it implements (properties matched by name).
    /// </summary>
    internal class ObjectMapper
    {
        /// <summary>
        /// Source carries the attributes. Property is the class property of the same name that is
        /// read and written, and the two differ when the mapping comes from an interface.
        /// </summary>
        private class Column
        {
            // The property that carries the attributes, on the class or on the interface.
            public PropertyInfo Source { get; set; }

            public PropertyInfo Property { get; set; }

            public string Name { get; set; }

            public bool Is<A>() where A : Attribute
            {
                return Source.IsDefined(typeof(A), false);
            }

            public A Get<A>() where A : Attribute
            {
                return (A)Attribute.GetCustomAttribute(Source, typeof(A));
            }
        }

        private static Dictionary<Type, ObjectMapper> mMappers = new Dictionary<Type, ObjectMapper>();

        private static readonly byte[] mKey = Encoding.ASCII.GetBytes("Welnevik.Data.Mappings.Encrypt!!");

        private string mTable;

        private List<Column> mColumns = new List<Column>();

        private Column mID;

        private string mSelect;

        private string mGroupBy;

        internal static ObjectMapper Get(Type type)
        {
            // The constructor runs inside the lock, so each type is mapped once even when several
            // threads ask at the same time.
            lock (mMappers)
            {
                ObjectMapper mapper;
                if (!mMappers.TryGetValue(type, out mapper))
                    mMappers[type] = mapper = new ObjectMapper(type);
                return mapper;
            }
        }

        private ObjectMapper(Type type)
        {
            Type source = type;
            TableAttribute table = (TableAttribute)Attribute.GetCustomAttribute(type, typeof(TableAttribute));
            foreach (Type item in type.GetInterfaces())
            {
                // Once table is set this test fails, so the class's own [Table] wins, and
                // otherwise the first [Table] interface found in the loop is used.
                if (table == null && (table = (TableAttribute)Attribute.GetCustomAttribute(item, typeof(TableAttribute))) != null)
                    source = item;
            }
            mTable = table.Name ?? type.Name;
            List<string> columns = new List<string>();
            List<string> groups = new List<string>();
            foreach (PropertyInfo property in source.GetProperties())
            {
                ColumnAttribute attribute = (ColumnAttribute)Attribute.GetCustomAttribute(property, typeof(ColumnAttribute));
                Column column = new Column { Source = property, Property = type.GetProperty(property.Name), Name = attribute?.Name ?? property.Name };
                // Only properties with [Column] or [ID] are mapped; an [ID] without [Column] takes
                // the property name.
                if (attribute == null && !column.Is<IDAttribute>())
                    continue;
                mColumns.Add(column);
                if (column.Is<IDAttribute>())
                    mID = column;
                // Take a class with CustomerID and a [Count] OrderID on table Orders. Its select
                // is "select CustomerID,count(OrderID) from Orders" and its group-by list is
                // CustomerID.
                if (column.Is<CountAttribute>())
                    columns.Add("count(" + column.Name + ")");
                else
                {
                    columns.Add(column.Name);
                    groups.Add(column.Name);
                }
            }
            mSelect = "select " + string.Join(",", columns) + " from " + mTable;
            // There are fewer groups than columns only when some column is [Count], which is the
            // only case that needs group by; otherwise mGroupBy stays null.
            if (groups.Count < columns.Count)
                mGroupBy = string.Join(",", groups);
        }

        /// <summary>
        /// Fills a new object from the row, by column position; DBNull leaves the property as it
        /// is. The object comes back loaded with no changes recorded.
        /// </summary>
        private T Read<T>(IDataReader reader) where T : DataObject, new()
        {
            T item = new T();
            for (int i = 0; i < mColumns.Count; i++)
            {
                object value = reader.GetValue(i);
                // Row column i belongs to mColumns[i], because mSelect was built in that order.
                if (value is DBNull)
                    continue;
                if (mColumns[i].Is<EncryptAttribute>())
                    value = Crypt((string)value, false);
                mColumns[i].Property.SetValue(item, Command.ChangeType(value, mColumns[i].Property.PropertyType), null);
            }
            // The setters called while filling reported changes. Clearing them and marking the
            // object loaded means a later Save updates only what the caller changes.
            item.EntityState.Clear();
            item.EntityState._Loaded = true;
            return item;
        }

        internal IList<T> List<T>(Expression expression, Region region, string orderBy) where T : DataObject, new()
        {
            // The group-by list and the order text both go to Tail, and Read turns each row into
            // an object.
            using (IConnectinContext context = DBContext.Context)
                return new Command(mSelect).Where(expression).Tail(mGroupBy, orderBy).List(context, region, Read<T>);
        }

        internal T Load<T>(object id) where T : DataObject, new()
        {
            // ListFirst asks for one row, so when no row matches the key the result is null.
            return new FieldInfo(mTable, mID.Name).Eq(id).ListFirst<T>();
        }

        internal int Count(Expression expression)
        {
            // Counts whole rows, without the group-by text that List uses.
            using (IConnectinContext context = DBContext.Context)
                return System.Convert.ToInt32(new Command("select count(*) from " + mTable).Where(expression).ExecuteScalar(context));
        }

        internal int Delete(Expression expression)
        {
            using (IConnectinContext context = DBContext.Context)
                return new Command("delete from " + mTable).Where(expression).Execute(context);
        }

        internal int Edit(Expression expression, Field[] values)
        {
            using (IConnectinContext context = DBContext.Context)
                return new Update(mTable, values) { Where = expression }.Execute(context);
        }

        /// <summary>
        /// Refuses a [NotNull] or [Unique] breach with its message, gives an empty [UID] key a new
        /// GUID on insert, writes the changed columns, and reads an [IDENTITY] key back.
        /// </summary>
        internal void Save(DataObject item)
        {
            EntityState state = item.EntityState;
            List<Field> fields = new List<Field>();
            Field key = null;
            foreach (Column column in mColumns)
            {
                object value = column.Property.GetValue(item, null);
                NotNullAttribute notNull = column.Get<NotNullAttribute>();
                // An empty string is refused just like null; every other value, zero included,
                // passes.
                if (notNull != null && (value == null || value as string == ""))
                    throw new WelnevikException(notNull.Message);
                UniqueAttribute unique = column.Get<UniqueAttribute>();
                if (unique != null)
                {
                    // A loaded object excludes its own row by requiring a different key. For a new
                    // object others is null, so the & leaves only the value test, and a null value
                    // tests is null.
                    Expression others = state._Loaded ? new FieldInfo(mTable, mID.Name) != mID.Property.GetValue(item, null) : null;
                    if (Count((new FieldInfo(mTable, column.Name) == value) & others) > 0)
                        throw new WelnevikException(unique.Message);
                }
                // The key travels on its own as key. Any other column goes into fields only when
                // its setter reported it, and [Count] columns never do.
                if (column == mID)
                {
                    // A new [UID] key without a string gets a GUID, which is also set on the
                    // object so it keeps the key it was saved under.
                    if (column.Is<UIDAttribute>() && !state._Loaded && string.IsNullOrEmpty(value as string))
                        column.Property.SetValue(item, value = Guid.NewGuid().ToString(), null);
                    key = new Field { Name = column.Name, Value = value, GetValueAfterInsert = column.Is<IDENTITYAttribute>() };
                }
                else if (state.Changed(column.Property.Name) && !column.Is<CountAttribute>())
                    fields.Add(new Field { Name = column.Name, Value = column.Is<EncryptAttribute>() && value != null ? Crypt((string)value, true) : value });
            }
            using (IConnectinContext context = DBContext.Context)
            {
                // The identity query depends on the connection that runs the insert, so it is
                // chosen after the context is open.
                if (key != null && key.GetValueAfterInsert)
                    key.GetValueBy = ((ConnectinContext)context).IdentitySql;
                state.Save(context, mTable, fields, key);
            }
            // The key read back is converted to the property's type and stored on the object.
            if (key != null && key.GetValueAfterInsert)
                mID.Property.SetValue(item, Command.ChangeType(key.Value, mID.Property.PropertyType), null);
        }

        /// <summary>
        /// AES with the fixed key; the stored text is Base64.
        /// </summary>
        private static string Crypt(string value, bool encrypt)
        {
            using (Aes aes = Aes.Create())
            {
                // Values stored with this key and IV decrypt only with the same ones, so changing
                // either makes stored values unreadable.
                aes.Key = mKey;
                aes.IV = new byte[16];
                ICryptoTransform transform = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor();
                // Encrypting turns UTF-8 bytes into Base64 text and decrypting reverses that; text
                // that is not Base64 throws here.
                byte[] data = encrypt ? Encoding.UTF8.GetBytes(value) : System.Convert.FromBase64String(value);
                data = transform.TransformFinalBlock(data, 0, data.Length);
                return encrypt ? System.Convert.ToBase64String(data) : Encoding.UTF8.GetString(data);
            }
        }
    }
}
