/*
 * Internal credential kinds numbered one to seven, with UNKNOWN set to minus one.
 */
namespace DRAVETIA.User
{
	internal enum UserCredential
	{
		UNKNOWN      = -1,
		FR_GUID      = 1,
		GAME_USER_ID = 2,
		FACEBOOK_ID  = 3,
		GOOGLEPLUS_ID = 4,
		TWITTER_ID = 5,
		GAMECENTER_ID = 6,
        GOOGLEPLAY_ID = 7
	}
}
