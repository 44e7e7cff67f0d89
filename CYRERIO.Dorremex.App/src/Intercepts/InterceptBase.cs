/*
 * Base for intercepts that track the signed-in user. SetLoginer encrypts a user name, records it
 * in a shared static set and writes it to a cookie. GetLoginer accepts the cookie only if the set
 * holds it, then decrypts it. Loginer resolves the user once per method context and caches it
 * there.
 */
using Welnevik.Service;
using Component.Users;
using System.Web;
using System.Collections.Generic;

namespace CYRERIO.Dorremex.App.Intercepts
{
    public abstract class InterceptBase : Intercept
    {
        /// <summary>
        /// Encrypted names issued in this process, shared by all instances and locked on every
        /// access.
        /// </summary>
        static HashSet<string> mLoginers = new HashSet<string>();

        public HttpContext Http
        { 
            get { return HttpContext.Current; }
        }

        protected void SetLoginer(string name)
        {
            // The encrypted form is both stored and sent, so GetLoginer can match the cookie
            // exactly.
            string loginer = Core.BlowfishEasy.EncryptString(name);
            lock (mLoginers)
                mLoginers.Add(loginer);
            Http.Response.Cookies["__UserConfig"]["LOGINER"] = loginer;
            Http.Response.Cookies["__UserConfig"].Path = "/";
        }

        protected string GetLoginer()
        {
            // Each failure (no cookie, no LOGINER value, or a value never issued) returns the same
            // fixed string, not null.
            if (Http.Request.Cookies["__UserConfig"] == null)
                return "0000000000000000";
            if (Http.Request.Cookies["__UserConfig"]["LOGINER"] == null)
                return "0000000000000000";
            lock (mLoginers)
                if (!mLoginers.Contains(Http.Request.Cookies["__UserConfig"]["LOGINER"]))
                    return "0000000000000000";

            return Core.BlowfishEasy.DecryptString(Http.Request.Cookies["__UserConfig"]["LOGINER"]);
        }

        public override void Execute(MethodContext context)
        {
            context.Execute();
        }

        public User Loginer
        {
            get
            {
                // LoginerName is the cache marker: once set, the stored Loginer is returned even
                // when it is null.
                if (MethodContext.Current["LoginerName"] == null)
                {
                    MethodContext.Current["LoginerName"] = GetLoginer();

                    MethodContext.Current["Loginer"] = new UserService().GetByName((string)MethodContext.Current["LoginerName"]);
                }

                return (User)MethodContext.Current["Loginer"];
            }
        }
    }
}
