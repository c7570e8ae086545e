using System;
using Welririx.Core.Business;

namespace Welririx.Billing
{
	/// <summary>
	/// A bill, output by KeywordSetup.DoBillOutput.
	/// </summary>
	public interface IBill : IComponent
	{
		int BillKey { get; set; }
	}

	/// <summary>
	/// A batch of direct-debit payments, output to the ACH file.
	/// </summary>
	public interface IPaymentBatch : IComponent
	{
		int BatchKey { get; set; }
		decimal BatchAmount { get; }
		DateTime PostedDateTime { get; }
		/// <summary>The payments of the batch, each an IPayment.</summary>
		IComponentCollection Payments { get; }
	}

	/// <summary>
	/// One payment of a batch.
	/// </summary>
	public interface IPayment : IComponent
	{
		int PaymentKey { get; }
		string TraceNumber { get; }
		decimal Amount { get; }
		IAccountDirectDebit AccountDirectDebit { get; }
	}

	/// <summary>
	/// The direct-debit arrangement of an account.
	/// </summary>
	public interface IAccountDirectDebit : IComponent
	{
		bool IsTransmitOnHold { get; }
		Welririx.Resources.IIdentityBanking IdentityBankingInformation { get; }
	}

	/// <summary>
	/// A delinquent account, output by KeywordSetup.DoDelinquencyCollectionsOutput.
	/// </summary>
	public interface IAccountDelinquency : IComponent
	{
		int AccountDelinquencyKey { get; }
	}

	/// <summary>
	/// A collection of delinquent accounts, each an IAccountDelinquency.
	/// </summary>
	public interface IAccountDelinquencyCollection : IComponentCollection
	{
	}
}
