/*
 * Deletes one file or folder inside the logged-in user's own storage root. The target is built as
 * root + Path + Resource, so Path should end with "/" when it is not empty. InFolder resolves that
 * string first and throws before anything is removed if it leads outside the root. The Type value
 * picks which kind of delete runs.
 */
using System;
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
        [ActionMapper]
        public class ContentDelete : UserBaseAction
        {
            private string _path;
            private ItemType _type;
            private string _resource;

            public string Path
            {
                get { return _path; }
                set { _path = value; }
            }

            public ItemType Type
            {
                get { return _type; }
                set { _type = value; }
            }

            public string Resource
            {
                get { return _resource; }
                set { _resource = value; }
            }

            protected override void OnExecute()
            {
                var root = Utility.RootPath + Loginer.UserName + "/";
                var fileName = InFolder(root, root + Path + Resource);
                if (Type == ItemType.Folder)
                {
                    // The recursive flag removes the folder together with everything below it.
                    Directory.Delete(fileName, true);
                }
                else
                {
                    File.Delete(fileName);
                }

                // Runs only when the delete did not throw.
                base.OnExecute();
            }
        }
    }
}
