/*
 * PlayMaker action that reads a player's tags through the PlayFab Admin API, optionally narrowed
 * by namespace, and copies the returned player ID and tag strings into FSM variables. OnEnter
 * sends playfabID and nameSpace. On success the callback sets thePlayfabID and tags and calls
 * Finish. On failure it sets error and fires errorEvent.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using WeltaLin.AdminModels;
using WeltaLin.ClientModels;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Consume uses of a consumable item. When all uses are consumed, it will be removed from the player's inventory.")]
    public class PVUEActionsAdminGetPlayerTags : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Get all tags with a given Namespace (optional) from a player profile.")]
        public FsmString playfabID;

        /// <summary>
        /// This field is not required, and its value, empty or not, is passed straight through as
        /// the request's Namespace.
        /// </summary>
        [Tooltip("Optional namespace to filter results by.")]
        public FsmString nameSpace;

        /// <summary>
        /// thePlayfabID is written from the response's PlayFabId, so it shows the ID the server
        /// answered for rather than echoing the input field.
        /// </summary>
        [ActionSection("Response Properties")]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString thePlayfabID;

        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        [Tooltip("Canonical tags (including namespace and tag's name) for the requested user.")]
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
            // Create new GetPlayerTagsRequest with input paramters
            PlayFab.AdminModels.GetPlayerTagsRequest request = new PlayFab.AdminModels.GetPlayerTagsRequest
            {
                PlayFabId = playfabID.Value,
                Namespace = nameSpace.Value
            };

            // Get Player Tags
            PlayFab.PlayFabAdminAPI.GetPlayerTags(request, result =>
            {
                // Set internal PlayMaker variables
                thePlayfabID.Value = result.PlayFabId;
                // The tag list is copied into a new string array, and each element is the tag text
                // exactly as returned, with no splitting into namespace and name.
                tags.Values = result.Tags.ToArray();

                // Debug Log
                if (log == true)
                {
                    Debug.Log("PVUELog - Getting Player Tags was successful (Admin)!");
                }

                // Finish
                Finish();

            }, (errorCall) =>
            {
                // Debug Log
                Debug.Log("PVUELog - There was an error Getting Player Tags (Admin)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null, null);
        }
    }
}
