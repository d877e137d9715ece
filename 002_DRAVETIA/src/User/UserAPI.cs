/*
 * Sends a profile to the wallet/sync endpoint as a JSON POST body and reports the result through a
 * callback, as a coroutine. It waits until the APIManager task reports Finished. It then passes on
 * a success with the response data for status 200, or an error with the code and message for
 * anything else.
 */
namespace DRAVETIA.User
{
    using System.Collections;
    using System.Collections.Generic;
    using DRAVETIA.API;
    using DRAVETIA.API.Authorizer;
    using DRAVETIA.Core;
    using DRAVETIA.Core.Extensions;
    using Init;
    using UnityEngine;

    public static class UserAPI
    {
        private static readonly IAuthorizer authorizer           = new MD5Authorizer();
        /// <summary>
        /// Stays in place if the request's callback never reports IsDone, so the caller then gets
        /// code 0 and "Unknown error".
        /// </summary>
        private static readonly APIResponse<string, string> defaultErrorResponse = APIResponse<string, string>.CreateError((long)UserApiStatusCode.Unknown, "Unknown error");
        private const string     USER_WALLET_SYNC_PATH       = "wallet/sync";

        public delegate void APIResponseCallback<T>(APIResponse<T, string> response = null);

        private enum UserApiStatusCode : long
        {
            Unknown = 0,
            Ok = 200,
            InvalidArguments = 400,
            NotFound = 404,
            ServerUnavailable = 500,
            NoInternetConnection = 1000
        }

        public static IEnumerator Restore(IDictionary<string, object> profile, APIResponseCallback<string> callback)
        {
            APIResponse<string, string> apiResponse = defaultErrorResponse;

            APITask task = APIManager.Post(
                USER_WALLET_SYNC_PATH,
                profile.ToJson(),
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

            // Any code other than 200, even one not flagged as an error, reaches the caller as an
            // error one frame after the request finishes.
            switch (apiResponse.Code)
            {
                case (long)UserApiStatusCode.Ok:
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
