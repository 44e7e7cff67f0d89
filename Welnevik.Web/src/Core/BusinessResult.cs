/*
 * Holds what a business call produced: the return value and the output parameters by name.
 * ServiceBuilder fills it from a MethodContext and hands it to BusinessResultXMLBuilder.
 * ICustomXmlOutput lets a type write its own XML through the XmlWriter that an XmlOutputContext
 * carries.
 */
using System.Collections.Generic;
using System.Xml;

namespace Welnevik.Core
{
    /// <summary>
    /// 业务调用结果: the method's return value and its output parameters by name.
    /// </summary>
    public class BusinessResult
    {
        object mResultData;
        IDictionary<string, object> mProperties = new Dictionary<string, object>();

        public object ResultData
        {
            get { return mResultData; }
            set { mResultData = value; }
        }

        public IDictionary<string, object> Properties
        {
            get { return mProperties; }
            // The setter replaces the whole dictionary, as ServiceBuilder does with the call's
            // OutputProperties, so the empty default does not survive that assignment.
            set { mProperties = value; }
        }
    }

    /// <summary>
    /// 自定义XML输出
    /// </summary>
    public interface ICustomXmlOutput
    {
        void Execute(XmlOutputContext context);
    }

    /// <summary>
    /// XML输出上下文
    /// </summary>
    public class XmlOutputContext
    {
        XmlWriter mWriter;

        public XmlOutputContext(XmlWriter writer)
        {
            mWriter = writer;
        }

        public XmlWriter Writer
        {
            get { return mWriter; }
        }
    }
}
