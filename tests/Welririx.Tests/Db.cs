using System;
using System.Collections;
using System.Data;
using Welririx.Core.DataOutput;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;
using Welririx.Core.Security;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Welririx.Tests
{
	/// <summary>
	/// Sets the current user, as the program's start does, and reaches the test database.
	/// </summary>
	public abstract class DbTest
	{
		protected DbTest()
		{
			if (UserSecurityService.CurrentUser == null) UserSecurityService.CurrentUser = new AccessUser("tester");
			while (Provider.TransactionDepth > 0) Provider.RollBackTransaction("left open");
		}

		protected static CDBProvider Provider
		{
			get { return UserSecurityService.CurrentUser.GetProvider(); }
		}

		protected static string Unique(string prefix)
		{
			return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
		}

		protected static long Count(string table, string where, params object[] values)
		{
			return Convert.ToInt64(Provider.ExecuteScalar("SELECT count(*) FROM " + table + " WHERE " + where, values));
		}

		/// <summary>
		/// Creates the BO keywords of the shipped property list's rows that are named
		/// ("family;object;property"), as a user picks them; those stored by an earlier run stay.
		/// </summary>
		protected static void DefineBOKeywords(params string[] properties)
		{
			DataSet ds;
			new BOKeyword().ReadBOPropertiesFromXML(out ds).Assert();
			DataTable t = ds.Tables[0].Clone();
			foreach (DataRow row in ds.Tables[0].Rows)
				if (Array.IndexOf(properties, row["Property"]) >= 0) t.ImportRow(row);
			Assert.Equal(properties.Length, t.Rows.Count);
			ArrayList existing;
			new BOKeyword().CreateBOKeywords(t, out existing).Assert();
		}

		/// <summary>Stores a RULES row by SQL and returns its key.</summary>
		protected static int InsertRule(string name)
		{
			return Convert.ToInt32(Provider.ExecuteScalar(
				"INSERT INTO RULES (RULEKEY, NAME, PRODUCTFAMILY, BUSINESSOBJECT, CATEGORY, METHOD, SIGNATURE, DATATYPE, MODDTTM) " +
				"VALUES (nextval('ZEQ_RULES'), @p0, 'Core.DataOutput', 'KeywordRule', 'Test', 'ConcatString', @p0, 1, now()) RETURNING RULEKEY", name));
		}
	}
}
