/*
 * Checks how KeywordRuleCollection loads, filters, searches and lists keyword rules against the
 * database, using the four rules that the constructor stores for every test. Each test starts from
 * a new collection. It asserts either on the rule names read in collection order or on the Name,
 * Category, BusinessObject and ProductFamily columns of the returned tables. Because of the T
 * suffix, LIKE patterns ending in T match only the rules of the current instance, so the expected
 * lists can be compared exactly and in order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Data.Paging;
using Welririx.Core.DataOutput;
using Welririx.Core.Security;
using Xunit;

namespace Welririx.Tests
{
	/// <summary>
	/// Three rules of a fresh family F (two on the Main object) and one of F.Sub, named and
	/// categorized uniquely, so each search sees only these.
	/// </summary>
	public class KeywordRuleCollectionTests : DbTest
	{
		private readonly string F = Unique("Fam");
		/// <summary>
		/// Appended to every name and category, so a pattern such as "%" + T or "Cat%" + T selects
		/// only the rules created here.
		/// </summary>
		private readonly string T = Unique("");

		public KeywordRuleCollectionTests()
		{
			Create(F, "Main", "Alpha", "CatA", KeywordDataType.String, KeywordDataType.Integer);
			Create(F, "Main", "Beta", "CatB", KeywordDataType.Integer, KeywordDataType.String);
			Create(F, "Account", "Gamma", "CatA", KeywordDataType.String, KeywordDataType.String);
			Create(F + ".Sub", "Main", "Delta", "CatC", KeywordDataType.String);
		}

		/// <summary>
		/// Stores a rule built by KeywordRuleTests.NewRule and fails the test at once if the
		/// database refuses it, with the Result description as the message.
		/// </summary>
		private void Create(string fam, string obj, string name, string cat, KeywordDataType type, params KeywordDataType[] parameters)
		{
			Result r = KeywordRuleTests.NewRule(fam, obj, name + T, cat + T, type, parameters).CreateRule();
			Assert.True(r.IsSuccess, r.Description);
		}

		/// <summary>
		/// Keeps the collection order, so the equality checks below also check the order of
		/// loading.
		/// </summary>
		private static List<string> Names(KeywordRuleCollection c)
		{
			return c.Cast<IKeywordRule>().Select(r => r.Name).ToList();
		}

		private static List<string> Column(DataTable t, string column)
		{
			return t.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[column])).ToList();
		}

		[Fact]
		public void LoadsFillTheCollectionByFamilyObjectAndCategory()
		{
			KeywordRuleCollection c = new KeywordRuleCollection();
			Assert.True(c.LoadRulesByProductFamily(F).IsSuccess);
			// The count is 3, not 4, because Delta belongs to F.Sub: the family match is exact,
			// not a prefix match.
			Assert.Equal(3, c.Count);
			// Each load replaces the previous contents: after the three family rules, only the two
			// Main rules remain.
			c.LoadBORules(F, "Main");
			Assert.Equal(new[] { "Alpha" + T, "Beta" + T }, Names(c));
			c.LoadRulesByCategory(F, "Main", "CatA" + T);
			Assert.Equal(new[] { "Alpha" + T }, Names(c));
			// A family with no rules reports IsNoDataFound instead of success.
			Assert.True(c.LoadRulesByProductFamily(Unique("None")).IsNoDataFound);
		}

		[Fact]
		public void LoadRulesFiltersByCategoryNameAndTypes()
		{
			KeywordRuleCollection c = new KeywordRuleCollection();
			// An empty name pattern keeps every rule of the category, and "G%" then narrows the
			// result by a LIKE match on the name.
			c.LoadRules("CatA" + T, "");
			Assert.Equal(new[] { "Alpha" + T, "Gamma" + T }, Names(c));
			c.LoadRules("CatA" + T, "G%");
			Assert.Equal(new[] { "Gamma" + T }, Names(c));
			// Return type String and first parameter String: only Gamma; "%" patterns keep all.
			c.LoadRules((int)KeywordDataType.String, (int)KeywordDataType.String, "Cat%" + T, "%" + T);
			Assert.Equal(new[] { "Gamma" + T }, Names(c));
			// Zero for the return type and an empty category pattern apply no filter, so only the
			// first parameter type Integer decides, and Alpha is the only rule with it.
			c.LoadRules(0, (int)KeywordDataType.Integer, "", "%" + T);
			Assert.Equal(new[] { "Alpha" + T }, Names(c));
		}

		[Fact]
		public void DuplicateCheckComparesParameterTypesByPosition()
		{
			bool dup;
			// Return type Any and category X differ from the stored Alpha, yet a duplicate is
			// reported, so neither the return type nor the category takes part in the comparison.
			KeywordRule same = KeywordRuleTests.NewRule(F, "Main", "Alpha" + T, "X", KeywordDataType.Any, KeywordDataType.Integer);
			Assert.True(new KeywordRuleCollection().CheckForDuplicateRule(same, out dup).IsSuccess);
			Assert.True(dup);
			// With String instead of Integer in the first position, the rule is no longer a
			// duplicate.
			KeywordRule other = KeywordRuleTests.NewRule(F, "Main", "Alpha" + T, "X", KeywordDataType.Any, KeywordDataType.String);
			new KeywordRuleCollection().CheckForDuplicateRule(other, out dup);
			Assert.False(dup);
			// An extra parameter makes the rule different even though the first type matches, so
			// the parameter count counts too.
			KeywordRule more = KeywordRuleTests.NewRule(F, "Main", "Alpha" + T, "X", KeywordDataType.Any, KeywordDataType.Integer, KeywordDataType.Integer);
			new KeywordRuleCollection().CheckForDuplicateRule(more, out dup);
			Assert.False(dup);
		}

		[Fact]
		public void SearchesReturnTablesInOrder()
		{
			KeywordRuleCollection c = new KeywordRuleCollection();
			DataSet ds;
			// The search spans families: the Account rule comes first, then the two Main rules,
			// and the F.Sub rule comes last.
			Assert.True(c.SearchRule("%" + T, out ds).IsSuccess);
			Assert.Equal(new[] { "Gamma" + T, "Alpha" + T, "Beta" + T, "Delta" + T }, Column(ds.Tables[0], "Name"));

			DataSetPager pager;
			// Gamma drops out by its object and Delta by its family; the pager's row order is not
			// asserted, which is why the names are sorted.
			Assert.True(c.SearchBORules("%a" + T, F, "Main", out pager).IsSuccess);
			Assert.Equal(new[] { "Alpha" + T, "Beta" + T }, Column(pager.Table, "Name").OrderBy(n => n));

			DataSetPager categories = null;
			// The pager starts as null and is filled through ref; no category may appear twice in
			// it.
			Assert.True(c.LoadRulesCategory(ref categories).IsSuccess);
			List<string> cats = Column(categories.Table, "Category");
			Assert.Equal(cats.Count, cats.Distinct().Count());
			Assert.Contains("CatC" + T, cats);
		}

		[Fact]
		public void TheNullRecordIsNoRuleCategoryOrKeyword()
		{
			KeywordRuleCollection c = new KeywordRuleCollection();
			Assert.True(c.LoadAllRules().IsSuccess);
			// The full load leaves out rule key 1, so its count equals all stored rules except
			// that one.
			Assert.Equal(Count("RULES", "RULEKEY <> 1"), c.Count);
			Assert.DoesNotContain(c.Cast<IKeywordRule>(), r => r.RuleKey == 1);

			DataSetPager categories = null;
			Assert.True(c.LoadRulesCategory(ref categories).IsSuccess);
			Assert.DoesNotContain(string.Empty, Column(categories.Table, "Category"));

			IKeywordSetup setup;
			// The cache refuses an empty key with the same code that KeywordSetup.Add returns for
			// a keyword without a name, and it stores nothing under that key.
			Assert.Equal(6922002, KeywordCache.LoadedKeywordSetups.TryGetValue(string.Empty, UserSecurityService.CurrentUser, out setup).Code);
			Assert.False(KeywordCache.LoadedKeywordSetups.ContainsKey(string.Empty));
		}

		[Fact]
		public void DistinctListsOfCategoriesObjectsAndFamilies()
		{
			KeywordRuleCollection c = new KeywordRuleCollection();
			DataTable t;
			// Categories are listed once each, per family and object, so Main yields CatA and
			// CatB.
			c.LoadRuleCategories(F, "Main", out t);
			Assert.Equal(new[] { "CatA" + T, "CatB" + T }, Column(t, "Category"));
			c.LoadRuleObjects(F, out t);
			Assert.Equal(new[] { "CatA" + T, "CatB" + T }, Column(t, "Category"));
			Assert.All(Column(t, "BusinessObject"), o => Assert.Equal(BusinessEntity.MAIN_KEYWORDRULE_ALIAS, o));
			// Without a family argument, the object list covers every family, including the sub
			// family.
			c.LoadRuleObjects(out t);
			Assert.Contains(F + ".Sub", Column(t, "ProductFamily"));
			// Only the child family F.Sub is listed for F.
			c.LoadRuleNextLevelProductFamilies(F, out t);
			Assert.Equal(new[] { F + ".Sub" }, Column(t, "ProductFamily"));
		}
	}
}
