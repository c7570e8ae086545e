/*
 * Maps one ACCOUNT row, an account key with its number and name, onto a component whose values
 * live in the nested AccountData store. Properties read and write by column name through GetColumn
 * and SetColumn, and AccountData resolves those names to indices. The schema is built once and
 * cached, and the other Billing components point to it through their ACCOUNTKEY foreign keys.
 */
using System;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Billing
{
	/// <summary>
	/// A customer account of the Billing module (ACCOUNT).
	/// </summary>
	[Serializable]
	public class Account : Component
	{
		public Account()
		{
			m_sTableName = "ACCOUNT";
			// Only a key column is registered; unlike the other Billing tables, ACCOUNT has no
			// parent linkage.
			this.KeyColumns.Add(new DBRef(m_sTableName, "ACCOUNTKEY"));
			this.SetDefaultValues();
		}

		public Account(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "ACCOUNT";
			this.KeyColumns.Add(new DBRef(m_sTableName, "ACCOUNTKEY"));
			this.SetDefaultValues();
		}

		[Serializable]
		public class AccountData : ComponentData<AccountData>
		{
			public int ACCOUNTKEY;
			public string ACCOUNTNUMBER;
			public string NAME;
			public string MODBY;
			public DateTime MODDTTM;

			/// <summary>
			/// 5 equals the five fields and the indices 0 to 4; a new column means changing this
			/// count, the switch, Copy, SetDefaultValues and GetSchemaTable together.
			/// </summary>
			public AccountData() : base(5) { }

			public override int GetColumnIndex(string name)
			{
				// Names are upper-cased first, so lookups ignore case; an unknown name gives -1.
				switch (name.ToUpper())
				{
					case "ACCOUNTKEY": return 0;
					case "ACCOUNTNUMBER": return 1;
					case "NAME": return 2;
					case "MODBY": return 3;
					case "MODDTTM": return 4;
				}
				return -1;
			}

			protected override void Copy(AccountData from, AccountData to)
			{
				to.ACCOUNTKEY = from.ACCOUNTKEY;
				to.ACCOUNTNUMBER = from.ACCOUNTNUMBER;
				to.NAME = from.NAME;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
			}
		}

		private AccountData _accountData = new AccountData();
		protected static SchemaTable m_SchemaTable;

		public virtual int AccountKey
		{
			// The key getter reads the backing field directly, while the other getters go through
			// GetColumn.
			get { return _accountData.ACCOUNTKEY; }
			set { SetColumn("ACCOUNTKEY", value); }
		}

		public virtual string AccountNumber
		{
			get { return GetColumn<string>("ACCOUNTNUMBER"); }
			set { SetColumn("ACCOUNTNUMBER", value); }
		}

		public virtual string Name
		{
			get { return GetColumn<string>("NAME"); }
			set { SetColumn("NAME", value); }
		}

		public override string SystemLicense { get { return ""; } }
		public override IComponentData UnderlyingDataStore { get { return _accountData; } }

		public override void SetDefaultValues()
		{
			_accountData.ACCOUNTKEY = NullDefault.IntDefault;
			_accountData.ACCOUNTNUMBER = NullDefault.StringDefault;
			_accountData.NAME = NullDefault.StringDefault;
			_accountData.MODBY = NullDefault.StringDefault;
			_accountData.MODDTTM = NullDefault.DateTimeDefault;
		}

		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			// Built on the first call and kept in the static field; it needs no other schema,
			// since ACCOUNT has no foreign key.
			if (m_SchemaTable == null)
			{
				SchemaTable t = new SchemaTable { Name = "ACCOUNT", Owner = "Welririx", CommonID = "Account", ProductFamily = "Billing", HasNullRec = true, Moniker = "Welririx.Billing.Account", TableType = TableType.PrimaryObject };
				t.AddColumn("ACCOUNTKEY", "AccountKey", "I", 0, "", "PRIMARY");
				t.AddColumn("ACCOUNTNUMBER", "AccountNumber", "V", 30, "");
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
