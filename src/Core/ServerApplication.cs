using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;

namespace Welririx.Core
{
	/// <summary>
	/// The application's services: components by moniker, local strings and the server clock.
	/// </summary>
	public static class ServerApplication
	{
		private static readonly ConcurrentDictionary<string, Type> s_Types = new ConcurrentDictionary<string, Type>();
		private static readonly StringTable s_Strings = new StringTable();

		/// <summary>
		/// A new component of the type whose full name is the moniker, from the loaded assemblies,
		/// carrying the given user; null for an unknown moniker.
		/// </summary>
		public static IComponent NewComponent(string moniker, IAccessUser user)
		{
			if (string.IsNullOrEmpty(moniker)) return null;
			Type t = s_Types.GetOrAdd(moniker, FindType);
			if (t == null) return null;
			Component c = Activator.CreateInstance(t) as Component;
			if (c != null) c.UserInfo = user;
			return c;
		}

		private static Type FindType(string fullName)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(fullName, false, true);
				if (t != null && !t.IsAbstract && typeof(IComponent).IsAssignableFrom(t)) return t;
			}
			return null;
		}

		public const string PathSetting = "WELRIRIX_PATH";

		/// <summary>
		/// The folder of the product's data files: the WELRIRIX_PATH setting, by default the
		/// AppData folder beside the assembly.
		/// </summary>
		public static string Path
		{
			get
			{
				string path = Environment.GetEnvironmentVariable(PathSetting);
				return string.IsNullOrEmpty(path) ? System.IO.Path.Combine(AppContext.BaseDirectory, "AppData") : path;
			}
		}

		public static StringTable Strings
		{
			get { return s_Strings; }
		}

		public static DateTime GetDateNow()
		{
			return DateTime.Now;
		}
	}

	/// <summary>
	/// The module's local strings, read from the plain resource file Strings.txt (key=format lines).
	/// </summary>
	public class StringTable
	{
		private readonly Dictionary<string, string> m_Strings = new Dictionary<string, string>();

		public StringTable()
		{
			using (Stream s = typeof(StringTable).Assembly.GetManifestResourceStream("Welririx.Core.Strings.txt"))
			using (StreamReader reader = new StreamReader(s))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					int eq = line.IndexOf('=');
					if (eq > 0 && !line.StartsWith("#")) m_Strings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
				}
			}
		}

		/// <summary>Gives the string of that key from the module's resource file; productFamily and culture are not used.</summary>
		public Result LoadStringFromResourceFile(ref string text, string key, string productFamily, object culture)
		{
			text = Format(key);
			return Result.Success;
		}

		/// <summary>The string of that key formatted with the arguments; an unknown key gives the key and its arguments.</summary>
		public string Format(string key, params string[] args)
		{
			string format;
			if (!m_Strings.TryGetValue(key, out format))
				return args == null || args.Length == 0 ? key : key + ": " + string.Join(", ", args);
			return string.Format(CultureInfo.InvariantCulture, format, args ?? new string[0]);
		}
	}
}
