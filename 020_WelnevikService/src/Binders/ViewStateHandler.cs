namespace Welnevik.Service.Binders
{
	using System;
	using System.Collections.Specialized;
	using System.Globalization;
	using System.Reflection;
	using System.Web;

	/// <summary>
	/// Saves and restores the [ViewState] properties of an object as url-encoded name=value pairs.
	/// </summary>
	public static class ViewStateHandler
	{
		/// <summary>
		/// A null state (a first request) changes nothing.
		/// </summary>
		public static void __LoadState(object target, string state)
		{
			if (state == null) return;
			NameValueCollection data = HttpUtility.ParseQueryString(state);
			foreach (PropertyInfo p in target.GetType().GetProperties())
				if (p.IsDefined(typeof(ViewStateAttribute), true))
					BinderAdapter.Set(target, p, data, null);
		}

		/// <summary>
		/// The value a page writes into the __WELNEVIK_VIEWSTATE field.
		/// </summary>
		public static string __SaveState(object target)
		{
			NameValueCollection data = HttpUtility.ParseQueryString("");
			foreach (PropertyInfo p in target.GetType().GetProperties())
				if (p.IsDefined(typeof(ViewStateAttribute), true))
					data[p.Name] = Convert.ToString(p.GetValue(target, null), CultureInfo.InvariantCulture);
			return data.ToString();
		}
	}
}
