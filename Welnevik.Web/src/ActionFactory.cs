using System;
using System.Collections.Generic;

namespace Welnevik.Web
{
    /// <summary>
    /// 路由: finds the action for a request path without its extension, or null.
    /// </summary>
    public interface IRoute
    {
        ActionBuilder Find(string path);
    }

    /// <summary>
    /// 路由表, keyed by extension with its dot (".aspx"), without regard to case.
    /// </summary>
    public class RouteTable
    {
        Dictionary<string, IRoute> mRoutes = new Dictionary<string, IRoute>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Gets the route of the extension, or null for an extension no route serves.
        /// </summary>
        public IRoute this[string extension]
        {
            get
            {
                IRoute route;
                mRoutes.TryGetValue(extension, out route);
                return route;
            }
        }

        /// <summary>
        /// 添加路由
        /// </summary>
        public void Add(string extension, IRoute route)
        {
            mRoutes.Add(extension, route);
        }
    }

    /// <summary>
    /// Action工厂
    /// </summary>
    public static class ActionFactory
    {
        static RouteTable mRouteTable = new RouteTable();

        static ActionFactory()
        {
            mRouteTable.Add(".aspx", new ControllerRoute());
            mRouteTable.Add(".service", new ServiceRoute());
            mRouteTable.Add(".xml", new Services.MapperRoute());
        }

        /// <summary>
        /// 路由表
        /// </summary>
        public static RouteTable RouteTable
        {
            get { return mRouteTable; }
        }
    }
}
