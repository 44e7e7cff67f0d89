using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Welnevik.Core;

namespace Welnevik.Web
{
    /// <summary>
    /// Runs one action class: its filters, then the action. A route makes one per action class;
    /// a route that answers otherwise overrides Execute and ErrorResult.
    /// </summary>
    public class ActionBuilder
    {
        Type mActionType;
        ActionResult mErrorResult;
        IList<FilterAttribute> mFilters = new List<FilterAttribute>();
        IList<PropertyHandler> mProperties = new List<PropertyHandler>();

        public ActionBuilder(Type actiontype)
        {
            mActionType = actiontype;
            // The filters of the enclosing controllers come first, outermost first, then the
            // action's own, less those its [SkipFilter]s name. The innermost [ErrorResult] wins.
            List<Type> types = new List<Type>();
            for (Type type = actiontype; type != null; type = type.DeclaringType)
                types.Insert(0, type);
            var skips = actiontype.GetCustomAttributes(typeof(SkipFilterAttribute), true).Cast<SkipFilterAttribute>();
            foreach (Type type in types)
            {
                foreach (FilterAttribute filter in type.GetCustomAttributes(typeof(FilterAttribute), true))
                {
                    if (!skips.Any(s => s.Filter == filter.GetType()))
                        mFilters.Add(filter);
                }
                mErrorResult = (ActionResult)Attribute.GetCustomAttribute(type, typeof(ErrorResult)) ?? mErrorResult;
            }
            // Indexers are left out: the view reads the action's properties by name.
            foreach (PropertyInfo info in actiontype.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (info.CanRead && info.GetIndexParameters().Length == 0)
                    mProperties.Add(new PropertyHandler(info));
            }
        }

        /// <summary>
        /// Action类型
        /// </summary>
        public Type ActionType
        {
            get { return mActionType; }
        }

        /// <summary>
        /// The result run when the action fails, from an [ErrorResult] on the action or its
        /// controller; null if none.
        /// </summary>
        public virtual ActionResult ErrorResult
        {
            get { return mErrorResult; }
        }

        /// <summary>
        /// The action's public properties, which the module copies into MVCContext for the view.
        /// </summary>
        public IList<PropertyHandler> Properties
        {
            get { return mProperties; }
        }

        /// <summary>
        /// 执行过滤器, 然后执行Action
        /// </summary>
        public virtual void Execute(Action presenter)
        {
            new FilterContext(presenter, mFilters).Execute();
        }
    }
}
