/*
 * Maps one row of PAYMENT, which links to both a payment batch and an account direct debit. Also
 * defines PaymentCollection, the payments of one batch. Payment keeps its seven column values in
 * PaymentData and reads and writes them through the base class's GetColumn and SetColumn, so
 * reading any column but the key first loads the row of a newly set key. PaymentCollection holds
 * its PAYMENTBATCHKEY filter in a PaymentData of its own and takes Payment's cached schema, so the
 * collection and its items describe the same PAYMENT columns.
 */
using System;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Billing
{
	/// <summary>
	/// One direct-debit payment of a payment batch (PAYMENT): its amount, the ACH trace number and
	/// the account direct debit it is drawn from.
	/// </summary>
	[Serializable]
	public class Payment : Component, IPayment
	{
		public Payment()
		{
			m_sTableName = "PAYMENT";
			this.KeyColumns.Add(new DBRef(m_sTableName, "PAYMENTKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("PAYMENTBATCHKEY", "PAYMENTBATCHKEY", "PAYMENTBATCH"));
			// A payment has two parents, so it registers a linkage for each, batch first. The
			// collection registers only the batch linkage, the one it filters by.
			this.ParentLinkages.Add(new DBParentLinkage("ACCOUNTDIRECTDEBITKEY", "ACCOUNTDIRECTDEBITKEY", "ACCOUNTDIRECTDEBIT"));
			this.SetDefaultValues();
		}

		/// <summary>
		/// The base deserialization constructors set nothing up, so the table, key, both linkages
		/// and the defaults are set again here.
		/// </summary>
		public Payment(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "PAYMENT";
			this.KeyColumns.Add(new DBRef(m_sTableName, "PAYMENTKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("PAYMENTBATCHKEY", "PAYMENTBATCHKEY", "PAYMENTBATCH"));
			this.ParentLinkages.Add(new DBParentLinkage("ACCOUNTDIRECTDEBITKEY", "ACCOUNTDIRECTDEBITKEY", "ACCOUNTDIRECTDEBIT"));
			this.SetDefaultValues();
		}

		[Serializable]
		public class PaymentData : ComponentData<PaymentData>
		{
			public int PAYMENTKEY;
			public int PAYMENTBATCHKEY;
			public int ACCOUNTDIRECTDEBITKEY;
			public decimal AMOUNT;
			public string TRACENUMBER;
			public string MODBY;
			public DateTime MODDTTM;

			public PaymentData() : base(7) { }

			/// <summary>
			/// Matching ignores case, and an unknown name gives -1. With that, FillFrom skips
			/// result columns PAYMENT has no field for, and Stamp skips ADDBY and ADDDTTM.
			/// </summary>
			public override int GetColumnIndex(string name)
			{
				switch (name.ToUpper())
				{
					case "PAYMENTKEY": return 0;
					case "PAYMENTBATCHKEY": return 1;
					case "ACCOUNTDIRECTDEBITKEY": return 2;
					case "AMOUNT": return 3;
					case "TRACENUMBER": return 4;
					case "MODBY": return 5;
					case "MODDTTM": return 6;
				}
				return -1;
			}

			/// <summary>
			/// Every field is copied. A new column needs a line here as well as in GetColumnIndex,
			/// SetDefaultValues and the schema.
			/// </summary>
			protected override void Copy(PaymentData from, PaymentData to)
			{
				to.PAYMENTKEY = from.PAYMENTKEY;
				to.PAYMENTBATCHKEY = from.PAYMENTBATCHKEY;
				to.ACCOUNTDIRECTDEBITKEY = from.ACCOUNTDIRECTDEBITKEY;
				to.AMOUNT = from.AMOUNT;
				to.TRACENUMBER = from.TRACENUMBER;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
			}
		}

		private PaymentData _paymentData = new PaymentData();
		protected static SchemaTable m_SchemaTable;

		public virtual int PaymentKey
		{
			// The key is read straight from the field, so reading it never loads. Setting a new
			// key marks the record as not loaded.
			get { return _paymentData.PAYMENTKEY; }
			set { SetColumn("PAYMENTKEY", value); }
		}

		/// <summary>The key of the payment batch; the batch's Payments are the rows holding it.</summary>
		public virtual int PaymentBatchKey
		{
			// Unlike PaymentKey, this getter goes through GetColumn. Reading it after a stored
			// PaymentKey has been set loads that payment's row first.
			get { return GetColumn<int>("PAYMENTBATCHKEY"); }
			set { SetColumn("PAYMENTBATCHKEY", value); }
		}

		/// <summary>The direct debit the payment is drawn from; the null record while none is set.</summary>
		public virtual IAccountDirectDebit AccountDirectDebit
		{
			// There is no setter: the key comes from the loaded row. While ACCOUNTDIRECTDEBITKEY
			// is unset, reading writes 1 into the field without a dirty flag, so Update leaves it
			// out but Add inserts it.
			get { return (IAccountDirectDebit)GetReference("Welririx.Billing.AccountDirectDebit", "AccountDirectDebit", "ACCOUNTDIRECTDEBITKEY"); }
		}

		/// <summary>The amount debited, read by the ACH template for the entry.</summary>
		public virtual decimal Amount
		{
			get { return GetColumn<decimal>("AMOUNT"); }
			set { SetColumn("AMOUNT", value); }
		}

		/// <summary>The ACH trace number of the entry.</summary>
		public virtual string TraceNumber
		{
			get { return GetColumn<string>("TRACENUMBER"); }
			set { SetColumn("TRACENUMBER", value); }
		}

		public override string SystemLicense { get { return ""; } }
		public override IComponentData UnderlyingDataStore { get { return _paymentData; } }

		public override void SetDefaultValues()
		{
			_paymentData.PAYMENTKEY = NullDefault.IntDefault;
			_paymentData.PAYMENTBATCHKEY = NullDefault.IntDefault;
			_paymentData.ACCOUNTDIRECTDEBITKEY = NullDefault.IntDefault;
			_paymentData.AMOUNT = NullDefault.DecimalDefault;
			_paymentData.TRACENUMBER = NullDefault.StringDefault;
			_paymentData.MODBY = NullDefault.StringDefault;
			_paymentData.MODDTTM = NullDefault.DateTimeDefault;
		}

		/// <summary>
		/// Both foreign keys need the referenced tables, so the batch and direct-debit schemas are
		/// fetched first. Each is built once and cached in its own class's static field, so
		/// building this schema also builds PaymentBatch's.
		/// </summary>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			if (m_SchemaTable == null)
			{
				SchemaTable batch, directDebit;
				PaymentBatch.GetSchemaTable(out batch);
				// The type name is fully qualified because inside Payment the simple name
				// AccountDirectDebit binds to the instance property, whose type is the interface.
				Welririx.Billing.AccountDirectDebit.GetSchemaTable(out directDebit);
				SchemaTable t = new SchemaTable { Name = "PAYMENT", Owner = "Welririx", CommonID = "Payment", ProductFamily = "Billing", HasNullRec = true, Moniker = "Welririx.Billing.Payment", TableType = TableType.PrimaryObject };
				t.AddColumn("PAYMENTKEY", "PaymentKey", "I", 0, "", "PRIMARY");
				t.AddForeignKey("PAYMENTBATCHKEY", "PaymentBatch", batch);
				t.AddForeignKey("ACCOUNTDIRECTDEBITKEY", "AccountDirectDebit", directDebit);
				// Null columns are left out of the INSERT, so an amount never set takes this
				// default.
				t.AddColumn("AMOUNT", "Amount", "M", 0, "0");
				t.AddColumn("TRACENUMBER", "TraceNumber", "V", 15, "");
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

	/// <summary>
	/// The payments of one payment batch: the PAYMENT rows whose PAYMENTBATCHKEY is the filter
	/// that PaymentBatch.Payments sets.
	/// </summary>
	[Serializable]
	public class PaymentCollection : ComponentCollection
	{
		public PaymentCollection()
		{
			m_sTableName = "PAYMENT";
			this.KeyColumns.Add(new DBRef(m_sTableName, "PAYMENTKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("PAYMENTBATCHKEY", "PAYMENTBATCHKEY", "PAYMENTBATCH"));
		}

		public PaymentCollection(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "PAYMENT";
			this.KeyColumns.Add(new DBRef(m_sTableName, "PAYMENTKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("PAYMENTBATCHKEY", "PAYMENTBATCHKEY", "PAYMENTBATCH"));
		}

		private Payment.PaymentData _paymentData = new Payment.PaymentData();

		/// <summary>
		/// Names the component type each item of the collection is made as: the same moniker
		/// Payment's schema carries.
		/// </summary>
		protected override string ChildMoniker
		{
			get { return "Welririx.Billing.Payment"; }
		}

		/// <summary>The batch whose payments the collection holds (its filter).</summary>
		public virtual int PaymentBatch
		{
			// Reads the filter straight from the collection's PaymentData. The setter goes through
			// SetColumn, so the null and dirty flags follow the value.
			get { return _paymentData.PAYMENTBATCHKEY; }
			set { SetColumn("PAYMENTBATCHKEY", value); }
		}

		public override string SystemLicense { get { return ""; } }
		public override IComponentData UnderlyingDataStore { get { return _paymentData; } }

		/// <summary>
		/// The collection has no schema of its own. Both methods hand out Payment's cached PAYMENT
		/// schema, which builds it on first use.
		/// </summary>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			return Payment.GetSchemaTable(out oTable);
		}

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			return Payment.GetSchemaTable(out oTable);
		}
	}
}
