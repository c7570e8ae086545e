/*
 * Drives KeywordSetup's output calls (DoComponentOutput, DoCollectionsOutput,
 * TemplateEditorTestExport and CopyTempFile) against rules stored in the test database, then reads
 * back the data file and any transformed report. The constructor registers the BO keywords that
 * the templates refer to. Helpers write templates and text stylesheets as files, and build the
 * exact XML that a stored rule should produce from its key and name. Every data file is parsed
 * before it is compared as text, so a test also fails if the output is not well-formed XML.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Xml;
using Welririx.Core;
using Welririx.Core.DataOutput;
using Welririx.Core.Security;
using Xunit;

namespace Welririx.Tests
{
	/// <summary>
	/// Component and collection output through a KeywordSetup: the data file written from an output
	/// template, the XSLT applied to it, the template editor's test export and the temp-file copy.
	/// Each test works in its own folder; data files go to its "out" subfolder, so CopyTempFile
	/// copies into the test folder.
	/// </summary>
	public class ComponentOutputTests : DbTest, IDisposable
	{
		/// <summary>
		/// Prefix of the keyword names that the templates use. A keyword name is KW_ + family + _ +
		/// object + _ + property, so KW + "KeywordRule_Name" gives
		/// KW_Welririx.Core.DataOutput_KeywordRule_Name.
		/// </summary>
		private const string KW = "KW_Welririx.Core.DataOutput_";
		/// <summary>
		/// Unique gives a new name on each construction, so no two tests share files.
		/// </summary>
		private readonly string m_Dir = Path.Combine(Path.GetTempPath(), Unique("cout"));
		private readonly string m_Out;

		public ComponentOutputTests()
		{
			// Creating out also creates m_Dir, its parent, which is where CopyTempFile places its
			// copies.
			m_Out = Directory.CreateDirectory(Path.Combine(m_Dir, "out")).FullName;
			DataTable t = new DataTable();
			t.Columns.Add("Property");
			t.Columns.Add("DataType");
			t.Columns.Add("Comments");
			// These four properties give the templates keywords for the rule's name and category,
			// its parameter collection and each parameter's display name. RuleParameters is typed
			// BUSINESSOBJECTCOLLECTION so that a template actor can iterate it.
			t.Rows.Add("Welririx.Core.DataOutput;KeywordRule;Name", "String", "rule name");
			t.Rows.Add("Welririx.Core.DataOutput;KeywordRule;Category", "String", "rule category");
			t.Rows.Add("Welririx.Core.DataOutput;KeywordRule;RuleParameters", "BUSINESSOBJECTCOLLECTION", "parameters");
			t.Rows.Add("Welririx.Core.DataOutput;RuleParameter;DisplayName", "String", "parameter name");
			ArrayList dups;
			// Every test instance runs this with the same rows, yet each run must report success,
			// so rows that are already stored come back through dups.
			Result r = new BOKeyword().CreateBOKeywords(t, out dups);
			Assert.True(r.IsSuccess, r.Description);
		}

		public void Dispose()
		{
			// Only IOException is caught, so a file that is still held open leaves the folder
			// behind without failing the test.
			try { Directory.Delete(m_Dir, true); } catch (IOException) { }
		}

		private static KeywordSetup Setup()
		{
			// The component is created by its full type name for the current user, which the
			// DbTest constructor has already set.
			return (KeywordSetup)ServerApplication.NewComponent("Welririx.Core.DataOutput.KeywordSetup", UserSecurityService.CurrentUser);
		}

		private string Write(string name, string text)
		{
			string path = Path.Combine(m_Dir, name);
			File.WriteAllText(path, text);
			// The full path is returned so that callers can embed it in a template's _XSLT VALUE
			// or pass it as the template argument.
			return path;
		}

		private string Out(string name)
		{
			return Path.Combine(m_Out, name);
		}

		/// <summary>A template whose record RULE writes the rule's name and its parameters' names.</summary>
		private string RuleTemplate(string name, string stuff)
		{
			// _KWESTUFF holds the per-template settings passed in as stuff, such as _ROOTNODE and
			// _XSLT. MAIN is the object handed to the call. PARAM walks MAIN's RuleParameters, and
			// the element marked _ITERATOR repeats its P child once per parameter.
			return Write(name, "<EXPORT><_KWESTUFF>" + stuff + "</_KWESTUFF><RULE><_ACTORS>" +
				"<_DEFAULT _ID=\"MAIN\" _MONIKER=\"Welririx.Core.DataOutput.KeywordRule\"/>" +
				"<_ACTOR _ID=\"PARAM\" _MONIKER=\"Welririx.Core.DataOutput.RuleParameter\" _ITERATES=\"MAIN." + KW + "KeywordRule_RuleParameters\"/>" +
				"</_ACTORS><NAME><MAIN." + KW + "KeywordRule_Name/></NAME>" +
				"<PARAMETERS _ITERATOR=\"PARAM\"><P><PARAM." + KW + "RuleParameter_DisplayName/></P></PARAMETERS></RULE></EXPORT>");
		}

		/// <summary>A template whose record ITEM writes the rule's category.</summary>
		private string ItemTemplate(string name, string stuff)
		{
			// The document element and record name differ from those in RuleTemplate. If a call
			// reused an earlier template's settings, it would write RULE instead of ITEM.
			return Write(name, "<EXPORT2><_KWESTUFF>" + stuff + "</_KWESTUFF><ITEM><_ACTORS>" +
				"<_DEFAULT _ID=\"MAIN\" _MONIKER=\"Welririx.Core.DataOutput.KeywordRule\"/>" +
				"</_ACTORS><CAT><MAIN." + KW + "KeywordRule_Category/></CAT></ITEM></EXPORT2>");
		}

		/// <summary>A text stylesheet writing "label:record#ID=text;" for every record.</summary>
		private string Xslt(string name, string label)
		{
			// Each child of WELRIRIX gives one entry. The text part is the record's XPath string
			// value, which joins all of its descendant text. For a rule record this is the Name
			// followed by P1P2.
			return Write(name, "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">" +
				"<xsl:output method=\"text\"/><xsl:template match=\"/\"><xsl:for-each select=\"WELRIRIX/*\">" +
				"<xsl:value-of select=\"concat('" + label + ":', name(), '#', @ID, '=', ., ';')\"/>" +
				"</xsl:for-each></xsl:template></xsl:stylesheet>");
		}

		private static string Data(string path)
		{
			// Loading into XmlDocument throws on malformed XML. The raw text is returned so the
			// asserts compare the exact serialisation, with no declaration and no whitespace.
			string text = File.ReadAllText(path);
			new XmlDocument().LoadXml(text);
			return text;
		}

		private static KeywordRule Stored(string family, string name, string category)
		{
			// CreateRule gives the rule a real RuleKey. The types after the first one (String and
			// Integer) give the two parameters that RuleXml expects as P1 and P2.
			KeywordRule rule = KeywordRuleTests.NewRule(family, "KeywordRule", name, category, KeywordDataType.String, KeywordDataType.String, KeywordDataType.Integer);
			Result r = rule.CreateRule();
			Assert.True(r.IsSuccess, r.Description);
			return rule;
		}

		private static string RuleXml(KeywordRule rule)
		{
			// This is the expected record for a stored rule: ID holds the rule key, and the
			// parameter names follow in order.
			return "<RULE ID=\"" + rule.RuleKey + "\"><NAME>" + rule.Name + "</NAME><PARAMETERS><P>P1</P><P>P2</P></PARAMETERS></RULE>";
		}

		// ---- one test per job ----

		[Fact]
		public void DoComponentOutputWritesTheRecordOfTheTemplatesRootNode()
		{
			KeywordRule rule = Stored(Unique("Fam"), Unique("R"), "Text");
			string data = Out("data.xml");
			// _ROOTNODE names which record of the template is written, here RULE.
			Result r = Setup().DoComponentOutput(rule, RuleTemplate("t.xml", "<_ROOTNODE VALUE=\"RULE\"/>"), data);
			Assert.True(r.IsSuccess, r.Description);
			Assert.Equal("<WELRIRIX>" + RuleXml(rule) + "</WELRIRIX>", Data(data));
		}

		[Fact]
		public void DoComponentOutputAppliesTheGivenXslt()
		{
			KeywordRule rule = Stored(Unique("Fam"), Unique("R"), "Text");
			string data = Out("data.xml"), report = Out("report.txt");
			// When an explicit stylesheet and report path are given, the data file is still
			// written and the report is the stylesheet applied to it.
			Result r = Setup().DoComponentOutput(rule, RuleTemplate("t.xml", "<_ROOTNODE VALUE=\"RULE\"/>"), data, Xslt("a.xslt", "A"), report);
			Assert.True(r.IsSuccess, r.Description);
			Assert.Equal("<WELRIRIX>" + RuleXml(rule) + "</WELRIRIX>", Data(data));
			// For example, with key 17 and name R1 the report reads A:RULE#17=R1P1P2;.
			Assert.Equal("A:RULE#" + rule.RuleKey + "=" + rule.Name + "P1P2;", File.ReadAllText(report));
		}

		[Fact]
		public void DoComponentOutputWithoutXsltUsesTheTemplatesXslt()
		{
			KeywordRule rule = Stored(Unique("Fam"), Unique("R"), "Text");
			string template = RuleTemplate("t.xml", "<_ROOTNODE VALUE=\"RULE\"/><_XSLT VALUE=\"" + Xslt("a.xslt", "A") + "\"/>");
			// An empty XSLT argument falls back to the template's own _XSLT setting.
			Result r = Setup().DoComponentOutput(rule, template, Out("data.xml"), "", Out("report.txt"));
			Assert.True(r.IsSuccess, r.Description);
			Assert.Equal("A:RULE#" + rule.RuleKey + "=" + rule.Name + "P1P2;", File.ReadAllText(Out("report.txt")));
		}

		[Fact]
		public void TemplateEditorTestExportUsesTheCallersRootNode()
		{
			// This rule is never stored, so the record's ID is 0. Only one String follows the
			// leading type, so it has a single parameter, P1.
			KeywordRule rule = KeywordRuleTests.NewRule(Unique("Fam"), "KeywordRule", Unique("R"), "Text", KeywordDataType.String, KeywordDataType.String);
			string data = Out("data.xml");
			// The template has no _ROOTNODE, so the root node RULE comes from the last argument.
			Result r = Setup().TemplateEditorTestExport(rule, RuleTemplate("t.xml", ""), data, "RULE");
			Assert.True(r.IsSuccess, r.Description);
			Assert.Equal("<WELRIRIX><RULE ID=\"0\"><NAME>" + rule.Name + "</NAME><PARAMETERS><P>P1</P></PARAMETERS></RULE></WELRIRIX>", Data(data));
		}

		[Fact]
		public void CopyTempFileCopiesIntoTheParentFolderAndFailsWhenTheCopyExists()
		{
			string file = Out("data.xml");
			File.WriteAllText(file, "<X/>");
			KeywordSetup setup = Setup();
			// The source sits in out, and the copy goes to its parent folder under the same name.
			Assert.True(setup.CopyTempFile(file).IsSuccess);
			string copy = Path.Combine(m_Dir, "data.xml");
			Assert.Equal("<X/>", File.ReadAllText(copy));

			// A second copy does not overwrite the first. It fails with code 6922995 and a message
			// that names the target path.
			Result r = setup.CopyTempFile(file);
			Assert.False(r.IsSuccess);
			Assert.Equal(6922995, r.Code);
			Assert.Equal("Copying the file failed. The file '" + copy + "' already exists.", r.Description);
		}

		[Fact]
		public void DoCollectionsOutputWritesOneRecordPerMemberThenTheXsltResult()
		{
			string family = Unique("Fam");
			KeywordRule a = Stored(family, Unique("A"), "Text"), b = Stored(family, Unique("B"), "Text");
			KeywordRuleCollection rules = new KeywordRuleCollection();
			// The family name is unique to this test, so exactly the two rules just stored are
			// loaded.
			Assert.True(rules.LoadRulesByProductFamily(family).IsSuccess);
			Assert.Equal(2, rules.Count);
			string template = RuleTemplate("t.xml", "<_ROOTNODE VALUE=\"RULE\"/><_XSLT VALUE=\"" + Xslt("a.xslt", "A") + "\"/>");
			string data = Out("data.xml"), report = Out("report.txt");

			// With no XSLT or report argument only the data file is written, with one RULE record
			// per member of the collection in load order.
			Result r = Setup().DoCollectionsOutput(rules, template, data);
			Assert.True(r.IsSuccess, r.Description);
			Assert.Equal("<WELRIRIX>" + RuleXml(a) + RuleXml(b) + "</WELRIRIX>", Data(data));

			// The same call with an empty XSLT and a report path picks up the template's _XSLT and
			// produces one entry per record.
			r = Setup().DoCollectionsOutput(rules, template, data, "", report);
			Assert.True(r.IsSuccess, r.Description);
			Assert.Equal("A:RULE#" + a.RuleKey + "=" + a.Name + "P1P2;A:RULE#" + b.RuleKey + "=" + b.Name + "P1P2;", File.ReadAllText(report));
		}

		// ---- the rules and branches they rest on ----

		[Fact]
		public void WithoutAnyXsltTheDataFileIsCopiedToTheParentFolder()
		{
			KeywordRule rule = Stored(Unique("Fam"), Unique("R"), "Text");
			// There is no XSLT in either the argument or the template. No report appears, and the
			// data file is copied from out into m_Dir.
			Result r = Setup().DoComponentOutput(rule, RuleTemplate("t.xml", "<_ROOTNODE VALUE=\"RULE\"/>"), Out("data.xml"), "", Out("report.txt"));
			Assert.True(r.IsSuccess, r.Description);
			Assert.False(File.Exists(Out("report.txt")));
			Assert.Equal("<WELRIRIX>" + RuleXml(rule) + "</WELRIRIX>", Data(Path.Combine(m_Dir, "data.xml")));
		}

		/// <summary>The root node and XSLT of each call come from that call's template.</summary>
		[Fact]
		public void LaterCallsOnTheSameSetupUseTheirOwnTemplatesRootAndXslt()
		{
			string family = Unique("Fam");
			// A category unique to the family makes the ITEM output tell this rule apart.
			KeywordRule rule = Stored(family, Unique("R"), "Cat" + family);
			KeywordSetup setup = Setup();
			string rules = RuleTemplate("t.xml", "<_ROOTNODE VALUE=\"RULE\"/><_XSLT VALUE=\"" + Xslt("a.xslt", "A") + "\"/>");
			string items = ItemTemplate("i.xml", "<_ROOTNODE VALUE=\"ITEM\"/><_XSLT VALUE=\"" + Xslt("b.xslt", "B") + "\"/>");
			string data = Out("data.xml"), report = Out("report.txt");
			// The first call runs with the RULE root and stylesheet A.
			Assert.True(setup.DoComponentOutput(rule, rules, data, "", report).IsSuccess);

			// The second call's template sets ITEM and stylesheet B. The asserts show that neither
			// the root nor the XSLT carries over from the first call.
			Result r = setup.DoComponentOutput(rule, items, data, "", report);
			Assert.True(r.IsSuccess, r.Description);
			Assert.Equal("<WELRIRIX><ITEM ID=\"" + rule.RuleKey + "\"><CAT>Cat" + family + "</CAT></ITEM></WELRIRIX>", Data(data));
			Assert.Equal("B:ITEM#" + rule.RuleKey + "=Cat" + family + ";", File.ReadAllText(report));

			KeywordRuleCollection all = new KeywordRuleCollection();
			Assert.True(all.LoadRulesByProductFamily(family).IsSuccess);
			// Going back to the rule template, this time on a collection call, restores RULE and
			// A.
			r = setup.DoCollectionsOutput(all, rules, data, "", report);
			Assert.True(r.IsSuccess, r.Description);
			Assert.Equal("<WELRIRIX>" + RuleXml(rule) + "</WELRIRIX>", Data(data));
			Assert.Equal("A:RULE#" + rule.RuleKey + "=" + rule.Name + "P1P2;", File.ReadAllText(report));
		}

		/// <summary>A template that can't be loaded is reported in a well-formed data file.</summary>
		[Fact]
		public void ATemplateThatCannotBeLoadedIsReportedInTheDataFile()
		{
			string family = Unique("Fam");
			KeywordRule rule = Stored(family, Unique("R"), "Text");
			string missing = Path.Combine(m_Dir, "missing.xml"), data = Out("data.xml");
			// The description joins the file error raised while loading and the wrapper message,
			// separated by Environment.NewLine.
			string reason = "Exception :Could not find file '" + missing + "'.: in LoadOutputTemplate()." + Environment.NewLine +
				"Unable to load OutputTemplateFile :" + missing + ": in DoCollectionsOutput().";
			// The data file wraps that same reason in one more message inside WELRIRIX, so it
			// still parses.
			string expected = "<WELRIRIX>Unable to load OutputTemplateFile :" + missing + ": due to :" + reason + ": in DoCollectionsOutput().</WELRIRIX>";
			KeywordRuleCollection rules = new KeywordRuleCollection();
			Assert.True(rules.LoadRulesByProductFamily(family).IsSuccess);
			KeywordSetup setup = Setup();

			// All three calls share one setup and the same data path. Each run overwrites the data
			// file and must give code 6922995, the same description and the same file contents.
			foreach (Func<Result> run in new Func<Result>[] {
				() => setup.DoComponentOutput(rule, missing, data, Xslt("a.xslt", "A"), Out("report.txt")),
				() => setup.DoCollectionsOutput(rules, missing, data),
				() => setup.TemplateEditorTestExport(rule, missing, data, "RULE") })
			{
				Result r = run();
				Assert.False(r.IsSuccess);
				Assert.Equal(6922995, r.Code);
				Assert.Equal(reason, r.Description);
				Assert.Equal(expected, Data(data));
			}
			// An XSLT and a report path were given, yet the failed load ends the call before any
			// transform runs.
			Assert.False(File.Exists(Out("report.txt")));
		}

		[Fact]
		public void WithoutARootNodeOrComponentOnlyTheReasonIsWrittenWithAWarning()
		{
			KeywordRule rule = Stored(Unique("Fam"), Unique("R"), "Text");
			string template = RuleTemplate("t.xml", ""), data = Out("data.xml");
			string noRoot = "Root Node has not been properly defined in the template file.";
			// Both reasons are reported with IsSuccess still true and a warning as the first
			// entry. The data file holds only the wrapped reason.
			string noObject = "NULL Collections object in DoCollectionsOutput().";
			KeywordSetup setup = Setup();

			Check(setup.DoComponentOutput(rule, template, data), noRoot);
			// An empty collection is not null, so it passes the null check, and the missing root
			// is what gets reported.
			Check(setup.DoCollectionsOutput(new KeywordRuleCollection(), template, data), noRoot);
			// An empty root node from the caller counts as undefined.
			Check(setup.TemplateEditorTestExport(rule, template, data, ""), noRoot);
			// The template also lacks a root here, yet the null-object reason is the one reported,
			// so the null check comes first.
			Check(setup.DoComponentOutput(null, template, data), noObject);
			Check(setup.DoCollectionsOutput(null, template, data), noObject);
			Check(setup.TemplateEditorTestExport(null, template, data, "RULE"), noObject);

			void Check(Result r, string reason)
			{
				Assert.True(r.IsSuccess);
				// r[0] is the first entry of the result. It carries code 6922994 with Warning
				// severity, which leaves IsSuccess true.
				Assert.Equal(6922994, r[0].Code);
				Assert.Equal(ResultSeverity.Warning, r[0].Severity);
				Assert.Equal(reason, r.Description);
				Assert.Equal("<WELRIRIX>Unable to process OutputTemplateFile :" + template + ": due to :" + reason + ": in DoCollectionsOutput().</WELRIRIX>", Data(data));
			}
		}
	}
}
