/*
 * Declares visibility levels and an attribute that tags a class, property or method with one of
 * them.
 */
using System;

namespace Welririx.Core.Attributes
{
	/// <summary>
	/// Who may see a member of a component.
	/// </summary>
	public static class ClientVisibility
	{
		/// <summary>
		/// No member has an explicit value, so the numbers follow declaration order, None 0 to
		/// Disallow_All 12.
		/// </summary>
		public enum VisibilityLevel
		{
			None,
			ClientVisible,
			ClientOnly,
			Virtual,
			Internal,
			Protected,
			Private,
			Static,
			Data,
			System,
			Hide,
			Hidden,
			Disallow_All
		}
	}

	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Class)]
	public class ClientVisibilityAttribute : Attribute
	{
		public ClientVisibility.VisibilityLevel Level { get; private set; }

		public ClientVisibilityAttribute(ClientVisibility.VisibilityLevel level)
		{
			Level = level;
		}
	}
}
