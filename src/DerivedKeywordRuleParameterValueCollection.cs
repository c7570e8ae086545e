using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Core.DataOutput
{
    /// <summary>
    /// This component represents a DerivedKeywordRuleParameterValue collection.  This collection can be passed to a serialized UI.
    /// </summary>
    [System.Serializable()]
    public class DerivedKeywordRuleParameterValueCollection : DerivedKeywordRuleParameterValueCollectionBase, IDerivedKeywordRuleParameterValueCollection
	{
        /// <summary>
        /// Constructor
        /// </summary>
        public DerivedKeywordRuleParameterValueCollection() : base() { }

        /// <summary>
        /// This constructor allows inheriting classes to override and specifically implement serialization and deserialization.
        /// </summary>
        public DerivedKeywordRuleParameterValueCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

        #region Methods

        /// <summary>
        /// This method retrieves a DerivedKeywordRuleParameterValueCollection based on a KeywordName.
        /// </summary>
        /// <param name="strKeywordName"></param>
        /// <returns>Result</returns>
        public Result GetDerivedKeywordsByParameterValue(string strKeywordName)
        {  
            // Fills this collection with the parameter-value records whose Value equals the given
            // keyword name exactly.
            Result result = Result.Success;
            DBOperativeCollection oSelection = new DBOperativeCollection();
            DBOperativeCollection oCriteria = new DBOperativeCollection();

            // The first operative set names the component whose records are loaded.
            oSelection.Add(new IDOperativeByCommonID("Core.DataOutput", "DerivedKeywordRuleParameterValue"));
            // The second operative set is the filter: Value Equal strKeywordName. For example,
            // "TotalHours" matches only records whose Value is "TotalHours".
            oCriteria.Add(new IDOperativeByCommonID("Core.DataOutput", "DerivedKeywordRuleParameterValue.Value", ComparisonOperator.Equal, strKeywordName));
            // Load results are accumulated into the returned Result; they are not thrown.
            result += this.Load(oSelection, oCriteria, null);

            return result;
        }
        #endregion
    }
}
