/*
 * Builds SQL condition text by string concatenation. CCondition keeps the ToString text of
 * whatever object it is given. CConditionAnd and CConditionOr join added conditions with AND or
 * OR, and add parentheses only when two or more parts are joined, so one condition can be nested
 * inside another without redundant brackets.
 */
namespace BELRATIA.Data.Condition
{
  public class CCondition
  {
    protected string ConditionString = "";

    public CCondition()
    {
    }

    /// <summary>
    /// Calls ToString on the argument at once, so a null argument throws here rather than giving
    /// empty text.
    /// </summary>
    public CCondition(object Condition)
    {
      ConditionString = Condition.ToString();
    }

    public override string ToString()
    {
      return ConditionString;
    }
  }

  public class CConditionAnd : CCondition
  {
    private int Count = 0;

    public CConditionAnd()
    {
    }

    /// <summary>
    /// Copies both the count and the text, so the copy keeps the same rule for when parentheses are
    /// added.
    /// </summary>
    public CConditionAnd(CConditionAnd Condition)
    {
      Count = Condition.Count;
      ConditionString = Condition.ConditionString;
    }

    public void AddCondition(object Condition)
    {
      string ConditionText = Condition != null ? Condition.ToString() : "";

      // A null condition, or one whose text is empty, is skipped: it adds no separator and is not
      // counted.
      if (ConditionText != "")
      {
        if (Count > 0) ConditionString += " AND ";

        ConditionString += ConditionText;
        Count += 1;
      }
    }

    public override string ToString()
    {
      // Example: adding "a=1" and then "b=2" gives "(a=1 AND b=2)". Adding only "a=1" gives "a=1"
      // without brackets.
      switch (Count)
      {
        case 0 : return "";
        case 1 : return ConditionString;
        default: return $"({ConditionString})";
      }
    }
  }

  public class CConditionOr : CCondition
  {
    private int Count = 0;

    public CConditionOr()
    {
    }

    public CConditionOr(CConditionOr Condition)
    {
      Count = Condition.Count;
      ConditionString = Condition.ConditionString;
    }

    public void AddCondition(object Condition)
    {
      string ConditionText = Condition != null ? Condition.ToString() : "";

      if (ConditionText != "")
      {
        if (Count > 0) ConditionString += " OR ";

        ConditionString += ConditionText;
        Count += 1;
      }
    }

    public override string ToString()
    {
      switch (Count)
      {
        case 0 : return "";
        case 1 : return ConditionString;
        default: return $"({ConditionString})";
      }
    }
  }
}
