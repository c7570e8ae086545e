using System;
using Welririx.Core.Data;

namespace Welririx.Core.AccessControl
{
	/// <summary>
	/// The product's user: a name, and the provider (connection) its components work through.
	/// </summary>
	public interface IAccessUser
	{
		string Name { get; }
		CDBProvider GetProvider();
		CDBProvider UsersDefaultProvider { get; }
	}

	/// <summary>
	/// A user connected through the connection string of the WELRIRIX_DB setting.
	/// </summary>
	public class AccessUser : IAccessUser
	{
		public const string ConnectionSetting = "WELRIRIX_DB";
		public const string DefaultConnectionString = "Host=localhost;Username=welririx;Password=welririx;Database=welririx";

		private readonly CDBProvider m_Provider;

		public AccessUser(string name) : this(name, Environment.GetEnvironmentVariable(ConnectionSetting)) { }

		public AccessUser(string name, string connectionString)
		{
			Name = name;
			m_Provider = new CDBProvider(string.IsNullOrEmpty(connectionString) ? DefaultConnectionString : connectionString);
		}

		public string Name { get; private set; }

		public CDBProvider GetProvider()
		{
			return m_Provider;
		}

		public CDBProvider UsersDefaultProvider
		{
			get { return m_Provider; }
		}
	}
}

namespace Welririx.Core.Security
{
	using Welririx.Core.AccessControl;

	/// <summary>
	/// Holds the process's current user; the start (a program or a test) sets it.
	/// </summary>
	public static class UserSecurityService
	{
		public static IAccessUser CurrentUser { get; set; }

		public static bool IsCurrentUserAvailable
		{
			get { return CurrentUser != null; }
		}
	}
}
