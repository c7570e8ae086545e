/*
 * Tests agency keywords, each a KEYWORD row joined to an AGENCYKEYWORD row that holds family,
 * agency object, property and parent moniker. Tests build property tables through
 * KeywordLookupTests.Properties, create keywords with AgencyKeyword, and read rows back through
 * Stored or through AgencyKeywordCollection loaders. Tests that need parent monikers first call
 * InsertMetadata, which writes metadata rows under a random key base kept in m_Base. Dispose
 * removes that key range only when the base was set. Each instance gets its own family F, so
 * counts filtered on PRODUCTFAMILY see only the rows of that test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.DataOutput;
using Xunit;

namespace Welririx.Tests
{
	/// <summary>
	/// Agency keywords of a fresh family. The metadata rows describe the agency table Obj of that
	/// family with foreign keys to Parcel and Owner of a second family, plus two links that must
	/// not count: a unique constraint to Audit, and a foreign key to Audit from a table of the
	/// same common ID in the other family. They are deleted when the test ends.
	/// </summary>
	public class AgencyKeywordTests : DbTest, IDisposable
	{
		/// <summary>
		/// m_Name is the name of the first metadata family and the part of F after "Welririx.";
		/// m_Land names the second family, whose tables appear in monikers as
		/// DBO.&lt;m_Land&gt;.&lt;table&gt;.
		/// </summary>
		private readonly string m_Name = Unique("Fam");
		private readonly string m_Land = Unique("Land");
		private readonly string F;
		/// <summary>
		/// Stays 0 until InsertMetadata runs, which tells Dispose whether any metadata rows need
		/// deleting.
		/// </summary>
		private int m_Base;

		public AgencyKeywordTests()
		{
			F = "Welririx." + m_Name;
		}

		private void InsertMetadata()
		{
			// The range keeps every key up to b + 6 below int.MaxValue: the largest base,
			// 1999999999, gives at most 2000000005.
			int b = m_Base = new Random().Next(100000000, 2000000000);
			// Family b carries "Welririx" and m_Name, matching F; family b + 1 carries "DBO" and
			// m_Land, the parts of the expected parent monikers.
			Provider.ExecuteNonQuery("INSERT INTO METADATA.PRODUCTFAMILY VALUES (@p0, 'Welririx', @p2), (@p1, 'DBO', @p3)", b, b + 1, m_Name, m_Land);
			// Table b is Obj in family b; tables b + 1 to b + 4 belong to family b + 1, and table
			// b + 4 is the second Obj with the same common ID.
			Provider.ExecuteNonQuery("INSERT INTO METADATA.DBTABLE VALUES (@p0, @p0, 'AG_OBJ', 'Obj'), (@p1, @p1, 'PARCEL', 'Parcel'), " +
				"(@p2, @p1, 'OWNER', 'Owner'), (@p3, @p1, 'AUDIT', 'Audit'), (@p4, @p1, 'AG_OBJ', 'Obj')", b, b + 1, b + 2, b + 3, b + 4);
			// Columns b..b+2 and b+6 refer to b+3..b+5.
			Provider.ExecuteNonQuery("INSERT INTO METADATA.DBCOLUMN VALUES (@p0, @p0, 'C0', 'C0'), (@p1, @p0, 'C1', 'C1'), (@p2, @p0, 'C2', 'C2'), " +
				"(@p3, @p1, 'C3', 'C3'), (@p4, @p2, 'C4', 'C4'), (@p5, @p3, 'C5', 'C5'), (@p6, @p4, 'C6', 'C6')", b, b + 1, b + 2, b + 3, b + 4, b + 5, b + 6);
			// FK0, FK1 and the unique UQ2 sit on table b, while FK3 sits on table b + 4, so only
			// FK0 and FK1 should yield parents.
			Provider.ExecuteNonQuery("INSERT INTO METADATA.DBCONSTRAINT VALUES (@p0, @p0, 'FK0', 'F'), (@p1, @p0, 'FK1', 'F'), (@p2, @p0, 'UQ2', 'U'), (@p3, @p4, 'FK3', 'F')",
				b, b + 1, b + 2, b + 3, b + 4);
			// Each link row joins a constraint key, its own column and the column it refers to:
			// FK0 reaches Parcel's C3, FK1 reaches Owner's C4, and UQ2 and FK3 both reach Audit's
			// C5.
			Provider.ExecuteNonQuery("INSERT INTO METADATA.DBCOLUMNCONSTRAINTLINK VALUES (@p0, @p0, @p3), (@p1, @p1, @p4), (@p2, @p2, @p5), (@p3, @p6, @p5)",
				b, b + 1, b + 2, b + 3, b + 4, b + 5, b + 6);
		}

		public void Dispose()
		{
			if (m_Base == 0) return;
			while (Provider.TransactionDepth > 0) Provider.RollBackTransaction("left open");
			// Rows that refer to others go first: links, constraints, columns, tables, then
			// families.
			foreach (string t in new[] { "DBCOLUMNCONSTRAINTLINK", "DBCONSTRAINT", "DBCOLUMN", "DBTABLE", "PRODUCTFAMILY" })
			{
				// The link table is keyed by CONSTRAINTKEY like DBCONSTRAINT; each other table
				// uses its own key column.
				string key = t == "DBCOLUMNCONSTRAINTLINK" || t == "DBCONSTRAINT" ? "CONSTRAINTKEY" : t == "DBCOLUMN" ? "COLUMNKEY" : t == "DBTABLE" ? "TABLEKEY" : "PRODFAMILYKEY";
				// The range b to b + 6 covers every key inserted: tables use only b to b + 4 and
				// families only b and b + 1.
				Provider.ExecuteNonQuery("DELETE FROM METADATA." + t + " WHERE " + key + " BETWEEN @p0 AND @p0 + 6", m_Base);
			}
		}

		/// <summary>
		/// Builds the "family;object;property" string that the input tables hold and that
		/// Properties gives back.
		/// </summary>
		private string P(string family, string obj, string property) { return family + ";" + obj + ";" + property; }

		/// <summary>The KEYWORD row of the name joined to its AGENCYKEYWORD row.</summary>
		private static DataRow Stored(string name)
		{
			DataTable t = Provider.Fill("SELECT k.TYPE, k.DATATYPE, k.COMMENTS, k.DETAILSKEY, a.AGENCYKEYWORDKEY, a.PARENTBOMONIKER, a.PRODUCTFAMILY, a.AGENCYOBJECT, a.PROPERTY " +
				"FROM KEYWORD k JOIN AGENCYKEYWORD a ON a.KEYWORDKEY = k.KEYWORDKEY WHERE k.NAME = @p0", new List<object> { name });
			// A keyword name must match exactly one joined row, so a duplicate or a missing
			// AGENCYKEYWORD row fails here.
			Assert.Equal(1, t.Rows.Count);
			DataRow row = t.Rows[0];
			Assert.Equal((int)KewordType.AgencyObject, row["TYPE"]);
			// The keyword's DETAILSKEY must point at its own agency row.
			Assert.Equal(row["AGENCYKEYWORDKEY"], row["DETAILSKEY"]);
			return row;
		}

		private static List<string> Column(DataTable t, string column)
		{
			// Convert.ToString turns a DBNull cell into an empty string.
			return t.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[column])).ToList();
		}

		private static List<string> Properties(AgencyKeywordCollection c)
		{
			// Keeps the collection's order, so tests can check content and sort order together.
			return c.Cast<IAgencyKeyword>().Select(k => k.ProductFamily + ";" + k.AgencyObject + ";" + k.Property).ToList();
		}

		[Fact]
		public void CreateAgencyKeywordsStoresEachRowWithoutParentAndReportsDuplicates()
		{
			ArrayList dups;
			DataTable t = KeywordLookupTests.Properties(P(F, "Obj", "Acres"), P(F, "Obj", "Zone"));
			// Only the second row gets its own data type and comments; the first keeps the table
			// defaults, which the check below shows as String and "test".
			t.Rows[1]["DataType"] = "Integer";
			t.Rows[1]["Comments"] = "zone";
			Result r = new AgencyKeyword().CreateAgencyKeywords(t, out dups);
			Assert.True(r.IsSuccess, r.Description);
			Assert.Empty(dups);

			// Keyword names follow KW_<family>_<object>_<property>.
			DataRow acres = Stored("KW_" + F + "_Obj_Acres");
			// A keyword made without a parent stores a single space as its parent moniker.
			Assert.Equal(" ", acres["PARENTBOMONIKER"]);
			Assert.Equal(new object[] { F, "Obj", "Acres", (int)KeywordDataType.String, "test" },
				new[] { acres["PRODUCTFAMILY"], acres["AGENCYOBJECT"], acres["PROPERTY"], acres["DATATYPE"], acres["COMMENTS"] });
			DataRow zone = Stored("KW_" + F + "_Obj_Zone");
			Assert.Equal((int)KeywordDataType.Integer, zone["DATATYPE"]);
			Assert.Equal("zone", zone["COMMENTS"]);

			// Zone exists already and is reported by property only, while Owner is still created,
			// giving three keywords: Acres, Zone and Owner.
			r = new AgencyKeyword().CreateAgencyKeywords(KeywordLookupTests.Properties(P(F, "Obj", "Zone"), P(F, "Obj", "Owner")), out dups);
			Assert.True(r.IsSuccess, r.Description);
			Assert.Equal(new object[] { "Zone" }, dups.ToArray());
			Stored("KW_" + F + "_Obj_Owner");
			Assert.Equal(3, Count("AGENCYKEYWORD", "PRODUCTFAMILY = @p0", F));
		}

		[Fact]
		public void LinkedMonikersFollowOnlyForeignKeysOfTheAgencyTable()
		{
			InsertMetadata();
			AgencyKeyword k = new AgencyKeyword();
			k.ProductFamily = F;
			k.AgencyObject = "Obj";
			ArrayList monikers;
			// Parcel and Owner come from FK0 and FK1; the unique constraint and the other family's
			// foreign key to Audit add nothing. Sorting removes the dependence on query order.
			Assert.True(k.GetLinkedBusinessObjectMonikers(out monikers).IsSuccess);
			Assert.Equal(new[] { "DBO." + m_Land + ".Owner", "DBO." + m_Land + ".Parcel" }, monikers.Cast<string>().OrderBy(m => m));

			k.AgencyObject = "Other";
			// An object with no linked tables is reported as no data found rather than as a
			// failure, with an empty list.
			Assert.True(k.GetLinkedBusinessObjectMonikers(out monikers).IsNoDataFound);
			Assert.Empty(monikers);
		}

		[Fact]
		public void CreateFirstParentBOStoresOneKeywordForOneParent()
		{
			InsertMetadata();
			ArrayList dups;
			Result r = new AgencyKeyword().CreateAgencyKeywordsFirstParentBO(KeywordLookupTests.Properties(P(F, "Obj", "Acres")), out dups);
			Assert.True(r.IsSuccess, r.Description);
			Assert.Empty(dups);
			// The metadata query has no order, so "first" is either parent.
			Assert.Contains((string)Stored("KW_" + F + "_Obj_Acres")["PARENTBOMONIKER"], new[] { "DBO." + m_Land + ".Parcel", "DBO." + m_Land + ".Owner" });
			// Although Obj has two parents, only one keyword is stored.
			Assert.Equal(1, Count("AGENCYKEYWORD", "PRODUCTFAMILY = @p0", F));

			new AgencyKeyword().CreateAgencyKeywordsFirstParentBO(KeywordLookupTests.Properties(P(F, "Obj", "Acres")), out dups);
			// The rerun finds Acres and reports it instead of storing a keyword for the other
			// parent.
			Assert.Equal(new object[] { "Acres" }, dups.ToArray());
			Assert.Equal(1, Count("AGENCYKEYWORD", "PRODUCTFAMILY = @p0", F));

			// An object with no linked parent gets no keyword, and no transaction is left open.
			r = new AgencyKeyword().CreateAgencyKeywordsFirstParentBO(KeywordLookupTests.Properties(P(F, "Other", "Zone")), out dups);
			Assert.True(r.IsSuccess, r.Description);
			Assert.Equal(0, Provider.TransactionDepth);
			Assert.Equal(1, Count("AGENCYKEYWORD", "PRODUCTFAMILY = @p0", F));
		}

		[Fact]
		public void CreateAllParentBOStoresOneKeywordPerParent()
		{
			InsertMetadata();
			ArrayList dups;
			DataTable t = KeywordLookupTests.Properties(P(F, "Obj", "Acres"), P(F, "Other", "Zone"));
			// Obj has two parents, so Acres yields two keywords; Other has none.
			Result r = new AgencyKeyword().CreateAgencyKeywordsAllParentBO(t, out dups);
			Assert.True(r.IsSuccess, r.Description);
			Assert.Empty(dups);
			foreach (string parent in new[] { "Parcel", "Owner" })
				Assert.Equal("DBO." + m_Land + "." + parent, Stored("KW_" + F + "_Obj_Acres:" + m_Land + "." + parent)["PARENTBOMONIKER"]);
			// An object with no linked parent gets no keyword.
			Assert.Equal(2, Count("AGENCYKEYWORD", "PRODUCTFAMILY = @p0", F));

			new AgencyKeyword().CreateAgencyKeywordsAllParentBO(t, out dups);
			// Acres is reported once for each parent it would have been stored for.
			Assert.Equal(new object[] { "Acres", "Acres" }, dups.ToArray());
			Assert.Equal(2, Count("AGENCYKEYWORD", "PRODUCTFAMILY = @p0", F));
		}

		[Fact]
		public void ModifyAgencyKeywordUpdatesTheLinkedKeyword()
		{
			ArrayList dups;
			Assert.True(new AgencyKeyword().CreateAgencyKeywords(KeywordLookupTests.Properties(P(F, "Obj", "Acres")), out dups).IsSuccess);
			string name = "KW_" + F + "_Obj_Acres";
			AgencyKeyword k = new AgencyKeyword();
			// Load needs only the key and fills the linked Keyword object.
			k.AgencyKeywordKey = Convert.ToInt32(Stored(name)["AGENCYKEYWORDKEY"]);
			Assert.True(k.Load().IsSuccess);
			k.Keyword.Comments = "changed";
			k.Keyword.DataType = KeywordDataType.Decimal;
			// Changes made to Keyword are written to the KEYWORD row, as the reread shows.
			Result r = k.ModifyAgencyKeyword();
			Assert.True(r.IsSuccess, r.Description);
			DataRow row = Stored(name);
			Assert.Equal("changed", row["COMMENTS"]);
			Assert.Equal((int)KeywordDataType.Decimal, row["DATATYPE"]);
		}

		/// <summary>
		/// Rows of F (two objects, properties out of key order), F + "B" and F + "A" (stored in
		/// that order), so each filter and order shows.
		/// </summary>
		private void CreateFamilies()
		{
			ArrayList dups;
			Result r = new AgencyKeyword().CreateAgencyKeywords(KeywordLookupTests.Properties(P(F, "Zone", "Zeta"), P(F, "Zone", "Alpha"),
				P(F, "Land", "Mid"), P(F + "B", "Zone", "P"), P(F + "A", "Acre", "P"), P(F + "A", "Acre", "Q")), out dups);
			Assert.True(r.IsSuccess, r.Description);
		}

		[Fact]
		public void DistinctFamiliesAndObjectsComeBackSorted()
		{
			CreateFamilies();
			AgencyKeywordCollection c = new AgencyKeywordCollection();
			DataTable t;
			// The family given is left out; the other two come back in name order, although F +
			// "B" was stored first.
			Result r = c.LoadDistictAgencyProductFamilies(F, out t);
			Assert.True(r.IsSuccess, r.Description);
			Assert.Equal(new[] { F + "A", F + "B" }, Column(t, "ProductFamily"));

			Assert.True(c.LoadDistictAgencyProductFamilies(out t).IsSuccess);
			List<string> all = Column(t, "ProductFamily");
			Assert.Equal(all.Count, all.Distinct().Count());
			// F sorts before F + "A" because a prefix orders first.
			Assert.True(all.IndexOf(F) >= 0 && all.IndexOf(F) < all.IndexOf(F + "A") && all.IndexOf(F + "A") < all.IndexOf(F + "B"));

			r = c.LoadAgencyKeywordsByProductFamily(F, out t);
			Assert.True(r.IsSuccess, r.Description);
			// Each object of F appears once, in name order.
			Assert.Equal(new[] { "Land", "Zone" }, Column(t, "BusinessObject"));
		}

		[Fact]
		public void CollectionLoadsFilterByFamilyAndObjectInPropertyOrder()
		{
			CreateFamilies();
			AgencyKeywordCollection c = new AgencyKeywordCollection();
			Result r = c.LoadAgencyKeywordsByProductFamily(F);
			Assert.True(r.IsSuccess, r.Description);
			// The family's keywords are ordered by property across objects, not grouped by object.
			Assert.Equal(new[] { P(F, "Zone", "Alpha"), P(F, "Land", "Mid"), P(F, "Zone", "Zeta") }, Properties(c));
			// The family argument works as a LIKE pattern; the result is ordered by family, then
			// by property.
			c.LoadAgencyKeywordsByProductFamily(F + "%");
			Assert.Equal(new[] { P(F, "Zone", "Alpha"), P(F, "Land", "Mid"), P(F, "Zone", "Zeta"), P(F + "A", "Acre", "P"), P(F + "A", "Acre", "Q"), P(F + "B", "Zone", "P") },
				Properties(c));

			r = c.LoadAgencyKeywords(F, "Zone");
			Assert.True(r.IsSuccess, r.Description);
			Assert.Equal(new[] { P(F, "Zone", "Alpha"), P(F, "Zone", "Zeta") }, Properties(c));

			r = c.LoadAllAgencyKeywords();
			Assert.True(r.IsSuccess, r.Description);
			// The row with key 1 is not among those loaded, so it is left out of the count.
			Assert.Equal(Count("AGENCYKEYWORD", "AGENCYKEYWORDKEY <> 1"), c.Count);
			List<int> keys = c.Cast<IAgencyKeyword>().Select(k => k.AgencyKeywordKey).ToList();
			// Loaded keywords come back in ascending key order.
			Assert.Equal(keys.OrderBy(k => k), keys);
			Assert.Equal(6, Properties(c).Count(p => p.StartsWith(F)));
		}
	}
}
