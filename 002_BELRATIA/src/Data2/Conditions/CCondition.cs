/*
 * Base for SQL condition fragments: it stores the condition text and converts implicitly to string
 * through ToString. The conversion applies derived formatting such as parentheses, and a null
 * condition becomes null.
 */
using System;

namespace BELRATIA.Data2.Conditions
{
    public abstract class CCondition
    {
        protected string Value = "";

        protected CCondition()
        {

        }

        protected CCondition(string Condition)
        {
            this.Value = Condition;
        }

        public override string ToString()
        {
            return Value;
        }

        public static implicit operator String(CCondition Condition)
        {
            return (Condition == null) ? null : Condition.ToString();
        }
    }
}
