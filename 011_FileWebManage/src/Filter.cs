using System;
using Welnevik.Web;
using System.Web.Security;
using System.IO;

namespace FileWebManage
{
    /// <summary>
    /// 增加验证的接口
    /// </summary>
    /// <example>
    /// <code language="C#">
    /// 需要增加验证的Action都需要实现该接口
    /// </code>
    /// </example>
    public interface ICertificate
    {
        string ClientID { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class DownLoadFilter : FilterAttribute
    {
        protected override void OnExecute(Welnevik.Web.Action action)
        {
            Controller.FileDownload FileDown = (Controller.FileDownload)action;
            switch (Path.GetExtension(FileDown.FileName).ToLower())
            {
                case ".config":
                    throw new Exception("本类型文件无法下载!");
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class UploadFilter : FilterAttribute
    {
        protected override void OnExecute(Welnevik.Web.Action action)
        {
            Controller.UploadFile uploadAction = (Controller.UploadFile)action;
            foreach (var item in uploadAction.Files)
            {
                if (Path.GetExtension(item.File.FileName).ToLower() == ".exe")
                {
                    throw new Exception("不能上传EXE文件!");
                }
            }
        }
    }
}
