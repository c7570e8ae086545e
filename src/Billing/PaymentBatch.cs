/*
 * Maps one row of PAYMENTBATCH, a table with no parent, and exposes the batch's payments as a
 * child collection. PaymentBatchData holds the five column values. The properties read and write
 * them through GetColumn and SetColumn, so reading any column but the key loads the row of a newly
 * set key. Payments is cached among the component's children, and loading a row with a different
 * key drops it.
 */
using System;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Billing
{
	/// <summary>
	/// A batch of direct-debit payments (PAYMENTBATCH), written to the ACH file as one batch.
	/// BATCHAMOUNT is the amount the batch debits: the ACH batch and file totals are taken from it.
	/// </summary>
	[Serializable]
	public class PaymentBatch : Component, IPaymentBatch
	{
		public PaymentBatch()
		{
			m_sTableName = "PAYMENTBATCH";
			// Only the key is registered: PAYMENTBATCH refers to no other table, so there is no
			// parent linkage.
			this.KeyColumns.Add(new DBRef(m_sTableName, "PAYMENTBATCHKEY"));
			this.SetDefaultValues();
		}

		/// <summary>
		/// The base deserialization constructors set nothing up, so the table, key and defaults are
		/// set again here.
		/// </summary>
		public PaymentBatch(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "PAYMENTBATCH";
			this.KeyColumns.Add(new DBRef(m_sTableName, "PAYMENTBATCHKEY"));
			this.SetDefaultValues();
		}

		[Serializable]
		public class PaymentBatchData : ComponentData<PaymentBatchData>
		{
			public int PAYMENTBATCHKEY;
			public decimal BATCHAMOUNT;
			public DateTime POSTEDDTTM;
			public string MODBY;
			public DateTime MODDTTM;

			public PaymentBatchData() : base(5) { }

			/// <summary>
			/// Matching ignores case. An unknown name gives -1, which lets FillFrom and Stamp skip
			/// columns this record lacks, such as ADDBY.
			/// </summary>
			public override int GetColumnIndex(string name)
			{
				switch (name.ToUpper())
				{
					case "PAYMENTBATCHKEY": return 0;
					case "BATCHAMOUNT": return 1;
					case "POSTEDDTTM": return 2;
					case "MODBY": return 3;
					case "MODDTTM": return 4;
				}
				return -1;
			}

			protected override void Copy(PaymentBatchData from, PaymentBatchData to)
			{
				to.PAYMENTBATCHKEY = from.PAYMENTBATCHKEY;
				to.BATCHAMOUNT = from.BATCHAMOUNT;
				to.POSTEDDTTM = from.POSTEDDTTM;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
			}
		}

		private PaymentBatchData _paymentBatchData = new PaymentBatchData();
		protected static SchemaTable m_SchemaTable;

		public virtual int BatchKey
		{
			// Reads the field directly, so reading the key never loads. Setting a new key marks
			// the record as not loaded.
			get { return _paymentBatchData.PAYMENTBATCHKEY; }
			set { SetColumn("PAYMENTBATCHKEY", value); }
		}

		public virtual decimal BatchAmount
		{
			// Goes through GetColumn, so reading the amount after a stored BatchKey has been set
			// loads that batch first.
			get { return GetColumn<decimal>("BATCHAMOUNT"); }
			set { SetColumn("BATCHAMOUNT", value); }
		}

		/// <summary>When the batch was posted: the effective entry date of its ACH batch.</summary>
		public virtual DateTime PostedDateTime
		{
			get { return GetColumn<DateTime>("POSTEDDTTM"); }
			set { SetColumn("POSTEDDTTM", value); }
		}

		/// <summary>The payments of the batch.</summary>
		public virtual IComponentCollection Payments
		{
			// The collection is cached under the name "Payments". FillFrom drops cached
			// collections when it loads a row with another key. For example, after batch 7 is
			// replaced by loading batch 8, the next read builds a collection for 8.
			get { return GetCollection("Welririx.Billing.PaymentCollection", "Payments", "PAYMENTBATCHKEY"); }
		}

		public override string SystemLicense { get { return ""; } }
		public override IComponentData UnderlyingDataStore { get { return _paymentBatchData; } }

		public override void SetDefaultValues()
		{
			_paymentBatchData.PAYMENTBATCHKEY = NullDefault.IntDefault;
			_paymentBatchData.BATCHAMOUNT = NullDefault.DecimalDefault;
			_paymentBatchData.POSTEDDTTM = NullDefault.DateTimeDefault;
			_paymentBatchData.MODBY = NullDefault.StringDefault;
			_paymentBatchData.MODDTTM = NullDefault.DateTimeDefault;
		}

		/// <summary>
		/// No foreign keys, so no other schema is needed. Payment's GetSchemaTable calls this one
		/// before building its own.
		/// </summary>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			if (m_SchemaTable == null)
			{
				SchemaTable t = new SchemaTable { Name = "PAYMENTBATCH", Owner = "Welririx", CommonID = "PaymentBatch", ProductFamily = "Billing", HasNullRec = true, Moniker = "Welririx.Billing.PaymentBatch", TableType = TableType.PrimaryObject };
				t.AddColumn("PAYMENTBATCHKEY", "BatchKey", "I", 0, "", "PRIMARY");
				// Null columns are left out of the INSERT, so a batch amount never set takes this
				// default.
				t.AddColumn("BATCHAMOUNT", "BatchAmount", "M", 0, "0");
				t.AddColumn("POSTEDDTTM", "PostedDateTime", "T", 0, "");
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
