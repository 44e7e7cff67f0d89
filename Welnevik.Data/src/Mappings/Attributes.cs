using System;

namespace Welnevik.Data.Mappings
{
    /// <summary>
    /// Maps a class, or an interface that classes implement, to a table; without a name the
    /// table is named after the class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public class TableAttribute : Attribute
    {
        public TableAttribute()
        {
        }

        public TableAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// Maps a property to a column; without a name the column is named after the property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnAttribute : Attribute
    {
        public ColumnAttribute()
        {
        }

        public ColumnAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// The key column, used by Load and by the update of a loaded object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class IDAttribute : Attribute
    {
    }

    /// <summary>
    /// The database generates the key; it is read back after the insert.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class IDENTITYAttribute : Attribute
    {
    }

    /// <summary>
    /// An empty key gets a new GUID string on insert.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class UIDAttribute : Attribute
    {
    }

    /// <summary>
    /// The property holds count(column), grouped by the other mapped columns.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CountAttribute : Attribute
    {
    }

    /// <summary>
    /// The value is stored encrypted and loaded decrypted.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class EncryptAttribute : Attribute
    {
    }
}
