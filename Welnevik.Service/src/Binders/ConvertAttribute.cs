namespace Welnevik.Service.Binders
{
	using System;

	/// <summary>
	/// Registers the IConvert it marks for properties declared with this type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class ConvertAttribute : Attribute
	{
		private Type mType;
		public ConvertAttribute(Type type) { mType = type; }

		public Type Type
		{
			get { return mType; }
		}
	}
}
