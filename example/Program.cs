/*
 * Seeds the database with keyword definitions and then renders one keyword rule through an output
 * template. Main reads business-object properties and turns them into keywords, stores an agency
 * variable with its keyword, finds or creates two text rules, chains them into a derived keyword,
 * and asks a KeywordSetup component to write an XML data file and an XSLT-transformed report,
 * which it then prints. Each helper first looks for what it would create, so rerunning Main adds
 * nothing new.
 */
using System;
using System.Data;
using System.IO;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.AgencyVariables;
using Welririx.Core.Data;
using Welririx.Core.DataOutput;
using Welririx.Core.Security;

namespace Welririx.Example
{
	/// <summary>
	/// Defines keywords through the module's own calls, writes a keyword rule and its parameters
	/// through an output template, and prints the XML data file and the XSLT result. Everything
	/// comes from the database; a second run finds what the first one defined.
	/// </summary>
	public static class Program
	{
		private const string Family = "Welririx.Core.DataOutput";

		public static int Main()
		{
			// Set before any other call, because the component created through
			// ServerApplication.NewComponent below is handed this same user.
			UserSecurityService.CurrentUser = new AccessUser("example");
			string dir = AppContext.BaseDirectory;

			// Business-object keywords for the properties listed in KeywordBusinessObjectProperties.xml.
			DataSet properties;
			// Only the first table of the DataSet read from the XML is passed on to
			// CreateBOKeywords, whose own output is discarded.
			new BOKeyword().ReadBOPropertiesFromXML(out properties).Assert();
			new BOKeyword().CreateBOKeywords(properties.Tables[0], out _).Assert();

			DefineAgencyVariable("EXAMPLE_AGENCY_NAME", "City of Welririx");

			// KW_EXAMPLE_RULE_CODE = LeftPad(ConcatString(rule name, "-"), 12, "*")
			KeywordRule concat = Rule("ConcatString", KeywordDataType.String, KeywordDataType.String);
			// leftPad is kept in a variable because it serves twice: as the second step of the
			// derived keyword and as the component that DoComponentOutput writes out.
			KeywordRule leftPad = Rule("LeftPad", KeywordDataType.String, KeywordDataType.Integer, KeywordDataType.String);
			DefineDerivedKeyword("KW_EXAMPLE_RULE_CODE",
				Step(concat, 1, "MAIN.KW_Welririx.Core.DataOutput_KeywordRule_Name", "-"),
				Step(leftPad, 2, "PREVIOUS", "12", "*"));

			KeywordSetup setup = (KeywordSetup)ServerApplication.NewComponent("Welririx.Core.DataOutput.KeywordSetup", UserSecurityService.CurrentUser);
			string data = Path.Combine(dir, "rule.xml");
			string report = Path.Combine(dir, "rule.txt");
			// Arguments are the component, the template, the XML data path, the XSLT path and the
			// report path, all in the application's base directory.
			Result r = setup.DoComponentOutput(leftPad, Path.Combine(dir, "RuleTemplate.xml"), data, Path.Combine(dir, "RuleReport.xslt"), report);
			Console.WriteLine(File.ReadAllText(data));
			Console.WriteLine();
			// The report is printed only when it exists; the exit code then follows r alone, 0 on
			// success and 1 otherwise.
			if (File.Exists(report)) Console.WriteLine(File.ReadAllText(report));
			if (!r.IsSuccess) Console.Error.WriteLine(r.Description);
			return r.IsSuccess ? 0 : 1;
		}

		private static void DefineAgencyVariable(string name, string value)
		{
			AgencyVariables variable = new AgencyVariables();
			DBOperativeCollection where = new DBOperativeCollection();
			where.Add(new IDOperativeByCommonID("Core.AgencyVariables", "AgencyVariables.Name", ComparisonOperator.Equal, name));
			// The variable is added only when no row with this name exists; either way, the loaded
			// or the newly added object supplies VariableKey for the keyword below.
			if (variable.Load(where).IsNoDataFound)
			{
				variable.Name = name;
				variable.Type = VariableType.String;
				variable.ValueAsString = value;
				variable.Add().Assert();
			}
			// The keyword is checked on its own, so a run that stored the variable but not its
			// keyword still adds the keyword on a later run.
			if (Stored("KW_" + name)) return;
			KeywordSetup keyword = new KeywordSetup();
			keyword.Name = "KW_" + name;
			keyword.Type = KewordType.AgencyVariable;
			keyword.DataType = KeywordDataType.String;
			keyword.DetailsKey = variable.VariableKey;
			keyword.Add().Assert();
		}

		private static bool Stored(string keywordName)
		{
			bool stored;
			// The out flag tells whether a keyword with this name is already stored, and it is
			// returned as is.
			new KeywordSetup().IsDuplicate(0, keywordName, out stored).Assert();
			return stored;
		}

		/// <summary>The rule calling a function of KeywordRule, created on the first run.</summary>
		private static KeywordRule Rule(string method, params KeywordDataType[] parameters)
		{
			// A rule is matched by Name among this family's KeywordRule rules, and the first match
			// is returned unchanged, so the parameter types passed in are then ignored.
			KeywordRuleCollection rules = new KeywordRuleCollection();
			rules.LoadBORules(Family, "KeywordRule").Assert();
			foreach (KeywordRule known in rules)
				if (known.Name == method) return known;
			KeywordRule rule = new KeywordRule();
			rule.Name = rule.Method = method;
			rule.ProductFamily = Family;
			rule.BusinessObject = "KeywordRule";
			rule.Category = "Text";
			rule.DataType = KeywordDataType.String;
			// Display names are taken by position, so at most three parameter types may be passed;
			// a fourth would index past this array. Order is 1-based.
			string[] names = { "Source", "Length", "Pad" };
			for (int i = 0; i < parameters.Length; i++)
			{
				RuleParameter p = new RuleParameter();
				p.DisplayName = names[i];
				p.DataType = parameters[i];
				p.Order = i + 1;
				rule.RuleParameters.Add(p);
			}
			rule.CreateRule().Assert();
			return rule;
		}

		private static DerivedKeywordRule Step(KeywordRule rule, int order, params string[] values)
		{
			DerivedKeywordRule step = new DerivedKeywordRule();
			step.Rule = rule;
			step.Order = order;
			step.Signature = rule.Signature;
			step.Usage = rule.Method;
			// Parameters are sorted by Order so that values[i] pairs with the parameter of the
			// i-th order; there must be no more values than parameters.
			rule.RuleParameters.SetOrderBy("Order", OrderByDirection.Ascending).Assert();
			for (int i = 0; i < values.Length; i++)
			{
				DerivedKeywordRuleParameterValue value = new DerivedKeywordRuleParameterValue();
				value.RuleParameter = (IRuleParameter)rule.RuleParameters[i];
				value.Value = values[i];
				step.DerivedKeywordRuleParameterValues.Add(value);
			}
			return step;
		}

		private static void DefineDerivedKeyword(string name, params DerivedKeywordRule[] steps)
		{
			// An existing keyword of this name is left as it is, with its steps.
			if (Stored(name)) return;
			DerivedKeyword keyword = new DerivedKeyword();
			keyword.Category = "Example";
			keyword.Usage = "Rule code for the example report";
			// Steps are added in argument order; each step's own Order value carries its place in
			// the chain.
			foreach (DerivedKeywordRule step in steps) keyword.DerivedKeywordRules.Add(step);
			keyword.CreateDerivedKeyword(name).Assert();
		}
	}
}
