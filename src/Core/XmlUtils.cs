using System.Text;
using System.Xml;

namespace Welririx.Core
{
	public static class XmlUtils
	{
		/// <summary>Escapes the characters that XML text and attribute values can't hold as they are.</summary>
		public static string XmlEscapeString(string value)
		{
			if (string.IsNullOrEmpty(value)) return value;
			return value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
		}

		/// <summary>Drops the characters that are not allowed in an XML document.</summary>
		public static string CleanInvalidXmlChars(string value)
		{
			if (string.IsNullOrEmpty(value)) return value;
			StringBuilder sb = new StringBuilder(value.Length);
			for (int i = 0; i < value.Length; i++)
			{
				char c = value[i];
				if (char.IsHighSurrogate(c) && i + 1 < value.Length && char.IsLowSurrogate(value[i + 1]))
				{
					sb.Append(c).Append(value[++i]);
				}
				else if (XmlConvert.IsXmlChar(c))
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}
	}
}
