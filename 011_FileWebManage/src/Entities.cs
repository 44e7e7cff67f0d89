using System;
using Welnevik.Data.Mappings;
using Welnevik.Data.Validates;

namespace FileWebManage
{
    /// <summary>
    /// Maps to the Users table (IUser).
    /// </summary>
    [Table(@"Users")]
    [Serializable]
    public class User : DataObject
    {
        private String mUserID;
        [ID, UID]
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
        [Unique("该用户名已经存在"),NotNull("用户名不能为空")]
        [Column]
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
        [Column]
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
        [Column]
        public Boolean IsAdmin
        {
            get { return this.mIsAdmin; }
            set
            {
                this.mIsAdmin = value;
                this.EntityState.FieldChange(@"IsAdmin");
            }
        }

        private String mUserPWD;
        [NotNull("用户密码不能为空")]
        [Column, Encrypt]
        public String UserPWD
        {
            get { return this.mUserPWD; }
            set
            {
                this.mUserPWD = value;
                this.EntityState.FieldChange(@"UserPWD");
            }
        }

        private Boolean mIsCreateUser;
        [Column]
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
        [Column]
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
        [Column]
        public Int32 UploadSize
        {
            get { return this.mUploadSize; }
            set
            {
                this.mUploadSize = value;
                this.EntityState.FieldChange(@"UploadSize");
            }
        }

        public static Welnevik.Data.FieldInfo userID = new Welnevik.Data.FieldInfo("Users", "UserID");

        public static Welnevik.Data.FieldInfo userName = new Welnevik.Data.FieldInfo("Users", "UserName");

        public static Welnevik.Data.FieldInfo enabled = new Welnevik.Data.FieldInfo("Users", "Enabled");
    }

    /// <summary>
    /// Maps to the Permissions table (IPermissions).
    /// </summary>
    [Table]
    [Serializable]
    public class Permissions : DataObject
    {
        private String mPermissionID;
        [ID, UID]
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
        [Column]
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
        [Column]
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
        [Column]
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
        [Column]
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
        [Column]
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
        [Column]
        public Boolean CanModify
        {
            get { return this.mCanModify; }
            set
            {
                this.mCanModify = value;
                this.EntityState.FieldChange(@"CanModify");
            }
        }

        public static Welnevik.Data.FieldInfo userID = new Welnevik.Data.FieldInfo("Permissions", "UserID");

        public static Welnevik.Data.FieldInfo folder = new Welnevik.Data.FieldInfo("Permissions", "Folder");
    }

    /// <summary>
    /// Reads the Users table without the password (IUserView).
    /// </summary>
    [Table(@"Users")]
    [Serializable]
    public class UserView : DataObject
    {
        private String mUserID;
        [Column]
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
        [Column]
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
        [Column]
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
        [Column]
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
        [Column]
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
        [Column]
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
        [Column]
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
