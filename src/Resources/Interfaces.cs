using Welririx.Core.Business;

namespace Welririx.Resources
{
	/// <summary>
	/// The kind of a bank account for direct debit.
	/// </summary>
	public enum DirectDebitAcctType
	{
		Checking = 1,
		Savings = 2,
	}

	/// <summary>
	/// The bank account of a person or organisation.
	/// </summary>
	public interface IIdentityBanking : IComponent
	{
		int IdentityBankingKey { get; set; }
		DirectDebitAcctType BankAccountType { get; }
		string BankRoutingNumber { get; }
	}
}
