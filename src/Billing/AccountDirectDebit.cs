/*
 * Maps an ACCOUNTDIRECTDEBIT row onto a component backed by the nested AccountDirectDebitData
 * store. The row links an account to the banking record it is debited from and carries a flag that
 * holds transmission. It has two parents, ACCOUNT through ACCOUNTKEY and IDENTITYBANKING through
 * IDENTITYBANKINGKEY, each exposed as a get-only reference resolved by moniker. Its schema is
 * cached after both parent schemas are fetched, since the two foreign keys need them.
 */
using System;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Resources;

namespace Welririx.Billing
{
	/// <summary>
	/// The direct-debit arrangement of an account (ACCOUNTDIRECTDEBIT): the bank account that is
	/// debited, and whether transmission to the bank is on hold.
	/// </summary>
	[Serializable]
	public class AccountDirectDebit : Component, IAccountDirectDebit
	{
		public AccountDirectDebit()
		{
			m_sTableName = "ACCOUNTDIRECTDEBIT";
			this.KeyColumns.Add(new DBRef(m_sTableName, "ACCOUNTDIRECTDEBITKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("ACCOUNTKEY", "ACCOUNTKEY", "ACCOUNT"));
			// There are two parent linkages, one for each foreign key column of the row.
			this.ParentLinkages.Add(new DBParentLinkage("IDENTITYBANKINGKEY", "IDENTITYBANKINGKEY", "IDENTITYBANKING"));
			this.SetDefaultValues();
		}

		public AccountDirectDebit(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "ACCOUNTDIRECTDEBIT";
			this.KeyColumns.Add(new DBRef(m_sTableName, "ACCOUNTDIRECTDEBITKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("ACCOUNTKEY", "ACCOUNTKEY", "ACCOUNT"));
			this.ParentLinkages.Add(new DBParentLinkage("IDENTITYBANKINGKEY", "IDENTITYBANKINGKEY", "IDENTITYBANKING"));
			this.SetDefaultValues();
		}

		[Serializable]
		public class AccountDirectDebitData : ComponentData<AccountDirectDebitData>
		{
			public int ACCOUNTDIRECTDEBITKEY;
			public int ACCOUNTKEY;
			public int IDENTITYBANKINGKEY;
			public bool ISTRANSMITONHOLD;
			public string MODBY;
			public DateTime MODDTTM;

			/// <summary>
			/// 6 equals the six fields and the indices 0 to 5; this count, the switch, Copy,
			/// SetDefaultValues and GetSchemaTable change together.
			/// </summary>
			public AccountDirectDebitData() : base(6) { }

			public override int GetColumnIndex(string name)
			{
				// Names are upper-cased first, so lookups ignore case; an unknown name gives -1.
				switch (name.ToUpper())
				{
					case "ACCOUNTDIRECTDEBITKEY": return 0;
					case "ACCOUNTKEY": return 1;
					case "IDENTITYBANKINGKEY": return 2;
					case "ISTRANSMITONHOLD": return 3;
					case "MODBY": return 4;
					case "MODDTTM": return 5;
				}
				return -1;
			}

			protected override void Copy(AccountDirectDebitData from, AccountDirectDebitData to)
			{
				to.ACCOUNTDIRECTDEBITKEY = from.ACCOUNTDIRECTDEBITKEY;
				to.ACCOUNTKEY = from.ACCOUNTKEY;
				to.IDENTITYBANKINGKEY = from.IDENTITYBANKINGKEY;
				to.ISTRANSMITONHOLD = from.ISTRANSMITONHOLD;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
			}
		}

		private AccountDirectDebitData _accountDirectDebitData = new AccountDirectDebitData();
		protected static SchemaTable m_SchemaTable;

		public virtual int AccountDirectDebitKey
		{
			get { return _accountDirectDebitData.ACCOUNTDIRECTDEBITKEY; }
			set { SetColumn("ACCOUNTDIRECTDEBITKEY", value); }
		}

		/// <summary>The debited account; the null record's account while none is set.</summary>
		public virtual Account Account
		{
			get { return (Account)GetReference("Welririx.Billing.Account", "Account", "ACCOUNTKEY"); }
		}

		/// <summary>The bank account that is debited; the null record while none is set.</summary>
		public virtual IIdentityBanking IdentityBankingInformation
		{
			// The banking record belongs to the Welririx.Resources namespace and is returned
			// through its IIdentityBanking interface, resolved from IDENTITYBANKINGKEY.
			get { return (IIdentityBanking)GetReference("Welririx.Resources.IdentityBanking", "IdentityBankingInformation", "IDENTITYBANKINGKEY"); }
		}

		/// <summary>True while the account's debits are not to be sent to the bank.</summary>
		public virtual bool IsTransmitOnHold
		{
			get { return GetColumn<bool>("ISTRANSMITONHOLD"); }
			set { SetColumn("ISTRANSMITONHOLD", value); }
		}

		public override string SystemLicense { get { return ""; } }
		public override IComponentData UnderlyingDataStore { get { return _accountDirectDebitData; } }

		public override void SetDefaultValues()
		{
			_accountDirectDebitData.ACCOUNTDIRECTDEBITKEY = NullDefault.IntDefault;
			_accountDirectDebitData.ACCOUNTKEY = NullDefault.IntDefault;
			_accountDirectDebitData.IDENTITYBANKINGKEY = NullDefault.IntDefault;
			// The flag starts at false rather than at a NullDefault value, which matches its
			// schema default of false.
			_accountDirectDebitData.ISTRANSMITONHOLD = false;
			_accountDirectDebitData.MODBY = NullDefault.StringDefault;
			_accountDirectDebitData.MODDTTM = NullDefault.DateTimeDefault;
		}

		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			if (m_SchemaTable == null)
			{
				// Both parent schemas are fetched before this table is built, because its two
				// foreign keys refer to them; the table is then cached.
				SchemaTable account, banking;
				Account.GetSchemaTable(out account);
				IdentityBanking.GetSchemaTable(out banking);
				SchemaTable t = new SchemaTable { Name = "ACCOUNTDIRECTDEBIT", Owner = "Welririx", CommonID = "AccountDirectDebit", ProductFamily = "Billing", HasNullRec = true, Moniker = "Welririx.Billing.AccountDirectDebit", TableType = TableType.PrimaryObject };
				t.AddColumn("ACCOUNTDIRECTDEBITKEY", "AccountDirectDebitKey", "I", 0, "", "PRIMARY");
				t.AddForeignKey("ACCOUNTKEY", "Account", account);
				t.AddForeignKey("IDENTITYBANKINGKEY", "IdentityBankingInformation", banking);
				t.AddColumn("ISTRANSMITONHOLD", "IsTransmitOnHold", "B", 0, "false");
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
