using System;
using System.Collections.Generic;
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
        static Dictionary<string, XmlSerializer> mSerializers = new Dictionary<string, XmlSerializer>();

        /// <summary>
        /// 获取属性上指定类型的Attribute
        /// </summary>
        public static T[] GetPropertyAttributes<T>(PropertyInfo info, bool inherit) where T : Attribute
        {
            return info.GetCustomAttributes(typeof(T), inherit).Cast<T>().ToArray();
        }

        /// <summary>
        /// 获取XmlSerializer. Each one is kept: a new XmlSerializer(Type, XmlRootAttribute) makes a
        /// new assembly on every call.
        /// </summary>
        public static XmlSerializer GetXmlSerializer(Type type, XmlRootAttribute root)
        {
            string key = type.AssemblyQualifiedName + "|" + root.ElementName + "|" + root.Namespace + "|" + root.DataType;
            lock (mSerializers)
            {
                XmlSerializer result;
                if (!mSerializers.TryGetValue(key, out result))
                {
                    result = new XmlSerializer(type, root);
                    mSerializers.Add(key, result);
                }
                return result;
            }
        }
    }
}
