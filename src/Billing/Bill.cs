/*
 * Maps one row of the BILL table onto a component. BillData holds the eight column values. The
 * properties read and write them through the base class's GetColumn and SetColumn, which keep the
 * null and dirty flags current. GetSchemaTable describes the columns that Add, Update and Load
 * work from. The constructors register BILLKEY as the key and ACCOUNTKEY as the link to ACCOUNT,
 * then set every field to its NullDefault, so a new instance has an empty key and loads nothing.
 */
using System;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Billing
{
	/// <summary>
	/// A bill of an account (BILL), output by KeywordSetup.DoBillOutput.
	/// </summary>
	[Serializable]
	public class Bill : Component, IBill
	{
		public Bill()
		{
			m_sTableName = "BILL";
			this.KeyColumns.Add(new DBRef(m_sTableName, "BILLKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("ACCOUNTKEY", "ACCOUNTKEY", "ACCOUNT"));
			this.SetDefaultValues();
		}

		/// <summary>
		/// The base deserialization constructors set nothing up, so this one repeats the table, key
		/// and linkage setup of the default constructor and starts from the default values.
		/// </summary>
		public Bill(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "BILL";
			this.KeyColumns.Add(new DBRef(m_sTableName, "BILLKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("ACCOUNTKEY", "ACCOUNTKEY", "ACCOUNT"));
			this.SetDefaultValues();
		}

		[Serializable]
		public class BillData : ComponentData<BillData>
		{
			public int BILLKEY;
			public int ACCOUNTKEY;
			public string BILLNUMBER;
			public DateTime BILLDATE;
			public DateTime DUEDATE;
			public decimal AMOUNT;
			public string MODBY;
			public DateTime MODDTTM;

			public BillData() : base(8) { }

			/// <summary>
			/// Names are upper-cased first, so "billkey" and "BillKey" both give 0. An unknown name
			/// gives -1. FillFrom uses that to skip a result column the record has no field for,
			/// and Stamp uses it to skip ADDBY and ADDDTTM, which BILL lacks.
			/// </summary>
			public override int GetColumnIndex(string name)
			{
				switch (name.ToUpper())
				{
					case "BILLKEY": return 0;
					case "ACCOUNTKEY": return 1;
					case "BILLNUMBER": return 2;
					case "BILLDATE": return 3;
					case "DUEDATE": return 4;
					case "AMOUNT": return 5;
					case "MODBY": return 6;
					case "MODDTTM": return 7;
				}
				return -1;
			}

			/// <summary>
			/// Copies every field, key and stamp columns included. A column added to BillData needs
			/// a line here, a case in GetColumnIndex, a default in SetDefaultValues and an entry in
			/// the schema.
			/// </summary>
			protected override void Copy(BillData from, BillData to)
			{
				to.BILLKEY = from.BILLKEY;
				to.ACCOUNTKEY = from.ACCOUNTKEY;
				to.BILLNUMBER = from.BILLNUMBER;
				to.BILLDATE = from.BILLDATE;
				to.DUEDATE = from.DUEDATE;
				to.AMOUNT = from.AMOUNT;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
			}
		}

		private BillData _billData = new BillData();
		protected static SchemaTable m_SchemaTable;

		public virtual int BillKey
		{
			// Reads the field directly rather than through GetColumn, so reading the key never
			// triggers a load. Setting a new key marks the record as not loaded, so the next read
			// of another column loads that key's row.
			get { return _billData.BILLKEY; }
			set { SetColumn("BILLKEY", value); }
		}

		/// <summary>The billed account; the null record's account while none is set.</summary>
		public virtual Account Account
		{
			// While ACCOUNTKEY holds NullDefault.IntDefault, GetReference writes 1 into the field
			// with no dirty flag. Update therefore leaves that 1 unwritten, while Add, which
			// inserts every non-null column, stores it.
			get { return (Account)GetReference("Welririx.Billing.Account", "Account", "ACCOUNTKEY"); }
			// A null account, or one with an empty key, drops the cached child and sets ACCOUNTKEY
			// to 1. Any other account is cached and its key is copied in.
			set { SetReference("Welririx.Billing.Account", "Account", "ACCOUNTKEY", value); }
		}

		public virtual string BillNumber
		{
			get { return GetColumn<string>("BILLNUMBER"); }
			set { SetColumn("BILLNUMBER", value); }
		}

		public virtual DateTime BillDate
		{
			get { return GetColumn<DateTime>("BILLDATE"); }
			set { SetColumn("BILLDATE", value); }
		}

		public virtual DateTime DueDate
		{
			get { return GetColumn<DateTime>("DUEDATE"); }
			set { SetColumn("DUEDATE", value); }
		}

		public virtual decimal Amount
		{
			get { return GetColumn<decimal>("AMOUNT"); }
			set { SetColumn("AMOUNT", value); }
		}

		public override string SystemLicense { get { return ""; } }
		public override IComponentData UnderlyingDataStore { get { return _billData; } }

		public override void SetDefaultValues()
		{
			_billData.BILLKEY = NullDefault.IntDefault;
			_billData.ACCOUNTKEY = NullDefault.IntDefault;
			_billData.BILLNUMBER = NullDefault.StringDefault;
			_billData.BILLDATE = NullDefault.DateTimeDefault;
			_billData.DUEDATE = NullDefault.DateTimeDefault;
			_billData.AMOUNT = NullDefault.DecimalDefault;
			_billData.MODBY = NullDefault.StringDefault;
			_billData.MODDTTM = NullDefault.DateTimeDefault;
		}

		/// <summary>
		/// Builds the schema once and keeps it in the static field shared by every Bill. Account's
		/// schema is fetched first because AddForeignKey takes the referenced table. The method
		/// always returns Success.
		/// </summary>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			if (m_SchemaTable == null)
			{
				SchemaTable account;
				Account.GetSchemaTable(out account);
				SchemaTable t = new SchemaTable { Name = "BILL", Owner = "Welririx", CommonID = "Bill", ProductFamily = "Billing", HasNullRec = true, Moniker = "Welririx.Billing.Bill", TableType = TableType.PrimaryObject };
				t.AddColumn("BILLKEY", "BillKey", "I", 0, "", "PRIMARY");
				t.AddForeignKey("ACCOUNTKEY", "Account", account);
				t.AddColumn("BILLNUMBER", "BillNumber", "V", 30, "");
				t.AddColumn("BILLDATE", "BillDate", "T", 0, "");
				t.AddColumn("DUEDATE", "DueDate", "T", 0, "");
				// AddInternal leaves null columns out of the INSERT, so an amount never set takes
				// this column's default.
				t.AddColumn("AMOUNT", "Amount", "M", 0, "0");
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
