using System;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Logging;
using Welririx.Core.Messaging;
using Welririx.Core.Security;
using Welririx.Core.Utilities;
using Welririx.Core.Utilities.InformerPS;

namespace Welririx.Core.DataOutput
{
    /// <summary>
    /// This component represents a KeywordSetup.DerivedType.Value.  This component holds the correct instance of the keyword - whether the keyword is 
    /// standard, shared or custom.
    /// </summary>
    [Serializable()]
	public class DerivedKeywordRuleParameterValue : DerivedKeywordRuleParameterValueBase, IDerivedKeywordRuleParameterValue
	{
        /// <summary>
        /// Cache for BaseKeywordObject, kept apart from m_BaseKeyword, which serves
        /// BaseKeywordInterface.
        /// </summary>
        private IKeywordSetup m_objBaseKeyword;
        /// <summary>
        /// Constructor
        /// </summary>
        public DerivedKeywordRuleParameterValue() { }

        /// <summary>
        /// This constructor allows inheriting classes to override and specifically implement serialization and deserialization.
        /// </summary>
        public DerivedKeywordRuleParameterValue(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #region Properties
        /// <summary>
        /// Cache for BaseKeywordInterface; it is created once and reloaded when the key it holds
        /// goes stale.
        /// </summary>
        IKeywordSetup m_BaseKeyword;
        /// <summary>
        /// This property will correctly load the BaseKeyword based on the business object (standard or shared) or the custom field name (custom) of the underlying keyword.
        /// </summary>
        /// <remarks>
        /// Use this property to find out the keyword setup related to this object on RunTime.
        /// </remarks>
        public IKeywordSetup BaseKeywordInterface
        {
            get
            {
                if (m_BaseKeyword == null)
                {
                    // The "as" cast leaves this null if the created component is not an
                    // IKeywordSetup, and the property then returns null.
                    m_BaseKeyword = ServerApplication.NewComponent("Welririx.Core.DataOutput.KeywordSetup", this.UserInfo) as IKeywordSetup;
                }

                if (m_BaseKeyword != null)
                {
                    // Reload when the cached setup was never loaded, or when BaseKeyword now
                    // points to another keyword key than the one the cache last loaded.
                    if(!m_BaseKeyword.IsLoaded || m_BaseKeyword.KeywordKey != this.BaseKeyword.KeywordKey)
                    {
                        // The key must be assigned before LoadByKey, because the load reads the
                        // record for whatever key is set at that moment.
                        m_BaseKeyword.KeywordKey = this.BaseKeyword.KeywordKey;
                        m_BaseKeyword.LoadByKey();                            
                    }
                }
                return m_BaseKeyword;
            }
        }

        /// <summary>
        /// This property will correctly load the BaseKeyword based on the business object (standard or shared) or the custom field name (custom) of the underlying keyword.
        /// </summary>
        /// <remarks>
        /// Use this property to find out the keyword setup related to this object on RunTime.
        /// </remarks>      
        public IKeywordSetup BaseKeywordObject
        {
            get
            {
                if (m_objBaseKeyword == null)
                {
                    m_objBaseKeyword = ServerApplication.NewComponent("Welririx.Core.DataOutput.KeywordSetup", this.UserInfo) as IKeywordSetup;
                }

                // The keyword key can change while no property of this object does, so reload the cached
                // keyword when it was never loaded or holds another key.
                if (!m_objBaseKeyword.IsLoaded || m_objBaseKeyword.KeywordKey != this.BaseKeyword.KeywordKey)
                {
                    // Assign the key first so that LoadByKey fetches the new record.
                    m_objBaseKeyword.KeywordKey = this.BaseKeyword.KeywordKey;
                    m_objBaseKeyword.LoadByKey();       
                }
                return m_objBaseKeyword;             
            }
        }

        #endregion

        #region Obsolete Methods

        /// <summary>
        /// This method has been deprecated, use the Add method
        /// </summary>
        [Obsolete("This method has been deprecated, use the Add method")]
		public Result AddDerivedKeywordRuleParameterValue()
		{
            // Kept only so older callers still work; it behaves exactly like Add, including its
            // transaction handling.
            return this.Add();
		}

        /// <summary>
        /// This method has been deprecated, use the Delete method
        /// </summary>
        [Obsolete("This method has been deprecated, use the Delete method")]
        public Result DeleteDerivedKeywordRuleParameterValue()
		{
            return this.Delete();
		}

        /// <summary>
        /// This method has been deprecated, use the Update method
        /// </summary>
        [Obsolete("This method has been deprecated, use the Update method")]
        public Result UpdateDerivedKeywordRuleParameterValue()
		{
            return this.Update();
		}

        #endregion

        #region Overridden Transaction Methods

        /// <summary>
        /// This method is responsible for handling the transactional nature of the Add process.  It manages the begin, rollback
        /// and commit ADO.NET transactions and passes the actual add to AddInternal.  This method is also responsible
        /// for logging when there are errors that occur during the add process.
        /// </summary>
        /// <returns>Result</returns>
        public override Result Add()
        {
            Result result = Result.Success;
            // Begin, commit and rollback must all use this same name so they act on the same
            // transaction.
            string strTransactionName = "AddDerivedKeywordRulePV";
            result = this.BeginTransaction(strTransactionName);

            // If BeginTransaction fails, AddInternal is never run and the failing begin result is
            // returned unchanged.
            if (result.IsSuccess)
            {
                try
                {
                    result = this.AddInternal();

                    if (result.IsSuccess)
                    {
                        // A successful commit result replaces the success result from AddInternal;
                        // a failed commit is what the caller sees.
                        result = this.CommitTransaction(strTransactionName);

                    }
                    else
                    {
                        // The rollback result is appended, not assigned, so the caller keeps the
                        // AddInternal failure along with any rollback failure.
                        result += this.RollBackTransaction(strTransactionName);
                    }
                }
                catch (Exception uncaughtException)
                {
                    // On an exception, roll back first and then add error 2031 carrying the
                    // exception, so neither is lost.
                    result += this.RollBackTransaction(strTransactionName);
                    result += new Result(2031, ResultSeverity.Error, uncaughtException);

                }
            }
            return result;
        }

        /// <summary>
        /// This method is responsible for handling the transactional nature of the Update process.  It manages the begin, rollback
        /// and commit ADO.NET transactions and passes the actual update to UpdateInternal.  This method is also responsible
        /// for logging when there are errors that occur during the update process.
        /// </summary>
        /// <returns>Result</returns>
        public override Result Update()
        {
            Result result = Result.Success;
            // Same pattern as Add: the name ties begin, commit and rollback together, and an
            // exception is reported as error 2032.
            string strTransactionName = "UpdateDerivedKeywordRulePV";
            result = this.BeginTransaction(strTransactionName);

            if (result.IsSuccess)
            {
                try
                {
                    result = this.UpdateInternal();
                    if (result.IsSuccess)
                    {
                        result = this.CommitTransaction(strTransactionName);
                    }
                    else
                    {
                        result += this.RollBackTransaction(strTransactionName);
                    }
                }
                catch (Exception uncaughtException)
                {
                    result += this.RollBackTransaction(strTransactionName);
                    result += new Result(2032, ResultSeverity.Error, uncaughtException);
                }
            }
            return result;
        }

        /// <summary>
        /// This method is responsible for handling the transactional nature of the Delete process.  It manages the begin, rollback
        /// and commit ADO.NET transactions and passes the actual delete to DeleteInternal.  This method is also responsible
        /// for logging when there are errors that occur during the delete process.
        /// </summary>
        /// <returns>Result</returns>
        public override Result Delete()
        {
            Result result = Result.Success;
            // Same pattern as Add: the name ties begin, commit and rollback together, and an
            // exception is reported as error 2033.
            string strTransactionName = "DeleteDerivedKeywordRulePV";
            result = this.BeginTransaction(strTransactionName);

            if (result.IsSuccess)
            {

                try
                {
                    result = this.DeleteInternal();
                    if (result.IsSuccess)
                    {
                        result = this.CommitTransaction(strTransactionName);
                    }
                    else
                    {
                        result += this.RollBackTransaction(strTransactionName);
                    }
                }
                catch (Exception uncaughtException)
                {
                    result += this.RollBackTransaction(strTransactionName);
                    result += new Result(2033, ResultSeverity.Error, uncaughtException);
                }
            }
            return result;
        }

        #endregion
    }
}
