/*
 * Maps a row of the Users table: a name, a password, a sex and an e-mail. Each setter stores the
 * value and then reports its own property name to EntityState. Three static FieldInfo objects name
 * columns for query expressions. UserService builds its lookups from them; for example, Login
 * joins userName and sysPassWord with & and takes the first match.
 */
using System;
using Welnevik.Data;
using Welnevik.Data.Mappings;

namespace Component.Users
{
    /// <summary>
    /// A Users row; Sex is stored as its number.
    /// </summary>
    [Table("Users")]
    [Serializable]
    public class User : DataObject
    {
        private string mUserName;
        [Column]
        public string UserName
        {
            get { return this.mUserName; }
            set
            {
                this.mUserName = value;
                this.EntityState.FieldChange("UserName");
            }
        }

        private string mSysPassWord;
        [Column]
        public string SysPassWord
        {
            get { return this.mSysPassWord; }
            set
            {
                this.mSysPassWord = value;
                this.EntityState.FieldChange("SysPassWord");
            }
        }

        /// <summary>
        /// Reordering SexType's members would change what the numbers already saved in this column
        /// mean.
        /// </summary>
        private SexType mSex;
        [Column]
        public SexType Sex
        {
            get { return this.mSex; }
            set
            {
                this.mSex = value;
                this.EntityState.FieldChange("Sex");
            }
        }

        private string mEMail;
        [Column]
        public string EMail
        {
            get { return this.mEMail; }
            set
            {
                this.mEMail = value;
                this.EntityState.FieldChange("EMail");
            }
        }

        /// <summary>
        /// EMail has no FieldInfo here, so queries through these statics can filter by name,
        /// password or sex only.
        /// </summary>
        public static FieldInfo userName = new FieldInfo("Users", "UserName");

        public static FieldInfo sysPassWord = new FieldInfo("Users", "SysPassWord");

        public static FieldInfo sex = new FieldInfo("Users", "Sex");
    }
}
