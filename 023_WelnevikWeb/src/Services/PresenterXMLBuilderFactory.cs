using System;
using System.Collections.Generic;

namespace Welnevik.Web.Services
{
    class PresenterXMLBuilderFactory
    {
        private static Dictionary<Type, PresenterXMLBuilder> mObjMaps = new Dictionary<Type, PresenterXMLBuilder>();

        public static PresenterXMLBuilder GetBuilder(Type type)
        {
            lock (typeof(PresenterXMLBuilderFactory))
            {
                if (!mObjMaps.ContainsKey(type)) CreateBuilder(type);
                return mObjMaps[type];
            }
        }

        private static void CreateBuilder(Type type)
        {
            lock (typeof(PresenterXMLBuilderFactory))
            {
                if (!mObjMaps.ContainsKey(type))
                {
                    mObjMaps.Add(type, new PresenterXMLBuilder(type));
                }
            }
        }
    }
}
