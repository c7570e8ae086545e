/*
 * Tests saving, loading, updating and deleting KeywordSetup records, and querying them through
 * KeywordSetupCollection. Keyword names carry a Unique suffix so that searches can be compared
 * exactly. Refused adds are checked by their Result code and by the open transaction depth.
 */
using System;
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.DataOutput;
using Xunit;

namespace Welririx.Tests
{
	public class KeywordSetupTests : DbTest
	{
		/// <summary>
		/// Builds an unsaved String keyword with the given name, type and details key.
		/// </summary>
		internal static KeywordSetup NewKeyword(string name, KewordType type, int detailsKey)
		{
			KeywordSetup k = new KeywordSetup();
			k.Name = name;
			k.Type = type;
			k.DataType = KeywordDataType.String;
			k.DetailsKey = detailsKey;
			k.Comments = "test";
			return k;
		}

		[Fact]
		public void AddUpdateDeleteAndLoads()
		{
			string name = Unique("KW_");
			// A random details key from a high range makes a clash with other keywords in the
			// LoadKeyword lookup unlikely.
			int details = new Random().Next(1000000, int.MaxValue);
			KeywordSetup k = NewKeyword(name, KewordType.AgencyVariable, details);
			Assert.True(k.Add().IsSuccess);

			KeywordSetup byName = new KeywordSetup();
			byName.Name = name;
			Assert.False(byName.LoadByID().IsNoDataFound);
			Assert.Equal(k.KeywordKey, byName.KeywordKey);
			// A keyword added as AgencyVariable loads back with a type equal to
			// ENVIRONMENTVARIABLE.
			Assert.Equal(KewordType.ENVIRONMENTVARIABLE, byName.Type);

			byName.Comments = "changed";
			Assert.True(byName.Update().IsSuccess);
			KeywordSetup byKey = new KeywordSetup();
			byKey.KeywordKey = k.KeywordKey;
			Assert.True(byKey.Load().IsSuccess);
			Assert.Equal("changed", byKey.Comments);

			KeywordSetup byDetails = new KeywordSetup();
			// LoadKeyword matches the details key and the type together, so the same key with
			// BusinessObject finds nothing.
			Assert.False(byDetails.LoadKeyword(details, KewordType.AgencyVariable).IsNoDataFound);
			Assert.Equal(name, byDetails.Name);
			Assert.True(new KeywordSetup().LoadKeyword(details, KewordType.BusinessObject).IsNoDataFound);

			Assert.True(byKey.Delete().IsSuccess);
			Assert.Equal(0, Count("KEYWORD", "KEYWORDKEY = @p0", k.KeywordKey));
		}

		[Fact]
		public void AddWithoutNameFailsTheRequiredCheck()
		{
			KeywordSetup k = NewKeyword(null, KewordType.BusinessObject, 1);
			Result r = k.Add();
			Assert.False(r.IsSuccess);
			Assert.Equal(6922002, r.Code);
		}

		[Fact]
		public void AddThatTheDatabaseRefusesFailsAndRollsBack()
		{
			string name = Unique("KW_");
			Assert.True(NewKeyword(name, KewordType.BusinessObject, 1).Add().IsSuccess);
			// The database refuses a second keyword with the same name with code 2031, and no
			// transaction is left open.
			Result r = NewKeyword(name, KewordType.BusinessObject, 1).Add();
			Assert.False(r.IsSuccess);
			Assert.Equal(2031, r.Code);
			Assert.Equal(0, Provider.TransactionDepth);
		}

		[Fact]
		public void IsDuplicateIgnoresTheSameRecord()
		{
			string name = Unique("KW_");
			KeywordSetup k = NewKeyword(name, KewordType.BusinessObject, 1);
			Assert.True(k.Add().IsSuccess);
			bool dup;
			// Key 0 matches any record with the name, while passing the keyword's own key excludes
			// that record, so a keyword is never its own duplicate.
			Assert.True(new KeywordSetup().IsDuplicate(0, name, out dup).IsSuccess);
			Assert.True(dup);
			new KeywordSetup().IsDuplicate(k.KeywordKey, name, out dup);
			Assert.False(dup);
			new KeywordSetup().IsDuplicate(0, Unique("KW_"), out dup);
			Assert.False(dup);
		}

		[Fact]
		public void CollectionSelectsSearchesAndAgencyVariables()
		{
			string token = Unique("");
			Assert.True(NewKeyword("KW_B" + token, KewordType.AgencyVariable, 1).Add().IsSuccess);
			Assert.True(NewKeyword("KW_A" + token, KewordType.BusinessObject, 1).Add().IsSuccess);

			DataSet ds;
			// The upper-case token still finds both names, so the search ignores case, and KW_A
			// comes before KW_B.
			Assert.True(new KeywordSetupCollection().SearchKeyword(token.ToUpper(), out ds).IsSuccess);
			Assert.Equal(new[] { "KW_A" + token, "KW_B" + token }, ds.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["Name"]));

			DBOperativeCollection where = new DBOperativeCollection();
			where.Add(new IDOperativeByCommonID("Core.DataOutput", "KeywordSetup.Name", ComparisonOperator.Like, "KW_B" + token));
			Assert.True(new KeywordSetupCollection().GetKeywords(where, out ds).IsSuccess);
			// The Type column holds the enum's integer value.
			Assert.Equal((int)KewordType.AgencyVariable, ds.Tables[0].Rows[0]["Type"]);

			// AgencyVariables holds only agency variables, so the BusinessObject keyword is
			// absent.
			IKeywordSetupCollection variables = new KeywordSetupCollection().AgencyVariables;
			Assert.Contains("KW_B" + token, variables.Cast<IKeywordSetup>().Select(v => v.Name));
			Assert.DoesNotContain("KW_A" + token, variables.Cast<IKeywordSetup>().Select(v => v.Name));
		}
	}
}
