/*
 * PlayMaker action that asks the PlayFab Admin API to add the tag in tagName to the player whose
 * ID is in playfabID. OnEnter sends the request and returns at once, and the state stays active
 * until one of the two callbacks runs. On success the action calls Finish. On failure it stores
 * the error text and fires errorEvent instead.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using WeltaLin.ClientModels;
using UnityEngine;
using UnityEngine.UI;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Adds a given tag to a player profile. The tag's namespace is automatically generated based on the source of the tag.")]
    public class PVUEActionsAdminAddPlayerTag : FsmStateAction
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
            // Create new AddPlayerTagRequest with input paramters
            PlayFab.AdminModels.AddPlayerTagRequest request = new PlayFab.AdminModels.AddPlayerTagRequest
            {
                PlayFabId = playfabID.Value,
                TagName = tagName.Value
            };

            // Add Player Tag
            PlayFab.PlayFabAdminAPI.AddPlayerTag(request, result =>
            {
                // Debug Log
                if (log == true)
                {
                    // Success messages depend on the log flag, while the error message below is
                    // written every time.
                    Debug.Log("PVUELog - Adding Player Tag was successful (Admin)!");
                }

                // Finish
                Finish();

            }, (errorCall) =>
            {
                // Debug Log
                Debug.Log("PVUELog - There was an error Adding Player Tag (Admin)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // Finish is not called on this path, so the state leaves only through whatever
                // transition errorEvent is wired to.
                Fsm.Event(errorEvent);
            }, null, null);
        }
    }
}
