/*
 * Pairs display text with a value; ToString returns the text, so list controls show it.
 */
namespace Alvimex.Common
{
	public class CListItem<T>
	{
		public CListItem(string Text, T Value)
		{
			this.Text = Text;
			this.Value = Value;
		}

		public override string ToString()
		{
			return Text;
		}

		public string Text { get; private set; }
		public T Value { get; private set; }
	}

}
