using System.Web;
using System.Text;

namespace Welnevik.Web
{
	/// <summary>
	/// Class OutputStringToFileResult
	/// </summary>
	public class OutputStringToFileResult : ActionResult
	{
		string mContent;
		string mType;
		string mFileName;

		/// <summary>
		/// Initializes a new instance of the <see cref="OutputStringToFileResult"/> class.
		/// </summary>
		/// <param name="content">The content.</param>
		/// <param name="filename">The filename.</param>
		public OutputStringToFileResult(string content, string filename)
		{
			// Octet-stream is the default so browsers offer a download rather than showing the
			// text.
			this.Type = "application/octet-stream";
			this.Content = content;
			this.FileName = filename;
		}

		/// <summary>
		/// Gets or sets the content.
		/// </summary>
		/// <value>The content.</value>
		public string Content
		{
			get { return this.mContent; }
			set { this.mContent = value; }
		}

		/// <summary>
		/// Gets or sets the type.
		/// </summary>
		/// <value>The type.</value>
		public string Type
		{
			get { return this.mType; }
			set { this.mType = value; }
		}

		/// <summary>
		/// Gets or sets the name of the file.
		/// </summary>
		/// <value>The name of the file.</value>
		public string FileName
		{
			get { return this.mFileName; }
			set { this.mFileName = value; }
		}

		/// <summary>
		/// 执行
		/// </summary>
		public override void Execute()
		{
			MVCContext.Current.Http.Response.Clear();
			MVCContext.Current.Http.Response.ContentType = this.Type;
			// FileName is sent as given and is not cut to its last path part as in
			// OutputFileResult. It uses the same UTF-8 URL encoding.
			MVCContext.Current.Http.Response.AddHeader("Content-Disposition", "attachment;  filename=" + HttpUtility.UrlEncode(this.FileName, Encoding.UTF8));
			// The text is written with the response's content encoding, which is not necessarily
			// UTF-8.
			MVCContext.Current.Http.Response.Write(this.Content);
			MVCContext.Current.Http.Response.Flush();
			// End throws ThreadAbortException, so nothing after Execute runs.
			MVCContext.Current.Http.Response.End();
		}

	}
}
