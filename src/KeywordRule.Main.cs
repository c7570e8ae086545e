namespace Welririx.Core.DataOutput
{
	public partial class KeywordRule
	{
		/// <summary>
		/// Common IDs of the rule entity.
		/// </summary>
		public static class Main
		{
			public const string KeywordRuleTableID = "KeywordRule";
		}
	}
}
