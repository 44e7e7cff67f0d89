using System;

namespace Welnevik.Web.Services
{
    /// <summary>
    /// 映射到XML路由的Action: "/Name.xml" runs it, Name being the given name or else the class name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ActionMapperAttribute : Attribute
    {
        string mName;

        public ActionMapperAttribute()
        {
        }

        public ActionMapperAttribute(string name)
        {
            mName = name;
        }

        /// <summary>
        /// 映射名称
        /// </summary>
        public string Name
        {
            get { return mName; }
        }
    }
}
