using System.Collections.Generic;

namespace Welririx.Core.Business
{
	/// <summary>
	/// The child components a component has loaded (parent references and collections).
	/// </summary>
	public class ComponentChildren
	{
		private readonly Dictionary<string, IComponent> m_Children;
		private readonly Dictionary<string, object> m_Keys;

		internal ComponentChildren(Dictionary<string, IComponent> children, Dictionary<string, object> keys)
		{
			m_Children = children;
			m_Keys = keys;
		}

		/// <summary>Releases the loaded children; they load again when next used.</summary>
		public Result Clear()
		{
			m_Children.Clear();
			m_Keys.Clear();
			return Result.Success;
		}
	}
}
