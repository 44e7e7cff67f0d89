using System.IO;
using System.Web;
using System.Text;
using System;

namespace Welnevik.Web
{
	/// <summary>
	/// Class OutputFileResult
	/// </summary>
	public class OutputFileResult :ActionResult 
	{
		string mType;
		string mOutputName;
		string mFileName;

		/// <summary>
		/// Initializes a new instance of the <see cref="OutputFileResult"/> class.
		/// </summary>
		/// <param name="filename">The filename.</param>
		public OutputFileResult(string filename)
		{
			this.Type = "application/octet-stream";
			this.FileName = filename;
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
		/// Gets or sets the name of the output.
		/// </summary>
		/// <value>The name of the output.</value>
		public string OutputName
		{
			get { return this.mOutputName; }
			set { this.mOutputName = value; }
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
			// The default download name is the file name without its folder, so
			// "C:\data\report.pdf" gives "report.pdf". It then stays set on this instance.
			if (this.OutputName == null)
			{
				this.OutputName = Path.GetFileName(this.FileName);
			}

			MVCContext.Current.Http.Response.Clear();
			MVCContext.Current.Http.Response.ContentType = this.Type;
			// UTF-8 URL encoding keeps non-ASCII names intact in the header. Spaces become "+", so
			// "my file.txt" is sent as "my+file.txt".
			MVCContext.Current.Http.Response.AddHeader("Content-Disposition", "attachment;  filename=" + HttpUtility.UrlEncode(this.OutputName, Encoding.UTF8));
			MVCContext.Current.Http.Response.WriteFile(this.FileName);
			MVCContext.Current.Http.Response.Flush();
			// Flush sends the file first, then End stops the request with ThreadAbortException.
			MVCContext.Current.Http.Response.End();
		}
	}
}
