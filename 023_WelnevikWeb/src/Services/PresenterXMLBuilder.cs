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
            OutputXmlAttribute[] handles;
            foreach (System.Reflection.PropertyInfo info in PresenterType.GetProperties(
                     System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                handles = Functions.GetPropertyAttributes<OutputXmlAttribute>(info, false);
                if (handles.Length > 0)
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
            foreach (Property info in Properties)
            {
                Type type = info.Handler.Property.PropertyType;
                atr = new XmlRootAttribute();
                atr.ElementName = info.Name;
                object value = info.Handler.Get(presenter);
                if (type.IsValueType || type == typeof(string))
                {
                    XmlSerializer ser = Functions.GetXmlSerializer(type, atr);
                    ser.Serialize(writer, value);
                }
                else
                {
                    if (type.IsInterface)
                    {
                        if (value != null)
                        {
                            XmlSerializer ser = Functions.GetXmlSerializer(value.GetType(), atr);
                            ser.Serialize(writer, value);
                        }
                    }
                    else
                    {
                        XmlSerializer ser = Functions.GetXmlSerializer(type, atr);
                        ser.Serialize(writer, value);
                    }
                }
            }
        }
    }
}
