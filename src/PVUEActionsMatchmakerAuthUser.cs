/*
 * Asks PlayFab's matchmaker AuthUser call whether a client's session ticket is authorized and
 * copies the answer into state variables. The response fields authorized and playfabID are written
 * only in the success callback, before Finish, so a state reached after this action completes can
 * read them. On failure they keep their earlier values while error is filled and errorEvent fires.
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
    [Tooltip("Validates a user with the PlayFab service.")]
    public class PVUEActionsMatchmakerAuthUser : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Session Ticket provided by the client.")]
        public FsmString authorizationTicket;

        [ActionSection("Response Properties")]

        [Tooltip("Boolean indicating if the user has been authorized to use the external match-making service. (Read Only)")]
        public FsmBool authorized;

        [Tooltip("PlayFab unique identifier of the account that has been authorized. (Read Only)")]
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
            // The ticket is read once at entry and sent exactly as stored.
            var request = new AuthUserRequest
            {
                AuthorizationTicket = authorizationTicket.Value
            };
            
            PlayFabMatchmakerAPI.AuthUser(request, result =>
            {
                // A successful call can still report Authorized as false; that case goes through
                // Finish like any other success, so the state machine must check authorized
                // itself.
                authorized.Value = result.Authorized;
                playfabID.Value = result.PlayFabId;
                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Authorizing User was successful (Matchmaker)!");
                }
                Finish();
            }, errorCallback =>
            {
                // Logged whether or not log is set.
                UnityEngine.Debug.Log("PVUELog - There was an error Authorizing User (Matchmaker)! The error is: '" + errorCallback.Error +"'!");
                error.Value = errorCallback.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
