using System.Web;

namespace Welnevik.Web
{
	/// <summary>
	/// Class ErrorResult
	/// </summary>
	public class ErrorResult : ActionResult
	{
		string mURL;

		/// <summary>
		/// Gets or sets the URL.
		/// </summary>
		/// <value>The URL.</value>
		public string URL
		{
			get { return this.mURL; }
			set { this.mURL = value; }
		}

		/// <summary>
		/// 执行
		/// </summary>
		public override void Execute()
		{
			// Encoding keeps an "&" or "?" in the message or raw URL from splitting the query.
			// AppError must not be null.
			string message = HttpContext.Current.Server.UrlEncode(MVCContext.Current.AppError.Message);
			string source = HttpContext.Current.Server.UrlEncode(MVCContext.Current.Http.Request.RawUrl);

			// URL must not carry its own query string, since "?" is appended.
			HttpContext.Current.Response.Redirect(this.URL + "?Message=" + message + "&source=" + source);
		}

	}
}
