namespace Alvimex.Data {
	/// <summary>
	/// What a foreign key does to referencing rows when the referenced row is updated or deleted.
	/// </summary>
	public enum ERule {
		NoAction,
		Cascade,
		SetNull,
		SetDefault
	}
}
