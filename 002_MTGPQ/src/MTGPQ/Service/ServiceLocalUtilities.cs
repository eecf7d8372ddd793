/*
 * Declares class attributes that mark a type as supporting local tests and that name its bool or
 * string test parameters. It also provides static helpers that build lookup keys from a type's
 * name. The query helpers return false or an empty string whatever their arguments.
 */
using System;
using System.Xml.Serialization;
using GALROTEC.Flow;

namespace MTGPQ.Service {
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class LocalTestSupported : Attribute {

	}
	
	public class LocalTestParamBase : Attribute
	{
		public string m_sName;
		public string m_sDescription;
		
		public LocalTestParamBase( string sName )
		{
			m_sName = sName;
		}
		
		public LocalTestParamBase( string sName, string sDescription )
		{
			m_sName = sName;
			m_sDescription = sDescription;
		}
	}
	
	/// <summary>
	/// AllowMultiple lets one class declare several parameters.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class LocalTestParamBool : LocalTestParamBase
	{
		public LocalTestParamBool(string sName) : base(sName)
	    {
		}

		public LocalTestParamBool(string sName, string sDescription) : base(sName, sDescription)
	    {
		}
	}
	
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class LocalTestParamString : LocalTestParamBase
	{
		public LocalTestParamString(string sName) : base(sName)
	    {
		}

		public LocalTestParamString(string sName, string sDescription) : base(sName, sDescription)
	    {
		}
	}
	
	public static class ServiceLocalUtilities {
		public static bool IsUsingLocalTest(Type pType)
		{
			return false;
		}
		
		public static bool GetLocalTestParamBool(Type pType, string sName)
		{
			return false;
		}
		
		public static string GetLocalTestParamString( Type pType, string sName )
		{
			return string.Empty;
		}
		
		/// <summary>
		/// For a type named Foo, this returns "ServiceLocalUtilities.Foo".
		/// </summary>
		public static string GetKey(Type pType)
		{
			return "ServiceLocalUtilities." + pType.Name;
		}
		
		/// <summary>
		/// No separator is added: a type Foo with the name "Bar" gives
		/// "ServiceLocalUtilities.FooBar".
		/// </summary>
		public static string GetKeyParam(Type pType, string sName)
		{
			return "ServiceLocalUtilities." + pType.Name + sName;
		}
	}
}
