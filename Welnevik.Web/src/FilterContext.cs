using System.Collections.Generic;

namespace Welnevik.Web
{
    /// <summary>
    /// 过滤器执行上下文
    /// </summary>
    public class FilterContext
    {
        Action mAction;
        IList<FilterAttribute> mFilters;
        /// <summary>
        /// Starts at -1 so the first Execute call moves to index 0, the first filter.
        /// </summary>
        int mIndex = -1;

        internal FilterContext(Action action, IList<FilterAttribute> filters)
        {
            mAction = action;
            mFilters = filters;
        }

        /// <summary>
        /// Gets the action the filters run for.
        /// </summary>
        public Action Action
        {
            get { return mAction; }
        }

        /// <summary>
        /// 执行下一个过滤器
        /// </summary>
        public void Execute()
        {
            // Each filter calls Execute again to pass control on; after the last filter the action
            // runs. A filter that never calls it stops the chain.
            mIndex++;
            if (mIndex < mFilters.Count)
                mFilters[mIndex].Execute(this);
            else
                ((IAction)mAction).Execute();
        }
    }
}
