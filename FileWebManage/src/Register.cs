/*
 * Registers a new user and creates that user's storage folder. The captcha is checked first, then
 * the user name is vetted so it can serve as a single folder name. The user is saved as enabled
 * with the default upload size, and the folder under RootPath is created after the save.
 */
using System;
using Welnevik.Web;
using Welnevik.Service.Binders;
using Welnevik.Web.Services;
using Welnevik.Data;
using Welnevik.Web.Actions;
using System.IO;
using Welnevik.Data.Validates;

namespace FileWebManage
{
    partial class Controller
    {
        [ActionMapper]
        public class Register : Welnevik.Web.Action
        {
            private User _user;
            private ImageValidate _iv;

            public User User
            {
                get { return _user; }
                set { _user = value; }
            }

            protected override void OnExecute()
            {
                IV.Check();
                // Refuses an empty name, a name made only of dots (such as ".."), and any name
                // with a directory part: for "a/b", GetFileName returns "b", which differs from
                // the name.
                if (string.IsNullOrEmpty(User.UserName) || User.UserName.Trim('.') == "" || Path.GetFileName(User.UserName) != User.UserName)
                    throw new Exception("用户名不正确!");
                User.Enabled = true;
                User.UploadSize = 10240;
                // Saving first means the model's unique-name and not-null rules run before any
                // folder is created.
                User.Save();
                // Other actions build paths as RootPath + UserName + "/", so this folder becomes
                // the user's storage root.
                Directory.CreateDirectory(Utility.RootPath + User.UserName);
                base.OnExecute();
            }


            public ImageValidate IV
            {
                get { return _iv; }
                set { _iv = value; }
            }
        }
    }
}
