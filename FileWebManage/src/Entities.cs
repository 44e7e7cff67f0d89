/*
 * Holds three entity types about users and their folder rights. User holds an account with its
 * password. Permissions holds one user's upload, download, delete and modify flags for a folder.
 * UserView carries the same user fields as User but no password. Each setter stores the value and
 * then reports its own property name to EntityState. Static FieldInfo objects let queries filter
 * User by ID, name or enabled state, and Permissions by user and folder; Utility.GetByClientID
 * finds a User through userName.
 */
using System;
using Welnevik.Data.Mappings;

namespace FileWebManage
{
    /// <summary>
    /// Unlike Component.Users.User, this type carries no Table, Column or Serializable attributes,
    /// though its FieldInfo objects also name the Users table.
    /// </summary>
    public class User : DataObject, IUser
    {
        /// <summary>
        /// Kept as a string, like every ID property in this file.
        /// </summary>
        private String mUserID;
        public String UserID
        {
            get { return this.mUserID; }
            set
            {
                this.mUserID = value;
                this.EntityState.FieldChange(@"UserID");
            }
        }

        private String mUserName;
        public String UserName
        {
            get { return this.mUserName; }
            set
            {
                this.mUserName = value;
                this.EntityState.FieldChange(@"UserName");
            }
        }

        /// <summary>
        /// Enabled is a plain Boolean, so a user created without setting it reads false.
        /// </summary>
        private Boolean mEnabled;
        public Boolean Enabled
        {
            get { return this.mEnabled; }
            set
            {
                this.mEnabled = value;
                this.EntityState.FieldChange(@"Enabled");
            }
        }

        private Boolean mIsAdmin;
        public Boolean IsAdmin
        {
            get { return this.mIsAdmin; }
            set
            {
                this.mIsAdmin = value;
                this.EntityState.FieldChange(@"IsAdmin");
            }
        }

        /// <summary>
        /// UserPWD has no FieldInfo here and no counterpart in UserView, so a UserView never
        /// carries the password.
        /// </summary>
        private String mUserPWD;
        public String UserPWD
        {
            get { return this.mUserPWD; }
            set
            {
                this.mUserPWD = value;
                this.EntityState.FieldChange(@"UserPWD");
            }
        }

        /// <summary>
        /// IsCreateUser, IsAdmin and Enabled are separate flags; none of them is derived from
        /// another here.
        /// </summary>
        private Boolean mIsCreateUser;
        public Boolean IsCreateUser
        {
            get { return this.mIsCreateUser; }
            set
            {
                this.mIsCreateUser = value;
                this.EntityState.FieldChange(@"IsCreateUser");
            }
        }

        private String mParentID;
        public String ParentID
        {
            get { return this.mParentID; }
            set
            {
                this.mParentID = value;
                this.EntityState.FieldChange(@"ParentID");
            }
        }

        /// <summary>
        /// UploadSize is an Int32: it cannot hold more than 2,147,483,647, and it reads 0 until it
        /// is set.
        /// </summary>
        private Int32 mUploadSize;
        public Int32 UploadSize
        {
            get { return this.mUploadSize; }
            set
            {
                this.mUploadSize = value;
                this.EntityState.FieldChange(@"UploadSize");
            }
        }

        /// <summary>
        /// These name Users columns for query expressions, as in (User.userName ==
        /// userName).ListFirst&lt;User&gt;() in Utility.GetByClientID. Only UserID, UserName and
        /// Enabled have one.
        /// </summary>
        public static Welnevik.Data.FieldInfo userID = new Welnevik.Data.FieldInfo("Users", "UserID");

        public static Welnevik.Data.FieldInfo userName = new Welnevik.Data.FieldInfo("Users", "UserName");

        public static Welnevik.Data.FieldInfo enabled = new Welnevik.Data.FieldInfo("Users", "Enabled");
    }

    /// <summary>
    /// Each row holds a PermissionID, a UserID, a Folder and four Can flags, and each flag is false
    /// until it is set.
    /// </summary>
    public class Permissions : DataObject, IPermissions
    {
        private String mPermissionID;
        public String PermissionID
        {
            get { return this.mPermissionID; }
            set
            {
                this.mPermissionID = value;
                this.EntityState.FieldChange(@"PermissionID");
            }
        }

        private String mUserID;
        public String UserID
        {
            get { return this.mUserID; }
            set
            {
                this.mUserID = value;
                this.EntityState.FieldChange(@"UserID");
            }
        }

        private String mFolder;
        public String Folder
        {
            get { return this.mFolder; }
            set
            {
                this.mFolder = value;
                this.EntityState.FieldChange(@"Folder");
            }
        }

        private Boolean mCanUpload;
        public Boolean CanUpload
        {
            get { return this.mCanUpload; }
            set
            {
                this.mCanUpload = value;
                this.EntityState.FieldChange(@"CanUpload");
            }
        }

        private Boolean mCanDownload;
        public Boolean CanDownload
        {
            get { return this.mCanDownload; }
            set
            {
                this.mCanDownload = value;
                this.EntityState.FieldChange(@"CanDownload");
            }
        }

        private Boolean mCanDelete;
        public Boolean CanDelete
        {
            get { return this.mCanDelete; }
            set
            {
                this.mCanDelete = value;
                this.EntityState.FieldChange(@"CanDelete");
            }
        }

        private Boolean mCanModify;
        public Boolean CanModify
        {
            get { return this.mCanModify; }
            set
            {
                this.mCanModify = value;
                this.EntityState.FieldChange(@"CanModify");
            }
        }

        /// <summary>
        /// Only userID and folder are exposed, so queries over Permissions can filter by user, by
        /// folder, or by both joined with &amp;, the way UserService joins its fields.
        /// </summary>
        public static Welnevik.Data.FieldInfo userID = new Welnevik.Data.FieldInfo("Permissions", "UserID");

        public static Welnevik.Data.FieldInfo folder = new Welnevik.Data.FieldInfo("Permissions", "Folder");
    }

    /// <summary>
    /// Same fields and setters as User without UserPWD, and no FieldInfo objects of its own.
    /// </summary>
    public class UserView : DataObject, IUserView
    {
        private String mUserID;
        public String UserID
        {
            get { return this.mUserID; }
            set
            {
                this.mUserID = value;
                this.EntityState.FieldChange(@"UserID");
            }
        }

        private String mUserName;
        public String UserName
        {
            get { return this.mUserName; }
            set
            {
                this.mUserName = value;
                this.EntityState.FieldChange(@"UserName");
            }
        }

        private Boolean mEnabled;
        public Boolean Enabled
        {
            get { return this.mEnabled; }
            set
            {
                this.mEnabled = value;
                this.EntityState.FieldChange(@"Enabled");
            }
        }

        private Boolean mIsAdmin;
        public Boolean IsAdmin
        {
            get { return this.mIsAdmin; }
            set
            {
                this.mIsAdmin = value;
                this.EntityState.FieldChange(@"IsAdmin");
            }
        }

        private Boolean mIsCreateUser;
        public Boolean IsCreateUser
        {
            get { return this.mIsCreateUser; }
            set
            {
                this.mIsCreateUser = value;
                this.EntityState.FieldChange(@"IsCreateUser");
            }
        }

        private String mParentID;
        public String ParentID
        {
            get { return this.mParentID; }
            set
            {
                this.mParentID = value;
                this.EntityState.FieldChange(@"ParentID");
            }
        }

        private Int32 mUploadSize;
        public Int32 UploadSize
        {
            get { return this.mUploadSize; }
            set
            {
                this.mUploadSize = value;
                this.EntityState.FieldChange(@"UploadSize");
            }
        }
    }
}
