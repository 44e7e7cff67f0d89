/*
 * Filters that wrap the controller's actions. Each one either throws to stop the request or calls
 * context.Execute to let it go on. Between them they block one download extension and one upload
 * extension, require a known client ID, allow some actions to admins only, and set the database
 * connection string once.
 */
using System;
using Welnevik.Web;
using Welnevik.Data;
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
        /// <summary>
        /// Sent by the client on each request; CertificateFilter checks it.
        /// </summary>
        string ClientID { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class DownLoadFilter : FilterAttribute
    {
        /// <summary>
        /// Casts the action to FileDownload, so this filter belongs only on that action.
        /// </summary>
        protected override void OnExecute(FilterContext context)
        {
            Controller.FileDownload downloadAction = (Controller.FileDownload)context.Action;
            // The extension is lowercased before the check, so "web.CONFIG" is refused just like
            // "web.config".
            switch (Path.GetExtension(downloadAction.FileName).ToLower())
            {
                case ".config":
                    throw new Exception("本类型文件无法下载!");
            }
            context.Execute();
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class UploadFilter : FilterAttribute
    {
        protected override void OnExecute(FilterContext context)
        {
            Controller.UploadFile uploadAction = (Controller.UploadFile)context.Action;
            // Checks every file before any is saved, so a single .exe rejects the whole upload.
            foreach (var item in uploadAction.Files)
            {
                if (Path.GetExtension(item.File.FileName).ToLower() == ".exe")
                {
                    throw new Exception("不能上传EXE文件!");
                }
            }
            context.Execute();
        }
    }

    /// <summary>
    /// 拒绝未登录的客户端: an ICertificate action passes only with a ClientID that a login handed out.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CertificateFilter : FilterAttribute
    {
        protected override void OnExecute(FilterContext context)
        {
            // An action that does not implement ICertificate passes without any check.
            ICertificate certificate = context.Action as ICertificate;
            if (certificate != null && Utility.GetByClientID(certificate.ClientID) == null)
                throw new Exception("客户端ID无效,请重新登录!");
            context.Execute();
        }
    }

    /// <summary>
    /// 只允许管理员执行
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class AdminFilter : FilterAttribute
    {
        protected override void OnExecute(FilterContext context)
        {
            // Relies on Loginer being bound already and the action deriving from UserBaseAction.
            if (!((Controller.UserBaseAction)context.Action).Loginer.IsAdmin)
                throw new Exception("只有管理员可以执行该操作!");
            context.Execute();
        }
    }

    /// <summary>
    /// Sets the app's SQLite database (app_data/FileWebManage.db) on the first request.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SetConnection : FilterAttribute
    {
        /// <summary>
        /// A static field, so the connection string is set once per application process and not per
        /// request.
        /// </summary>
        static bool IsChangeConnection = false;

        protected override void OnExecute(FilterContext context)
        {
            if (!IsChangeConnection)
            {
                // Points the default connection at the database file under the application's
                // app_data folder.
                DBContext.SetConnectionString(ConnectionType.Default, "Data Source=" + MVCContext.Current.Http.Request.PhysicalApplicationPath + "app_data/FileWebManage.db");
                IsChangeConnection = true;
            }
            context.Execute();
        }
    }
}
