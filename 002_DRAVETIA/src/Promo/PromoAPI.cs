/*
 * Fetches the game's promotions from the promos endpoint as a coroutine, sending the CytaTo
 * singleton's GameKey as the game_key parameter. It waits until the APIManager task reports
 * Finished. It then calls back with a success holding the response data for status 200, or an
 * error with the code and message otherwise.
 */
namespace DRAVETIA.Promo
{
    using System.Collections;
    using System.Collections.Generic;
    using DRAVETIA.API;
    using DRAVETIA.API.Authorizer;
    using DRAVETIA.Core;
    using UnityEngine;

    internal static class PromoAPI
    {
        private static readonly IAuthorizer authorizer           = new MD5Authorizer();
        /// <summary>
        /// Stays in place if the request's callback never reports IsDone, so the caller then
        /// receives code 0 with "Unknown error".
        /// </summary>
        private static readonly APIResponse<string, string> defaultErrorResponse = APIResponse<string, string>.CreateError((long)PromoApiStatusCode.Unknown, "Unknown error");
        private const string PROMO_SERVICE_PATH = "promos";

        public delegate void APIResponseCallback<T>(APIResponse<T, string> response = null);

        private enum PromoApiStatusCode : long
        {
            Unknown = 0,
            Ok = 200,
            InvalidArguments = 400,
            NotFound = 404,
            ServerUnavailable = 500,
            NoInternetConnection = 1000
        }

        public static IEnumerator GetRemotePromotions(APIResponseCallback<string> callback)
        {
            APIResponse<string, string> apiResponse = defaultErrorResponse;

            // Because the method is an iterator, the game key is read when the coroutine first
            // runs, not when GetRemotePromotions is called.
            APITask task = APIManager.Get(
                PROMO_SERVICE_PATH,
                new Dictionary<string, string>() { { "game_key", SingletonBehaviour<CytaTo>.Instance.GameKey } },
                response =>
                {
                    if (response.IsDone)
                    {
                        apiResponse = response;
                    }
                }, authorizer);

            yield return new WaitUntil(() => task.Finished);

            if (apiResponse.IsError)
            {
                callback(APIResponse<string, string>.CreateError(apiResponse.Code, apiResponse.Error));
                yield break;
            }

            switch (apiResponse.Code)
            {
                case (long)PromoApiStatusCode.Ok:
                    // The success and non-200 callbacks run one frame after the request finishes,
                    // while the IsError path above calls back immediately.
                    yield return null;
                    callback(APIResponse<string, string>.CreateSuccess(apiResponse.Code, apiResponse.Data));
                    break;
                default:
                    yield return null;
                    callback(APIResponse<string, string>.CreateError(apiResponse.Code, apiResponse.Error));
                    break;
            }
        }

    }
}
