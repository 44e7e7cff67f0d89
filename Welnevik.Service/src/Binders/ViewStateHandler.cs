namespace Welnevik.Service.Binders
{
	using System.Collections.Specialized;
	using System.Reflection;
	using System.Web;

	/// <summary>
	/// Restores the [ViewState] properties of an object from url-encoded name=value pairs.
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
	}
}
