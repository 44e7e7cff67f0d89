/*
 * Declares a class attribute carrying an optional tag, and an internal record pairing a reflected
 * parameter with whether it is passed by reference.
 */
namespace Welnevik.Service
{
	using System;

	/// <summary>
	/// 声明为服务接口。
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ServiceAttribute : Attribute
	{
		private String mTag;
		public ServiceAttribute() { }
		public ServiceAttribute(String tag) { this.Tag = tag; }

		/// <summary>
		/// 获得或设置服务标签，建议设置Url Scheme规格的值。
		/// </summary>
		public String Tag
		{
			get { return mTag; }
			set { mTag = value; }
		}
	}


	internal class ParameterBindInfo
	{
		public ParameterBindInfo()
		{
		}

		private System.Reflection.ParameterInfo mInfo;
		public System.Reflection.ParameterInfo Info
		{
			get { return mInfo; }
			set { mInfo = value; }
		}

		/// <summary>
		/// Out and ref parameters.
		/// </summary>
		public bool IsOutput
		{
			// True for both out and ref, since each has a by-reference ParameterType.
			get { return Info.ParameterType.IsByRef; }
		}
	}
}
