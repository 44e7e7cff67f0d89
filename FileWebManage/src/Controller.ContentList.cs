/*
 * Lists one folder of the logged-in user's storage for the client. It optionally moves Path up one
 * level, then makes it absolute under the user's root and checks it with InFolder. It then appends
 * navigation entries, subfolders and files to Items, each with display fields already formatted as
 * strings. At the end every path is made relative to the root again, so the client only ever sees
 * root-relative paths.
 */
using System;
using System.Collections.Generic;
using Welnevik.Web;
using Welnevik.Service.Binders;
using Welnevik.Web.Services;
using Welnevik.Data;
using System.Web;
using System.IO;
using System.Collections;

namespace FileWebManage
{
    public partial class Controller
    {
        [ActionMapper]
        public class ContentList : UserBaseAction
        {
            private string _path;
            /// <summary>
            /// Entries are appended to this list, so it must already hold a list when OnExecute
            /// runs; the Bind attribute names List&lt;FileItem&gt; as its concrete type.
            /// </summary>
            private IList<FileItem> _items;
            private bool _Previous;

            [OutputXml]
            public string Path
            {
                get { return _path; }
                set { _path = value; }
            }

            [OutputXml, Bind(Fungible = typeof(List<FileItem>))]
            public IList<FileItem> Items
            {
                get { return _items; }
                set { _items = value; }
            }

            /// <summary>
            /// When true, the listing is for the parent of Path rather than Path itself.
            /// </summary>
            public bool Previous
            {
                get { return _Previous; }
                set { _Previous = value; }
            }

            protected override void OnExecute()
            {
                var root = Utility.RootPath + Loginer.UserName + "/";
                if (Previous)
                {
                    // Trims the trailing slash before searching, so "a/b/" is searched as "a/b";
                    // pos is then 1 and Path becomes "a", then "a/". For "a/", pos is -1 and Path
                    // becomes "".
                    var pos = Path.TrimEnd('/').LastIndexOf("/");
                    if (pos >= 0)
                    {
                        Path = Path.Substring(0, pos);
                    }
                    else
                    {
                        Path = "";
                    }
                    if (!string.IsNullOrEmpty(Path))
                        Path += "/";
                }

                // From here on Path is absolute; an empty Path means the root itself.
                if (string.IsNullOrEmpty(Path))
                    Path = root;
                else
                    Path = root + Path;
                InFolder(root, Path);

                string parentPath = "";

                // Two navigation entries are added only below the root. They are "\\" for the root
                // and ".." for the parent.
                if (Path != root)
                {
                    Items.Add(new FileItem { Name = "\\", Path = root, Type = ItemType.Folder });

                    // Keeps everything up to and including the last slash of the trimmed path, so
                    // "root/a/b/" gives "root/a/".
                    parentPath = Path.Substring(0, Path.TrimEnd('/').LastIndexOf("/") + 1);
                    Items.Add(new FileItem { Name = "..", Path = parentPath, Type = ItemType.Folder });
                }

                string[] directory = GetFolder(Path, "");
                for (int i = 0; i < directory.Length; i++)
                {
                    string d = directory[i];
                    // The trailing slash lets the client append a name to a folder path directly.
                    Items.Add(new FileItem { Name = System.IO.Path.GetFileName(d), Path = AddTrailingSlash(d), Type = ItemType.Folder });
                    Items[Items.Count - 1].CreateDate = Directory.GetCreationTime(d).ToShortDateString();
                }

                string[] file = GetFiles(Path, null);
                for (int i = 0; i < file.Length; i++)
                {
                    string f = file[i];
                    Items.Add(new FileItem { Name = System.IO.Path.GetFileName(f), Path = f, Type = ItemType.File });
                    Items[Items.Count - 1].CreateDate = File.GetCreationTime(f).ToShortDateString();
                    FileInfo fi = new FileInfo(f);
                    // Converts bytes to kilobytes with at most one decimal and a literal "(KB)"
                    // suffix; 1536 bytes gives "1.5(KB)" and 0 bytes gives "0(KB)".
                    Items[Items.Count - 1].Size = ((decimal)fi.Length / 1024).ToString("##,###,##0.#(KB)");
                    Items[Items.Count - 1].FileType = System.IO.Path.GetExtension(f);
                    // GetExtension returns ".txt" for a file named with that extension, so the
                    // leading dot is cut to leave "txt"; for a name with no extension the value
                    // stays "".
                    if (Items[Items.Count - 1].FileType.Length > 0)
                        Items[Items.Count - 1].FileType = Items[Items.Count - 1].FileType.Substring(1, Items[Items.Count - 1].FileType.Length - 1);
                }

                foreach (var item in Items)
                {
                    // Strips the absolute root prefix, so the "\\" entry ends up with an empty
                    // path and the others become root-relative.
                    item.Path = item.Path.Replace(root, "");
                }
                Path = Path.Replace(root, "");
                base.OnExecute();
            }

            /// <summary>
            /// Returns the full paths of the subfolders of path.
            /// </summary>
            private static String[] GetFolder(String path, String searchPattern)
            {
                if (searchPattern != null)
                    return Directory.GetDirectories(path);
                return Directory.GetDirectories(path);
            }

            private static String[] GetFiles(String path, String searchPattern)
            {
                if (searchPattern != null)
                    return Directory.GetFiles(path, searchPattern);
                return Directory.GetFiles(path);
            }

            /// <summary>
            /// Appends "/" only when the last character is not already one.
            /// </summary>
            private string AddTrailingSlash(string path)
            {
                if (path.Substring(path.Length - 1, 1) != "/")
                    return path + "/";
                return path;
            }
        }
    }
}
