/*
 * Caches one PresenterXMLBuilder per presenter type so the reflection scan in its constructor runs
 * once per type; the shared dictionary is guarded by a lock on the factory's Type object.
 */
using System;
using System.Collections.Generic;

namespace Welnevik.Web.Services
{
    class PresenterXMLBuilderFactory
    {
        private static Dictionary<Type, PresenterXMLBuilder> mBuilders = new Dictionary<Type, PresenterXMLBuilder>();

        public static PresenterXMLBuilder GetBuilder(Type type)
        {
            lock (typeof(PresenterXMLBuilderFactory))
            {
                if (!mBuilders.ContainsKey(type)) CreateBuilder(type);
                return mBuilders[type];
            }
        }

        private static void CreateBuilder(Type type)
        {
            // Monitor locks are reentrant, so taking it again from GetBuilder does not block; the
            // repeated key check stops a duplicate Add.
            lock (typeof(PresenterXMLBuilderFactory))
            {
                if (!mBuilders.ContainsKey(type))
                {
                    mBuilders.Add(type, new PresenterXMLBuilder(type));
                }
            }
        }
    }
}
