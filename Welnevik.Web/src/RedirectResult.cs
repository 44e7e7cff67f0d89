using System.Web;

namespace Welnevik.Web
{
	/// <summary>
	/// Class RedirectResult
	/// </summary>
	public class RedirectResult : ActionResult
	{
		string mURL;

		/// <summary>
		/// Initializes a new instance of the <see cref="RedirectResult"/> class.
		/// </summary>
		public RedirectResult()
		{

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RedirectResult"/> class.
		/// </summary>
		/// <param name="url">The URL.</param>
		public RedirectResult(string url)
		{
			this.URL = url;
		}

		/// <summary>
		/// Gets or sets the URL.
		/// </summary>
		/// <value>The URL.</value>
		public string  URL
		{
			get { return this.mURL; }
			set { this.mURL = value; }
		}

		/// <summary>
		/// 执行
		/// </summary>
		public override void Execute()
		{
			// The one-argument Redirect also ends the response by throwing ThreadAbortException,
			// so nothing after Execute runs in this request. URL must be set before Execute.
			HttpContext.Current.Response.Redirect(this.URL);
		}
	}
}
