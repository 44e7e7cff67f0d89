using System;
using System.Collections.Generic;
using Welnevik.Service;

namespace Welnevik.Web
{
    /// <summary>
    /// 控制器: its public nested actions answer under Path, e.g. [Controller("/")] with the nested
    /// action Default answers "/default.aspx".
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ControllerAttribute : Attribute
    {
        string mPath;

        public ControllerAttribute(string path)
        {
            mPath = path;
        }

        /// <summary>
        /// 路径
        /// </summary>
        public string Path
        {
            get { return mPath; }
        }
    }

    /// <summary>
    /// The controller route: path + nested action class name, without regard to case.
    /// </summary>
    class ControllerRoute : IRoute
    {
        Dictionary<string, ActionBuilder> mActions = new Dictionary<string, ActionBuilder>(StringComparer.OrdinalIgnoreCase);

        public ControllerRoute()
        {
            foreach (Type type in MethodAgent.LoadedTypes())
            {
                ControllerAttribute controller = (ControllerAttribute)Attribute.GetCustomAttribute(type, typeof(ControllerAttribute));
                if (controller == null) continue;
                foreach (Type action in type.GetNestedTypes())
                {
                    if (!action.IsAbstract && action.IsSubclassOf(typeof(Action)))
                        mActions.Add(controller.Path + action.Name, new ActionBuilder(action));
                }
            }
        }

        public ActionBuilder Find(string path)
        {
            ActionBuilder builder;
            mActions.TryGetValue(path, out builder);
            return builder;
        }
    }
}
