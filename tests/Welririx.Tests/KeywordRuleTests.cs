/*
 * Tests creating, modifying, removing and bulk-creating keyword rules in the database, and
 * provides NewRule, the in-memory rule builder that the collection tests also use. Each test uses
 * its own family from Unique, stores rules with CreateRule, reads them back by key through Load,
 * and counts rows in the RULES and RULEPARAMETER tables. Refused writes are checked by their
 * Result code and by row counts that stay unchanged.
 */
using System;
using System.Collections;
using System.Data;
using Welririx.Core;
using Welririx.Core.DataOutput;
using Xunit;

namespace Welririx.Tests
{
	public class KeywordRuleTests : DbTest
	{
		/// <summary>
		/// Builds an unsaved rule whose method name equals its name. Each parameter type becomes a
		/// parameter named P1, P2 and so on, with a 1-based Order that matches its position.
		/// </summary>
		internal static KeywordRule NewRule(string family, string obj, string name, string category, KeywordDataType type, params KeywordDataType[] parameters)
		{
			KeywordRule rule = new KeywordRule();
			rule.Name = name;
			rule.ProductFamily = family;
			rule.BusinessObject = obj;
			rule.Category = category;
			rule.Method = name;
			rule.DataType = type;
			for (int i = 0; i < parameters.Length; i++)
			{
				RuleParameter p = new RuleParameter();
				p.DisplayName = "P" + (i + 1);
				p.DataType = parameters[i];
				p.Order = i + 1;
				rule.RuleParameters.Add(p);
			}
			return rule;
		}

		/// <summary>
		/// Reads a stored rule by key and fails the test if the rule is missing.
		/// </summary>
		private static KeywordRule Load(int key)
		{
			KeywordRule rule = new KeywordRule();
			rule.RuleKey = key;
			Assert.False(rule.LoadByKey().IsNoDataFound);
			return rule;
		}

		[Fact]
		public void CreateRuleStoresRuleAndParametersWithSignature()
		{
			string fam = Unique("Fam");
			KeywordRule rule = NewRule(fam, "Account", "Pad", "Text", KeywordDataType.String, KeywordDataType.String, KeywordDataType.Integer);
			Result r = rule.CreateRule();
			Assert.True(r.IsSuccess, r.Description);

			KeywordRule stored = Load(rule.RuleKey);
			// The signature is built from the return type, the name and each parameter's type and
			// display name, and the invoke moniker joins family and object with a dot.
			Assert.Equal("String Pad( String P1, Integer P2 )", stored.Signature);
			Assert.Equal(fam + ".Account", stored.InvokeMoniker);
			Assert.Equal(2, Count("RULEPARAMETER", "RULEKEY = @p0", rule.RuleKey));
			Assert.Equal(2, stored.RuleParameters.Count);
		}

		[Fact]
		public void DuplicateRuleIsRefusedAndWritesNothing()
		{
			string fam = Unique("Fam");
			Assert.True(NewRule(fam, "Account", "Pad", "Text", KeywordDataType.String, KeywordDataType.String).CreateRule().IsSuccess);
			// Only the category and the return type differ, and the duplicate check ignores both,
			// so the create is refused and no second row is written.
			Result r = NewRule(fam, "Account", "Pad", "Other", KeywordDataType.Integer, KeywordDataType.String).CreateRule();
			Assert.False(r.IsSuccess);
			Assert.Equal(6928999, r.Code);
			Assert.Equal(1, Count("RULES", "PRODUCTFAMILY = @p0", fam));
			// Other parameter types make another rule of the same name.
			Assert.True(NewRule(fam, "Account", "Pad", "Text", KeywordDataType.String, KeywordDataType.Integer).CreateRule().IsSuccess);
			// No transaction is left open after the refused create.
			Assert.Equal(0, Provider.TransactionDepth);
		}

		[Fact]
		public void ModifyRuleEditsAddsAndDeletesParameters()
		{
			string fam = Unique("Fam");
			KeywordRule created = NewRule(fam, "Account", "Mix", "Text", KeywordDataType.String, KeywordDataType.String, KeywordDataType.Integer);
			Assert.True(created.CreateRule().IsSuccess);

			KeywordRule rule = Load(created.RuleKey);
			// Index 0 holds the String parameter P1, and index 1 holds the Integer parameter P2.
			IRuleParameter first = (IRuleParameter)rule.RuleParameters[0];
			IRuleParameter second = (IRuleParameter)rule.RuleParameters[1];
			first.DisplayName = "Text";
			RuleParameter added = new RuleParameter();
			added.DisplayName = "When";
			added.DataType = KeywordDataType.DateTime;
			added.Order = 3;
			rule.RuleParameters.Add(added);
			// A removed parameter has to leave the collection, and its key must also be passed to
			// ModifyRule, which deletes the stored row.
			rule.RuleParameters.Remove(second);
			Result r = rule.ModifyRule(new ArrayList { second.RuleParameterKey });
			Assert.True(r.IsSuccess, r.Description);

			Assert.Equal(0, Count("RULEPARAMETER", "RULEPARAMETERKEY = @p0", second.RuleParameterKey));
			Assert.Equal(1, Count("RULEPARAMETER", "RULEKEY = @p0 AND NAME = 'Text'", rule.RuleKey));
			Assert.Equal(1, Count("RULEPARAMETER", "RULEKEY = @p0 AND NAME = 'When'", rule.RuleKey));
			Assert.Equal("String Mix( String Text, DateTime When )", Load(rule.RuleKey).Signature);

			// Dropping When makes it Mix(String), which another stored rule already is.
			Assert.True(NewRule(fam, "Account", "Mix", "Text", KeywordDataType.String, KeywordDataType.String).CreateRule().IsSuccess);
			KeywordRule again = Load(rule.RuleKey);
			IRuleParameter when = (IRuleParameter)again.RuleParameters[1];
			again.RuleParameters.Remove(when);
			// The refused modification leaves both stored parameters in place.
			Assert.Equal(6928999, again.ModifyRule(new ArrayList { when.RuleParameterKey }).Code);
			Assert.Equal(2, Count("RULEPARAMETER", "RULEKEY = @p0", rule.RuleKey));

			// A key that is not stored fails the whole modification.
			Result missing = Load(rule.RuleKey).ModifyRule(new ArrayList { 987654321 });
			// Nothing is deleted in this case either, so the rule keeps its two parameters.
			Assert.Equal(6932999, missing.Code);
			Assert.Equal(2, Count("RULEPARAMETER", "RULEKEY = @p0", rule.RuleKey));
		}

		[Fact]
		public void RemoveRuleDeletesRuleAndParameters()
		{
			KeywordRule created = NewRule(Unique("Fam"), "Account", "Gone", "Text", KeywordDataType.String, KeywordDataType.String);
			Assert.True(created.CreateRule().IsSuccess);
			// Removing a rule also deletes its parameter rows.
			Result r = Load(created.RuleKey).RemoveRule();
			Assert.True(r.IsSuccess, r.Description);
			Assert.Equal(0, Count("RULES", "RULEKEY = @p0", created.RuleKey));
			Assert.Equal(0, Count("RULEPARAMETER", "RULEKEY = @p0", created.RuleKey));
		}

		[Fact]
		public void CreateBOMethodsListsOnlyTheRefusedNames()
		{
			string fam = Unique("Fam");
			Assert.True(NewRule(fam, "Bill", "Total", "Money", KeywordDataType.Currency, KeywordDataType.Integer).CreateRule().IsSuccess);

			DataTable rules = new DataTable();
			// The two tables are linked by gcKey: each parameter row belongs to the rule row with
			// the same key.
			foreach (string c in new[] { "gcKey", "gcMethodName", "gcDataType", "gcMethodCategory", "gcMethodComments", "gcProductFamily", "gcBusinessObject" })
				rules.Columns.Add(c);
			// Row 1 repeats the stored Total rule, and row 2 is new.
			rules.Rows.Add("1", "Total", "Currency", "Money", "dup", fam, "Bill");
			rules.Rows.Add("2", "Due", "DateTime", "Dates", "new", fam, "Bill");
			DataTable parameters = new DataTable();
			foreach (string c in new[] { "gcKey", "gcParameterName", "gcDataType", "gcParameterComments", "gcParameterOrder" })
				parameters.Columns.Add(c);
			parameters.Rows.Add("1", "Count", "Integer", "", "1");
			// A parameter typed Long appears as Integer in the stored signature, and
			// gcParameterOrder sets its position.
			parameters.Rows.Add("2", "Days", "Long", "", "1");
			parameters.Rows.Add("2", "From", "DateTime", "", "2");

			ArrayList duplicates;
			Result r = new KeywordRule().CreateBOMethods(rules, parameters, out duplicates);
			// The result fails because of the duplicate, yet the new rule Due is still stored, and
			// duplicates lists only the refused names.
			Assert.False(r.IsSuccess);
			Assert.Equal(new ArrayList { "Total" }, duplicates);
			Assert.Equal(1, Count("RULES", "PRODUCTFAMILY = @p0 AND NAME = 'Due' AND SIGNATURE = 'DateTime Due( Integer Days, DateTime From )'", fam));
		}
	}
}
