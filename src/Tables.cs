namespace Welririx.Core.DataOutput
{
	/// <summary>
	/// The product family of the module's tables.
	/// </summary>
	public static class Tables
	{
		public const string ProductFamily = "Core.DataOutput";
	}

	/// <summary>
	/// Business-object names with a meaning of their own in rule data.
	/// </summary>
	public static class BusinessEntity
	{
		/// <summary>The BusinessObject of rules that belong to a product family as a whole.</summary>
		public const string MAIN_KEYWORDRULE_ALIAS = "Main";
	}
}
