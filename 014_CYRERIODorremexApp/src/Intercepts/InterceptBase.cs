using Welnevik.Service;
using Component.Users;
using System.Web;

namespace CYRERIO.Dorremex.App.Intercepts
{
    public abstract class InterceptBase : Intercept
    {
        public HttpContext Http
        { 
            get { return HttpContext.Current; }
        }

        protected void SetLoginer(string name)
        {
            Http.Response.Cookies["__UserConfig"]["LOGINER"] = Core.BlowfishEasy.EncryptString(name);
            Http.Response.Cookies["__UserConfig"].Path = "/";
        }

        protected string GetLoginer()
        {
            if (Http.Request.Cookies["__UserConfig"] == null)
                return "0000000000000000";
            if (Http.Request.Cookies["__UserConfig"]["LOGINER"] == null)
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
