/*
 * Removes one named tag from a player's profile through the PlayFab server API. OnEnter sends the
 * player ID and tag name. Success optionally logs and calls Finish, while failure logs, stores the
 * error text in error and sends errorEvent without calling Finish.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    using PlayFab.ServerModels;
    using PlayFab;
    using UnityEngine;

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Adds a given tag to a player profile. The tag's namespace is automatically generated based on the source of the tag.")]
    public class PVUEActionsServerRemovePlayerTag : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Get all tags with a given Namespace (optional) from a player profile.")]
        public FsmString playfabID;
        [RequiredField]
        [Tooltip("Optional namespace to filter results by.")]
        public FsmString tagName;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Both values are sent without checks, and the tag name is passed exactly as it is
            // held in tagName.
            var Request = new RemovePlayerTagRequest
            {
                PlayFabId = playfabID.Value,
                TagName = tagName.Value
            };
            // The result carries no data that this action reads, so only the call's success or
            // failure reaches the FSM.
            PlayFabServerAPI.RemovePlayerTag(Request, (result) =>
            {
                if (log)
                {
                    Debug.Log("PVUELog - Removing Player Tag was successful (Server)!");
                }
                //Switch to next FSM action after main part of the code is excecuted.
                Finish();
            }, (errorCall) =>
            {
                // This message is logged even when log is off.
                Debug.Log("PVUELog - There was an error Removing Player Tag (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent); //Call a custom event due to an error
            });
        }
    }
}
