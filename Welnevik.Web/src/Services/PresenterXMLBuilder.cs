/*
 * Serializes those public instance properties of a presenter that carry OutputXmlAttribute, one
 * XML element per property named after it. The constructor scans the type once and keeps the
 * matching properties; Builder then reads each value through its handler and writes it with a
 * serializer from Functions.GetXmlSerializer, so one builder can be reused for every presenter of
 * that type.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Welnevik.Core;

namespace Welnevik.Web.Services
{
    class PresenterXMLBuilder
    {
        private Type mPresenterType = null;
        private IList<Property> mProperties = new List<Property>();

        public PresenterXMLBuilder(Type presentertype)
        {
            mPresenterType = presentertype;
            Init();
        }

        private void Init()
        {
            foreach (System.Reflection.PropertyInfo info in PresenterType.GetProperties(
                     System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                if (Functions.GetPropertyAttributes<OutputXmlAttribute>(info, false).Length > 0)
                    Properties.Add(new Property(info));
            }
        }

        public IList<Property> Properties
        {
            get { return mProperties; }
        }

        public Type PresenterType
        {
            get { return mPresenterType; }
        }

        public void Builder(XmlWriter writer, object presenter)
        {
            XmlRootAttribute atr;
            // Elements are written in the order the properties were collected in Init.
            foreach (Property property in Properties)
            {
                Type type = property.Handler.Property.PropertyType;
                atr = new XmlRootAttribute();
                atr.ElementName = property.Name;
                object value = property.Handler.Get(presenter);
                // Value types and strings are serialized by their declared type.
                if (type.IsValueType || type == typeof(string))
                {
                    Functions.GetXmlSerializer(type, atr).Serialize(writer, value);
                }
                else
                {
                    // XmlSerializer cannot work from an interface type, so the value's runtime
                    // type is used instead; a null value here writes no element at all.
                    if (type.IsInterface)
                    {
                        if (value != null)
                        {
                            Functions.GetXmlSerializer(value.GetType(), atr).Serialize(writer, value);
                        }
                    }
                    else
                    {
                        // Other reference types are serialized by their declared property type,
                        // including when the value is null.
                        Functions.GetXmlSerializer(type, atr).Serialize(writer, value);
                    }
                }
            }
        }
    }
}
