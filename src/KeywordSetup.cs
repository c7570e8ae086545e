using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Attributes;

namespace Welririx.Core.DataOutput
{
   /// <summary>
   /// Business Proxy class for the KEYWORD table.
   /// </summary>
   [System.CodeDom.Compiler.GeneratedCode( "Example Code Generator Rev 8.4.0.0", "8.4.0.0" )]
	public partial class KeywordSetup : KeywordSetupBase
	{
		#region Constructors
		/// <summary>
		/// Constructs the business component
		/// </summary>
      public KeywordSetup () : base()
		{
		}

		/// <summary>
		/// Serialization constructor
		/// </summary>
		/// <param name="info">SerializationInfo to use</param>
		/// <param name="context">StreamingContext to use</param>
      public KeywordSetup ( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}
		#endregion
	}
}
