/*
 * Creates a folder inside the logged-in user's storage. Path is made absolute under the user's
 * root, FolderName is appended, and the result must pass InFolder before the directory is created.
 */
using Welnevik.Web;
using Welnevik.Service.Binders;
using Welnevik.Web.Services;
using Welnevik.Data;
using System.Web;
using System.IO;
using Welnevik.Data.Mappings;

namespace FileWebManage
{
    public partial class Controller
    {
        [ActionMapper]
        public class NewFolder : UserBaseAction
        {
            private string _path;
            private string _folderName;

            public string Path
            {
                get { return _path; }
                set { _path = value; }
            }

            public string FolderName
            {
                get { return _folderName; }
                set { _folderName = value; }
            }

            protected override void OnExecute()
            {
                if (string.IsNullOrEmpty(Path))
                    Path = Utility.RootPath + Loginer.UserName + "/";
                else
                    Path = Utility.RootPath + Loginer.UserName + "/" + Path;
                // FolderName is appended directly, so Path needs a trailing slash: "docs/" plus
                // "new" gives "docs/new", while "docs" gives "docsnew". CreateDirectory also makes
                // any missing parent folders and does nothing if the folder already exists.
                Directory.CreateDirectory(InFolder(Utility.RootPath + Loginer.UserName + "/", Path + FolderName));

                base.OnExecute();
            }
        }
    }
}
