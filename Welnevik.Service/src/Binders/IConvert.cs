namespace Welnevik.Service.Binders
{
	using System;
	using System.Collections.Specialized;

	/// <summary>
	/// 绑定类型转换器。
	/// </summary>
	public interface IConvert
	{
		/// <summary>
		/// The result is assigned only when succeed is true.
		/// </summary>
		object Parse(NameValueCollection data, string key, string prefix, out bool succeed);
	}
}
