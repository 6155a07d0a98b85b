namespace Alvimex.Data {
	/// <summary>
	/// A named table constraint: primary key, unique key, foreign key or index.
	/// </summary>
	public interface IConstraint {
		string Name {
			get;
		}
	}
}
