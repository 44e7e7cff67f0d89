/*
 * Holds two helpers. One returns a property's attributes of type T as a typed array, which is
 * empty when there are none. The other builds an XmlSerializer for a type under a given root.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace Welnevik.Core
{
    /// <summary>
    /// 公共函数
    /// </summary>
    public static class Functions
    {
        /// <summary>
        /// 获取属性上指定类型的Attribute
        /// </summary>
        public static T[] GetPropertyAttributes<T>(PropertyInfo info, bool inherit) where T : Attribute
        {
            return info.GetCustomAttributes(typeof(T), inherit).Cast<T>().ToArray();
        }

        /// <summary>
        /// 获取XmlSerializer
        /// </summary>
        public static XmlSerializer GetXmlSerializer(Type type, XmlRootAttribute root)
        {
            // A new serializer is built on every call, and nothing here caches it.
            return new XmlSerializer(type, root);
        }
    }
}
