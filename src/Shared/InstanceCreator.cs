using System;
using System.IO;
using System.Reflection;

namespace Rallato.Shared
{
	public static class InstanceCreator
	{
		/// <summary>
		/// Creates the first public class of the assembly that is or implements typeName, passing
		/// ctorArgs to its constructor; null when the assembly is missing or has no such class.
		/// </summary>
		public static object CreateObjectInstance(string typeName, string assemblyPath, object[] ctorArgs)
		{
			if (!File.Exists(assemblyPath))
			{
				return null;
			}
			foreach (Type type in Assembly.LoadFrom(assemblyPath).GetExportedTypes())
			{
				if (type.IsClass && !type.IsAbstract && (type.FullName == typeName || type.GetInterface(typeName) != null))
				{
					return Activator.CreateInstance(type, ctorArgs);
				}
			}
			return null;
		}
	}
}
