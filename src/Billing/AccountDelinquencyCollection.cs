/*
 * Holds several ACCOUNTDELINQUENCY rows as AccountDelinquency components, whose type is named by
 * ChildMoniker. Its own AccountDelinquencyData store carries the filter values, of which only
 * ACCOUNTKEY is exposed, and its schema is the table cached by AccountDelinquency.
 */
using System;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Billing
{
	/// <summary>
	/// Delinquent accounts (ACCOUNTDELINQUENCY rows), each an AccountDelinquency; loaded with
	/// Load(where), or by the Account filter.
	/// </summary>
	[Serializable]
	public class AccountDelinquencyCollection : ComponentCollection, IAccountDelinquencyCollection
	{
		public AccountDelinquencyCollection()
		{
			m_sTableName = "ACCOUNTDELINQUENCY";
			this.KeyColumns.Add(new DBRef(m_sTableName, "ACCOUNTDELINQUENCYKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("ACCOUNTKEY", "ACCOUNTKEY", "ACCOUNT"));
			// Every field of the filter store starts at its NullDefault value.
			this.SetDefaultValues();
		}

		public AccountDelinquencyCollection(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "ACCOUNTDELINQUENCY";
			this.KeyColumns.Add(new DBRef(m_sTableName, "ACCOUNTDELINQUENCYKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("ACCOUNTKEY", "ACCOUNTKEY", "ACCOUNT"));
			this.SetDefaultValues();
		}

		private AccountDelinquency.AccountDelinquencyData _accountDelinquencyData = new AccountDelinquency.AccountDelinquencyData();

		protected override string ChildMoniker
		{
			get { return "Welririx.Billing.AccountDelinquency"; }
		}

		/// <summary>Filter: the delinquencies of one account.</summary>
		public virtual int Account
		{
			// The filter is an int key here, not an Account object as on AccountDelinquency.
			get { return _accountDelinquencyData.ACCOUNTKEY; }
			set { SetColumn("ACCOUNTKEY", value); }
		}

		public override string SystemLicense { get { return ""; } }
		public override IComponentData UnderlyingDataStore { get { return _accountDelinquencyData; } }

		public override void SetDefaultValues()
		{
			_accountDelinquencyData.ACCOUNTDELINQUENCYKEY = NullDefault.IntDefault;
			_accountDelinquencyData.ACCOUNTKEY = NullDefault.IntDefault;
			_accountDelinquencyData.AMOUNTDUE = NullDefault.DecimalDefault;
			_accountDelinquencyData.DAYSPASTDUE = NullDefault.IntDefault;
			_accountDelinquencyData.MODBY = NullDefault.StringDefault;
			_accountDelinquencyData.MODDTTM = NullDefault.DateTimeDefault;
		}

		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			// The collection has no schema of its own; both schema methods return the table cached
			// by AccountDelinquency.
			return AccountDelinquency.GetSchemaTable(out oTable);
		}

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			return AccountDelinquency.GetSchemaTable(out oTable);
		}
	}
}
