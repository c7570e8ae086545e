/*
 * A typed collection of RuleParameter items whose behaviour all comes from
 * RuleParameterCollectionBase. That base class sets the RULEPARAMETER table, its key column and
 * the RULEKEY parent linkage to RULES. Both constructors only forward, including the one used for
 * deserialization.
 */
using System;
using System.Xml.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Collections;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.Data.Delegates;
using Welririx.Core.Utils;
using Welririx.Core.Interfaces;
using Welririx.Core.Query;
using Welririx.Core.Attributes;
namespace Welririx.Core.DataOutput
{
/// <summary>
/// The class for the RuleParameterCollection Object.
/// </summary>
[Serializable]
public class RuleParameterCollection: RuleParameterCollectionBase, IRuleParameterCollection
{
	#region Constructors
	public RuleParameterCollection(): base()
	{
	}
	public RuleParameterCollection(SerializationInfo info, StreamingContext context): base(info, context)
	{
	}
	#endregion
} // End of the RuleParameterCollection class.
} // End of namespace Welririx.Core.DataOutput
