using System;
using System.Reflection;

namespace IngameDebugConsole
{
	/// <summary>
	/// A class that holds data about a method callable from DebugLogConsole
	/// </summary>
	public class ConsoleMethodInfo
	{
		// The method
		public readonly MethodInfo method;
		// The parameter types of the method
		public readonly Type[] parameterTypes;
		// The instance object whose scope the method is in
		public readonly object instance;
		// Method's signature
		public readonly string signature;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="method">Method</param>
		/// <param name="parameterTypes">Parameter types of the method</param>
		/// <param name="instance">Instance object whose scope the method is in</param>
		/// <param name="signature">Method's signature</param>
		public ConsoleMethodInfo( MethodInfo method, Type[] parameterTypes, object instance, string signature )
		{
			this.method = method;
			this.parameterTypes = parameterTypes;
			this.instance = instance;
			this.signature = signature;
		}

		/// <summary>
		/// Is the instance object available or is the method static
		/// </summary>
		/// <returns>Is the method in a valid state</returns>
		public bool IsValid()
		{
			// If the the method isn't static and instance reference has expired
			if( !method.IsStatic )
			{
				// Equals(null) also catches a destroyed UnityEngine.Object, which is not a C# null
				// but compares equal to null.
				if( instance == null || instance.Equals( null ) )
					return false;
			}

			// Static methods need no instance and are always valid.
			return true;
		}
	}
}
