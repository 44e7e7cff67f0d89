/*
 * Admin-only action that creates or updates the permission row for one user on one folder. It
 * first looks up the row that matches both the Folder and the UserID. If no row is found, it
 * builds a new one with those two keys. Either way, the modify, upload and download flags are
 * overwritten with the request's values and the row is saved.
 */
using Welnevik.Web;
using Welnevik.Service.Binders;
using Welnevik.Web.Services;
using Welnevik.Data;
using Welnevik.Web.Actions;

namespace FileWebManage
{
    public partial class Controller
    {
        [ActionMapper, AdminFilter]
        public class SetPermissions : UserBaseAction
        {
            private string _userID;
            private string _folder;
            private bool _canModify;
            private bool _canUpload;
            private bool _canDownload;

            public string UserID
            {
                get { return _userID; }
                set { _userID = value; }
            }

            public string Folder
            {
                get { return _folder; }
                set { _folder = value; }
            }

            public bool CanModify
            {
                get { return _canModify; }
                set { _canModify = value; }
            }

            public bool CanUpload
            {
                get { return _canUpload; }
                set { _canUpload = value; }
            }

            public bool CanDownload
            {
                get { return _canDownload; }
                set { _canDownload = value; }
            }

            protected override void OnExecute()
            {
                // The two conditions are combined with &, so a row must match both the folder and
                // the user.
                var p = (Permissions.folder == Folder & Permissions.userID == UserID).ListFirst<Permissions>();
                if (p == null)
                {
                    // Only the keys are set here; the flags are applied below for both new and
                    // existing rows.
                    p = new Permissions { UserID = UserID, Folder = Folder };
                }
                p.CanModify = CanModify;
                p.CanUpload = CanUpload;
                p.CanDownload = CanDownload;
                // Saving before base.OnExecute means a failing save stops the action before the
                // base step runs.
                p.Save();
                base.OnExecute();
            }
        }
    }
}
