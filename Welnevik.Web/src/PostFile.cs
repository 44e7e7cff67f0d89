/*
 * Binders that turn the current request's uploaded files into one PostFile, a list or an array for
 * targets of those types. All three ignore the form data, key and prefix they receive and read
 * HttpContext.Current directly, so they only work inside a live request.
 */
using System;
using System.Collections.Generic;
using Welnevik.Service.Binders;
using System.Collections.Specialized;
using System.Web;

namespace Welnevik.Web
{
    [Convert(typeof(PostFile))]
    class ToPostFile : IConvert
    {
        #region IConvert 成员

        public object Parse(NameValueCollection data, string key, string prefix, out bool succeed)
        {
            PostFile result = new PostFile();
            // Only the first uploaded file is taken; with no uploads succeed stays false, yet an
            // empty PostFile with a null File is still returned.
            succeed = false;
            if (HttpContext.Current.Request.Files.Count > 0)
            {
                succeed = true;
                result.File = HttpContext.Current.Request.Files[0];
            }
            return result;
        }

        #endregion
    }

    [Convert(typeof(List<PostFile>))]
    [Convert(typeof(IList<PostFile>))]
    class ToPostFileList : IConvert
    {
        #region IConvert 成员

        public object Parse(NameValueCollection data, string key, string prefix, out bool succeed)
        {
            List<PostFile> result = new List<PostFile>();
            // Success is reported even when nothing was uploaded, so the result is then an empty
            // list.
            succeed = true;
            if (HttpContext.Current.Request.Files.Count > 0)
            {
                succeed = true;
                for (int i = 0; i < HttpContext.Current.Request.Files.Count; i++)
                {
                    // Zero-length entries, such as file inputs left blank, are skipped, so the
                    // list can be shorter than Files.Count.
                    if (HttpContext.Current.Request.Files[i].ContentLength > 0)
                        result.Add(new PostFile() { File = HttpContext.Current.Request.Files[i] });
                }
            }
            return result;
        }

        #endregion
    }

    [Convert(typeof(PostFile[]))]
    class ToPostFileArray : IConvert
    {
        #region IConvert 成员

        public object Parse(NameValueCollection data, string key, string prefix, out bool succeed)
        {
            PostFile[] result = new PostFile[0];
            succeed = true;
            if (HttpContext.Current.Request.Files.Count > 0)
            {
                succeed = true;
                // Unlike the list binder, the array keeps zero-length entries, with one slot per
                // entry in Files.
                result = new PostFile[HttpContext.Current.Request.Files.Count];
                for (int i = 0; i < HttpContext.Current.Request.Files.Count; i++)
                {
                    result[i] = new PostFile() { File = HttpContext.Current.Request.Files[i] };
                }
            }
            return result;
        }

        #endregion
    }

    /// <summary>
    /// 提交的文件
    /// </summary>
    public class PostFile
    {
        HttpPostedFile mFile;

        public HttpPostedFile File
        {
            get { return mFile; }
            set { mFile = value; }
        }

        /// <summary>
        /// 保存到指定文件
        /// </summary>
        public void Save(string filename)
        {
            // Throws NullReferenceException when File was never set, as with a PostFile from
            // ToPostFile on a request without uploads.
            File.SaveAs(filename);
        }
    }
}
