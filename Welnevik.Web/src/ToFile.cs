/*
 * Binder that copies the request's first uploaded file into a Welnevik.Core.File, filling its
 * bytes, extension, name and size; it ignores its arguments and reads HttpContext.Current.
 */
using System;
using Welnevik.Service.Binders;
using System.Collections.Specialized;
using System.Web;
using Welnevik.Core;

namespace Welnevik.Web
{
    [Convert(typeof(Welnevik.Core.File))]
    class ToFile : IConvert
    {
        #region IConvert 成员

        public object Parse(NameValueCollection data, string key, string prefix, out bool succeed)
        {
            Welnevik.Core.File result = new Welnevik.Core.File();
            // With no upload, succeed is false and an empty File is returned.
            succeed = false;
            if (HttpContext.Current.Request.Files.Count > 0)
            {
                succeed = true;
                System.Web.HttpPostedFile postedFile = HttpContext.Current.Request.Files[0];
                result.Data = new byte[postedFile.InputStream.Length];
                postedFile.InputStream.Read(result.Data, 0, result.Data.Length);
                // The extension keeps its dot, e.g. "photo.jpg" gives ".jpg"; Name holds FileName
                // as the client sent it.
                result.FileType = System.IO.Path.GetExtension(postedFile.FileName);
                result.Name = postedFile.FileName;
                result.Size = postedFile.InputStream.Length;
            }
            return result;
        }

        #endregion
    }
}
