namespace Welnevik.Service
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Reflection.Emit;
	using System.Runtime.ExceptionServices;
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
			// Comparing y to x sorts by descending Level, so Min comes before None.
			return y.Level.CompareTo(x.Level);
		}
	}

	public interface IIntercept
	{
		IntercepLevel Level { get; }
		void Execute(MethodContext context);
		IList<IInterceptTypeDes> Filter { get; }
		IList<IInterceptTypeDes> SkipFilter { get; }
	}

	/// <summary>
	/// None is the lowest level; higher levels run first.
	/// </summary>
	public enum IntercepLevel
	{
		None,
		Min
	}

	public interface IInterceptTypeDes
	{
		bool Match(Type type, MethodInfo method);
	}

	public class InterceptTypeDes<T> : IInterceptTypeDes where T : class, new()
	{
		private List<string> mMethods = new List<string>();

		/// <summary>
		/// With no method added, every method of T matches.
		/// </summary>
		public InterceptTypeDes<T> AddMethod(params string[] methods)
		{
			mMethods.AddRange(methods);
			return this;
		}

		public bool Match(Type type, MethodInfo method)
		{
			return type == typeof(T) && (mMethods.Count == 0 || mMethods.Contains(method.Name));
		}
	}

	public class MethodAgent
	{
		/// <summary>
		/// One instance of each IIntercept class with a parameterless constructor in the loaded assemblies.
		/// </summary>
		private static readonly List<IIntercept> mAllIntercepts = FindIntercepts();
		private object mService;
		private MethodInfo mMethod;
		private List<IIntercept> mIntercepts = new List<IIntercept>();
		private List<ParameterBindInfo> mParameters = new List<ParameterBindInfo>();

		internal MethodAgent(object service, MethodInfo method)
		{
			mService = service;
			mMethod = method;
			foreach (ParameterInfo p in method.GetParameters())
				mParameters.Add(new ParameterBindInfo { Info = p });
			foreach (IIntercept i in mAllIntercepts)
			{
				// A null or empty Filter restricts nothing.
				if ((i.Filter == null || i.Filter.Count == 0 || Match(i.Filter)) && !Match(i.SkipFilter))
					mIntercepts.Add(i);
			}
			mIntercepts.Sort(new InterceptSort());
		}

		internal IList<IIntercept> Intercepts
		{
			get { return mIntercepts; }
		}

		internal IList<ParameterBindInfo> Parameters
		{
			get { return mParameters; }
		}

		/// <summary>
		/// Out and ref values are written back into parameters.
		/// </summary>
		internal object Execute(object[] parameters)
		{
			try
			{
				return mMethod.Invoke(mService, parameters);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		private bool Match(IList<IInterceptTypeDes> filter)
		{
			if (filter != null)
				foreach (IInterceptTypeDes des in filter)
					if (des.Match(mService.GetType(), mMethod)) return true;
			return false;
		}

		/// <summary>
		/// Runs method on service through the intercepts that apply to it; the returned context holds
		/// Result and OutputProperties.
		/// </summary>
		public static MethodContext Invoke(object service, MethodInfo method, object[] parameters)
		{
			using (MethodContext context = new MethodContext(new MethodAgent(service, method)) { Parameters = parameters })
			{
				context.Execute();
				return context;
			}
		}

		private static List<IIntercept> FindIntercepts()
		{
			List<IIntercept> ret = new List<IIntercept>();
			foreach (Type type in LoadedTypes())
				if (typeof(IIntercept).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
					ret.Add((IIntercept)Activator.CreateInstance(type));
			return ret;
		}

		/// <summary>
		/// The types of every assembly loaded in the application domain; a web application has loaded its bin
		/// assemblies at start.
		/// </summary>
		public static IEnumerable<Type> LoadedTypes()
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type type in assembly.GetTypes())
					yield return type;
		}
	}
}
