/*
 * Defines RuleNote, an agency component stored in TST_RULENOTE whose RULEKEY is a foreign key into
 * the rules schema, and tests OutputTemplateProcess as it runs templates over stored keyword
 * rules. The test constructor does one-time setup, guarded by the static s_Code: it creates the
 * table and its sequence, registers BO and agency keywords, an agency-variable keyword and a
 * two-step derived keyword. Helpers create rules and derived steps, write template XML to temp
 * files, and capture what a StreamWriter receives as a string. Every test follows the same order
 * of calls: LoadOutputTemplate, then DoOutputStart, then DoOutput. It then compares the text
 * written and the codes of the returned Result.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Welririx.Core;
using Welririx.Core.AgencyVariables;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.DataOutput;
using Welririx.Core.Security;
using Xunit;

namespace Welririx.Tests
{
	/// <summary>
	/// An agency (personalized) object of the tests: the agency's note on a keyword rule, in the
	/// table TST_RULENOTE whose RULEKEY refers to RULES.
	/// </summary>
	[Serializable]
	public class RuleNote : Component, IEnhancedComponent
	{
		/// <summary>
		/// m_sTableName must be set before the key column is added, because the DBRef for
		/// RULENOTEKEY is built from it.
		/// </summary>
		public RuleNote()
		{
			m_sTableName = "TST_RULENOTE";
			this.KeyColumns.Add(new DBRef(m_sTableName, "RULENOTEKEY"));
			this.SetDefaultValues();
		}

		/// <summary>
		/// Holds the row's three column values; base(3) matches the indexes 0 to 2 that
		/// GetColumnIndex hands out.
		/// </summary>
		[Serializable]
		public class RuleNoteData : ComponentData<RuleNoteData>
		{
			public int RULENOTEKEY;
			public int RULEKEY;
			public string NOTE;

			public RuleNoteData() : base(3) { }

			/// <summary>
			/// The name is upper-cased before matching, so "note" and "Note" both give 2; any other
			/// name gives -1.
			/// </summary>
			public override int GetColumnIndex(string name)
			{
				switch (name.ToUpper())
				{
					case "RULENOTEKEY": return 0;
					case "RULEKEY": return 1;
					case "NOTE": return 2;
				}
				return -1;
			}

			/// <summary>
			/// Copies all three columns; a new column would need a line here, in GetColumnIndex and
			/// in the base count.
			/// </summary>
			protected override void Copy(RuleNoteData from, RuleNoteData to)
			{
				to.RULENOTEKEY = from.RULENOTEKEY;
				to.RULEKEY = from.RULEKEY;
				to.NOTE = from.NOTE;
			}
		}

		private readonly RuleNoteData _data = new RuleNoteData();
		/// <summary>
		/// Static, so one SchemaTable is shared by every RuleNote and is built by the first
		/// GetSchemaTable call.
		/// </summary>
		protected static SchemaTable m_SchemaTable;

		public virtual string Note
		{
			get { return GetColumn<string>("NOTE"); }
			set { SetColumn("NOTE", value); }
		}

		public override string SystemLicense { get { return ""; } }
		public override IComponentData UnderlyingDataStore { get { return _data; } }

		/// <summary>
		/// RULEKEY starts at 1, while the key and NOTE start at the NullDefault values.
		/// </summary>
		public override void SetDefaultValues()
		{
			_data.RULENOTEKEY = NullDefault.IntDefault;
			_data.RULEKEY = 1;
			_data.NOTE = NullDefault.StringDefault;
		}

		/// <summary>
		/// Builds the schema lazily on the first call and returns the cached table on later calls,
		/// always with Result.Success.
		/// </summary>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			if (m_SchemaTable == null)
			{
				SchemaTable rules;
				// The rules schema is fetched first because AddForeignKey links RULEKEY to it.
				KeywordRuleBase.GetSchemaTable(out rules).Assert();
				// The Moniker is the same string the job test uses as the AG actor's _MONIKER.
				SchemaTable t = new SchemaTable { Name = "TST_RULENOTE", Owner = "Welririx", CommonID = "RuleNote", ProductFamily = "Tests", HasNullRec = false, Moniker = "Welririx.Tests.RuleNote", TableType = TableType.Table };
				t.AddColumn("RULENOTEKEY", "RuleNoteKey", "I", 0, "", "PRIMARY");
				t.AddForeignKey("RULEKEY", "Rule", rules);
				t.AddColumn("NOTE", "Note", "V", 100, "");
				m_SchemaTable = t;
			}
			oTable = m_SchemaTable;
			return Result.Success;
		}

		/// <summary>
		/// The instance hook hands back the same static table as the static method.
		/// </summary>
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			return GetSchemaTable(out oTable);
		}
	}

	/// <summary>
	/// The template process, called as KeywordSetup calls it, over stored keyword rules
	/// with their parameters. Keywords: BO keywords of KeywordRule and RuleParameter, the agency
	/// keyword of RuleNote, an agency variable, and CODE = LeftPad(ConcatString(MAIN name, "-"), 16, "*").
	/// </summary>
	public class OutputTemplateProcessTests : DbTest
	{
		/// <summary>
		/// R and P build keyword names as KW_&lt;namespace&gt;_&lt;class&gt;_&lt;property&gt;, so R
		/// + "Name" gives "KW_Welririx.Core.DataOutput_KeywordRule_Name".
		/// </summary>
		private const string F = "Welririx.Core.DataOutput";
		private const string R = "KW_" + F + "_KeywordRule_";
		private const string P = "KW_" + F + "_RuleParameter_";
		/// <summary>
		/// Follows the same pattern for RuleNote.Note in the test namespace, registered as an
		/// agency keyword by the constructor.
		/// </summary>
		private const string NOTE = "KW_Welririx.Tests_RuleNote_Note";
		/// <summary>
		/// Declares MAIN as the default actor and leaves _ACTORS open, so Run can append more
		/// actors and then close it.
		/// </summary>
		private const string ACTORS = "<_ACTORS><_DEFAULT _ID=\"MAIN\" _MONIKER=\"" + F + ".KeywordRule\"/>";
		/// <summary>
		/// Static because xUnit builds a new instance for each test while the database setup is
		/// needed only once.
		/// </summary>
		private static string s_Agency, s_Code;

		public OutputTemplateProcessTests()
		{
			// s_Code is assigned last, so if setup fails partway, the next test instance runs it
			// again.
			if (s_Code != null) return;
			// IF NOT EXISTS lets the statement run against a database that already has the table
			// or sequence.
			Provider.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS TST_RULENOTE (RULENOTEKEY integer PRIMARY KEY, RULEKEY integer NOT NULL, NOTE varchar(100))");
			Provider.ExecuteNonQuery("CREATE SEQUENCE IF NOT EXISTS ZEQ_TST_RULENOTE START 2");
			string[][] bo = { new[] { "KeywordRule;Name", "String" }, new[] { "KeywordRule;Category", "String" },
				new[] { "KeywordRule;RuleParameters", "BUSINESSOBJECTCOLLECTION" }, new[] { "KeywordRule;IsNullRec", "Boolean" },
				new[] { "KeywordRule;IsLoaded", "Boolean" }, new[] { "RuleParameter;DisplayName", "String" },
				new[] { "RuleParameter;Order", "Integer" }, new[] { "RuleParameter;Rule", "BUSINESSOBJECT" },
				new[] { "DerivedKeyword;DerivedKeywordRules", "BUSINESSOBJECTCOLLECTION" },
				new[] { "DerivedKeywordRule;DerivedKeywordRuleParameterValues", "BUSINESSOBJECTCOLLECTION" },
				new[] { "DerivedKeywordRuleParameterValue;Value", "String" } };
			DataTable rows = KeywordLookupTests.Properties(bo.Select(b => F + ";" + b[0]).ToArray());
			// The rows are matched to bo by index, which relies on Properties returning one row
			// per string, in order.
			for (int i = 0; i < bo.Length; i++) rows.Rows[i]["DataType"] = bo[i][1];
			ArrayList dups;
			// Duplicates are reported through dups and otherwise ignored.
			new BOKeyword().CreateBOKeywords(rows, out dups).Assert();
			new AgencyKeyword().CreateAgencyKeywords(KeywordLookupTests.Properties("Welririx.Tests;RuleNote;Note"), out dups).Assert();

			// The agency variable's value "City of Welririx" is what the AGENCY element of the job
			// test's output expects.
			AgencyVariables variable = new AgencyVariables();
			variable.Name = Unique("AGENCY");
			variable.Type = VariableType.String;
			variable.ValueAsString = "City of Welririx";
			variable.Add().Assert();
			KeywordSetup agency = KeywordSetupTests.NewKeyword(Unique("KW_AGENCY"), KewordType.AgencyVariable, variable.VariableKey);
			agency.Add().Assert();
			s_Agency = agency.Name;
			// Step 1 joins MAIN's Name with "-", and step 2 left-pads PREVIOUS (step 1's result)
			// to 16 with "*". An 11-character name gives "name-" of 12 characters and so 4 stars,
			// which is what the job test expects.
			s_Code = Derived(Step(Rule("ConcatString", KeywordDataType.String, KeywordDataType.String), 1, "MAIN." + R + "Name", "-"),
				Step(Rule("LeftPad", KeywordDataType.String, KeywordDataType.Integer, KeywordDataType.String), 2, "PREVIOUS", "16", "*"));
		}

		#region Helpers

		private static KeywordRule Rule(string method, params KeywordDataType[] parameters)
		{
			// Method is set before CreateRule so the stored rule names the method the derived step
			// runs.
			KeywordRule rule = KeywordRuleTests.NewRule(F, "KeywordRule", Unique(method), "Text", KeywordDataType.String, parameters);
			rule.Method = method;
			rule.CreateRule().Assert();
			return rule;
		}

		/// <summary>
		/// Binds values by position to the rule's parameters once they are sorted by Order
		/// ascending, so values[0] goes to the lowest Order; there must be no more values than
		/// parameters.
		/// </summary>
		private static DerivedKeywordRule Step(KeywordRule rule, int order, params string[] values)
		{
			DerivedKeywordRule step = new DerivedKeywordRule();
			step.Rule = rule;
			step.Order = order;
			step.Signature = rule.Signature;
			step.Usage = rule.Method;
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

		/// <summary>
		/// Adds the steps in the order given and stores the keyword under a fresh name, which is
		/// returned for use as a template tag.
		/// </summary>
		private static string Derived(params DerivedKeywordRule[] steps)
		{
			string name = Unique("KW_DERIVED");
			DerivedKeyword keyword = new DerivedKeyword();
			keyword.Category = "Test";
			keyword.Usage = "output template test";
			foreach (DerivedKeywordRule step in steps) keyword.DerivedKeywordRules.Add(step);
			keyword.CreateDerivedKeyword(name).Assert();
			return name;
		}

		/// <summary>A stored rule of the given category with parameters P1..Pn, freshly loaded.</summary>
		private static KeywordRule StoredRule(string category, int parameters)
		{
			// The category chosen here is what OWNER's Category keyword writes in the job test
			// ("Text").
			KeywordRule rule = KeywordRuleTests.NewRule(F, "KeywordRule", Unique("R"), category, KeywordDataType.String,
				Enumerable.Repeat(KeywordDataType.String, parameters).ToArray());
			rule.CreateRule().Assert();
			// Reloading by key gives the tests the stored state, not the object that created it.
			KeywordRule stored = new KeywordRule();
			stored.RuleKey = rule.RuleKey;
			stored.LoadByKey().Assert();
			return stored;
		}

		private static string TemplateFile(string xml)
		{
			// The unique file name keeps templates from different tests apart.
			string path = Path.Combine(Path.GetTempPath(), Unique("otp") + ".xml");
			File.WriteAllText(path, xml);
			return path;
		}

		/// <summary>
		/// UTF8Encoding(false) writes no byte order mark, so the string starts with the first
		/// output character. Disposing the writer flushes it before ToArray, which still works on a
		/// disposed MemoryStream.
		/// </summary>
		private static string Written(Action<StreamWriter> write)
		{
			MemoryStream stream = new MemoryStream();
			using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)))
			{
				write(writer);
			}
			return Encoding.UTF8.GetString(stream.ToArray());
		}

		/// <summary>
		/// Runs the data root D of a template whose _ACTORS hold MAIN and the given actors, with
		/// MISSING as the required-keyword tag, through the 3-argument DoOutput.
		/// </summary>
		private static Result Run(IComponent bo, string actors, string body, out string output)
		{
			// D is the data root; _KWESTUFF sets MISSING as the tag that replaces required nodes.
			OutputTemplateProcess otp = new OutputTemplateProcess(TemplateFile("<T><_KWESTUFF><_REQUIREDKWERRORTAG VALUE=\"MISSING\"/></_KWESTUFF><D>"
				+ ACTORS + actors + "</_ACTORS>" + body + "</D></T>"), UserSecurityService.CurrentUser);
			otp.LoadOutputTemplate().Assert();
			otp.DoOutputStart().Assert();
			Result r = null;
			// r is captured by the lambda and assigned while the writer is still open; it is read
			// after Written returns.
			output = Written(w => r = otp.DoOutput(bo, "//D", w));
			return r;
		}

		#endregion

		[Fact]
		public void JobWritesRuleWithAgencyNoteDerivedCodeAndPagedParameters()
		{
			KeywordRule rule = StoredRule("Text", 3);
			// The note row refers to the rule by key; its NOTE "checked" is what the AG actor
			// writes.
			Provider.ExecuteNonQuery("INSERT INTO TST_RULENOTE VALUES (nextval('ZEQ_TST_RULENOTE'), @p0, 'checked')", rule.RuleKey);
			// With paging on and a page size of 2, Count reports 2 of the 3 parameters, yet the
			// output below lists all three.
			rule.RuleParameters.IsPagingEnabled = true;
			rule.RuleParameters.PageSize = 2;
			Assert.Equal(2, rule.RuleParameters.Count);
			// _XSLT and _ROOTNODE are read back by GetXsltPath and GetRootNode, and SETTINGS by
			// GetProcessSpecificNode. PARAMS is the rule's parameter collection, PARAM iterates
			// it, and OWNER leads back from each parameter to its rule.
			string template = TemplateFile(
				"<?xml version=\"1.0\" encoding=\"utf-8\"?><RULEEXPORT>" +
				"<_KWESTUFF><_REQUIREDKWERRORTAG VALUE=\"MISSING\"/><_XSLT VALUE=\"RuleReport.xslt\"/><_ROOTNODE VALUE=\"RULE\"/></_KWESTUFF>" +
				"<SETTINGS><_LIMIT MAX=\"3\"/></SETTINGS>" +
				"<RULE><_ACTORS>" +
				"  <_DEFAULT _ID=\"MAIN\" _MONIKER=\"" + F + ".KeywordRule\"/>" +
				"  <_ACTOR _ID=\"AG\" _MONIKER=\"Welririx.Tests.RuleNote\" _BOLINK=\"MAIN.KW_ANY\"/>" +
				"  <_ACTOR _ID=\"PARAMS\" _MONIKER=\"" + F + ".RuleParameterCollection\" _RELATIONSHIP=\"MAIN." + R + "RuleParameters\" _COLLECTION=\"Y\"/>" +
				"  <_ACTOR _ID=\"PARAM\" _MONIKER=\"" + F + ".RuleParameter\" _ITERATES=\"PARAMS\"/>" +
				"  <_ACTOR _ID=\"OWNER\" _MONIKER=\"" + F + ".KeywordRule\" _RELATIONSHIP=\"PARAM." + P + "Rule\"/>" +
				"</_ACTORS>" +
				"<AGENCY><" + s_Agency + "/></AGENCY><NAME><MAIN." + R + "Name/></NAME><NOTE><AG." + NOTE + "/></NOTE><CODE><MAIN." + s_Code + "/></CODE>" +
				"<PARAMETERS _ITERATOR=\"PARAM\"><PARAMETER ORDER=\"PARAM." + P + "Order\" OF=\"OWNER." + R + "Category\"><PARAM." + P + "DisplayName/></PARAMETER></PARAMETERS>" +
				"</RULE></RULEEXPORT>");
			string data = Path.Combine(Path.GetTempPath(), Unique("rule") + ".xml");

			OutputTemplateProcess otp = new OutputTemplateProcess(template, UserSecurityService.CurrentUser);
			Assert.True(otp.LoadOutputTemplate().IsSuccess);
			Assert.True(otp.DoOutputStart().IsSuccess);
			string root = null, xslt = null;
			otp.GetRootNode(ref root);
			otp.GetXsltPath(ref xslt);
			Assert.Equal("3", otp.GetProcessSpecificNode("//SETTINGS/_LIMIT")[0].Attributes["MAX"].Value);
			Result r;
			// The caller writes the wrapper and the root element; DoOutput writes only the RULE
			// node's children, without _ACTORS.
			using (StreamWriter w = new StreamWriter(data))
			{
				w.Write("<WELRIRIX><" + root + ">");
				// The four-argument overload is given "RULE/" along with the XPath built from the
				// root node name.
				r = otp.DoOutput(rule, "RULE/", "//" + root, w);
				w.Write("</" + root + "></WELRIRIX>");
			}

			Assert.True(r.IsSuccess, r.Description);
			Assert.Equal("RuleReport.xslt", xslt);
			// Keyword attributes are replaced by values (ORDER 1 to 3, OF "Text"), and the derived
			// CODE pads the name with four stars.
			Assert.Equal("<WELRIRIX><RULE><AGENCY>City of Welririx</AGENCY><NAME>" + rule.Name + "</NAME><NOTE>checked</NOTE>" +
				"<CODE>****" + rule.Name + "-</CODE><PARAMETERS>" +
				"<PARAMETER ORDER=\"1\" OF=\"Text\">P1</PARAMETER><PARAMETER ORDER=\"2\" OF=\"Text\">P2</PARAMETER>" +
				"<PARAMETER ORDER=\"3\" OF=\"Text\">P3</PARAMETER></PARAMETERS></RULE></WELRIRIX>", File.ReadAllText(data));
		}

		#region Actors

		/// <summary>
		/// An iterator under an object actor that itself follows an iterator is re-seeded from
		/// the object's current record on every move of the outer iterator.
		/// </summary>
		[Fact]
		public void NestedIteratorUnderRelativeObjectActorFollowsTheOuterRecord()
		{
			// Each P holds "12", the Orders of both parameters, so SIB starts over for every PARAM
			// instead of running dry after the first.
			KeywordRule rule = StoredRule("Text", 2);
			string output;
			Result r = Run(rule,
				"<_ACTOR _ID=\"PARAM\" _MONIKER=\"" + F + ".RuleParameter\" _ITERATES=\"MAIN." + R + "RuleParameters\"/>" +
				"<_ACTOR _ID=\"OWNER\" _MONIKER=\"" + F + ".KeywordRule\" _RELATIONSHIP=\"PARAM." + P + "Rule\"/>" +
				"<_ACTOR _ID=\"SIB\" _MONIKER=\"" + F + ".RuleParameter\" _ITERATES=\"OWNER." + R + "RuleParameters\"/>",
				"<L _ITERATOR=\"PARAM\"><P N=\"PARAM." + P + "DisplayName\"><S _ITERATOR=\"SIB\"><SIB." + P + "Order/></S></P></L>", out output);

			Assert.True(r.IsSuccess, r.Description);
			Assert.Equal("<L><P N=\"P1\"><S>12</S></P><P N=\"P2\"><S>12</S></P></L>", output);
		}

		/// <summary>
		/// An iterator over a keyword of an outer iterator's record is re-seeded on every move of
		/// the outer one. Neither the end of an iteration nor the actors' finalizers afterwards
		/// empty the business object's collections.
		/// </summary>
		[Fact]
		public void IteratorOverAnOuterIteratorsRecordFollowsItAndLeavesTheCollections()
		{
			// The keyword is never stored; the iterators walk the steps and values built in
			// memory.
			DerivedKeyword keyword = new DerivedKeyword();
			keyword.DerivedKeywordRules.Add(Step(Rule("ConcatString", KeywordDataType.String, KeywordDataType.String), 1, "a", "b"));
			keyword.DerivedKeywordRules.Add(Step(Rule("LeftPad", KeywordDataType.String, KeywordDataType.Integer, KeywordDataType.String), 2, "PREVIOUS", "16", "*"));
			string output;
			Result r = Run(keyword,
				"<_ACTOR _ID=\"STEP\" _MONIKER=\"" + F + ".DerivedKeywordRule\" _ITERATES=\"MAIN.KW_" + F + "_DerivedKeyword_DerivedKeywordRules\"/>" +
				"<_ACTOR _ID=\"VAL\" _MONIKER=\"" + F + ".DerivedKeywordRuleParameterValue\" _ITERATES=\"STEP.KW_" + F + "_DerivedKeywordRule_DerivedKeywordRuleParameterValues\"/>",
				"<S _ITERATOR=\"STEP\"><V _ITERATOR=\"VAL\"><X><VAL.KW_" + F + "_DerivedKeywordRuleParameterValue_Value/></X></V></S>", out output);

			Assert.True(r.IsSuccess, r.Description);
			Assert.Equal("<S><V><X>a</X><X>b</X></V><V><X>PREVIOUS</X><X>16</X><X>*</X></V></S>", output);
			// Forcing a collection and running finalizers lets any actor finalizer run before the
			// counts are checked.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			Assert.Equal(2, keyword.DerivedKeywordRules.Count);
			Assert.Equal(3, ((DerivedKeywordRule)keyword.DerivedKeywordRules[1]).DerivedKeywordRuleParameterValues.Count);
		}

		#endregion

		#region Data nodes and attributes

		/// <summary>
		/// _SHOW keeps or drops a node by a keyword's value; _REQUIRED replaces the node by the
		/// required tag naming it and reports the _ERRORREPORTER tag (not lost to a later
		/// keyword attribute; no attribute or stray '>' after the replacement); _NOCLOSETAG
		/// leaves the tag open; an unresolved reference and a literal attribute are written
		/// upper-cased.
		/// </summary>
		[Fact]
		public void AttributesShowRequireAndLeaveTagsOpen()
		{
			// A is kept because IsLoaded is true, and its _SHOW is written with the value "True";
			// B is dropped because IsNullRec is false. ZZ is no actor, so the tag is written
			// upper-cased. DESC comes out as <MISSING>DESC</MISSING> without its N attribute, and
			// _ERRORREPORTER writes nothing.
			KeywordRule rule = StoredRule("Text", 0);
			string output;
			Result r = Run(rule, "",
				"<A _SHOW=\"MAIN." + R + "IsLoaded\" k=\"v\"><ZZ." + R + "Name/></A>" +
				"<B _SHOW=\"MAIN." + R + "IsNullRec\" z=\"lit\"><C/></B>" +
				"<_ERRORREPORTER _CAUSEDBY=\"MAIN." + R + "Category\" _CAUSEDBYTAG=\"rule\"/>" +
				"<DESC _REQUIRED=\"Y\" N=\"MAIN." + R + "Name\"/>" +
				"<BR _NOCLOSETAG=\"Y\"/>", out output);

			Assert.True(r.IsSuccess, r.Description);
			Assert.Equal("<A _SHOW=\"True\" K=\"V\"><ZZ." + R.ToUpper() + "NAME></ZZ." + R.ToUpper() + "NAME></A>" +
				"<MISSING>DESC</MISSING><BR>", output);
			// Single requires exactly one entry with this code; its message joins the upper-cased
			// _CAUSEDBYTAG and the Category value "Text".
			ResultEntry info = Enumerable.Range(0, r.Count).Select(i => r[i]).Single(e => e.Code == 6923000);
			Assert.Equal(ResultSeverity.SEVERITY_INFORMATION, info.Severity);
			Assert.Equal("RULE:Text", info.Message);
		}

		#endregion

		#region Failures

		[Fact]
		public void UnknownKeywordStopsTheOutput()
		{
			string output;
			string nope = Unique("KW_NOPE").ToUpper();
			// The unknown tag is still written open and closed inside A, but output stops there
			// and B is never written.
			Result r = Run(StoredRule("Text", 0), "", "<A><" + nope + "/></A><B/>", out output);
			Assert.False(r.IsSuccess);
			Assert.Equal(6922002, r.Code);
			Assert.Equal("<A><" + nope + "></" + nope + "></A>", output);
		}

		/// <summary>
		/// A failed attribute stays failed, whatever follows it: a keyword attribute after a
		/// failed _ITERATOR, or an _ITERATOR after an unknown keyword. The output stops at that node.
		/// </summary>
		[Fact]
		public void FailedAttributeIsNotOverwrittenByALaterOne()
		{
			KeywordRule rule = StoredRule("Text", 1);
			string output;
			// NOPE is no actor; N after it is still written upper-cased, but X and Y are not.
			Result r = Run(rule, "", "<L _ITERATOR=\"NOPE\" N=\"MAIN." + R + "Name\"><X/></L><Y/>", out output);
			Assert.False(r.IsSuccess);
			Assert.Equal(6922994, r.Code);
			Assert.Equal("<L _ITERATOR=\"NOPE\" N=\"MAIN." + R.ToUpper() + "NAME\"></L>", output);

			string nope = Unique("KW_NOPE").ToUpper();
			// Here the unknown keyword comes first, and the later _ITERATOR, though valid, does
			// not replace its code.
			r = Run(rule, "<_ACTOR _ID=\"PARAM\" _MONIKER=\"" + F + ".RuleParameter\" _ITERATES=\"MAIN." + R + "RuleParameters\"/>",
				"<L N=\"" + nope + "\" _ITERATOR=\"PARAM\"><X/></L><Y/>", out output);
			Assert.Equal(6922002, r.Code);
			Assert.Equal("<L N=\"" + nope + "\" _ITERATOR=\"PARAM\"></L>", output);
		}

		[Fact]
		public void TemplateThatCannotBeLoadedFails()
		{
			// The unique path is never written, so loading fails because no file exists.
			OutputTemplateProcess missing = new OutputTemplateProcess(Path.Combine(Path.GetTempPath(), Unique("none") + ".xml"), UserSecurityService.CurrentUser);
			Result r = missing.LoadOutputTemplate();
			Assert.False(r.IsSuccess);
			Assert.Equal(6922995, r.Code);
		}

		#endregion
	}
}
