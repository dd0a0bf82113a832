/*
 * Changes a player's title-specific display name through the PlayFab admin API and writes the name
 * that the service reports back into displayNameResponse. The request carries the id and the new
 * name unchanged. Success stores the reported name and calls Finish, while failure puts the error
 * text in error and fires errorEvent without finishing.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates the title specific display name for the user.")]
    public class PVUEActionsAdminUpdateUserTitleDisplayName : FsmStateAction
    {
        // Request Properties
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("PlayFab unique identifier of the user whose title specific display name is to be changed.")]
        public FsmString playfabID;
        [RequiredField, Tooltip("New title display name for the user - must be between 3 and 25 characters.")]
        public FsmString displayName;

        // Response Properties
        [ActionSection("Response Properties")]
        [Tooltip("Current title display name for the user (this will be the original display name if the rename attempt failed). (Read Only)")]
        public FsmString displayNameResponse;

        // Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter()
        {
            // No length check is made here on the new name.
            PlayFab.AdminModels.UpdateUserTitleDisplayNameRequest request = new PlayFab.AdminModels.UpdateUserTitleDisplayNameRequest
            {
                PlayFabId = playfabID.Value,
                DisplayName = displayName.Value
            };

            PlayFab.PlayFabAdminAPI.UpdateUserTitleDisplayName(request, result =>
            {
                // Assigned before logging and Finish, so the variable already holds the reported
                // name when the next state runs.
                displayNameResponse.Value = result.DisplayName;
                if (log)
                    Debug.Log("PVUELog - Updating User Title Display Name was successful (Admin)!");
                Finish();
                return;

            }, errorCall =>
            {
                // Logged even when log is off; displayNameResponse keeps its previous value on
                // failure.
                Debug.Log("PVUELog - There was an error Updating User Title Display Name (Admin)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
                return;

            });
        }
    }
}
