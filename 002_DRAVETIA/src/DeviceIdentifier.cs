/*
 * Internal device identifier kinds, numbered explicitly from one through eight.
 */
namespace DRAVETIA
{
	internal enum DeviceIdentifier
	{
		FR_GUID = 1,
		IOS_IDFA = 2,
		IOS_IDFV = 3,
		GOOGLE_AID = 4,
		ANDROID_ID = 5,
		AMAZON_GUID = 6,
		WINDOWS_AID = 7,
		COOKIE_ID = 8
	}
}
