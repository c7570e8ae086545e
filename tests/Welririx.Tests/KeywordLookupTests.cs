/*
 * Creates BO, agency and agency-variable keywords, then resolves each by name through
 * KeywordCache.LoadedKeywordSetups. It checks the moniker and property each type yields, and what
 * comes back when a lookup meant for one type is asked of another. Properties builds the
 * family;object;property table that the create calls take.
 */
using System;
using System.Collections;
using System.Data;
using Welririx.Core;
using Welririx.Core.DataOutput;
using Welririx.Core.Security;
using Xunit;

namespace Welririx.Tests
{
	/// <summary>
	/// Looks keywords up the way the output process does: by name through the cache, then to the
	/// business object (or agency object) and property behind them.
	/// </summary>
	public class KeywordLookupTests : DbTest
	{
		/// <summary>
		/// With this family the moniker becomes family.Object, for example Welririx.Fam….Bill.
		/// </summary>
		private readonly string m_Family = "Welririx." + Unique("Fam");

		internal static DataTable Properties(params string[] properties)
		{
			DataTable t = new DataTable();
			t.Columns.Add("Property");
			t.Columns.Add("DataType");
			t.Columns.Add("Comments");
			foreach (string p in properties) t.Rows.Add(p, "String", "test");
			return t;
		}

		private IKeywordSetup Cached(string name)
		{
			IKeywordSetup setup;
			Result r = KeywordCache.LoadedKeywordSetups.TryGetValue(name, UserSecurityService.CurrentUser, out setup);
			Assert.True(r.IsSuccess, r.Description);
			return setup;
		}

		[Fact]
		public void BusinessObjectKeywordResolvesThroughTheCache()
		{
			ArrayList dups;
			Assert.True(new BOKeyword().CreateBOKeywords(Properties(m_Family + ";Bill;BillKey"), out dups).IsSuccess);
			// Names follow KW_ + family + _ + object + _ + property.
			string name = "KW_" + m_Family + "_Bill_BillKey";

			IKeywordSetup setup = Cached(name);
			// The lookup ignores case and returns the same cached instance.
			Assert.Same(setup, Cached(name.ToLower()));
			Assert.Equal(1, setup.BOKeywords.Count);

			string moniker, property;
			Assert.True(KeywordCache.GetBoKeywordDetails(setup, out moniker, out property).IsSuccess);
			// The moniker is family.object, and the property is the last part of the row.
			Assert.Equal(m_Family + ".Bill", moniker);
			Assert.Equal("BillKey", property);

			KeywordSetup k = (KeywordSetup)setup;
			Assert.True(k.GetBoKeywordDetails(out moniker, out property).IsSuccess);
			Assert.Equal(m_Family + ".Bill", moniker);
			moniker = property = null;
			Assert.True(k.GetBOMonikerProperty(ref moniker, ref property).IsSuccess);
			Assert.Equal("BillKey", property);

			// Another type only warns.
			Result other = k.GetAgencyMonikerProperty(ref moniker, ref property);
			Assert.True(other.IsSuccess);
			// The result stays successful, with its first entry carrying code 6922991.
			Assert.Equal(6922991, other[0].Code);
		}

		[Fact]
		public void AgencyKeywordResolvesThroughItsAgencyRow()
		{
			ArrayList dups;
			Assert.True(new AgencyKeyword().CreateAgencyKeywords(Properties(m_Family + ";Parcel;Acres"), out dups).IsSuccess);
			IKeywordSetup setup = Cached("KW_" + m_Family + "_Parcel_Acres");
			Assert.Equal(KewordType.AgencyType, setup.Type);

			string moniker, property;
			Assert.True(KeywordCache.GetBoKeywordDetails(setup, out moniker, out property).IsSuccess);
			Assert.Equal(m_Family + ".Parcel", moniker);
			Assert.Equal("Acres", property);
			moniker = property = null;
			Assert.True(((KeywordSetup)setup).GetAgencyMonikerProperty(ref moniker, ref property).IsSuccess);
			Assert.Equal("Acres", property);
			// The reverse mismatch gives the same code in the first entry.
			Assert.Equal(6922991, ((KeywordSetup)setup).GetBoKeywordDetails(out moniker, out property)[0].Code);
		}

		[Fact]
		public void MissingOrUnsupportedKeywordsFail()
		{
			string missing = Unique("KW_MISSING");
			IKeywordSetup setup;
			Result r = KeywordCache.LoadedKeywordSetups.TryGetValue(missing, UserSecurityService.CurrentUser, out setup);
			// An unknown name gives 6922002, and the failed lookup leaves no cache entry under the
			// upper-case name.
			Assert.Equal(6922002, r.Code);
			Assert.False(KeywordCache.LoadedKeywordSetups.ContainsKey(missing.ToUpper()));

			KeywordSetup variable = KeywordSetupTests.NewKeyword(Unique("KW_"), KewordType.AgencyVariable, 1);
			Assert.True(variable.Add().IsSuccess);
			string moniker, property;
			// For an agency variable, 6922991 is the result's own code rather than the code of a
			// first entry.
			Assert.Equal(6922991, KeywordCache.GetBoKeywordDetails(Cached(variable.Name), out moniker, out property).Code);
		}
	}
}
