/*
 * Data mappings for permission rows and for the Users table, plus the item shape that ContentList
 * returns. The Users table is mapped twice: IUser has the full column set including the password,
 * while IUserView leaves the password out. FileItem holds only display-ready strings, so sizes and
 * dates arrive already formatted.
 */
using System;
using Welnevik.Data;
using Welnevik.Data.Mappings;
using Welnevik.Data.Validates;

namespace FileWebManage
{
    /// <summary>
    /// One row per user and folder, with separate flags for upload, download, delete and modify.
    /// </summary>
    [Table]
    internal interface IPermissions
    {
        /// <summary>
        /// Marked as both the ID and a UID column.
        /// </summary>
        [ID,UID]
        string PermissionID { get; set; }

        [Column]
        string UserID { get; set; }

        [Column]
        string Folder { get; set; }

        [Column]
        bool CanUpload { get; set; } 

        [Column]        
        bool CanDownload { get; set; }
        
        [Column]    
        bool CanDelete { get; set; } 

        [Column]        
        bool CanModify { get; set; }

    }

    [Table("Users")]
    internal interface IUser
    {
        [ID, UID]
        string UserID { get; set; }

        /// <summary>
        /// Validation rejects an empty name or a name already in use, with the messages given here.
        /// </summary>
        [Unique("该用户名已经存在"),NotNull("用户名不能为空")]
        [Column]
        string UserName { get; set; }

        [Column]
        bool Enabled { get; set; }

        [Column]
        bool IsAdmin { get; set; }

        /// <summary>
        /// Marked for encryption and must not be empty.
        /// </summary>
        [NotNull("用户密码不能为空")]
        [Column, Encrypt]
        string UserPWD { get; set; }

        [Column]
        bool IsCreateUser { get; set; }

        [Column]
        string ParentID { get; set; }

        /// <summary>
        /// Register stores 10240 here for each new user, and Login hands it to the client.
        /// </summary>
        [Column]
        int UploadSize { get; set; }

    }


    /// <summary>
    /// Tells ContentDelete which delete to use, and tells the client which listing entries can be
    /// opened.
    /// </summary>
    public enum ItemType
    {
        Folder, File
    }
    /// <summary>
    /// Size, FileType and CreateDate are set only by ContentList, and only for files; folders get
    /// CreateDate but no size or type.
    /// </summary>
    public class FileItem
    {
        ItemType _type;
        string _name;
        string _path;
        string _size;
        string _fileType;
        string _createDate;

        public ItemType Type { get { return _type; } set { _type = value; } }

        public string Name { get { return _name; } set { _name = value; } }

        public string Path { get { return _path; } set { _path = value; } }

        public string Size { get { return _size; } set { _size = value; } }

        public string FileType { get { return _fileType; } set { _fileType = value; } }

        public string CreateDate { get { return _createDate; } set { _createDate = value; } }
    }


    /// <summary>
    /// Reads the same Users table without the password column, for use in lists.
    /// </summary>
    [Table("Users")]
    internal interface IUserView
    {
        [Column]
        string UserID { get; set; }

        [Column]
        string UserName { get; set; }

        [Column]
        bool Enabled { get; set; }

        [Column]
        bool IsAdmin { get; set; }

        [Column]
        bool IsCreateUser { get; set; }

        [Column]
        string ParentID { get; set; }

        [Column]
        int UploadSize { get; set; }

    }
}
