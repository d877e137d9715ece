/*
 * Requests the init endpoint as a coroutine and hands the outcome to a caller-supplied callback.
 * It starts a GET through APIManager and waits until the task reports Finished. It then turns the
 * captured response into a success carrying the response data, or an error carrying the code and
 * message. Only status 200 counts as success.
 */
namespace DRAVETIA.Init
{
    using System.Collections;
    using DRAVETIA.API;
    using DRAVETIA.API.Authorizer;
    using DRAVETIA.Core;
    using UnityEngine;

    public static class InitAPI
    {
        private static readonly IAuthorizer authorizer           = new MD5Authorizer();
        /// <summary>
        /// Stays in place when the request's callback never reports IsDone, so the caller then gets
        /// an error with code 0 and "Unknown error".
        /// </summary>
        private static readonly APIResponse<string, string> defaultErrorResponse = APIResponse<string, string>.CreateError((long)InitApiStatusCode.Unknown, "Unknown error");
        private const string   INIT_SERVICE_PATH       = "init";

        public delegate void APIResponseCallback<T>(APIResponse<T, string> response = null);

        private enum InitApiStatusCode : long
        {
            Unknown = 0,
            Ok = 200,
            InvalidArguments = 400,
            NotFound = 404,
            ServerUnavailable = 500,
            NoInternetConnection = 1000
        }

        public static IEnumerator InitService(APIResponseCallback<string> callback)
        {
            APIResponse<string, string> apiResponse = defaultErrorResponse;

            APITask task = APIManager.Get(
                INIT_SERVICE_PATH,
                response =>
                {
                    if (response.IsDone)
                    {
                        apiResponse = response;
                    }
                }, authorizer);
            yield return new WaitUntil(() => task.Finished);

            // Transport-level errors are passed on at once, without the one-frame delay used in
            // the switch below.
            if (apiResponse.IsError)
            {
                callback(APIResponse<string, string>.CreateError(apiResponse.Code, apiResponse.Error));
                yield break;
            }

            // A response not flagged as an error, but with any code other than 200 (204, say),
            // still reaches the caller as an error.
            switch (apiResponse.Code)
            {
                case (long)InitApiStatusCode.Ok:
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
