/*
 * Tests business-object keywords, each a KEYWORD row linked to a BOKEYWORD row that holds family,
 * object and property. Rows builds the input table that BOKeyword.CreateBOKeywords takes, and
 * Create fills a fresh family from it and asserts that there are no duplicates. The tests then
 * check stored rows with Count, or read them back through BOKeywordCollection loaders to check
 * their filters and sort order. Families built from one shared token with "A" and "B" prefixes
 * make order across families testable among other rows in the database. The XML test points
 * ServerApplication.PathSetting at a temporary folder and restores it in a finally block.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Data.Paging;
using Welririx.Core.DataOutput;
using Xunit;

namespace Welririx.Tests
{
	/// <summary>
	/// Keeps no state; each test makes its own families through Family or a fresh token.
	/// </summary>
	public class BOKeywordTests : DbTest
	{
		private static DataTable Rows(params string[] properties)
		{
			DataTable t = new DataTable();
			t.Columns.Add("Property");
			t.Columns.Add("DataType");
			t.Columns.Add("Comments");
			// Every row gets data type Integer and comments "c " followed by the whole property
			// string, which the checks below rely on.
			foreach (string p in properties) t.Rows.Add(p, "Integer", "c " + p);
			return t;
		}

		/// <summary>Creates BO keywords for "object;property" pairs of one family and returns the family.</summary>
		private static string Create(string family, params string[] objectAndProperty)
		{
			ArrayList dups;
			// Prefixes each "object;property" with the family to form the Property column.
			Result r = new BOKeyword().CreateBOKeywords(Rows(objectAndProperty.Select(p => family + ";" + p).ToArray()), out dups);
			Assert.True(r.IsSuccess);
			Assert.Empty(dups);
			return family;
		}

		private static string Family()
		{
			return "Welririx." + Unique("Fam");
		}

		private static string[] Column(DataTable t, string column)
		{
			return t.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[column])).ToArray();
		}

		[Fact]
		public void CreateBOKeywordsLinksKeywordsAndReportsDuplicates()
		{
			string family = Family();
			ArrayList dups;
			Assert.True(new BOKeyword().CreateBOKeywords(Rows(family + ";Bill;Amount", family + ";Bill;DueDate"), out dups).IsSuccess);
			Assert.Empty(dups);

			string name = "KW_" + family + "_Bill_Amount";
			// The join checks the link both ways: the keyword's DETAILSKEY names the BOKEYWORD
			// row, and that row's KEYWORDKEY names the keyword.
			Assert.Equal(1, Count("KEYWORD k JOIN BOKEYWORD b ON b.BOKEYWORDKEY = k.DETAILSKEY AND b.KEYWORDKEY = k.KEYWORDKEY",
				"k.NAME = @p0 AND k.TYPE = @p1 AND k.DATATYPE = @p2 AND k.COMMENTS = @p3 AND b.PRODUCTFAMILY = @p4 AND b.BUSINESSOBJECT = 'Bill' AND b.PROPERTY = 'Amount'",
				name, (int)KewordType.BusinessObject, (int)KeywordDataType.Integer, "c " + family + ";Bill;Amount", family));
			Assert.Equal(2, Count("BOKEYWORD", "PRODUCTFAMILY = @p0", family));

			// A second run reports the existing property and still creates the new one.
			Assert.True(new BOKeyword().CreateBOKeywords(Rows(family + ";Bill;Amount", family + ";Bill;Balance"), out dups).IsSuccess);
			// Duplicates are reported by property name only.
			Assert.Equal(new object[] { "Amount" }, dups.ToArray());
			// Rerunning adds no second KEYWORD row for the existing name.
			Assert.Equal(1, Count("KEYWORD", "NAME = @p0", name));
			Assert.Equal(3, Count("BOKEYWORD", "PRODUCTFAMILY = @p0", family));
		}

		[Fact]
		public void CreateBOKeywordsRollsBackTheKeywordWhenTheBOKeywordFails()
		{
			// PROPERTY holds 64 characters: the KEYWORD row goes in, the BOKEYWORD row does not, so the
			// row's scope is rolled back, and the failed result stops the rows after it.
			string family = Family();
			ArrayList dups;
			Result r = new BOKeyword().CreateBOKeywords(Rows(family + ";Bill;" + new string('P', 65), family + ";Bill;Later"), out dups);
			Assert.False(r.IsSuccess);
			// Neither the long property nor Later leaves a keyword behind.
			Assert.Equal(0, Count("KEYWORD", "NAME LIKE @p0", "KW_" + family + "%"));
			Assert.Equal(0, Count("BOKEYWORD", "PRODUCTFAMILY = @p0", family));
			// The failure leaves no transaction open.
			Assert.Equal(0, Provider.TransactionDepth);
		}

		[Fact]
		public void ModifyBOKeywordUpdatesTheLinkedKeyword()
		{
			string family = Create(Family(), "Bill;Amount");
			BOKeyword bo = new BOKeyword();
			// The family has a single keyword, so the scalar query finds its key.
			bo.BOKeywordKey = Convert.ToInt32(Provider.ExecuteScalar("SELECT BOKEYWORDKEY FROM BOKEYWORD WHERE PRODUCTFAMILY = @p0", family));
			Assert.True(bo.Load().IsSuccess);
			bo.Keyword.Comments = "modified";
			bo.Keyword.DataType = KeywordDataType.Currency;
			Assert.True(bo.ModifyBOKeyword().IsSuccess);
			// The change lands on the KEYWORD row linked through bo.Keyword.KeywordKey.
			Assert.Equal(1, Count("KEYWORD", "KEYWORDKEY = @p0 AND COMMENTS = 'modified' AND DATATYPE = @p1", bo.Keyword.KeywordKey, (int)KeywordDataType.Currency));
		}

		[Fact]
		public void ReadBOPropertiesFromXMLFeedsCreateBOKeywordsAndReportsAMissingFile()
		{
			string family = Family();
			string folder = Path.Combine(Path.GetTempPath(), Unique("bo"));
			Directory.CreateDirectory(folder);
			// ReadBOPropertiesFromXML reads this file name from the folder that the PathSetting
			// environment variable names, and the test feeds the first table it gives straight to
			// CreateBOKeywords.
			File.WriteAllText(Path.Combine(folder, "KeywordBusinessObjectProperties.xml"),
				"<Properties><BOProperty><Property>" + family + ";Meter;Reading</Property><DataType>Double</DataType>" +
				"<Comments>from xml</Comments></BOProperty></Properties>");
			// Kept so the finally block can put the variable back; if it was unset, setting null
			// removes it again.
			string saved = Environment.GetEnvironmentVariable(ServerApplication.PathSetting);
			try
			{
				Environment.SetEnvironmentVariable(ServerApplication.PathSetting, folder);
				DataSet ds;
				Assert.True(new BOKeyword().ReadBOPropertiesFromXML(out ds).IsSuccess);
				ArrayList dups;
				Assert.True(new BOKeyword().CreateBOKeywords(ds.Tables[0], out dups).IsSuccess);
				Assert.Equal(1, Count("KEYWORD", "NAME = @p0 AND DATATYPE = @p1 AND COMMENTS = 'from xml'",
					"KW_" + family + "_Meter_Reading", (int)KeywordDataType.Double));

				File.Delete(Path.Combine(folder, "KeywordBusinessObjectProperties.xml"));
				Result r = new BOKeyword().ReadBOPropertiesFromXML(out ds);
				Assert.False(r.IsSuccess);
				// A missing file gives a failed result with this code and an empty DataSet.
				Assert.Equal(6924997, r.Code);
				Assert.Empty(ds.Tables.Cast<DataTable>());
			}
			finally
			{
				Environment.SetEnvironmentVariable(ServerApplication.PathSetting, saved);
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void LoadBOKeywordsFiltersByFamilyAndObjectInPropertyOrder()
		{
			string family = Create(Family(), "Bill;Zone", "Bill;Amount", "Meter;Dial");
			Create(Family(), "Bill;Other");
			BOKeywordCollection c = new BOKeywordCollection();
			// Only Bill of this family is loaded, with properties in name order rather than
			// creation order.
			Assert.True(c.LoadBOKeywords(family, "Bill").IsSuccess);
			Assert.Equal(new[] { "Amount", "Zone" }, c.Cast<IBOKeyword>().Select(k => k.Property));

			BOKeywordCollection all = new BOKeywordCollection();
			Assert.True(all.LoadAllBOProperties().IsSuccess);
			// Loads all families; this family's three keywords are among them.
			Assert.Equal(3, all.Cast<IBOKeyword>().Count(k => k.ProductFamily == family));
		}

		[Fact]
		public void SearchBOKeywordsMatchesTheNamePatternWithinFamilyAndObject()
		{
			string family = Create(Family(), "Bill;Zone", "Bill;Arrears", "Bill;Amount", "Meter;Amount");
			Create(Family(), "Bill;Amount");
			DataSetPager pager;
			// In the LIKE pattern "_" matches any single character, so "%Bill_A%" matches the
			// Amount and Arrears names but not Zone; the object filter drops Meter's Amount and
			// the family filter drops the other family's Bill Amount.
			Assert.True(new BOKeywordCollection().SearchBOKeywords("%Bill_A%", family, "Bill", out pager).IsSuccess);
			Assert.Equal(new[] { "Amount", "Arrears" }, Column(pager.Table, "Property"));
			// Rows come in property order, and the keyword name is in the "Keyword.Name" column.
			Assert.Equal("KW_" + family + "_Bill_Amount", pager.Table.Rows[0]["Keyword.Name"]);
		}

		[Fact]
		public void LoadBOKeywordsByProductFamilyLoadsOnlyThatFamily()
		{
			string family = Create(Family(), "Meter;Zone", "Bill;Amount");
			Create(Family(), "Bill;Other");
			BOKeywordCollection c = new BOKeywordCollection();
			Assert.True(c.LoadBOKeywordsByProductFamily(family).IsSuccess);
			// Properties are ordered across objects: Bill's Amount comes before Meter's Zone.
			Assert.Equal(new[] { "Amount", "Zone" }, c.Cast<IBOKeyword>().Select(k => k.Property));
		}

		[Fact]
		public void LoadBOKeywordsByProductFamilyGivesItsDistinctObjects()
		{
			string family = Create(Family(), "Meter;Dial", "Bill;Amount", "Bill;Zone");
			Create(Family(), "Account;Other");
			DataTable t;
			Assert.True(new BOKeywordCollection().LoadBOKeywordsByProductFamily(family, out t).IsSuccess);
			// Each object appears once, in name order, although Meter was created first.
			Assert.Equal(new[] { "Bill", "Meter" }, Column(t, "BusinessObject"));
		}

		[Fact]
		public void LoadBOKeywordsObjectsGivesDistinctFamilyObjectPairs()
		{
			// The shared token with the A and B prefixes fixes the order of the two families and
			// lets the Where below pick out only this test's rows.
			string token = Unique("");
			string first = Create("Welririx.A" + token, "Meter;Dial", "Bill;Amount", "Bill;Zone");
			string second = Create("Welririx.B" + token, "Account;Name");
			DataTable t;
			Assert.True(new BOKeywordCollection().LoadBOKeywordsObjects(out t).IsSuccess);
			string[] pairs = t.Rows.Cast<DataRow>().Select(r => r["ProductFamily"] + ";" + r["BusinessObject"]).Where(p => p.Contains(token)).ToArray();
			// Pairs come once each, sorted by family and then by object.
			Assert.Equal(new[] { first + ";Bill", first + ";Meter", second + ";Account" }, pairs);
		}

		[Fact]
		public void LoadDistictBOProductFamiliesGivesEachFamilyOnceInOrder()
		{
			string token = Unique("");
			string a = Create("Welririx.A" + token, "Bill;Amount", "Bill;Zone");
			string b = Create("Welririx.B" + token, "Bill;Amount");
			DataTable t;
			Assert.True(new BOKeywordCollection().LoadDistictBOProductFamilies(out t).IsSuccess);
			// Each family appears once, although A has two keywords.
			Assert.Equal(new[] { a, b }, Column(t, "ProductFamily").Where(f => f.Contains(token)));
		}

		[Fact]
		public void LoadDistictBOProductFamiliesLeavesOutTheExistingFamily()
		{
			string family = Create(Family(), "Bill;Amount");
			Create(family + "Z", "Bill;Amount");
			Create(family + "Y", "Bill;Amount", "Bill;Zone");
			DataTable t;
			Assert.True(new BOKeywordCollection().LoadDistictBOProductFamilies(family, out t).IsSuccess);
			// The family given is left out; Y sorts before Z although it was created later, and it
			// appears once despite having two keywords.
			Assert.Equal(new[] { family + "Y", family + "Z" }, Column(t, "ProductFamily"));
		}
	}
}
