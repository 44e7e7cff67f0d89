namespace Welnevik.Service
{
	using System;
	using System.Collections.Generic;
	using System.Reflection.Emit;
	using Binders;

	public abstract class Intercept : IIntercept
	{
		public Intercept()
		{
			// This runs in the base constructor, before any derived constructor body. Filter lists
			// already exist at this point.
			OnInit();
		}

		protected abstract void OnInit();

		public virtual IntercepLevel Level
		{
			get { return IntercepLevel.None; }
		}

		public abstract void Execute(MethodContext context);

		private IList<IInterceptTypeDes> mFilter = new List<IInterceptTypeDes>();
		public IList<IInterceptTypeDes> Filter { get { return mFilter; } }
		private IList<IInterceptTypeDes> mSkipFilter = new List<IInterceptTypeDes>();
		public IList<IInterceptTypeDes> SkipFilter { get { return mSkipFilter; } }

		/// <summary>
		/// Each call adds another entry, so calling it twice for the same T gives two filters.
		/// </summary>
		protected InterceptTypeDes<T> CreateFilter<T>() where T : class, new()
		{
			InterceptTypeDes<T> ret = new InterceptTypeDes<T>();
			Filter.Add(ret);
			return ret;
		}

		protected InterceptTypeDes<T> CreateSkipFilter<T>() where T : class, new()
		{
			InterceptTypeDes<T> ret = new InterceptTypeDes<T>();
			SkipFilter.Add(ret);
			return ret;
		}
	}
	class InterceptSort : Comparer<IIntercept>
	{
		public override int Compare(IIntercept x, IIntercept y)
		{
			// Comparing y to x sorts by descending Level, so level 3 comes before level 1.
			return ((int)y.Level).CompareTo((int)x.Level);
		}
	}
}
