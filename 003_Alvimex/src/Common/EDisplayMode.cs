namespace Alvimex.Common
{
/// <summary>
/// How CMessage.DisplayException shows one exception; Default leaves it to DefaultDisplayMode.
/// </summary>
public enum EDisplayMode
{
	Default = 0,
	ForceStackTrace,
	ForceNoStackTrace
}

/// <summary>
/// What CMessage does when no display mode is chosen.
/// </summary>
public enum EDefaultDisplayMode
{
	NoStackTrace,
	SystemStackTrace,
	AlwaysStackTrace
}

}
