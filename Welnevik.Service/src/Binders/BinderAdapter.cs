namespace Welnevik.Service.Binders
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Globalization;
	using System.Reflection;

	/// <summary>
	/// 从提交数据中填充对象。
	/// </summary>
	public static class BinderAdapter
	{
		/// <summary>
		/// The converters marked with [Convert] in the loaded assemblies, by declared type.
		/// </summary>
		private static readonly Dictionary<Type, IConvert> mConverts = FindConverts();

		/// <summary>
		/// Fills the public writable properties of target from data (key = prefix + property name).
		/// </summary>
		public static void Fill(object target, NameValueCollection data, string prefix, bool isPostBack)
		{
			foreach (PropertyInfo p in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				// The web Action's own ActionType, Result and IsPostBack are never taken from request data.
				if (p.CanWrite && p.GetIndexParameters().Length == 0 && p.DeclaringType.FullName != "Welnevik.Web.Action")
					Set(target, p, data, prefix);
			}
		}

		internal static void Set(object target, PropertyInfo p, NameValueCollection data, string prefix)
		{
			bool succeed;
			object value = Parse(p.PropertyType, (BindAttribute)Attribute.GetCustomAttribute(p, typeof(BindAttribute)), data, p.Name, prefix, out succeed);
			if (succeed)
				p.SetValue(target, value, null);
		}

		/// <summary>
		/// The value for a property or parameter of the given type and name; it is assigned only when succeed is true.
		/// </summary>
		public static object Parse(Type type, BindAttribute bind, NameValueCollection data, string key, string prefix, out bool succeed)
		{
			IConvert convert = bind == null ? null : bind.GetConvert();
			if (convert != null || mConverts.TryGetValue(type, out convert))
				return convert.Parse(data, key, prefix, out succeed);
			string[] values = data.GetValues(prefix + key);
			succeed = true;
			if (bind != null && bind.Fungible != null)
			{
				// The container is created even when no data comes; posted items are added to it.
				IList list = (IList)Activator.CreateInstance(bind.Fungible);
				if (values != null)
					foreach (object item in (Array)ToValue(values, bind.Fungible.GetGenericArguments()[0].MakeArrayType()))
						list.Add(item);
				return list;
			}
			if (!type.IsValueType && type != typeof(string) && !type.IsArray)
			{
				// A class is created and filled from the same data; abstract types and interfaces are left alone.
				succeed = !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null;
				if (!succeed) return null;
				object ret = Activator.CreateInstance(type);
				Fill(ret, data, prefix, false);
				return ret;
			}
			succeed = values != null;
			return succeed ? ToValue(values, type) : null;
		}

		private static object ToValue(string[] values, Type type)
		{
			if (type.IsArray)
			{
				Array ret = Array.CreateInstance(type.GetElementType(), values.Length);
				for (int i = 0; i < values.Length; i++)
					ret.SetValue(ToValue(new string[] { values[i] }, type.GetElementType()), i);
				return ret;
			}
			Type t = Nullable.GetUnderlyingType(type) ?? type;
			// An empty value leaves a nullable type null.
			if (t != type && values[0] == "") return null;
			if (t.IsEnum) return Enum.Parse(t, values[0], true);
			return System.Convert.ChangeType(values[0], t, CultureInfo.InvariantCulture);
		}

		private static Dictionary<Type, IConvert> FindConverts()
		{
			Dictionary<Type, IConvert> ret = new Dictionary<Type, IConvert>();
			foreach (Type type in MethodAgent.LoadedTypes())
				foreach (ConvertAttribute attr in type.GetCustomAttributes(typeof(ConvertAttribute), false))
					ret[attr.Type] = (IConvert)Activator.CreateInstance(type);
			return ret;
		}
	}
}
