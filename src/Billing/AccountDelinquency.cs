/*
 * Maps an ACCOUNTDELINQUENCY row, the amount an account owes and how many days it is past due,
 * onto a component whose values live in the nested AccountDelinquencyData store. The account is
 * reached through ACCOUNTKEY as a referenced Account, while the amount and the days are plain
 * columns. Its schema is cached after Account's, to whose table the foreign key points.
 * AccountDelinquencyCollection reuses both this data layout and this schema.
 */
using System;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Billing
{
	/// <summary>
	/// The amount that an account owes past its due dates (ACCOUNTDELINQUENCY), output by
	/// KeywordSetup.DoDelinquencyCollectionsOutput.
	/// </summary>
	[Serializable]
	public class AccountDelinquency : Component, IAccountDelinquency
	{
		public AccountDelinquency()
		{
			m_sTableName = "ACCOUNTDELINQUENCY";
			this.KeyColumns.Add(new DBRef(m_sTableName, "ACCOUNTDELINQUENCYKEY"));
			// ACCOUNTDELINQUENCYKEY identifies the row; the parent linkage ties ACCOUNTKEY to the
			// ACCOUNT row with the same key.
			this.ParentLinkages.Add(new DBParentLinkage("ACCOUNTKEY", "ACCOUNTKEY", "ACCOUNT"));
			this.SetDefaultValues();
		}

		public AccountDelinquency(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "ACCOUNTDELINQUENCY";
			this.KeyColumns.Add(new DBRef(m_sTableName, "ACCOUNTDELINQUENCYKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("ACCOUNTKEY", "ACCOUNTKEY", "ACCOUNT"));
			this.SetDefaultValues();
		}

		[Serializable]
		public class AccountDelinquencyData : ComponentData<AccountDelinquencyData>
		{
			public int ACCOUNTDELINQUENCYKEY;
			public int ACCOUNTKEY;
			public decimal AMOUNTDUE;
			public int DAYSPASTDUE;
			public string MODBY;
			public DateTime MODDTTM;

			/// <summary>
			/// 6 equals the six fields and the indices 0 to 5; this count, the switch, Copy,
			/// SetDefaultValues and GetSchemaTable change together.
			/// </summary>
			public AccountDelinquencyData() : base(6) { }

			public override int GetColumnIndex(string name)
			{
				// Names are upper-cased first, so lookups ignore case; an unknown name gives -1.
				switch (name.ToUpper())
				{
					case "ACCOUNTDELINQUENCYKEY": return 0;
					case "ACCOUNTKEY": return 1;
					case "AMOUNTDUE": return 2;
					case "DAYSPASTDUE": return 3;
					case "MODBY": return 4;
					case "MODDTTM": return 5;
				}
				return -1;
			}

			protected override void Copy(AccountDelinquencyData from, AccountDelinquencyData to)
			{
				to.ACCOUNTDELINQUENCYKEY = from.ACCOUNTDELINQUENCYKEY;
				to.ACCOUNTKEY = from.ACCOUNTKEY;
				to.AMOUNTDUE = from.AMOUNTDUE;
				to.DAYSPASTDUE = from.DAYSPASTDUE;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
			}
		}

		private AccountDelinquencyData _accountDelinquencyData = new AccountDelinquencyData();
		protected static SchemaTable m_SchemaTable;

		public virtual int AccountDelinquencyKey
		{
			get { return _accountDelinquencyData.ACCOUNTDELINQUENCYKEY; }
			set { SetColumn("ACCOUNTDELINQUENCYKEY", value); }
		}

		/// <summary>The delinquent account; the null record's account while none is set.</summary>
		public virtual Account Account
		{
			// The reference is resolved through the ACCOUNTKEY column and cast to Account; the
			// setter goes through the same moniker, property name and column.
			get { return (Account)GetReference("Welririx.Billing.Account", "Account", "ACCOUNTKEY"); }
			set { SetReference("Welririx.Billing.Account", "Account", "ACCOUNTKEY", value); }
		}

		public virtual decimal AmountDue
		{
			// The amount is held as a decimal, with column type M in the schema, unlike the double
			// readings of the water components.
			get { return GetColumn<decimal>("AMOUNTDUE"); }
			set { SetColumn("AMOUNTDUE", value); }
		}

		public virtual int DaysPastDue
		{
			get { return GetColumn<int>("DAYSPASTDUE"); }
			set { SetColumn("DAYSPASTDUE", value); }
		}

		public override string SystemLicense { get { return ""; } }
		public override IComponentData UnderlyingDataStore { get { return _accountDelinquencyData; } }

		public override void SetDefaultValues()
		{
			_accountDelinquencyData.ACCOUNTDELINQUENCYKEY = NullDefault.IntDefault;
			_accountDelinquencyData.ACCOUNTKEY = NullDefault.IntDefault;
			// These defaults are the NullDefault values, while the schema declares 0 in the
			// database for AMOUNTDUE and DAYSPASTDUE.
			_accountDelinquencyData.AMOUNTDUE = NullDefault.DecimalDefault;
			_accountDelinquencyData.DAYSPASTDUE = NullDefault.IntDefault;
			_accountDelinquencyData.MODBY = NullDefault.StringDefault;
			_accountDelinquencyData.MODDTTM = NullDefault.DateTimeDefault;
		}

		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			// Account's schema is fetched first because the ACCOUNTKEY foreign key needs it; the
			// built table is cached for all later calls.
			if (m_SchemaTable == null)
			{
				SchemaTable account;
				Account.GetSchemaTable(out account);
				SchemaTable t = new SchemaTable { Name = "ACCOUNTDELINQUENCY", Owner = "Welririx", CommonID = "AccountDelinquency", ProductFamily = "Billing", HasNullRec = true, Moniker = "Welririx.Billing.AccountDelinquency", TableType = TableType.PrimaryObject };
				t.AddColumn("ACCOUNTDELINQUENCYKEY", "AccountDelinquencyKey", "I", 0, "", "PRIMARY");
				t.AddForeignKey("ACCOUNTKEY", "Account", account);
				t.AddColumn("AMOUNTDUE", "AmountDue", "M", 0, "0");
				t.AddColumn("DAYSPASTDUE", "DaysPastDue", "I", 0, "0");
				t.AddColumn("MODBY", "LastModifiedBy", "V", 30, "");
				t.AddColumn("MODDTTM", "LastModifiedDateTime", "T", 0, "");
				m_SchemaTable = t;
			}
			oTable = m_SchemaTable;
			return Result.Success;
		}

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			return GetSchemaTable(out oTable);
		}
	}
}
