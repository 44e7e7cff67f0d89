/*
 * A filter that stores its own type name in the current MVC context, then lets the request
 * continue.
 */
namespace Welnevik.Web.Filters.Filters
{
    /// <summary>
    /// 过滤器
    /// </summary>
    public class Test : FilterAttribute
    {
        /// <summary>
        /// 在请求Action之前执行
        /// </summary>
        protected override void OnExecute(FilterContext context)
        {
            // This is set before Execute, so code run by that call can read it under "TestFilter".
            MVCContext.Current["TestFilter"] = this.GetType().ToString();
            context.Execute();
        }
    }
}
