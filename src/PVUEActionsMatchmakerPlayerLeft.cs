/*
 * Tells PlayFab's matchmaker PlayerLeft call that a user has left a given Game Server Instance,
 * taking the lobby ID and PlayFab ID from state variables. No response data is kept. On success
 * the action optionally logs and then calls Finish; on failure it always logs, writes the error
 * text to error and fires errorEvent in place of Finish.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.MatchmakerModels;
namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// P-VUE - PlayFab Visual Unity Extensions
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Matchmaker")]
    [Tooltip("Informs the PlayFab game server hosting service that the indicated user has left the Game Server Instance specified.")]
    public class PVUEActionsMatchmakerPlayerLeft : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique identifier of the Game Server Instance the user is leaving.")]
        public FsmString lobbyID;

        [RequiredField]
        [Tooltip("PlayFab unique identifier for the user leaving.")]
        public FsmString playfabID;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log = false;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Called when the action is first initialized.
        /// </summary>
        public override void OnEnter()
        {
            // lobbyID and playfabID are each read once at entry; a later change to either variable
            // does not alter the request already sent.
            var request = new PlayerLeftRequest
            {
                LobbyId = lobbyID.Value,
                PlayFabId  = playfabID.Value
            };
            
            PlayFabMatchmakerAPI.PlayerLeft(request, result =>
            {
                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Player Leaving was successful (Matchmaker)!");
                }
                Finish();
            }, errorCallback =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Player Leaving (Matchmaker)! The error is: '" + errorCallback.Error +"'!");
                // The text is written before errorEvent fires, so whatever the event triggers
                // already sees it.
                error.Value = errorCallback.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
