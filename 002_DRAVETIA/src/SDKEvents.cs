/*
 * Exposes static SDK events and the methods that raise them; each Trigger method logs a debug
 * line, then invokes its event only if it has subscribers.
 */
namespace DRAVETIA
{
    using System;
    using Init;

    public static class SDKEvents
    {
        public static event Action<InitEntity> OnInit;
        public static event Action<string>     OnSessionStart;
        public static event Action             OnSettingsLoad;


        public static void TriggerOnInit(InitEntity initEntity)
        {
            Logger.LogDebug("SDKEvents.TriggerOnInit fired");
            if (OnInit != null)
            {
                // Handlers run in subscription order; if one throws, the rest are skipped and the
                // exception reaches the caller of TriggerOnInit.
                OnInit(initEntity);
            }
        }

        public static void TriggerOnSessionStart(string sessionId)
        {
            Logger.LogDebug("SDKEvents.TriggerOnSessionStart fired");
            if (OnSessionStart != null)
            {
                OnSessionStart(sessionId);
            }
        }

        public static void TriggerOnSettingsLoad()
        {
            Logger.LogDebug("SDKEvents.TriggerOnSettingsLoad fired");
            if (OnSettingsLoad != null)
            {
                OnSettingsLoad();
            }
        }
    }
}
