using System;

namespace Welnevik.Web.Services
{
    /// <summary>
    /// 输出到XML的属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class OutputXmlAttribute : Attribute
    {
    }
}
