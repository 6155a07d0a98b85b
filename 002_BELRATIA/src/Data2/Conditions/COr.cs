/*
 * Builds a disjunction the same way CAnd builds a conjunction, joining non-empty parts with OR and
 * parenthesising two or more. Because conditions convert to strings, one condition can be passed
 * into another's AddCondition to nest them.
 */
using System;

namespace BELRATIA.Data2.Conditions
{
    public class COr : CCondition
    {
        private int Count = 0;

        public COr()
            : base()
        {

        }

        public COr(string Condition)
            : base()
        {
            this.AddCondition(Condition);
        }

        public COr(string Condition1, string Condition2)
            : base()
        {
            this.AddCondition(Condition1);
            this.AddCondition(Condition2);
        }

        public COr(string[] Conditions)
            : base()
        {
            foreach (string Condition in Conditions)
                this.AddCondition(Condition);
        }

        public void AddCondition(string Condition)
        {
            if (!String.IsNullOrEmpty(Condition))
            {
                if (Count > 0)
                    Value += " OR ";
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
                    // Example: COr("x=1", "y=2") gives (x=1 OR y=2); adding that to a CAnd holding
                    // z=3 gives (z=3 AND (x=1 OR y=2)).
                    return "(" + Value + ")";
            }
        }
    }
}
