/*
 * Wraps a PropertyInfo so that values can be read by reflection. PropertyHandler reads the
 * property from a given object, and Property pairs the property's name with such a handler.
 * ActionBuilder builds handlers for an action's readable properties that are not indexers.
 */
using System.Reflection;

namespace Welnevik.Core
{
    /// <summary>
    /// 属性描述
    /// </summary>
    public class Property
    {
        string mName;
        PropertyHandler mHandler;

        public Property(PropertyInfo info)
        {
            mName = info.Name;
            mHandler = new PropertyHandler(info);
        }

        public string Name
        {
            get { return mName; }
        }

        public PropertyHandler Handler
        {
            get { return mHandler; }
        }
    }

    /// <summary>
    /// 属性访问
    /// </summary>
    public class PropertyHandler
    {
        PropertyInfo mProperty;

        public PropertyHandler(PropertyInfo info)
        {
            mProperty = info;
        }

        public PropertyInfo Property
        {
            get { return mProperty; }
        }

        public object Get(object target)
        {
            // The null index arguments suit only properties without index parameters, which is why
            // ActionBuilder leaves indexers out.
            return mProperty.GetValue(target, null);
        }
    }
}
