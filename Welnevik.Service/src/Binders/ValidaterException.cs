/*
 * Exception type with the three usual constructors and no members of its own.
 */
namespace Welnevik.Service.Binders
{
	using System;

	public class ValidaterException : Exception
	{
		public ValidaterException() { }
		public ValidaterException(string err) : base(err) { }
		public ValidaterException(string err, Exception baseexc) : base(err, baseexc) { }
	}
}
