/*
 * The key constraint on a field; None, with value 0, is the default.
 */
namespace Alvimex.Data {
	public enum EFieldConstraint {
		None,
		PrimaryKey,
		UniqueKey
	}
}
