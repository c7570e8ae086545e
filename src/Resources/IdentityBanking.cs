/*
 * Maps the IDENTITYBANKING table onto a component. Each row is one bank account with its type,
 * routing number, account number and holder name. The values sit in a nested data object with
 * seven fixed column indices, and the properties read and write them by column name.
 * BankAccountType converts between the DirectDebitAcctType enum and its stored integer. The schema
 * is built once and cached in a static field, and it limits the routing number to 9 characters,
 * the account number to 17 and the name to 100.
 */
using System;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Resources
{
	/// <summary>
	/// The bank account of a person or organisation (IDENTITYBANKING), debited by direct debit
	/// and announced to the bank by an ACH pre-note.
	/// </summary>
	[Serializable]
	public class IdentityBanking : Component, IIdentityBanking
	{
		public IdentityBanking()
		{
			m_sTableName = "IDENTITYBANKING";
			this.KeyColumns.Add(new DBRef(m_sTableName, "IDENTITYBANKINGKEY"));
			this.SetDefaultValues();
		}

		public IdentityBanking(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "IDENTITYBANKING";
			this.KeyColumns.Add(new DBRef(m_sTableName, "IDENTITYBANKINGKEY"));
			this.SetDefaultValues();
		}

		/// <summary>
		/// Seven fields, in the order of the indices 0 to 6 in GetColumnIndex.
		/// </summary>
		[Serializable]
		public class IdentityBankingData : ComponentData<IdentityBankingData>
		{
			public int IDENTITYBANKINGKEY;
			public int BANKACCOUNTTYPE;
			public string BANKROUTINGNUMBER;
			public string BANKACCOUNTNUMBER;
			public string NAME;
			public string MODBY;
			public DateTime MODDTTM;

			/// <summary>
			/// The 7 is the column count, one per field.
			/// </summary>
			public IdentityBankingData() : base(7) { }

			public override int GetColumnIndex(string name)
			{
				// The name is upper-cased first, so lookup ignores case; an unknown name gives -1.
				switch (name.ToUpper())
				{
					case "IDENTITYBANKINGKEY": return 0;
					case "BANKACCOUNTTYPE": return 1;
					case "BANKROUTINGNUMBER": return 2;
					case "BANKACCOUNTNUMBER": return 3;
					case "NAME": return 4;
					case "MODBY": return 5;
					case "MODDTTM": return 6;
				}
				return -1;
			}

			protected override void Copy(IdentityBankingData from, IdentityBankingData to)
			{
				to.IDENTITYBANKINGKEY = from.IDENTITYBANKINGKEY;
				to.BANKACCOUNTTYPE = from.BANKACCOUNTTYPE;
				to.BANKROUTINGNUMBER = from.BANKROUTINGNUMBER;
				to.BANKACCOUNTNUMBER = from.BANKACCOUNTNUMBER;
				to.NAME = from.NAME;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
			}
		}

		private IdentityBankingData _identityBankingData = new IdentityBankingData();
		protected static SchemaTable m_SchemaTable;

		public virtual int IdentityBankingKey
		{
			get { return _identityBankingData.IDENTITYBANKINGKEY; }
			set { SetColumn("IDENTITYBANKINGKEY", value); }
		}

		/// <summary>Checking or savings; stored as the enum's number.</summary>
		public virtual DirectDebitAcctType BankAccountType
		{
			// The stored integer is cast back without a check, so a value other than 1 or 2 comes
			// back as an unnamed DirectDebitAcctType value.
			get { return (DirectDebitAcctType)GetColumn<int>("BANKACCOUNTTYPE"); }
			set { SetColumn("BANKACCOUNTTYPE", (int)value); }
		}

		/// <summary>The nine-digit ABA routing number: eight digits and the check digit.</summary>
		public virtual string BankRoutingNumber
		{
			get { return GetColumn<string>("BANKROUTINGNUMBER"); }
			set { SetColumn("BANKROUTINGNUMBER", value); }
		}

		public virtual string BankAccountNumber
		{
			// At most 17 characters in the schema, the width the ACH entry record pads it to.
			get { return GetColumn<string>("BANKACCOUNTNUMBER"); }
			set { SetColumn("BANKACCOUNTNUMBER", value); }
		}

		/// <summary>The account holder's name.</summary>
		public virtual string Name
		{
			get { return GetColumn<string>("NAME"); }
			set { SetColumn("NAME", value); }
		}

		public override string SystemLicense { get { return ""; } }
		public override IComponentData UnderlyingDataStore { get { return _identityBankingData; } }

		/// <summary>
		/// Resets all seven fields, the account type included, to the NullDefault of their type.
		/// </summary>
		public override void SetDefaultValues()
		{
			_identityBankingData.IDENTITYBANKINGKEY = NullDefault.IntDefault;
			_identityBankingData.BANKACCOUNTTYPE = NullDefault.IntDefault;
			_identityBankingData.BANKROUTINGNUMBER = NullDefault.StringDefault;
			_identityBankingData.BANKACCOUNTNUMBER = NullDefault.StringDefault;
			_identityBankingData.NAME = NullDefault.StringDefault;
			_identityBankingData.MODBY = NullDefault.StringDefault;
			_identityBankingData.MODDTTM = NullDefault.DateTimeDefault;
		}

		/// <summary>
		/// Built only on the first call and cached; later calls return the same object and always
		/// return Success.
		/// </summary>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			if (m_SchemaTable == null)
			{
				SchemaTable t = new SchemaTable { Name = "IDENTITYBANKING", Owner = "Welririx", CommonID = "IdentityBanking", ProductFamily = "Resources", HasNullRec = true, Moniker = "Welririx.Resources.IdentityBanking", TableType = TableType.PrimaryObject };
				t.AddColumn("IDENTITYBANKINGKEY", "IdentityBankingKey", "I", 0, "", "PRIMARY");
				t.AddColumn("BANKACCOUNTTYPE", "BankAccountType", "I", 0, "0");
				// Nine characters, the routing number with its check digit; the ACH output splits
				// it into the first eight characters and the ninth.
				t.AddColumn("BANKROUTINGNUMBER", "BankRoutingNumber", "V", 9, "");
				t.AddColumn("BANKACCOUNTNUMBER", "BankAccountNumber", "V", 17, "");
				t.AddColumn("NAME", "Name", "V", 100, "");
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
