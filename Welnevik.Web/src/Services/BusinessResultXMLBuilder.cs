/*
 * Writes a BusinessResult as XML: first its ResultData, either through the data's own
 * ICustomXmlOutput or serialized as a Data element, then a Properties element with one child per
 * non-null property, named after its key.
 */
using System.Xml;
using System.Xml.Serialization;

using Welnevik.Core;

namespace Welnevik.Web.Services
{
    class BusinessResultXMLBuilder
    {
        public static void Builder(XmlWriter writer, BusinessResult result)
        {
            XmlRootAttribute atr;
            if (result.ResultData != null)
            {
                // Custom output receives the writer wrapped in a context and decides the markup
                // alone; no Data element is added for it.
                if (result.ResultData is ICustomXmlOutput)
                    (result.ResultData as ICustomXmlOutput).Execute(new XmlOutputContext(writer));
                else
                {
                    atr = new XmlRootAttribute();
                    atr.DataType = "";
                    atr.Namespace = "";
                    atr.ElementName = "Data";
                    Functions.GetXmlSerializer(result.ResultData.GetType(), atr).Serialize(writer, result.ResultData);
                }
            }
            writer.WriteStartElement("Properties");
            foreach (string key in result.Properties.Keys)
            {
                // Null values are skipped, since the serializer is chosen by the value's runtime
                // type and a null has none.
                if (result.Properties[key] != null)
                {
                    object value = result.Properties[key];
                    atr = new XmlRootAttribute();
                    atr.DataType = "";
                    atr.Namespace = "";
                    atr.ElementName = key;
                    Functions.GetXmlSerializer(value.GetType(), atr).Serialize(writer, value);
                }
            }
            writer.WriteEndElement();
        }
    }
}
