/*
 * Carries one method call through its intercept chain: each Execute call advances to the next
 * intercept, and after the last one it invokes the target and copies out and ref values into
 * OutputProperties by parameter name. Intercepts share state through Data or the indexer.
 */
namespace Welnevik.Service
{
	using System;
	using System.Collections.Generic;

	public class MethodContext : IDisposable
	{
		[ThreadStatic]
		private static MethodContext mCurrent;
		private Object[] mParams;
		private MethodAgent mAgent;
		private Object mResult;
		/// <summary>
		/// Starts at -1 so the first Execute runs intercept 0; an intercept that never calls
		/// Execute ends the chain, and the target is not invoked.
		/// </summary>
		private int InterceptIndex = -1;
		private Dictionary<string, Object> mProperties = new Dictionary<string, object>();
		private Dictionary<string, Object> mData = new Dictionary<string, object>();

		internal MethodContext(MethodAgent agent)
		{
			Agent = agent;
			// Being thread-static, a nested context on the same thread replaces the outer one, and
			// disposing either leaves Current null.
			mCurrent = this;
		}

		/// <summary>
		/// 当前会话
		/// </summary>
		public static MethodContext Current
		{
			get
			{
				return mCurrent;
			}
		}

		/// <summary>
		/// 获得参数
		/// </summary>
		public Object[] Parameters
		{
			get { return mParams; }
			internal set { mParams = value; }
		}

		public Object this[string key]
		{
			get
			{
				// A missing key reads as null rather than throwing; the setter adds or overwrites.
				if (Data.ContainsKey(key))
					return Data[key];
				else
					return null;
			}
			set
			{
				if (Data.ContainsKey(key))
					Data[key] = value;
				else
					Data.Add(key, value);
			}
		}

		/// <summary>
		/// 唤起拦截器
		/// </summary>
		public void Execute()
		{
			InterceptIndex++;
			if (InterceptIndex < Agent.Intercepts.Count)
			{
				Agent.Intercepts[InterceptIndex].Execute(this);
			}
			else
			{
				Result = Agent.Execute(Parameters);
				for (int i = 0; i < Agent.Parameters.Count; i++)
				{
					if (Agent.Parameters[i].IsOutput)
					{
						OutputProperties.Add(Agent.Parameters[i].Info.Name, Parameters[i]);
					}
				}
			}

		}

		internal MethodAgent Agent
		{
			get { return mAgent; }
			set { mAgent = value; }
		}

		/// <summary>
		/// 获得返回值。
		/// </summary>
		public Object Result
		{
			get { return mResult; }
			set { mResult = value; }
		}
		/// <summary>
		/// 获得参数信息
		/// </summary>
		public Dictionary<string, object> OutputProperties
		{
			get { return mProperties; }
		}
		/// <summary>
		/// 获得自定义数据。
		/// </summary>
		public Dictionary<string, object> Data
		{
			get { return mData; }
		}

		/// <summary>
		/// clear。
		/// </summary>
		public void Dispose()
		{
			Agent = null;
			Parameters = null;
			mCurrent = null;
		}
	}
}
