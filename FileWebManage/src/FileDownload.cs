/*
 * Streams one file from the logged-in user's storage back as the HTTP response. The path is root +
 * Path + FileName, checked with InFolder. DownLoadFilter has already refused names with a .config
 * extension.
 */
using Welnevik.Web;
using Welnevik.Service.Binders;
using Welnevik.Web.Services;
using Welnevik.Data;

namespace FileWebManage
{
    public partial class Controller
    {
        [ActionMapper, DownLoadFilter]
        public class FileDownload : UserBaseAction
        {
            private string _path;
            private string _fileName;

            public string Path
            {
                get { return _path; }
                set { _path = value; }
            }

            public string FileName
            {
                get { return _fileName; }
                set { _fileName = value; }
            }

            protected override void OnExecute()
            {
                var root = Utility.RootPath + Loginer.UserName + "/";
                // Path must end with "/" when it is not empty, because FileName is appended
                // directly.
                var path = InFolder(root, root + Path + FileName);

                // Clearing first keeps any buffered output out of the file bytes.
                MVCContext.Current.Http.Response.Clear();
                MVCContext.Current.Http.Response.WriteFile(path);
                MVCContext.Current.Http.Response.Flush();
                // End stops request processing after the flush, so nothing else is written after
                // the file.
                MVCContext.Current.Http.Response.End();
                base.OnExecute();
            }
        }
    }
}
