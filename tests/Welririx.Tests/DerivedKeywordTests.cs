/*
 * Builds a derived keyword from two stored rules whose methods live on KeywordRule itself. It then
 * checks how that keyword is stored, loaded in execution order, evaluated through reflection,
 * modified, searched for and removed, and how it blocks removal of the keywords it uses. The
 * constructor stores both rules and a base business-object keyword. Create adds the rules with
 * parameter values that name the base keyword, KW_PREVIOUS or literals. Row counts in the
 * DERIVEDKEYWORD tables confirm what was written. m_Category is new for each instance, so category
 * searches see only this test's keyword.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Reflection;
using Welririx.Core;
using Welririx.Core.Data.Paging;
using Welririx.Core.DataOutput;
using Xunit;

namespace Welririx.Tests
{
	/// <summary>
	/// A derived keyword of two rules that run KeywordRule's own functions:
	/// LeftPad(KW_base, 6, "0") and then ConcatString(previous, "-X").
	/// </summary>
	public class DerivedKeywordTests : DbTest
	{
		private readonly string m_Category = Unique("Cat");
		private readonly KeywordRule m_Pad;
		private readonly KeywordRule m_Concat;
		private readonly KeywordSetup m_Base;

		public DerivedKeywordTests()
		{
			// The first type is the return type and the rest are the parameters: LeftPad takes a
			// string, a length and a pad string, and ConcatString takes two strings.
			m_Pad = Rule("LeftPad", KeywordDataType.String, KeywordDataType.Integer, KeywordDataType.String);
			m_Concat = Rule("ConcatString", KeywordDataType.String, KeywordDataType.String);
			// A parameter value equal to this keyword's Name gets linked to it in NewRule.
			m_Base = KeywordSetupTests.NewKeyword(Unique("KW_BASE"), KewordType.BusinessObject, 1);
			Assert.True(m_Base.Add().IsSuccess);
		}

		private static KeywordRule Rule(string method, params KeywordDataType[] parameters)
		{
			KeywordRule r = KeywordRuleTests.NewRule("Welririx.Core.DataOutput", "KeywordRule", method, "Text", KeywordDataType.String, parameters);
			r.Name = Unique(method);
			r.Method = method;
			Assert.True(r.CreateRule().IsSuccess);
			KeywordRule stored = new KeywordRule();
			// A new object with only RuleKey set stands for the stored rule, and everything the
			// tests read from it rests on that key.
			stored.RuleKey = r.RuleKey;
			return stored;
		}

		private DerivedKeywordRule NewRule(KeywordRule rule, int order, params string[] values)
		{
			DerivedKeywordRule r = new DerivedKeywordRule();
			r.Rule = rule;
			r.Order = order;
			r.Signature = rule.Signature;
			r.Usage = "step " + order;
			// Sorting by Order makes values[i] line up with the i-th declared parameter: for
			// LeftPad these are the base keyword, 6 and 0.
			rule.RuleParameters.SetOrderBy("Order", Welririx.Core.Data.OrderByDirection.Ascending);
			for (int i = 0; i < values.Length; i++)
			{
				DerivedKeywordRuleParameterValue v = new DerivedKeywordRuleParameterValue();
				v.RuleParameter = (IRuleParameter)rule.RuleParameters[i];
				v.Value = values[i];
				// Only a value equal to the base keyword's name is linked. KW_PREVIOUS and
				// literals stay as plain text.
				if (values[i] == m_Base.Name) v.BaseKeyword = m_Base;
				r.DerivedKeywordRuleParameterValues.Add(v);
			}
			return r;
		}

		private DerivedKeyword Create(string name)
		{
			DerivedKeyword dk = new DerivedKeyword();
			dk.Category = m_Category;
			dk.Usage = "padded code";
			// Added out of order: execution order comes from Order.
			dk.DerivedKeywordRules.Add(NewRule(m_Concat, 2, "KW_PREVIOUS", "-X"));
			dk.DerivedKeywordRules.Add(NewRule(m_Pad, 1, m_Base.Name, "6", "0"));
			// This writes the KEYWORD row, the derived keyword, its two rules and their five
			// values: three for LeftPad and two for ConcatString.
			Result r = dk.CreateDerivedKeyword(name);
			Assert.True(r.IsSuccess, r.Description);
			return dk;
		}

		private static DerivedKeyword Load(int key)
		{
			DerivedKeyword dk = new DerivedKeyword();
			dk.DerivedKeywordKey = key;
			Assert.False(dk.LoadByKey().IsNoDataFound);
			return dk;
		}

		[Fact]
		public void CreateStoresKeywordRulesAndValuesInOneTransaction()
		{
			string name = Unique("KW_DERIVED");
			DerivedKeyword dk = Create(name);
			KeywordSetup k = new KeywordSetup();
			k.Name = name;
			Assert.False(k.LoadByID().IsNoDataFound);
			// The created keyword is of the derived type, points at the derived keyword through
			// DetailsKey, and resolves back to it through the cache.
			Assert.Equal(KewordType.DerivedType, k.Type);
			Assert.Equal(dk.DerivedKeywordKey, k.DetailsKey);
			Assert.Equal(dk.DerivedKeywordKey, KeywordCache.GetDerivedKeyword(k).DerivedKeywordKey);
			Assert.Equal(2, Count("DERIVEDKEYWORDRULE", "DERIVEDKEYWORDKEY = @p0", dk.DerivedKeywordKey));
			Assert.Equal(5, Count("DERIVEDKEYWORDRULEPARAMETERVAL V JOIN DERIVEDKEYWORDRULE R ON R.DERIVEDKEYWORDRULEKEY = V.DERIVEDKEYWORDRULE", "R.DERIVEDKEYWORDKEY = @p0", dk.DerivedKeywordKey));

			// Reusing a keyword name fails with code 6922998.
			Result dup = new DerivedKeyword().CreateDerivedKeyword(name);
			Assert.Equal(6922998, dup.Code);
			// The cache throws on a derived-keyword lookup for a keyword that is not of the
			// derived type.
			Assert.Throws<NotSupportedException>(() => KeywordCache.GetDerivedKeyword(m_Base));
		}

		[Fact]
		public void FailurePartWayLeavesNothing()
		{
			string name = Unique("KW_DERIVED");
			DerivedKeyword dk = new DerivedKeyword();
			dk.Category = m_Category;
			dk.Usage = "broken";
			// Creation fails on the null pad value. Zero rows for the name and the category, plus
			// a transaction depth of 0, show nothing partial is kept and no transaction is left
			// open.
			dk.DerivedKeywordRules.Add(NewRule(m_Pad, 1, m_Base.Name, "6", null));
			Result r = dk.CreateDerivedKeyword(name);
			Assert.False(r.IsSuccess);
			Assert.Equal(0, Count("KEYWORD", "NAME = @p0", name));
			Assert.Equal(0, Count("DERIVEDKEYWORD", "CATEGORY = @p0", m_Category));
			Assert.Equal(0, Provider.TransactionDepth);
		}

		[Fact]
		public void RuleChainRunsInOrderThroughKeywordRuleFunctions()
		{
			// Reloading by key makes the rules come from the database rather than from Create's
			// in-memory objects.
			DerivedKeyword dk = Load(Create(Unique("KW_DERIVED")).DerivedKeywordKey);
			Assert.True(dk.LoadRulesInExecutionOrder().IsSuccess);
			DerivedKeywordRule[] rules = dk.DerivedKeywordRules.Cast<DerivedKeywordRule>().ToArray();
			// Execution order follows Order, not the order in which the rules were added.
			Assert.Equal(new[] { "LeftPad", "ConcatString" }, rules.Select(x => x.Method));
			Assert.Equal("Welririx.Core.DataOutput.KeywordRule", rules[0].InvokeMoniker);
			Assert.Equal(3, rules[0].ParameterCount);

			int lenKey = ((IRuleParameter)rules[0].Rule.RuleParameters[1]).RuleParameterKey;
			Assert.Equal("6", rules[0].GetParameterValue(lenKey).Value);
			// An unknown parameter key gives null rather than an error.
			Assert.Null(rules[0].GetParameterValue(987654321));

			// Trace: LeftPad("42", 6, "0") gives 000042, then ConcatString("000042", "-X") gives
			// 000042-X.
			object previous = "42";
			foreach (DerivedKeywordRule rule in rules)
			{
				Type[] types = new Type[rule.ParameterCount];
				object[] values = new object[rule.ParameterCount];
				Assert.True(rule.GetTypeAndValueOfParameters(ref types, ref values).IsSuccess);
				// The first stored value is a keyword name, either the base keyword or
				// KW_PREVIOUS, and it is replaced by the previous result.
				Assert.StartsWith("KW_", (string)values[0]);
				values[0] = previous;
				// The overload is looked up by the exact types taken from the stored parameters,
				// so they must match KeywordRule's method.
				MethodInfo m = typeof(KeywordRule).GetMethod(rule.Method, types);
				previous = m.Invoke(new KeywordRule(), values);
			}
			Assert.Equal("000042-X", previous);

			Type[] small = new Type[1];
			object[] few = new object[1];
			// Arrays shorter than ParameterCount give code 6930998.
			Assert.Equal(6930998, rules[0].GetTypeAndValueOfParameters(ref small, ref few).Code);
		}

		[Fact]
		public void ModifyEditsAddsAndDeletesRulesAndRemoveDeletesAll()
		{
			DerivedKeyword dk = Load(Create(Unique("KW_DERIVED")).DerivedKeywordKey);
			dk.LoadRulesInExecutionOrder();
			DerivedKeywordRule pad = (DerivedKeywordRule)dk.DerivedKeywordRules[0];
			DerivedKeywordRule concat = (DerivedKeywordRule)dk.DerivedKeywordRules[1];
			pad.Usage = "pad to eight";
			foreach (DerivedKeywordRuleParameterValue v in pad.DerivedKeywordRuleParameterValues)
				if (v.Value == "6") v.Value = "8";
			// The new rule has no key yet, and ModifyDerivedKeyword stores it.
			dk.DerivedKeywordRules.Add(NewRule(m_Concat, 3, "KW_PREVIOUS", "!"));
			string renamed = Unique("KW_RENAMED");
			// The first list holds rule keys to delete (concat), the second holds rule keys to
			// update (pad), and the name renames the KEYWORD row.
			Result r = dk.ModifyDerivedKeyword(new ArrayList { concat.DerivedKeywordRuleKey }, new ArrayList { pad.DerivedKeywordRuleKey }, renamed);
			Assert.True(r.IsSuccess, r.Description);

			Assert.Equal(1, Count("KEYWORD", "NAME = @p0", renamed));
			Assert.Equal(0, Count("DERIVEDKEYWORDRULE", "DERIVEDKEYWORDRULEKEY = @p0", concat.DerivedKeywordRuleKey));
			Assert.Equal(1, Count("DERIVEDKEYWORDRULE", "DERIVEDKEYWORDRULEKEY = @p0 AND USAGE = 'pad to eight'", pad.DerivedKeywordRuleKey));
			Assert.Equal(1, Count("DERIVEDKEYWORDRULEPARAMETERVAL", "DERIVEDKEYWORDRULE = @p0 AND VALUE = '8'", pad.DerivedKeywordRuleKey));
			// This leaves the padding rule plus the newly added rule.
			Assert.Equal(2, Count("DERIVEDKEYWORDRULE", "DERIVEDKEYWORDKEY = @p0", dk.DerivedKeywordKey));

			// Removal deletes the keyword, the rules and their values.
			Assert.True(Load(dk.DerivedKeywordKey).RemoveDerivedKeyword().IsSuccess);
			Assert.Equal(0, Count("KEYWORD", "NAME = @p0", renamed));
			Assert.Equal(0, Count("DERIVEDKEYWORDRULE", "DERIVEDKEYWORDKEY = @p0", dk.DerivedKeywordKey));
			Assert.Equal(0, Count("DERIVEDKEYWORDRULEPARAMETERVAL", "DERIVEDKEYWORDRULE = @p0", pad.DerivedKeywordRuleKey));
		}

		[Fact]
		public void FindDerivedKeywordsAndTheKeywordsTheyUse()
		{
			string name = Unique("KW_DERIVED");
			DerivedKeyword dk = Create(name);

			DataSet ds;
			Assert.True(new DerivedKeywordCollection().GetDerivedKeywordCategory(out ds).IsSuccess);
			Assert.Contains(m_Category, ds.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["Category"]));
			DataSetPager pager;
			// KW_DER works as a name prefix and matches the KW_DERIVED keyword, while KW_NONE
			// below matches nothing.
			Assert.True(new DerivedKeywordCollection().GetDerivedKeywordForCategory("KW_DER", m_Category, out pager).IsSuccess);
			// Pager columns are named table.column.
			Assert.Equal(name, pager.Table.Rows[0]["Keyword.Name"]);
			new DerivedKeywordCollection().GetDerivedKeywordForCategory("KW_NONE", m_Category, out pager);
			Assert.Equal(0, pager.Table.Rows.Count);

			DerivedKeywordCollection byCategory = new DerivedKeywordCollection();
			// The string overload loads by category, and the int overload loads by the base
			// keyword's key.
			byCategory.LoadDerivedKeywords(m_Category);
			Assert.Equal(1, byCategory.Count);
			DerivedKeywordCollection byBase = new DerivedKeywordCollection();
			Assert.True(byBase.LoadDerivedKeywords(m_Base.KeywordKey).IsSuccess);
			Assert.Equal(dk.DerivedKeywordKey, ((IDerivedKeyword)byBase[0]).DerivedKeywordKey);

			DerivedKeywordRuleParameterValueCollection values = new DerivedKeywordRuleParameterValueCollection();
			// This finds parameter values equal to the base keyword's name. Each one exposes that
			// keyword both as an interface and as an object.
			values.GetDerivedKeywordsByParameterValue(m_Base.Name);
			DerivedKeywordRuleParameterValue v = (DerivedKeywordRuleParameterValue)values[0];
			Assert.Equal(m_Base.KeywordKey, v.BaseKeywordInterface.KeywordKey);
			Assert.Equal(m_Base.Name, v.BaseKeywordObject.Name);
			Assert.Equal(1, m_Base.UseAsDerivedKeywordParameter.Count);
		}

		[Fact]
		public void KeywordsInUseCannotBeRemoved()
		{
			ArrayList dups;
			// A unique family gives exactly one BO row and one agency row, so each ExecuteScalar
			// below returns that row's key.
			string fam = "Welririx." + Unique("Fam");
			Assert.True(new BOKeyword().CreateBOKeywords(KeywordLookupTests.Properties(fam + ";Bill;Total"), out dups).IsSuccess);
			Assert.True(new AgencyKeyword().CreateAgencyKeywords(KeywordLookupTests.Properties(fam + ";Parcel;Acres"), out dups).IsSuccess);
			BOKeyword bo = new BOKeyword();
			bo.BOKeywordKey = Convert.ToInt32(Provider.ExecuteScalar("SELECT BOKEYWORDKEY FROM BOKEYWORD WHERE PRODUCTFAMILY = @p0", fam));
			AgencyKeyword agency = new AgencyKeyword();
			agency.AgencyKeywordKey = Convert.ToInt32(Provider.ExecuteScalar("SELECT AGENCYKEYWORDKEY FROM AGENCYKEYWORD WHERE PRODUCTFAMILY = @p0", fam));

			DerivedKeyword dk = new DerivedKeyword();
			dk.Category = m_Category;
			dk.Usage = "uses both";
			dk.DerivedKeywordRules.Add(NewRule(m_Concat, 1, bo.Keyword.Name, agency.Keyword.Name));
			Assert.True(dk.CreateDerivedKeyword(Unique("KW_DERIVED")).IsSuccess);
			// While the derived keyword uses them, both removals fail with code 6922997.
			Assert.Equal(6922997, bo.RemoveBOKeyword().Code);
			Assert.Equal(6922997, agency.RemoveAgencyKeyword().Code);

			// Once the derived keyword is gone, both removals succeed and also delete their
			// KEYWORD rows.
			Assert.True(Load(dk.DerivedKeywordKey).RemoveDerivedKeyword().IsSuccess);
			Assert.True(bo.RemoveBOKeyword().IsSuccess);
			Assert.True(agency.RemoveAgencyKeyword().IsSuccess);
			Assert.Equal(0, Count("BOKEYWORD", "PRODUCTFAMILY = @p0", fam));
			Assert.Equal(0, Count("AGENCYKEYWORD", "PRODUCTFAMILY = @p0", fam));
			Assert.Equal(0, Count("KEYWORD", "NAME LIKE @p0", "KW_" + fam + "%"));
		}
	}
}
