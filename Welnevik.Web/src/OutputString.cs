/*
 * Action result that discards any buffered response output, writes the Result string and ends the
 * request.
 */
using System.Web;

namespace Welnevik.Web
{
    /// <summary>
    /// 输出字符串
    /// </summary>
    public class OutputString : ActionResult
    {
        private string result;
        public string Result
        {
            get { return result; }
            set { result = value; }
        }

        public override void Execute()
        {
            MVCContext.Current.Http.Response.Clear();
            MVCContext.Current.Http.Response.Write(Result);
            MVCContext.Current.Http.Response.Flush();
            // Response.End stops the request by throwing ThreadAbortException, which the module's
            // RequestExecute rethrows rather than treating as an error.
            MVCContext.Current.Http.Response.End();
        }
        /// <summary>
        /// 初始化输出对象
        /// </summary>
        public OutputString()
        {

        }
    }
}
