/*
 * Attribute for properties and parameters, holding a prefix string and two types; GetConvert turns
 * the Convert type into a new IConvert.
 */
namespace Welnevik.Service.Binders
{
	using System;

	/// <summary>
	/// 参数绑定器。
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
	public class BindAttribute : Attribute
	{
		private String mPrefix;
		private Type mConvert;
		private Type mFungible;
		/// <summary>
		/// 绑定参数前缀(用;分隔:abc:123;edf:456)
		/// </summary>
		public String Prefix
		{
			get { return mPrefix; }
			set { mPrefix = value; }
		}

		/// <summary>
		/// 绑定类型转换器(Get获得)
		/// </summary>
		public Type Convert
		{
			get { return mConvert; }
			set { mConvert = value; }
		}
		/// <summary>
		/// 绑定类型缓存容器(Add处理)
		/// </summary>
		public Type Fungible
		{
			get { return mFungible; }
			set { mFungible = value; }
		}

		public IConvert GetConvert()
		{
			// Each call builds a fresh instance through the parameterless constructor; a type
			// lacking one, or not implementing IConvert, throws.
			if (Convert == null)
				return null;
			else
				return (IConvert)Activator.CreateInstance(Convert);
		}
	}
}
