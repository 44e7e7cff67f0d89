using System;
using System.Collections.Generic;

namespace Welnevik.Data
{
    public interface IEntityState
    {
        /// <summary>
        /// True when the object came from the database, so a save updates it.
        /// </summary>
        bool _Loaded { get; set; }
    }

    /// <summary>
    /// Whether an entity was loaded, and the names its setters reported as changed.
    /// </summary>
    [Serializable]
    public class EntityState
    {
        private List<string> mFields = new List<string>();

        public bool _Loaded { get; set; }

        public void FieldChange(string name)
        {
            if (!mFields.Contains(name))
                mFields.Add(name);
        }

        internal bool Changed(string name)
        {
            return mFields.Contains(name);
        }

        internal void Clear()
        {
            mFields.Clear();
        }

        /// <summary>
        /// Updates the row of the key when loaded, else inserts, and then reads the key back with
        /// its GetValueBy when GetValueAfterInsert is set (the key is not written then).
        /// </summary>
        internal void Save(IConnectinContext context, string table, IList<Field> fields, Field key)
        {
            if (_Loaded)
            {
                new Update(table, fields) { Where = new FieldInfo(table, key.Name).Eq(key.Value) }.Execute(context);
                return;
            }
            List<Field> items = new List<Field>(fields);
            if (key != null && !key.GetValueAfterInsert)
                items.Insert(0, key);
            Command cmd = new Command("insert into " + table + " (");
            string values = "";
            for (int i = 0; i < items.Count; i++)
            {
                cmd.Append((i > 0 ? "," : "") + items[i].Name);
                values += (i > 0 ? "," : "") + cmd.Add(items[i].Value);
            }
            cmd.Append(") values (" + values + ")").Execute(context);
            if (key != null && key.GetValueAfterInsert)
            {
                // SQLite stands in for Jet here, so Jet's identity query is answered with its own.
                string sql = key.GetValueBy.Trim().Equals("SELECT @@IDENTITY", StringComparison.OrdinalIgnoreCase) ? ((ConnectinContext)context).IdentitySql : key.GetValueBy;
                key.Value = new Command(sql).ExecuteScalar(context);
            }
            _Loaded = true;
        }
    }
}
