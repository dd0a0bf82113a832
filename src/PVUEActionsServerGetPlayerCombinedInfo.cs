/*
 * Requests several kinds of a player's data in one PlayFab server call and hands the payload back
 * to PlayMaker as an object variable. OnEnter unwraps the PlayFab request parameters from the
 * wrapper object held in infoRequestParameters, pairs them with the player ID and starts the call.
 * On success the returned player ID is stored, and the payload is wrapped in a new
 * ScriptableObject and placed in infoResultPayload before Finish. On failure the error text is
 * stored and errorEvent is sent.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    using PlayFab.ServerModels;
    using PlayFab;
    using UnityEngine;
    using GetPlayerCombinedInfoRequestParams = WeltaLin.ServerModels.GetPlayerCombinedInfoRequestParams;
    using GetPlayerCombinedInfoResultPayload = WeltaLin.ServerModels.GetPlayerCombinedInfoResultPayload;

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves all of the user's different kinds of info.")]
    public class PVUEActionsServerGetPlayerCombinedInfo : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
        public FsmString playfabID;
        /// <summary>
        /// This must hold a wrapper object built earlier in the FSM, and its inner PlayFab
        /// parameters decide which kinds of info the call returns.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(GetPlayerCombinedInfoRequestParams))]
        public FsmObject infoRequestParameters;
        [ActionSection("Response Properties")]
        [Tooltip("Player's unique PlayFabId. (Read Only)")]
        public FsmString playfabIDResult;
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(GetPlayerCombinedInfoResultPayload))]
        [Tooltip("Results for requested info. (Read Only)")]
        public FsmObject infoResultPayload;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The as-cast yields null when the variable is empty or holds another type, and the
            // next line then throws a NullReferenceException before any request is sent.
            GetPlayerCombinedInfoRequestParams getPlayerCombinedInfoRequestParams = infoRequestParameters.Value as GetPlayerCombinedInfoRequestParams;
            PlayFab.ServerModels.GetPlayerCombinedInfoRequestParams tempGetPlayerCombinedInfoRequestParams = getPlayerCombinedInfoRequestParams.getPlayerCombinedInfoRequestParams;
            GetPlayerCombinedInfoRequest Request = new GetPlayerCombinedInfoRequest
            {
                PlayFabId = playfabID.Value,
                InfoRequestParameters = tempGetPlayerCombinedInfoRequestParams
            };
            PlayFabServerAPI.GetPlayerCombinedInfo(Request, (result) =>
            {
                // This value is taken from the response rather than copied from the request.
                playfabIDResult.Value = result.PlayFabId;

                // A fresh wrapper is created on every success, so the previous object in
                // infoResultPayload is replaced rather than updated.
                GetPlayerCombinedInfoResultPayload tempInfoResultPayloads = ScriptableObject.CreateInstance<GetPlayerCombinedInfoResultPayload>();
                tempInfoResultPayloads.getPlayerCombinedInfoResultPayload = result.InfoResultPayload;
                infoResultPayload.Value = tempInfoResultPayloads;

                if (log)
                {
                    Debug.Log("PVUELog - Getting Player Combined Info was successful (Server)!");
                }
                //Switch to next FSM action after main part of the code is excecuted.
                Finish();
            }, (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Getting Player Combined Info (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent); //Call a custom event due to an error
            });
        }
    }
}
