/*
 * Internal connection kinds; OFFLINE is zero, so it is the default value.
 */
namespace DRAVETIA
{
	internal enum NetworkConnectionType
	{
		OFFLINE = 0,
		WIFI    = 1,
		MOBILE  = 2
	}
}
