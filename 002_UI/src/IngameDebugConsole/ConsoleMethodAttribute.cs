using System;

namespace IngameDebugConsole
{
	/// <summary>
	/// Add this attribute to a public method to make it executable from <see cref="DebugLogConsole"/>
	/// </summary>
	[AttributeUsage( AttributeTargets.Method, Inherited = false, AllowMultiple = true )]
	public class ConsoleMethodAttribute : Attribute
	{
		/// <summary>
		/// Set only by the constructor and exposed read-only. AllowMultiple lets one method be
		/// registered under several command names.
		/// </summary>
		private string m_command;
		private string m_description;

		/// <summary>
		/// Get the name of command
		/// </summary>
		public string Command { get { return m_command; } }
		/// <summary>
		/// Get the description of command
		/// </summary>
		public string Description { get { return m_description; } }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="command">Name of the command</param>
		/// <param name="description">Description of the command</param>
		public ConsoleMethodAttribute( string command, string description )
		{
			m_command = command;
			m_description = description;
		}
	}
}
