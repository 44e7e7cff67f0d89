/*
 * Maps a row of the Employees table with the employee's name and country. Each setter reports its
 * own property name to EntityState.
 */
using System;
using Welnevik.Data.Mappings;

namespace Welnevik.Samples.Entities
{
    /// <summary>
    /// An Employees row; the database generates EmployeeID.
    /// </summary>
    [Table("Employees")]
    [Serializable]
    public class Employee : DataObject
    {
        /// <summary>
        /// EmployeeID is the [ID] column, the one DBContext.Load&lt;Employee&gt;(id) matches. As an
        /// int, it reads 0 on an employee that was never loaded or assigned one.
        /// </summary>
        private int mEmployeeID;
        [ID, IDENTITY]
        public int EmployeeID
        {
            get { return this.mEmployeeID; }
            set
            {
                this.mEmployeeID = value;
                this.EntityState.FieldChange("EmployeeID");
            }
        }

        private string mFirstName;
        [Column]
        public string FirstName
        {
            get { return this.mFirstName; }
            set
            {
                this.mFirstName = value;
                this.EntityState.FieldChange("FirstName");
            }
        }

        private string mLastName;
        [Column]
        public string LastName
        {
            get { return this.mLastName; }
            set
            {
                this.mLastName = value;
                this.EntityState.FieldChange("LastName");
            }
        }

        /// <summary>
        /// Unlike the SqliteSamples Employee, this type has no static FieldInfo objects, so it
        /// gives query expressions no column objects to build on.
        /// </summary>
        private string mCountry;
        [Column]
        public string Country
        {
            get { return this.mCountry; }
            set
            {
                this.mCountry = value;
                this.EntityState.FieldChange("Country");
            }
        }
    }
}
