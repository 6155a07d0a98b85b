/*
 * Checks how BELRATIA's CConditionAnd and CConditionOr build WHERE text from strings and nested
 * conditions, and how CQuerySelect puts tables, joins, columns, conditions, a row limit and an
 * order into one SELECT statement.
 */
using System.Data.SqlClient;
using BELRATIA.Data.Condition;
using BELRATIA.Data.Query;
using Xunit;

namespace BelratiaTests
{
    public class ConditionTests
    {
        [Fact]
        public void AndOrNestWithParenthesesAndSkipEmptyParts()
        {
            var And = new CConditionAnd();
            And.AddCondition("a=1");
            // Empty strings, null and an empty group add nothing to the text.
            And.AddCondition("");
            And.AddCondition(null);
            And.AddCondition(new CCondition("b=2"));

            var Or = new CConditionOr();
            Or.AddCondition(And);
            Or.AddCondition(new CConditionAnd());
            Or.AddCondition("c=3");

            // A group with two or more parts is wrapped in parentheses, and groups nest inside
            // each other.
            Assert.Equal("((a=1 AND b=2) OR c=3)", Or.ToString());
        }

        [Fact]
        public void SinglePartStaysBareAndNoPartIsEmpty()
        {
            var Or = new CConditionOr();
            // An empty group renders as "", and a single part stays without parentheses.
            Assert.Equal("", Or.ToString());
            Or.AddCondition("x=1");
            Assert.Equal("x=1", Or.ToString());
        }

        [Fact]
        public void CopyCanBeExtendedWithoutChangingTheSource()
        {
            var Source = new CConditionAnd();
            Source.AddCondition("a=1");
            // The copy takes the source's parts, and adding to it leaves the source unchanged.
            var Copy = new CConditionAnd(Source);
            Copy.AddCondition("b=2");

            Assert.Equal("a=1", Source.ToString());
            Assert.Equal("(a=1 AND b=2)", Copy.ToString());
        }

        [Fact]
        public void ChainedSelectTakesConditionText()
        {
            var Condition = new CConditionOr();
            Condition.AddCondition("tfA=1");
            Condition.AddCondition("tfB=2");

            // The connection is never opened; only the command text is read.
            var Query = new CQuerySelect(new SqlConnection())
                .AddTable("t1")
                .AddTable("t2", "LEFT JOIN", "t1.id=t2.id")
                .AddColumn("tfA")
                .AddColumn("")
                .AddCondition(Condition)
                .AddCondition("tfC=3")
                .AddOrder("tfA DESC");
            Query.Limit = 5;
            // PrepareQuery fills Command.CommandText. The empty column is ignored, Limit becomes
            // TOP, the join text is placed before ON, and conditions are joined with AND, with the
            // OR group in parentheses.
            Query.PrepareQuery();

            Assert.Equal("SELECT TOP 5 tfA FROM t1 LEFT JOIN t2 ON t1.id=t2.id WHERE (tfA=1 OR tfB=2) AND tfC=3 ORDER BY tfA DESC;",
                Query.Command.CommandText);
        }
    }
}
