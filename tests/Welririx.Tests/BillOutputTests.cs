/*
 * Tests the bill and collections output of KeywordSetup. Each template names a default actor and
 * further actors reached through a relationship keyword, and it holds actor.keyword references in
 * element content or attribute values that the output fills from stored objects. Tests define the
 * BO keywords that the templates use, add Billing records, write the templates to temporary files
 * and run the output into another temporary file. They then parse that file to check each record's
 * values. The collections test also applies the stylesheet that its template names, as a caller
 * would.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Xml;
using Welririx.Billing;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.DataOutput;
using Welririx.Core.Security;
using Xunit;

namespace Welririx.Tests
{
	/// <summary>
	/// Bills and collection letters written through output templates whose BO keywords read the
	/// Billing components.
	/// </summary>
	public class BillOutputTests : DbTest
	{
		/// <summary>
		/// MAIN is the bill being written; ACCT is the account reached through the bill's Account
		/// keyword, and its AccountNumber fills the NUMBER attribute of ACCOUNT.
		/// </summary>
		private const string BillTemplate =
			"<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
			"<BILLTEMPLATE><BILL><_ACTORS>" +
			"<_DEFAULT _ID=\"MAIN\" _MONIKER=\"Welririx.Billing.Bill\"/>" +
			"<_ACTOR _ID=\"ACCT\" _MONIKER=\"Welririx.Billing.Account\" _RELATIONSHIP=\"MAIN.KW_Welririx.Billing_Bill_Account\"/>" +
			"</_ACTORS>" +
			"<NUMBER><MAIN.KW_Welririx.Billing_Bill_BillNumber/></NUMBER>" +
			"<DUEDATE><MAIN.KW_Welririx.Billing_Bill_DueDate/></DUEDATE>" +
			"<AMOUNT><MAIN.KW_Welririx.Billing_Bill_Amount/></AMOUNT>" +
			"<ACCOUNT NUMBER=\"ACCT.KW_Welririx.Billing_Account_AccountNumber\"><ACCT.KW_Welririx.Billing_Account_Name/></ACCOUNT>" +
			"</BILL></BILLTEMPLATE>";

		/// <summary>
		/// {XSLT} is replaced with a stylesheet path before the file is written; _KWESTUFF carries
		/// that path for GetXsltPath.
		/// </summary>
		private const string CollectionsTemplate =
			"<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
			"<LETTERS><_KWESTUFF><_XSLT VALUE=\"{XSLT}\"/></_KWESTUFF><COLLECTIONS><_ACTORS>" +
			"<_DEFAULT _ID=\"DLQ\" _MONIKER=\"Welririx.Billing.AccountDelinquency\"/>" +
			"<_ACTOR _ID=\"ACCT\" _MONIKER=\"Welririx.Billing.Account\" _RELATIONSHIP=\"DLQ.KW_Welririx.Billing_AccountDelinquency_Account\"/>" +
			"</_ACTORS>" +
			"<ACCOUNT><ACCT.KW_Welririx.Billing_Account_AccountNumber/></ACCOUNT>" +
			"<NAME><ACCT.KW_Welririx.Billing_Account_Name/></NAME>" +
			"<AMOUNTDUE><DLQ.KW_Welririx.Billing_AccountDelinquency_AmountDue/></AMOUNTDUE>" +
			"<DAYSPASTDUE><DLQ.KW_Welririx.Billing_AccountDelinquency_DaysPastDue/></DAYSPASTDUE>" +
			"</COLLECTIONS></LETTERS>";

		/// <summary>The BO keywords that the templates read; those stored by an earlier run stay.</summary>
		private static void DefineKeywords()
		{
			// Besides the value keywords, this includes the relationship keywords Bill Account and
			// AccountDelinquency Account, which the _RELATIONSHIP attributes use.
			DefineBOKeywords(
				"Welririx.Billing;Bill;BillNumber",
				"Welririx.Billing;Bill;DueDate",
				"Welririx.Billing;Bill;Amount",
				"Welririx.Billing;Bill;Account",
				"Welririx.Billing;Account;AccountNumber",
				"Welririx.Billing;Account;Name",
				"Welririx.Billing;AccountDelinquency;AmountDue",
				"Welririx.Billing;AccountDelinquency;DaysPastDue",
				"Welririx.Billing;AccountDelinquency;Account");
		}

		private static KeywordSetup Setup()
		{
			// The component is created by type name for the current user, then cast to
			// KeywordSetup.
			return (KeywordSetup)ServerApplication.NewComponent("Welririx.Core.DataOutput.KeywordSetup", UserSecurityService.CurrentUser);
		}

		private static string Temp(string name, string text = null)
		{
			// The unique prefix keeps repeated runs on separate files.
			string path = Path.Combine(Path.GetTempPath(), Unique("bill") + name);
			// Without text, only the path is returned, for output files that the code under test
			// writes.
			if (text != null) File.WriteAllText(path, text);
			return path;
		}

		private static Account NewAccount(string number, string name)
		{
			Account a = new Account();
			a.AccountNumber = number;
			a.Name = name;
			Assert.True(a.Add().IsSuccess);
			return a;
		}

		private static Bill NewBill(Account account, string number, DateTime due, decimal amount)
		{
			Bill b = new Bill();
			b.Account = account;
			b.BillNumber = number;
			// The bill date is set 30 days before the due date.
			b.BillDate = due.AddDays(-30);
			b.DueDate = due;
			b.Amount = amount;
			Assert.True(b.Add().IsSuccess);
			return b;
		}

		[Fact]
		public void DoBillOutputWritesEachStoredBillAndACommentForAMissingOne()
		{
			DefineKeywords();
			string tag = Unique("");
			Account a1 = NewAccount("A1-" + tag, "Smith & Sons " + tag);
			Account a2 = NewAccount("A2-" + tag, "Jones " + tag);
			int k1 = NewBill(a1, "B1-" + tag, new DateTime(2025, 3, 31), 123.45m).BillKey;
			int k2 = NewBill(a2, "B2-" + tag, new DateTime(2025, 4, 30), 67.8m).BillKey;
			// Used as a key that the test expects to find no bill for.
			const int missing = int.MaxValue;

			string data = Temp("bills.xml");
			// The missing key sits between two real ones, so the checks below can show that its
			// record doesn't carry the previous bill's values.
			Result r = Setup().DoBillOutput(new ArrayList { k1, missing, k2 }, Temp("BillTemplate.xml", BillTemplate), data);
			Assert.True(r.IsSuccess, r.Description);
			// A missing bill doesn't fail the run; its message is added to the description.
			Assert.Contains("Unable to load Bill :" + missing + ":", r.Description);

			XmlDocument doc = new XmlDocument();
			doc.Load(data);
			// The output root is WELRIRIX, not the template's root, and every requested key, found
			// or not, gets a BILL element.
			Assert.Equal("WELRIRIX", doc.DocumentElement.Name);
			Assert.Equal(3, doc.SelectNodes("/WELRIRIX/BILL").Count);

			// Each stored bill holds its own values, read back from the database.
			foreach (object[] expected in new[] {
				new object[] { k1, "B1-" + tag, "123.45", "A1-" + tag, "Smith & Sons " + tag },
				new object[] { k2, "B2-" + tag, "67.80", "A2-" + tag, "Jones " + tag } })
			{
				// Each BILL element carries the bill key as its ID attribute.
				XmlNode bill = doc.SelectSingleNode("/WELRIRIX/BILL[@ID='" + expected[0] + "']");
				Assert.NotNull(bill);
				Assert.Equal((string)expected[1], bill.SelectSingleNode("NUMBER").InnerText);
				// Amounts are written with two decimals, so 67.8 comes out as "67.80".
				Assert.Equal((string)expected[2], bill.SelectSingleNode("AMOUNT").InnerText);
				Assert.Equal((string)expected[3], bill.SelectSingleNode("ACCOUNT/@NUMBER").Value);
				// InnerText unescapes XML, so a name holding an ampersand compares equal to the
				// stored name.
				Assert.Equal((string)expected[4], bill.SelectSingleNode("ACCOUNT").InnerText);
			}
			// The due date text must parse back to the stored date under the invariant culture.
			Assert.Equal(new DateTime(2025, 3, 31), DateTime.Parse(doc.SelectSingleNode("/WELRIRIX/BILL[@ID='" + k1 + "']/DUEDATE").InnerText, System.Globalization.CultureInfo.InvariantCulture));

			// The missing bill holds only its comment, not the values of the bill before it.
			XmlNode gone = doc.SelectSingleNode("/WELRIRIX/BILL[@ID='" + missing + "']");
			// One comment node and nothing else.
			Assert.Equal(1, gone.ChildNodes.Count);
			Assert.Equal(XmlNodeType.Comment, gone.FirstChild.NodeType);
			// The comment text carries a space at each end.
			Assert.Equal(" Unable to load and process Bill :" + missing + ": ", gone.FirstChild.Value);
		}

		[Fact]
		public void DoDelinquencyCollectionsOutputWritesOneRecordPerDelinquency()
		{
			DefineKeywords();
			string tag = Unique("");
			Account a1 = NewAccount("D1-" + tag, "Brown " + tag);
			Account a2 = NewAccount("D2-" + tag, "Green " + tag);
			// Each entry holds the account, the amount due and the days past due.
			foreach (object[] d in new[] { new object[] { a1, 250.5m, 45 }, new object[] { a2, 80m, 90 } })
			{
				AccountDelinquency delinquency = new AccountDelinquency();
				delinquency.Account = (Account)d[0];
				delinquency.AmountDue = (decimal)d[1];
				delinquency.DaysPastDue = (int)d[2];
				Assert.True(delinquency.Add().IsSuccess);
			}

			// The delinquencies of this test's accounts, loaded from the database through the account.
			AccountDelinquencyCollection delinquencies = new AccountDelinquencyCollection();
			DBOperativeCollection where = new DBOperativeCollection();
			where.Add(new IDOperativeByCommonID("Billing", "AccountDelinquency.Account.AccountNumber", ComparisonOperator.Contains, "-" + tag));
			Assert.True(delinquencies.Load(where).IsSuccess);
			Assert.Equal(2, delinquencies.Count);

			string data = Temp("collections.xml");
			// Produces text output: one letter for each COLLECTIONS element, each ending in "|".
			string xslt = Temp("Letters.xslt", "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:output method=\"text\"/>" +
				"<xsl:template match=\"/\"><xsl:for-each select=\"//COLLECTIONS\">Dear <xsl:value-of select=\"NAME\"/>: <xsl:value-of select=\"AMOUNTDUE\"/> is <xsl:value-of select=\"DAYSPASTDUE\"/> days past due.|</xsl:for-each></xsl:template></xsl:stylesheet>");
			// The template is written only after its placeholder holds the stylesheet's path.
			string template = Temp("CollectionsTemplate.xml", CollectionsTemplate.Replace("{XSLT}", xslt));
			Result r = Setup().DoDelinquencyCollectionsOutput(delinquencies, template, data);
			Assert.True(r.IsSuccess, r.Description);

			// Then the stylesheet that the template names, as a caller applies it.
			OutputTemplateProcess process = new OutputTemplateProcess(template, UserSecurityService.CurrentUser);
			// Both results are joined with + and checked once; the template is loaded and output
			// started before the path is asked for.
			Assert.True((process.LoadOutputTemplate() + process.DoOutputStart()).IsSuccess);
			string named = null;
			// Fills named with the path taken from the template's _XSLT element.
			process.GetXsltPath(ref named);
			System.Xml.Xsl.XslCompiledTransform transform = new System.Xml.Xsl.XslCompiledTransform();
			transform.Load(named);
			StringWriter letters = new StringWriter();
			transform.Transform(data, null, letters);
			// Letters follow record order in the data file, with amounts in two decimals, so 80
			// becomes "80.00".
			Assert.Equal("Dear Brown " + tag + ": 250.50 is 45 days past due.|Dear Green " + tag + ": 80.00 is 90 days past due.|", letters.ToString());

			XmlDocument doc = new XmlDocument();
			doc.Load(data);
			XmlNodeList records = doc.SelectNodes("/WELRIRIX/COLLECTIONS");
			Assert.Equal(2, records.Count);
			// Expected values follow the collection's order, so records must keep the order in
			// which the delinquencies were loaded; each ID is the delinquency key.
			string[][] expected = {
				new[] { Convert.ToString(((AccountDelinquency)delinquencies[0]).AccountDelinquencyKey), "D1-" + tag, "Brown " + tag, "250.50", "45" },
				new[] { Convert.ToString(((AccountDelinquency)delinquencies[1]).AccountDelinquencyKey), "D2-" + tag, "Green " + tag, "80.00", "90" } };
			for (int i = 0; i < 2; i++)
			{
				Assert.Equal(expected[i][0], records[i].Attributes["ID"].Value);
				Assert.Equal(expected[i][1], records[i].SelectSingleNode("ACCOUNT").InnerText);
				Assert.Equal(expected[i][2], records[i].SelectSingleNode("NAME").InnerText);
				Assert.Equal(expected[i][3], records[i].SelectSingleNode("AMOUNTDUE").InnerText);
				Assert.Equal(expected[i][4], records[i].SelectSingleNode("DAYSPASTDUE").InnerText);
			}
		}
	}
}
