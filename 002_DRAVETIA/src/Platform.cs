/*
 * Known platforms are distinct powers of two, so they combine as bit masks.
 */
namespace DRAVETIA
{
	public enum Platform
	{
		UNKNOWN  = -1,
		FACEBOOK = 1 << 0,
		IOS      = 1 << 1,
		ANDROID  = 1 << 2,
		AMAZON   = 1 << 3,
		WINDOWS  = 1 << 4,
		DESKTOP  = 1 << 5
	}
}
