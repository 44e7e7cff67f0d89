/*
 * Serves Redis data over HTTP: the request's cmd selects get, which writes a key's raw JSON, or
 * list, which writes a list as a JSON array, either whole or one page. All requests share one
 * static RedisClient, built from the default configuration section when the class is first used,
 * and IsReusable lets the handler instance be reused too.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace ServiceStack.Redis.Extend.Web
{
    public class RedisHandler : IHttpHandler
    {
        #region IHttpHandler 成员

        public bool IsReusable
        {
            get { return true; }
        }

        static RedisClient mClient = new RedisClient();

        private string Get(string key, Type type)
        {
            return mClient.GetJson(key);
        }

        private string List(string key, Type type, string index , string size)
        {
            // With no index the whole list is returned; otherwise index is the zero-based page and
            // size the page length, both read with int.Parse, which throws on non-numeric text.
            if (string.IsNullOrEmpty(index))
                return mClient.ListToJson(key);
            else
                return mClient.ListToJson(key,int.Parse(index),int.Parse(size));
        }

        public void ProcessRequest(HttpContext context)
        {
            String cmd = context.Request["cmd"];

            String key = context.Request["key"];

            Type type = Type.GetType(context.Request["type"] ?? "");

            String str = null;
            switch(cmd.ToLower()){
                case "get":
                     str= Get(key, type);
                    break;
                case "list":
                     str = List(key, type,context.Request["index"],context.Request["size"]);
                    break;
                default:
                    break;
            }

            // An unrecognised command leaves str null, so nothing is written to the response.
            if (str != null) {
                context.Response.Write(str);
            }
        }
        #endregion
    }
}
