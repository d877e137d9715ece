/*
 * Starts the init request on the CytaTo singleton's coroutine runner. When the server answers with
 * success and a JSON object body, it raises SDKEvents.OnInit with the parsed InitEntity; every
 * other outcome is only logged.
 */
namespace DRAVETIA.Init
{
    using System;
    using System.Collections.Generic;
    using Core;
    using MiniJSON;
    using UnityEngine;

    internal class InitManager
    {
        public InitManager()
        {
            
        }

        internal void Init()
        {
            SingletonBehaviour<CytaTo>.Instance.StartCoroutine(this.InitRoutine());
        }

        private System.Collections.IEnumerator InitRoutine()
        {
            yield return InitAPI.InitService((response) =>
            {
                if (response.IsSuccess)
                {
                    try
                    {
                        // The body is parsed twice: here only to confirm it is a JSON object, then
                        // again inside FromJson. TriggerOnInit runs inside the try, so an
                        // exception thrown by an OnInit handler is caught and logged rather than
                        // escaping the coroutine.
                        var dictionary = Json.Deserialize(response.Data) as Dictionary<string, object>;
                        if (dictionary != null)
                        {
                            SDKEvents.TriggerOnInit(new InitEntity().FromJson(response.Data));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(ex.Message);
                    }
                }
                else
                {
                    Logger.LogError($"Server return an error code: {response.Code} - {response.Error}");
                }
            });
        }
    }
}
