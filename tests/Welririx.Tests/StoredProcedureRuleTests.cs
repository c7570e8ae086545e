/*
 * Tests the KeywordRule calls that run PostgreSQL functions and map their rows onto components.
 * The constructor (re)creates three SQL functions and stores a rule with two parameters before
 * each test. The moniker passed in picks the component or collection type that is built. Tests
 * cover an int key and a string key, a function that returns nothing, and an unknown function.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.DataOutput;
using Xunit;

namespace Welririx.Tests
{
	/// <summary>
	/// Rules that run PostgreSQL functions, created here as a deployment would.
	/// </summary>
	public class StoredProcedureRuleTests : DbTest
	{
		private readonly KeywordRule m_Rule;

		public StoredProcedureRuleTests()
		{
			// Rows come back ordered by PARAMORDER, so c[1] is the second parameter.
			Provider.ExecuteNonQuery(
				"CREATE OR REPLACE FUNCTION test_rule_parameters(p_rulekey integer) RETURNS SETOF RULEPARAMETER AS " +
				"'SELECT * FROM RULEPARAMETER WHERE RULEKEY = p_rulekey ORDER BY PARAMORDER' LANGUAGE sql");
			Provider.ExecuteNonQuery(
				"CREATE OR REPLACE FUNCTION test_rule_parameters_by_name(p_name text) RETURNS SETOF RULEPARAMETER AS " +
				"'SELECT P.* FROM RULEPARAMETER P JOIN RULES R ON R.RULEKEY = P.RULEKEY WHERE R.NAME = p_name ORDER BY P.PARAMORDER' LANGUAGE sql");
			// The doubled quotes inside the quoted function body write the literal 'touched'.
			Provider.ExecuteNonQuery(
				"CREATE OR REPLACE FUNCTION test_touch_rule(p_rulekey integer) RETURNS void AS " +
				"'UPDATE RULES SET COMMENTS = ''touched'' WHERE RULEKEY = p_rulekey' LANGUAGE sql");
			// The rule has two parameters, a String then an Integer, which is why the first mapped
			// row reads as String.
			m_Rule = KeywordRuleTests.NewRule(Unique("Fam"), "Account", Unique("Proc"), "Db", KeywordDataType.String, KeywordDataType.String, KeywordDataType.Integer);
			Assert.True(m_Rule.CreateRule().IsSuccess);
		}

		[Fact]
		public void FunctionRowsMapOntoACollectionByIntKey()
		{
			// The moniker names RuleParameterCollection, so the result is that type holding both
			// rows.
			IComponentCollection c = m_Rule.GetComponentCollectionFromStoredProcedure(m_Rule.RuleKey, "test_rule_parameters", "p_rulekey", "Welririx.Core.DataOutput.RuleParameterCollection");
			Assert.IsType<RuleParameterCollection>(c);
			Assert.Equal(2, c.Count);
			Assert.Equal("P2", ((IRuleParameter)c[1]).DisplayName);

			IComponent first = m_Rule.GetComponentFromStoredProcedure(m_Rule.RuleKey, "test_rule_parameters", "p_rulekey", "Welririx.Core.DataOutput.RuleParameter");
			Assert.Equal("P1", ((IRuleParameter)first).DisplayName);
			// A key with no rows gives null rather than an exception.
			Assert.Null(m_Rule.GetComponentFromStoredProcedure(987654321, "test_rule_parameters", "p_rulekey", "Welririx.Core.DataOutput.RuleParameter"));
		}

		[Fact]
		public void FunctionRowsMapByStringKey()
		{
			IComponentCollection c = m_Rule.GetComponentCollectionFromStoredProcedure(m_Rule.Name, "test_rule_parameters_by_name", "p_name", "Welririx.Core.DataOutput.RuleParameterCollection");
			Assert.Equal(2, c.Count);
			IComponent first = m_Rule.GetComponentFromStoredProcedure(m_Rule.Name, "test_rule_parameters_by_name", "p_name", "Welririx.Core.DataOutput.RuleParameter");
			Assert.Equal(KeywordDataType.String, ((IRuleParameter)first).DataType);
		}

		[Fact]
		public void FunctionWithoutMonikerRunsAsNonQuery()
		{
			// The void function maps to no component, so null is returned; its effect is checked
			// through the COMMENTS column.
			Assert.Null(m_Rule.ExecuteStoredProcedure(m_Rule.RuleKey, "test_touch_rule", "p_rulekey"));
			Assert.Equal(1, Count("RULES", "RULEKEY = @p0 AND COMMENTS = 'touched'", m_Rule.RuleKey));
		}

		[Fact]
		public void FailingFunctionThrowsThroughAssert()
		{
			// An unknown function fails in both calls as a ResultException rather than a null.
			Assert.Throws<ResultException>(() => m_Rule.ExecuteStoredProcedure(m_Rule.RuleKey, "test_no_such_function", "p_rulekey"));
			Assert.Throws<ResultException>(() => m_Rule.GetComponentCollectionFromStoredProcedure("x", "test_no_such_function", "p_name", "Welririx.Core.DataOutput.RuleParameterCollection"));
		}
	}
}
