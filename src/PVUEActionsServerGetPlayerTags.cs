/*
 * Reads the tags on a player's profile, optionally limited to one namespace, through the PlayFab
 * server API. OnEnter sends the player ID and namespace. On success the player ID echoed by the
 * service and the tag strings are written to FSM variables and Finish is called. On failure the
 * error text is stored and errorEvent is sent.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    using PlayFab.ServerModels;
    using PlayFab;
    using UnityEngine;

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Consume uses of a consumable item. When all uses are consumed, it will be removed from the player's inventory.")]
    public class PVUEActionsServerGetPlayerTags : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Get all tags with a given Namespace (optional) from a player profile.")]
        public FsmString playfabID;
        /// <summary>
        /// This field is not required, and its Value is passed as the Namespace filter whatever it
        /// holds.
        /// </summary>
        [Tooltip("Optional namespace to filter results by.")]
        public FsmString nameSpace;
        [ActionSection("Response Properties")]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString thePlayfabID;
        [Tooltip("Canonical tags (including namespace and tag's name) for the requested user.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray tags;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            var Request = new GetPlayerTagsRequest
            {
                PlayFabId = playfabID.Value,
                Namespace = nameSpace.Value
            };
            PlayFabServerAPI.GetPlayerTags(Request, (result) =>
            {
                // This value is filled from the response rather than from playfabID.
                thePlayfabID.Value = result.PlayFabId;
                // Tags are plain strings, so they go into the string FsmArray directly with no
                // wrapper objects. ToArray builds a new array, so the array stored in tags is
                // separate from the response's list.
                tags.Values = result.Tags.ToArray();

                if (log)
                {
                    Debug.Log("PVUELog - Getting Player Tags was successful (Server)!");
                }
                //Switch to next FSM action after main part of the code is excecuted.
                Finish();
            }, (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Getting Player Tags (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent); //Call a custom event due to an error
            });
        }
    }
}
