using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using Welnevik.Service.Binders;

namespace Welnevik.Web
{
	/// <summary>
	/// 控制器
	/// </summary>
	public abstract class Action : IAction
	{
		ActionType mActionType;

		ActionResult mResult;

		/// <summary>
		/// Gets or sets the type of the action.
		/// </summary>
		/// <value>The type of the action.</value>
		public ActionType ActionType
		{
			get { return this.mActionType; }
			set { this.mActionType = value; }
		}

		/// <summary>
		/// Gets the properties.
		/// </summary>
		/// <value>The properties.</value>
		protected IDictionary<string, object> Properties
		{
			get { return this.mProperties; }
		}

		/// <summary>
		/// Gets or sets the result.
		/// </summary>
		/// <value>The result.</value>
		public ActionResult Result
		{
			get { return this.mResult; }
			set { this.mResult = value; }
		}

		/// <summary>
		/// Executes this instance.
		/// </summary>
		void IAction.Execute()
		{
			this.OnExecute();
			if (this.ActionType == ActionType.Load) this.OnGet(); else this.OnPost();
		}

		/// <summary>
		/// Called when [execute].
		/// </summary>
		protected virtual void OnExecute()
		{ }

		/// <summary>
		/// Called after OnExecute for a Load (GET) request.
		/// </summary>
		protected virtual void OnGet()
		{ }

		/// <summary>
		/// Called after OnExecute for an Execute (POST) request.
		/// </summary>
		protected virtual void OnPost()
		{ }

		/// <summary>
		/// This is set in the field initializer, so Properties is never null, even inside subclass
		/// constructors.
		/// </summary>
		IDictionary<string, object> mProperties = new Dictionary<string, object>();

		/// <summary>
		/// Gets or sets the <see cref="System.Object"/> with the specified name.
		/// </summary>
		public object this[string name]
		{
			// Names are stored lowercased, so "UserId" and "userid" share one entry. A missing
			// name throws KeyNotFoundException, and a null name throws before any lookup.
			get { return this.Properties[name.ToLower()]; }
			set
			{
				// This adds or replaces, so setting the same name twice never throws.
				string key = name.ToLower();
				if (this.Properties.ContainsKey(key))
					this.Properties[key] = value;
				else
					this.Properties.Add(key, value);
			}
		}

		/// <summary>
		/// Gets the data.
		/// </summary>
		public T GetData<T>(string name)
		{
			// For value types the cast must match the stored type exactly. An int stored and then
			// read as long throws InvalidCastException.
			return (T)this[name];
		}

		bool mIsPostBack;

		/// <summary>
		/// Gets or sets a value indicating whether this instance is post back.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is post back; otherwise, <c>false</c>.
		/// </value>
		[ViewState]
		public bool IsPostBack
		{
			get { return this.mIsPostBack; }
			set { this.mIsPostBack = value; }
		}

	}
}
