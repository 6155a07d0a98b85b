/*
 * Builds a conjunction by appending non-empty condition strings to the inherited text with AND
 * between them. It wraps two or more parts in parentheses so the result keeps its grouping inside
 * another condition.
 */
using System;

namespace BELRATIA.Data2.Conditions
{
    public class CAnd : CCondition
    {
        private int Count = 0;

        public CAnd()
            : base()
        {

        }

        public CAnd(string Condition)
            : base()
        {
            this.AddCondition(Condition);
        }

        public CAnd(string Condition1, string Condition2)
            : base()
        {
            this.AddCondition(Condition1);
            this.AddCondition(Condition2);
        }

        public CAnd(string[] Conditions)
            : base()
        {
            // A null array makes foreach throw a NullReferenceException.
            foreach (string Condition in Conditions)
                this.AddCondition(Condition);
        }

        public void AddCondition(string Condition)
        {
            // Null and empty strings are skipped and not counted, so CAnd("a=1", "") renders as
            // a=1 without parentheses.
            if (!String.IsNullOrEmpty(Condition))
            {
                if (Count > 0)
                    Value += " AND ";
                Value += Condition;
                Count++;
            }
        }

        public override string ToString()
        {
            switch (this.Count)
            {
                case 0:
                    return "";
                case 1:
                    return Value;
                default:
                    return "(" + Value + ")";
            }
        }
    }
}
