using System;

namespace Welnevik.Data.Mappings
{
    /// <summary>
    /// Base of the attribute-mapped objects (see ObjectMapper). Setters report their property
    /// name to EntityState.FieldChange, and Save writes the reported columns.
    /// </summary>
    [Serializable]
    public abstract class DataObject
    {
        private EntityState mEntityState = new EntityState();

        public EntityState EntityState
        {
            get { return mEntityState; }
        }

        /// <summary>
        /// Inserts, or updates the row of the [ID] when loaded.
        /// </summary>
        public void Save()
        {
            ObjectMapper.Get(GetType()).Save(this);
        }
    }
}
