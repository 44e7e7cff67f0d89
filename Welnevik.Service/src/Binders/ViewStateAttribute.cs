/*
 * Property-only attribute holding one flag, ByPostData, which is false unless set.
 */
namespace Welnevik.Service.Binders
{
	using System;

	/// <summary>
	/// 从视图状态中获取对象。
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ViewStateAttribute : Attribute
	{
		private bool mByPostData;

		/// <summary>
		/// 只读取提交数据中的。
		/// </summary>
		public bool ByPostData
		{
			get { return mByPostData; }
			set { mByPostData = value; }
		}
	}
}
