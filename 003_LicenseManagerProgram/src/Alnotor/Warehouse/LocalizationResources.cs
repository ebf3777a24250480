using System.Reflection;
using System.Resources;

namespace Alnotor.Warehouse
{
	/// <summary>
	/// Looks a string up by its key in the program's resources.
	/// </summary>
	public static class LocalizationResources
	{
		/// <summary>
		/// Returns the key itself when no resource of the program holds it.
		/// </summary>
		public static string GetString(string key)
		{
			Assembly program = Assembly.GetEntryAssembly() ?? typeof(LocalizationResources).Assembly;
			foreach (string name in program.GetManifestResourceNames())
			{
				if (!name.EndsWith(".resources"))
					continue;
				try
				{
					string value = new ResourceManager(name.Substring(0, name.Length - ".resources".Length), program).GetString(key);
					if (value != null)
						return value;
				}
				catch (MissingManifestResourceException)
				{
				}
			}
			return key;
		}
	}
}
