/*
 * Saves posted files into a folder of the logged-in user's storage. Path is made absolute under
 * the user's root. Both the folder and each file's final location are then checked with InFolder.
 * UploadFilter has already looked at every file name before this runs.
 */
using System.Collections.Generic;
using Welnevik.Web;
using Welnevik.Service.Binders;
using Welnevik.Web.Services;
using Welnevik.Data;
using System.Web;
using System.IO;

namespace FileWebManage
{
    public partial class Controller
    {
        [ActionMapper, UploadFilter]
        public class UploadFile : UserBaseAction
        {
            private string _path;
            private IList<PostFile> _files;

            public string Path
            {
                get { return _path; }
                set { _path = value; }
            }

            public IList<PostFile> Files
            {
                get { return _files; }
                set { _files = value; }
            }

            protected override void OnExecute()
            {
                if (string.IsNullOrEmpty(Path))
                    Path = Utility.RootPath + Loginer.UserName + "/";
                else
                    Path = Utility.RootPath + Loginer.UserName + "/" + Path;

                var root = Utility.RootPath + Loginer.UserName + "/";
                // Checks the target folder itself, so a path outside the root fails before any
                // file is written.
                InFolder(root, Path);
                foreach (var item in Files)
                {
                    // The file name is appended straight to Path, so Path must end with "/" when
                    // it is not empty. Each resulting file path is checked on its own.
                    item.Save(InFolder(root, Path + item.File.FileName));
                }
                
                base.OnExecute();
            }
        }
    }
}
