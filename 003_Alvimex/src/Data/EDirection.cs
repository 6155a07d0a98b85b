/*
 * The sort direction; Ascending, with value 0, is the default.
 */
namespace Alvimex.Data {
	public enum EDirection {
		Ascending,
		Descending
	}
}
