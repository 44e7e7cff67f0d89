using System;
using System.Collections.Generic;
using System.Web;

namespace Welnevik.Web
{
    /// <summary>
    /// 请求上下文. One instance per request, kept in the request's HttpContext.Items between
    /// BeginRequest and EndRequest.
    /// </summary>
    public class MVCContext
    {
        HttpContext mHttp;
        object mViewData;
        Exception mAppError;
        Dictionary<string, object> mData = new Dictionary<string, object>();

        /// <summary>
        /// 当前请求的上下文
        /// </summary>
        public static MVCContext Current
        {
            get { return (MVCContext)HttpContext.Current.Items[typeof(MVCContext)]; }
        }

        /// <summary>
        /// 创建当前请求的上下文
        /// </summary>
        public static void Create()
        {
            HttpContext.Current.Items[typeof(MVCContext)] = new MVCContext { mHttp = HttpContext.Current };
        }

        /// <summary>
        /// 关闭当前请求的上下文
        /// </summary>
        public static void Close()
        {
            HttpContext.Current.Items.Remove(typeof(MVCContext));
        }

        /// <summary>
        /// Gets the HttpContext of the request.
        /// </summary>
        public HttpContext Http
        {
            get { return mHttp; }
        }

        /// <summary>
        /// Reading a missing key returns null. Setting a key adds it or overwrites it.
        /// </summary>
        public object this[string key]
        {
            get
            {
                object value;
                mData.TryGetValue(key, out value);
                return value;
            }
            set { mData[key] = value; }
        }

        /// <summary>
        /// Gets or sets the action that the view shows.
        /// </summary>
        public object ViewData
        {
            get { return mViewData; }
            set { mViewData = value; }
        }

        /// <summary>
        /// Gets or sets the last error of the request.
        /// </summary>
        public Exception AppError
        {
            get { return mAppError; }
            set { mAppError = value; }
        }
    }
}
