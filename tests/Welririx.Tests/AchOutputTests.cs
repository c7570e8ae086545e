/*
 * Runs one end-to-end test of KeywordSetup's ACH output against the database. It adds bank
 * accounts, accounts, direct debits and a payment batch, and writes the template and the XSLT to a
 * temporary folder. It then calls ACHFileOutputStart, PreNoteACHFileOutput, DDBillsACHOutputStart
 * and ACHFileOutputEnd, in that order, and compares every formatted record with expected text. A
 * second file on the same KeywordSetup then feeds in bad routing numbers and checks the counts and
 * totals in the data file. The current culture is set to invariant for the run and restored
 * afterwards.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Welririx.Billing;
using Welririx.Core;
using Welririx.Core.DataOutput;
using Welririx.Core.Security;
using Welririx.Resources;
using Xunit;

namespace Welririx.Tests
{
	/// <summary>
	/// The ACH bank file as a user writes one: ACHFileOutputStart, a pre-note batch, a direct-debit
	/// batch, ACHFileOutputEnd with an XSLT that lays the data file out as NACHA records of 94
	/// characters. The rules the file rests on:
	/// - transaction codes: pre-notes 28 (checking) and 38 (savings), debits 27 and 37;
	/// - routing number: the first eight digits, then the check digit (the ninth);
	/// - entry hash: the sum of the eight-digit routing numbers of the entries, per batch and
	///   over the file;
	/// - a payment whose direct debit is on hold gets no entry and is not counted;
	/// - the batch and file totals are the amounts of the entries written, whatever the stored
	///   batch amount says;
	/// - a batch key that loads no batch writes no batch (only a comment) and warns;
	/// - an entry whose output throws fails the result and is not counted, and a second file on
	///   the same setup starts its totals anew.
	/// </summary>
	public class AchOutputTests : DbTest, IDisposable
	{
		/// <summary>
		/// Prefixes of the keyword element names in the template: a keyword is the prefix followed
		/// by the property name, for example IB + "Name", or BILLING + "Payment_Amount".
		/// </summary>
		private const string IB = "KW_Welririx.Resources_IdentityBanking_";
		private const string BILLING = "KW_Welririx.Billing_";
		/// <summary>
		/// Each test instance gets a fresh folder under the system temp path, named through Unique
		/// so that runs do not collide; Dispose deletes it.
		/// </summary>
		private readonly string m_Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Unique("ach"))).FullName;

		public void Dispose()
		{
			// An IOException while deleting is swallowed, so the cleanup itself cannot fail the
			// test.
			try { Directory.Delete(m_Dir, true); } catch (IOException) { }
		}

		/// <summary>
		/// Has one section per batch kind. In each, the _DEFAULT actor is the object an entry is
		/// made for. For DIRECTDEBIT the other actors are reached along _RELATIONSHIP paths: from
		/// the payment to its direct debit, then from the direct debit to the bank and to the
		/// account. Each child element names a keyword as ActorID.Keyword.
		/// </summary>
		private const string Template =
			"<ACHFILE>" +
			"<PRENOTE><_ACTORS><_DEFAULT _ID=\"IB\" _MONIKER=\"Welririx.Resources.IdentityBanking\"/></_ACTORS>" +
			"<ROUTING><IB." + IB + "BankRoutingNumber/></ROUTING>" +
			"<DFIACCOUNT><IB." + IB + "BankAccountNumber/></DFIACCOUNT>" +
			"<NAME><IB." + IB + "Name/></NAME></PRENOTE>" +
			"<DIRECTDEBIT><_ACTORS><_DEFAULT _ID=\"PAY\" _MONIKER=\"Welririx.Billing.Payment\"/>" +
			"<_ACTOR _ID=\"DD\" _MONIKER=\"Welririx.Billing.AccountDirectDebit\" _RELATIONSHIP=\"PAY." + BILLING + "Payment_AccountDirectDebit\"/>" +
			"<_ACTOR _ID=\"BANK\" _MONIKER=\"Welririx.Resources.IdentityBanking\" _RELATIONSHIP=\"DD." + BILLING + "AccountDirectDebit_IdentityBankingInformation\"/>" +
			"<_ACTOR _ID=\"ACCT\" _MONIKER=\"Welririx.Billing.Account\" _RELATIONSHIP=\"DD." + BILLING + "AccountDirectDebit_Account\"/></_ACTORS>" +
			"<DFIACCOUNT><BANK." + IB + "BankAccountNumber/></DFIACCOUNT>" +
			"<AMOUNT><PAY." + BILLING + "Payment_Amount/></AMOUNT>" +
			"<INDIVIDUALID><ACCT." + BILLING + "Account_AccountNumber/></INDIVIDUALID>" +
			"<NAME><ACCT." + BILLING + "Account_Name/></NAME></DIRECTDEBIT>" +
			"</ACHFILE>";

		/// <summary>NACHA records from the data file; dates there are MM/dd/yyyy (invariant culture).</summary>
		private const string Xslt = @"<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'>
<xsl:output method='text'/>
<xsl:variable name='odfi' select=""'09100001'""/>
<xsl:variable name='company' select=""'1234567890'""/>
<xsl:template name='pad'><xsl:param name='s'/><xsl:param name='n'/>
<xsl:value-of select=""substring(concat($s, '                                        '), 1, $n)""/></xsl:template>
<xsl:template name='ymd'><xsl:param name='d'/>
<xsl:value-of select='concat(substring($d, 9, 2), substring($d, 1, 2), substring($d, 4, 2))'/></xsl:template>
<xsl:template name='cents'><xsl:param name='a'/><xsl:param name='n'/>
<xsl:value-of select=""format-number(round(number($a) * 100), substring('000000000000', 1, $n))""/></xsl:template>
<xsl:template match='/WELRIRIX'>
<xsl:text>101 0910000191234567890</xsl:text>
<xsl:call-template name='ymd'><xsl:with-param name='d' select='FILEHEADER/FILECREATIONDATE'/></xsl:call-template>
<xsl:value-of select=""translate(FILEHEADER/FILECREATIONTIME, ':', '')""/>
<xsl:text>A094101FIRST TEST BANK        CITY OF WELRIRIX               &#10;</xsl:text>
<xsl:apply-templates select='PRENOTE|DIRECTDEBIT'/>
<xsl:variable name='records' select='count(PRENOTE|DIRECTDEBIT) * 2 + count(*/EXTRACTDATE) + 2'/>
<xsl:value-of select=""concat('9', format-number(FILEFOOTER/BATCHCOUNT, '000000'), format-number(ceiling($records div 10), '000000'),
  format-number(FILEFOOTER/ENTRYCOUNT, '00000000'), format-number(FILEFOOTER/ENTRYHASH mod 10000000000, '0000000000'))""/>
<xsl:call-template name='cents'><xsl:with-param name='a' select='FILEFOOTER/TOTALDEBITAMOUNT'/><xsl:with-param name='n' select='12'/></xsl:call-template>
<xsl:text>000000000000                                       &#10;</xsl:text>
</xsl:template>
<xsl:template match='PRENOTE|DIRECTDEBIT'>
<xsl:text>5225CITY OF WELRIRIX                    </xsl:text><xsl:value-of select='$company'/><xsl:text>PPD</xsl:text>
<xsl:call-template name='pad'><xsl:with-param name='s' select=""substring('PRENOTE   UTILITY   ', 1 + 10 * number(name() = 'DIRECTDEBIT'), 10)""/><xsl:with-param name='n' select='10'/></xsl:call-template>
<xsl:call-template name='ymd'><xsl:with-param name='d' select='BATCHHEADER/COMPANYDESCRIPTIVEDATE'/></xsl:call-template>
<xsl:call-template name='ymd'><xsl:with-param name='d' select='BATCHHEADER/EFFECTIVEENTRYDATE'/></xsl:call-template>
<xsl:value-of select=""concat('   1', $odfi, format-number(BATCHHEADER/BATCHNUMBER, '0000000'), '&#10;')""/>
<xsl:apply-templates select='EXTRACTDATE'/>
<xsl:value-of select=""concat('8225', format-number(BATCHFOOTER/ENTRYCOUNT, '000000'), format-number(BATCHFOOTER/ENTRYHASH mod 10000000000, '0000000000'))""/>
<xsl:call-template name='cents'><xsl:with-param name='a' select='BATCHFOOTER/BATCHAMOUNT'/><xsl:with-param name='n' select='12'/></xsl:call-template>
<xsl:value-of select=""concat('000000000000', $company, '                         ', $odfi, format-number(BATCHFOOTER/BATCHNUMBER, '0000000'), '&#10;')""/>
</xsl:template>
<xsl:template match='PRENOTE/EXTRACTDATE'>
<xsl:value-of select='concat(6, TRANSACTIONCODE, substring(ROUTING, 1, 8), substring(ROUTING, 9, 1))'/>
<xsl:call-template name='pad'><xsl:with-param name='s' select='DFIACCOUNT'/><xsl:with-param name='n' select='17'/></xsl:call-template>
<xsl:call-template name='cents'><xsl:with-param name='a' select='AMOUNT'/><xsl:with-param name='n' select='10'/></xsl:call-template>
<xsl:call-template name='pad'><xsl:with-param name='s' select=""''""/><xsl:with-param name='n' select='15'/></xsl:call-template>
<xsl:call-template name='pad'><xsl:with-param name='s' select='NAME'/><xsl:with-param name='n' select='22'/></xsl:call-template>
<xsl:value-of select=""concat('  0', $odfi, format-number(TRACENUMBER, '0000000'), '&#10;')""/>
</xsl:template>
<xsl:template match='DIRECTDEBIT/EXTRACTDATE'>
<xsl:value-of select=""concat(6, TRANSACTIONCODE, format-number(ROUTINGNUMBER, '00000000'), ROUTINGCHECKDIGIT)""/>
<xsl:call-template name='pad'><xsl:with-param name='s' select='DFIACCOUNT'/><xsl:with-param name='n' select='17'/></xsl:call-template>
<xsl:call-template name='cents'><xsl:with-param name='a' select='AMOUNT'/><xsl:with-param name='n' select='10'/></xsl:call-template>
<xsl:call-template name='pad'><xsl:with-param name='s' select='INDIVIDUALID'/><xsl:with-param name='n' select='15'/></xsl:call-template>
<xsl:call-template name='pad'><xsl:with-param name='s' select='NAME'/><xsl:with-param name='n' select='22'/></xsl:call-template>
<xsl:value-of select=""concat('  0', TRACENUMBER, '&#10;')""/>
</xsl:template>
</xsl:stylesheet>";

		/// <summary>
		/// Registers a keyword for each Namespace;Object;Property triple the template uses,
		/// including the two AccountDirectDebit relationships that lead to the bank and the
		/// account.
		/// </summary>
		private static void DefineKeywords()
		{
			DefineBOKeywords(
				"Welririx.Resources;IdentityBanking;BankRoutingNumber",
				"Welririx.Resources;IdentityBanking;BankAccountNumber",
				"Welririx.Resources;IdentityBanking;Name",
				"Welririx.Billing;Payment;Amount",
				"Welririx.Billing;Payment;AccountDirectDebit",
				"Welririx.Billing;AccountDirectDebit;IdentityBankingInformation",
				"Welririx.Billing;AccountDirectDebit;Account",
				"Welririx.Billing;Account;AccountNumber",
				"Welririx.Billing;Account;Name");
		}

		/// <summary>
		/// Adds an IdentityBanking row and fails the test at once if Add does not succeed.
		/// </summary>
		private static IdentityBanking Bank(DirectDebitAcctType type, string routing, string account, string name)
		{
			IdentityBanking b = new IdentityBanking();
			b.BankAccountType = type;
			b.BankRoutingNumber = routing;
			b.BankAccountNumber = account;
			b.Name = name;
			Assert.True(b.Add().IsSuccess);
			return b;
		}

		/// <summary>
		/// Adds an account, then inserts its direct debit by SQL, taking the key from the sequence
		/// and getting it back with RETURNING. onHold goes into ISTRANSMITONHOLD, which decides
		/// whether a payment on this direct debit gets an entry.
		/// </summary>
		private static int DirectDebit(IdentityBanking bank, string accountNumber, string name, bool onHold)
		{
			Account a = new Account();
			a.AccountNumber = accountNumber;
			a.Name = name;
			Assert.True(a.Add().IsSuccess);
			return Convert.ToInt32(Provider.ExecuteScalar(
				"INSERT INTO ACCOUNTDIRECTDEBIT (ACCOUNTDIRECTDEBITKEY, ACCOUNTKEY, IDENTITYBANKINGKEY, ISTRANSMITONHOLD, MODDTTM) " +
				"VALUES (nextval('ZEQ_ACCOUNTDIRECTDEBIT'), @p0, @p1, @p2, now()) RETURNING ACCOUNTDIRECTDEBITKEY", a.AccountKey, bank.IdentityBankingKey, onHold));
		}

		/// <summary>
		/// Inserts one payment of the batch by SQL; the trace is stored as given and appears
		/// unchanged as the entry's trace number.
		/// </summary>
		private static void AddPayment(int batchKey, int directDebitKey, decimal amount, string trace)
		{
			Provider.ExecuteNonQuery(
				"INSERT INTO PAYMENT (PAYMENTKEY, PAYMENTBATCHKEY, ACCOUNTDIRECTDEBITKEY, AMOUNT, TRACENUMBER, MODDTTM) " +
				"VALUES (nextval('ZEQ_PAYMENT'), @p0, @p1, @p2, @p3, now())", batchKey, directDebitKey, amount, trace);
		}

		/// <summary>
		/// Left-justifies and cuts to n characters, matching the XSLT's pad template for
		/// fixed-width fields.
		/// </summary>
		private static string Pad(string s, int n)
		{
			return s.PadRight(n).Substring(0, n);
		}

		[Fact]
		public void AchFileHoldsAPreNoteBatchAndADirectDebitBatchWithoutThePaymentOnHold()
		{
			// Invariant culture makes the data file's amounts use a dot and its dates MM/dd/yyyy,
			// which the XSLT's cents and ymd templates expect; the finally block puts the old
			// culture back.
			CultureInfo culture = CultureInfo.CurrentCulture;
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			try
			{
				DefineKeywords();
				string id = Unique("");
				// Eight characters of a unique id tag this run's accounts, so their names and
				// numbers belong to this run alone.
				string acct = id.Substring(0, 8);

				// Pre-notes for a checking and a savings account.
				IdentityBanking checking = Bank(DirectDebitAcctType.Checking, "021000021", "C" + acct, "PRE CHK " + acct);
				IdentityBanking savings = Bank(DirectDebitAcctType.Savings, "011401533", "S" + acct, "PRE SAV " + acct);

				// A batch of three payments; the third account's direct debit is on hold. The stored
				// batch amount includes it.
				IdentityBanking debitChecking = Bank(DirectDebitAcctType.Checking, "091000019", "D" + acct, "DD CHK " + acct);
				IdentityBanking debitSavings = Bank(DirectDebitAcctType.Savings, "026009593", "E" + acct, "DD SAV " + acct);
				IdentityBanking heldBank = Bank(DirectDebitAcctType.Checking, "122000247", "H" + acct, "DD HELD " + acct);
				int dd1 = DirectDebit(debitChecking, "A1" + acct, "ANN " + acct, false);
				int dd2 = DirectDebit(debitSavings, "A2" + acct, "BOB " + acct, false);
				int held = DirectDebit(heldBank, "A3" + acct, "HELD " + acct, true);
				// The stored batch amount 305.74 is 125.50 + 99.99 + 80.25, the held payment
				// included; the file must show 205.75 instead.
				int batchKey = Convert.ToInt32(Provider.ExecuteScalar(
					"INSERT INTO PAYMENTBATCH (PAYMENTBATCHKEY, BATCHAMOUNT, POSTEDDTTM, MODDTTM) " +
					"VALUES (nextval('ZEQ_PAYMENTBATCH'), 305.74, '2025-03-14', now()) RETURNING PAYMENTBATCHKEY"));
				AddPayment(batchKey, dd1, 125.50m, "091000010000101");
				// The held payment sits between the others, so trace 102 must be missing between
				// 101 and 103.
				AddPayment(batchKey, held, 99.99m, "091000010000102");
				AddPayment(batchKey, dd2, 80.25m, "091000010000103");

				string template = Path.Combine(m_Dir, "AchTemplate.xml");
				string xslt = Path.Combine(m_Dir, "Ach.xslt");
				string data = Path.Combine(m_Dir, "ach.xml");
				string formatted = Path.Combine(m_Dir, "ach.txt");
				File.WriteAllText(template, Template);
				File.WriteAllText(xslt, Xslt);

				KeywordSetup setup = (KeywordSetup)ServerApplication.NewComponent("Welririx.Core.DataOutput.KeywordSetup", UserSecurityService.CurrentUser);
				Result r = setup.ACHFileOutputStart(template, data, formatted);
				Assert.True(r.IsSuccess, r.Description);
				// Two keys give two pre-note entries; 17 March 2025 appears as 250317, the
				// effective entry date of the batch header.
				r = setup.PreNoteACHFileOutput(new ArrayList { checking.IdentityBankingKey, savings.IdentityBankingKey }, new DateTime(2025, 3, 17), new DateTime(2025, 3, 20));
				Assert.True(r.IsSuccess, r.Description);
				// Writes the direct-debit batch: two entries, with the held payment left out.
				r = setup.DDBillsACHOutputStart(batchKey, new ArrayList());
				Assert.True(r.IsSuccess, r.Description);
				// A batch key that loads no batch adds no batch to the file, and says so.
				r = setup.DDBillsACHOutputStart(int.MaxValue, new ArrayList());
				Assert.Contains(Enumerable.Range(0, r.Count), i => r[i].Code == 6922999);
				r = setup.ACHFileOutputEnd(xslt);
				Assert.True(r.IsSuccess, r.Description);

				string xml = File.ReadAllText(data);
				// Throws, and so fails the test, if the data file is not well-formed XML.
				new XmlDocument().LoadXml(xml);
				// RemoveEmptyEntries drops the empty piece after the final newline, leaving one
				// string per record.
				string[] lines = File.ReadAllText(formatted).Split('\n', StringSplitOptions.RemoveEmptyEntries);
				// On failure the message shows the data file and the records, so the wrong field
				// can be spotted.
				Assert.True(lines.All(l => l.Length == 94), xml + "\n" + string.Join("\n", lines));

				// Creation date and time and the company descriptive date are today's.
				Assert.Matches("^[0-9]{10}$", lines[0].Substring(23, 10));
				lines[0] = lines[0].Substring(0, 23) + "##########" + lines[0].Substring(33);
				for (int i = 0; i < lines.Length; i++)
					if (lines[i][0] == '5')
					{
						// In each batch header, characters 63 to 68 hold the company descriptive
						// date, which is today's date, so it is masked the same way.
						Assert.Matches("^[0-9]{6}$", lines[i].Substring(63, 6));
						lines[i] = lines[i].Substring(0, 63) + "######" + lines[i].Substring(69);
					}

				// The file header comes first, then for each batch a 5 header, its 6 entries and
				// an 8 footer, then the 9 file footer. The pre-note footer hash is 02100002 +
				// 01140153 = 3240155 and its amount is 0. The debit footer hash is 09100001 +
				// 02600959 = 11700960 and its amount is 125.50 + 80.25 = 205.75, written as 20575
				// cents. The 9 record counts 2 batches, 1 block (2 × 2 + 4 + 2 = 10 records, ten
				// to a block), 4 entries and hash 14941115.
				string[] expected =
				{
					"101 0910000191234567890##########A094101FIRST TEST BANK        CITY OF WELRIRIX               ",
					"5225CITY OF WELRIRIX                    1234567890PPDPRENOTE   ######250317   1091000010000001",
					"628" + "02100002" + "1" + Pad("C" + acct, 17) + "0000000000" + Pad("", 15) + Pad("PRE CHK " + acct, 22) + "  0" + "091000010000000",
					"638" + "01140153" + "3" + Pad("S" + acct, 17) + "0000000000" + Pad("", 15) + Pad("PRE SAV " + acct, 22) + "  0" + "091000010000001",
					"8225000002" + "0003240155" + "000000000000" + "000000000000" + "1234567890" + Pad("", 25) + "09100001" + "0000001",
					"5225CITY OF WELRIRIX                    1234567890PPDUTILITY   ######250314   1091000010000002",
					"627" + "09100001" + "9" + Pad("D" + acct, 17) + "0000012550" + Pad("A1" + acct, 15) + Pad("ANN " + acct, 22) + "  0" + "091000010000101",
					"637" + "02600959" + "3" + Pad("E" + acct, 17) + "0000008025" + Pad("A2" + acct, 15) + Pad("BOB " + acct, 22) + "  0" + "091000010000103",
					"8225000002" + "0011700960" + "000000020575" + "000000000000" + "1234567890" + Pad("", 25) + "09100001" + "0000002",
					"9000002000001" + "00000004" + "0014941115" + "000000020575" + "000000000000" + Pad("", 39),
				};
				// Pre-note traces come out as the ODFI number plus a counter from 0, while debit
				// entries carry the trace stored on the payment.
				Assert.Equal(expected, lines);

				// The rules, one by one: codes, routing and check digit, hash, the payment on hold.
				Assert.Equal(new[] { "28", "38", "27", "37" }, lines.Where(l => l[0] == '6').Select(l => l.Substring(1, 2)));
				// The batch footer hash sits at characters 10 to 19, the file footer's at 21 to
				// 30.
				Assert.Equal(02100002 + 01140153, long.Parse(lines[4].Substring(10, 10)));
				Assert.Equal(09100001 + 02600959, long.Parse(lines[8].Substring(10, 10)));
				Assert.Equal(02100002 + 01140153 + 09100001 + 02600959, long.Parse(lines[9].Substring(21, 10)));
				// Neither the held account's name, its routing prefix nor its trace number appears
				// anywhere in the file.
				Assert.DoesNotContain(lines, l => l.Contains("HELD") || l.Contains("12200024") || l.EndsWith("091000010000102"));
				Assert.Equal(4, lines.Count(l => l[0] == '6'));

				// A second file: a pre-note and a payment whose routing numbers hold a letter, each
				// before a good one.
				IdentityBanking typo = Bank(DirectDebitAcctType.Checking, "0210000X1", "T" + acct, "PRE TYPO " + acct);
				int bad = DirectDebit(Bank(DirectDebitAcctType.Checking, "09100001X", "F" + acct, "DD TYPO " + acct), "A4" + acct, "TYPO " + acct, false);
				int batch2 = Convert.ToInt32(Provider.ExecuteScalar(
					"INSERT INTO PAYMENTBATCH (PAYMENTBATCHKEY, BATCHAMOUNT, POSTEDDTTM, MODDTTM) " +
					"VALUES (nextval('ZEQ_PAYMENTBATCH'), 50, '2025-03-21', now()) RETURNING PAYMENTBATCHKEY"));
				AddPayment(batch2, bad, 10m, "091000010000201");
				AddPayment(batch2, dd2, 40m, "091000010000202");
				// A new file on the same setup must start its counts and totals from zero, not
				// carry the first file's.
				Assert.True(setup.ACHFileOutputStart(template, data, formatted).IsSuccess);
				// Fails because the typo entry fails, yet the savings pre-note is still written.
				Assert.False(setup.PreNoteACHFileOutput(new ArrayList { typo.IdentityBankingKey, savings.IdentityBankingKey }, new DateTime(2025, 3, 24), new DateTime(2025, 3, 27)).IsSuccess);
				// Fails the same way for the bad payment; only the payment of 40 is written.
				Assert.False(setup.DDBillsACHOutputStart(batch2, new ArrayList()).IsSuccess);
				Assert.True(setup.ACHFileOutputEnd(xslt).IsSuccess);
				XmlDocument doc = new XmlDocument();
				doc.Load(data);
				// Collects the trimmed text of every node the XPath selects, in document order.
				Func<string, string[]> values = path => doc.SelectNodes(path).Cast<XmlNode>().Select(n => n.InnerText.Trim()).ToArray();
				// One entry per batch; the failed entries are not counted.
				Assert.Equal(new[] { "1", "1" }, values("//BATCHFOOTER/ENTRYCOUNT"));
				Assert.Equal(new[] { "091000010000202" }, values("//DIRECTDEBIT/EXTRACTDATE/TRACENUMBER"));
				// The pre-note batch amount is 0, and the debit batch is 40.00 rather than the
				// stored 50, because the failed 10 is not counted.
				Assert.Equal(new[] { "0", "40.00" }, values("//BATCHFOOTER/BATCHAMOUNT"));
				// The file totals cover this file alone: 2 batches, 2 entries, hash 1140153 +
				// 2600959 = 3741112, and a debit total of 40.00.
				Assert.Equal(new[] { "2", "2", (01140153 + 02600959).ToString(), "40.00" },
					values("//FILEFOOTER/BATCHCOUNT|//FILEFOOTER/ENTRYCOUNT|//FILEFOOTER/ENTRYHASH|//FILEFOOTER/TOTALDEBITAMOUNT"));
			}
			finally
			{
				// Restored even when an assertion throws, so later tests get the culture they
				// started with.
				CultureInfo.CurrentCulture = culture;
			}
		}
	}
}
