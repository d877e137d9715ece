/*
 * Six internal string constants holding camel-case event names, so code can reference these
 * instead of repeating the literals.
 */
namespace DRAVETIA
{
	internal static class EventName
	{
		internal const string BEACON         = "beacon";
		internal const string ERROR_CREATED  = "errorCreated";
		internal const string SESSION_STARTED = "sessionStarted";
		internal const string SDK_PAUSED     = "sdkPaused";
		internal const string SDK_STARTED    = "sdkStarted";
		internal const string SDK_STOPPED    = "sdkStopped";
	}
}
