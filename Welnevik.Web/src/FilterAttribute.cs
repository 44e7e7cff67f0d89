/// <summary>
/// 过滤器attribute
/// </summary>
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Welnevik.Web
{
    /// <summary>
    /// 过滤器
    /// </summary>
    /// <example>
    /// 如果你想在执行方法获取Action或FilterContext实例中的信息时
    /// 可通过重载OnExecute来实现
    /// </example>
    [AttributeUsage(AttributeTargets.Class)]
    public abstract class FilterAttribute : Attribute
    {
        /// <summary>
        /// 触发
        /// </summary>
        /// <param name="context"></param>
        protected abstract void OnExecute(FilterContext context);

        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="context"></param>
        public void Execute(FilterContext context)
        {
            // This is the public entry point, and subclasses supply the behaviour in OnExecute.
            OnExecute(context);
        }
    }

    /// <summary>
    /// 跳过指定的过滤器
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class SkipFilterAttribute : Attribute
    {
        /// <summary>
        /// Each attribute names one filter type, and several may be stacked on a class to skip more
        /// than one.
        /// </summary>
        Type mFilterType;

        /// <summary>
        /// 跳过指定过滤器
        /// </summary>
        /// <param name="type">过滤器名称</param>
        public SkipFilterAttribute(Type type)
        {
            this.Filter = type;
        }

        /// <summary>
        /// 过滤器类型
        /// </summary>
        public Type Filter
        {
            get { return mFilterType; }
            set { mFilterType = value; }
        }
    }

    /// <summary>
    /// 防止输入频繁用url
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MinuteUrl : FilterAttribute
    {        
        //添加最近访问url的处理类
        /// <summary>
        /// 最近访问Url处理
        /// </summary>
        public class UrlHistory
        {
            /// <summary>
            /// This is the position of the next slot to write. The list is a fixed ring of 10
            /// entries, filled with empty strings so indexing works before anything is added.
            /// </summary>
            int index = 0;
            /// <summary>
            /// 初始化
            /// </summary>
            public UrlHistory()
            {
                for (int i = 0; i < 10; i++)
                {
                    mHistory.Add("");
                }
            }
            System.Collections.Generic.List<string> mHistory = new List<string>();
            /// <summary>
            /// 添加指定url
            /// </summary>
            /// <param name="url"></param>
            public void Add(string url)
            {
                // A url equal to the entry in the slot about to be written is not stored, and the
                // position does not move.
                if (mHistory[index] != url)
                {
                    mHistory[index] = url;
                    index++;
                    // The position wraps after the tenth slot, so the oldest entry is overwritten
                    // next.
                    if (index == mHistory.Count)
                        index = 0;
                }
            }
            /// <summary>
            /// 返回上一个url
            /// </summary>
            /// <returns></returns>
            public string Get()
            {
                // The last added url sits one behind index, so two back is the one added before
                // it. For example, index 1 gives -1, which wraps to 9. With fewer than two adds,
                // the result is an empty string. The write position stays where it is.
                int previous = index - 2;
                if (previous < 0)
                    previous = mHistory.Count + previous;
                return mHistory[previous];
            }
        }

        /// <summary>
        /// 过滤器
        /// </summary>
        /// <param name="context"></param>
        protected override void OnExecute(FilterContext context)
        {
            // This only passes control on to context.Execute and performs no check of its own.
            context.Execute();
        }
    }
}
