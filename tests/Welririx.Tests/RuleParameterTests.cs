/*
 * Tests RuleParameter against the database that DbTest provides: the add, load, update and delete
 * round trip, failures on a missing required field or an unknown rule key, typed conversion of
 * parameter text, loading a rule's collection, and nested named transactions. NewParameter fills
 * every field for a given rule key; each test first inserts its own rule row through InsertRule.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.DataOutput;
using Xunit;

namespace Welririx.Tests
{
	public class RuleParameterTests : DbTest
	{
		/// <summary>
		/// RULEKEY is set by column name through SetDataValue; DisplayName is the field the
		/// required-field test leaves out.
		/// </summary>
		private static RuleParameter NewParameter(int ruleKey, string name, int order)
		{
			RuleParameter p = new RuleParameter();
			p.SetDataValue("RULEKEY", ruleKey);
			p.DisplayName = name;
			p.DataType = KeywordDataType.Long;
			p.Order = order;
			p.Comments = "count";
			return p;
		}

		[Fact]
		public void AddLoadUpdateDeleteRoundTrip()
		{
			int rule = InsertRule(Unique("R"));
			RuleParameter p = NewParameter(rule, "Count", 1);
			Result r = p.Add();
			Assert.True(r.IsSuccess, r.Description);
			Assert.True(p.RuleParameterKey > 1);

			// Only the key is set; the test relies on that alone to give the stored values, with
			// no LoadByKey call.
			RuleParameter loaded = new RuleParameter();
			loaded.RuleParameterKey = p.RuleParameterKey;
			Assert.Equal("Count", loaded.DisplayName);
			Assert.Equal(KeywordDataType.Long, loaded.DataType);
			Assert.Equal(rule, loaded.GetDataValue("RULEKEY"));
			// Add is expected to fill the ADDBY column with "tester".
			Assert.Equal("tester", loaded.GetDataValue("ADDBY"));

			loaded.DisplayName = "Total";
			loaded.Order = 2;
			Assert.True(loaded.Update().IsSuccess);
			RuleParameter again = new RuleParameter();
			again.RuleParameterKey = p.RuleParameterKey;
			Assert.Equal("Total", again.DisplayName);
			Assert.Equal(2, again.Order);
			// Comments was not touched before Update and still reads "count".
			Assert.Equal("count", again.Comments);

			Assert.True(again.Delete().IsSuccess);
			Assert.Equal(0, Count("RULEPARAMETER", "RULEPARAMETERKEY = @p0", p.RuleParameterKey));
			RuleParameter gone = new RuleParameter();
			gone.RuleParameterKey = p.RuleParameterKey;
			// A deleted key reports no data found rather than any other failure.
			Assert.True(gone.LoadByKey().IsNoDataFound);
		}

		[Fact]
		public void AddWithRequiredFieldMissingFailsAndWritesNothing()
		{
			int rule = InsertRule(Unique("R"));
			// DisplayName is left unset. The failed Add writes no row and leaves TransactionDepth
			// at 0, so it does not leave a transaction open.
			RuleParameter p = new RuleParameter();
			p.SetDataValue("RULEKEY", rule);
			p.DataType = KeywordDataType.String;
			Result r = p.Add();
			Assert.False(r.IsSuccess);
			Assert.Equal(6932001, r.Code);
			Assert.Equal(0, Count("RULEPARAMETER", "RULEKEY = @p0", rule));
			Assert.Equal(0, Provider.TransactionDepth);
		}

		[Fact]
		public void AddWithUnstoredRuleFailsItsReferenceCheck()
		{
			// No rule row has this key, so the reference check fails and nothing is written.
			Result r = NewParameter(987654321, "Orphan", 1).Add();
			Assert.False(r.IsSuccess);
			Assert.Equal(6932004, r.Code);
			Assert.Equal(0, Count("RULEPARAMETER", "RULEKEY = @p0", 987654321));
		}

		[Fact]
		public void GetParameterObjectConvertsTextByDataType()
		{
			// Text is converted by DataType: Long "42" gives 42, DateTime and Money parse their
			// text, and None gives null. Bad Long or Boolean text throws FormatException instead
			// of returning a Result.
			RuleParameter p = new RuleParameter();
			p.DataType = KeywordDataType.Long;
			Assert.Equal(42, p.GetParameterObject("42"));
			Assert.Throws<FormatException>(() => p.GetParameterObject("forty-two"));
			p.DataType = KeywordDataType.DateTime;
			Assert.Equal(new DateTime(2026, 3, 1), p.GetParameterObject("2026-03-01"));
			p.DataType = KeywordDataType.Money;
			Assert.Equal(12.5m, p.GetParameterObject("12.5"));
			p.DataType = KeywordDataType.None;
			Assert.Null(p.GetParameterObject("anything"));
			p.DataType = KeywordDataType.Boolean;
			Assert.Throws<FormatException>(() => p.GetParameterObject("not a bool"));
		}

		[Fact]
		public void CollectionLoadsTheRowsOfItsRule()
		{
			int rule = InsertRule(Unique("R"));
			int other = InsertRule(Unique("R"));
			Assert.True(NewParameter(rule, "B", 2).Add().IsSuccess);
			Assert.True(NewParameter(rule, "A", 1).Add().IsSuccess);
			Assert.True(NewParameter(other, "C", 1).Add().IsSuccess);

			// Setting Rule loads only that rule's two rows, not the other rule's; sorting by Order
			// descending puts B (2) before A (1).
			RuleParameterCollection c = new RuleParameterCollection();
			c.Rule = rule;
			Assert.Equal(2, c.Count);
			Assert.True(c.SetOrderBy("Order", Welririx.Core.Data.OrderByDirection.Descending).IsSuccess);
			Assert.Equal(new[] { "B", "A" }, new[] { ((IRuleParameter)c[0]).DisplayName, ((IRuleParameter)c[1]).DisplayName });
		}

		[Fact]
		public void OuterRollbackUndoesAddsAndCommittedInnerScopes()
		{
			int rule = InsertRule(Unique("R"));
			RuleParameter first = NewParameter(rule, "One", 1);
			Assert.True(first.BeginTransaction("Outer").IsSuccess);
			Assert.True(first.Add().IsSuccess);
			Assert.True(NewParameter(rule, "Two", 2).Add().IsSuccess);
			Assert.True(first.BeginTransaction("Inner").IsSuccess);
			Assert.True(NewParameter(rule, "Three", 3).Add().IsSuccess);
			Assert.True(first.CommitTransaction("Inner").IsSuccess);
			Assert.Equal(3, Count("RULEPARAMETER", "RULEKEY = @p0", rule));
			Assert.True(first.RollBackTransaction("Outer").IsSuccess);
			Assert.Equal(0, Count("RULEPARAMETER", "RULEKEY = @p0", rule));
		}

		[Fact]
		public void InnerRollbackUndoesOnlyItsOwnScope()
		{
			// Rolling back Inner removes only Two; committing Outer keeps One, so a single row
			// remains.
			int rule = InsertRule(Unique("R"));
			RuleParameter first = NewParameter(rule, "One", 1);
			Assert.True(first.BeginTransaction("Outer").IsSuccess);
			Assert.True(first.Add().IsSuccess);
			Assert.True(first.BeginTransaction("Inner").IsSuccess);
			Assert.True(NewParameter(rule, "Two", 2).Add().IsSuccess);
			Assert.True(first.RollBackTransaction("Inner").IsSuccess);
			Assert.True(first.CommitTransaction("Outer").IsSuccess);
			Assert.Equal(1, Count("RULEPARAMETER", "RULEKEY = @p0", rule));
		}
	}
}
