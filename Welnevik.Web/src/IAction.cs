namespace Welnevik.Web
{
    /// <summary>
    /// 可执行的Action
    /// </summary>
    public interface IAction
    {
        /// <summary>
        /// 执行
        /// </summary>
        void Execute();
    }

    /// <summary>
    /// 请求类型: Load显示, Execute提交. GET and POST name the same members, so the HTTP method parses
    /// straight into this type.
    /// </summary>
    public enum ActionType
    {
        Load,
        Execute,
        GET = Load,
        POST = Execute
    }
}
