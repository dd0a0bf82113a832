/*
 * Asks PlayFab's matchmaker StartGame call to launch a new Game Server Instance and copies back
 * where to reach it. OnEnter turns the region enum variable into a Region value, builds the
 * request from the build, game mode and optional fields, and starts the call. Success writes
 * gameID, serverHostName and serverPort before Finish; failure writes error and fires errorEvent
 * instead.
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
    [Tooltip("Instructs the PlayFab game server hosting service to instantiate a new Game Server Instance.")]
    public class PVUEActionsMatchmakerStartGame : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique identifier of the previously uploaded build executable which is to be started.")]
        public FsmString build;

        /// <summary>
        /// Restricted to the Region enum by ObjectType; OnEnter casts its value to Region, so it
        /// must hold a value of that type.
        /// </summary>
        [RequiredField]
        [Tooltip("Region with which to associate the server, for filtering.")]
        [ObjectType(typeof(Region))]
        public FsmEnum region;

        [RequiredField]
        [Tooltip("Game mode for this Game Server Instance.")]
        public FsmString gameMode;

        /// <summary>
        /// Optional; whatever it holds, including an unset value, is copied into the request
        /// unchanged.
        /// </summary>
        [Tooltip("Custom command line argument when starting game server process.")]
        public FsmString customCommandLineData;

        /// <summary>
        /// Optional like customCommandLineData and likewise copied into the request as is.
        /// </summary>
        [Tooltip("HTTP endpoint URL for receiving game status events, if using an external matchmaker. When the game ends, PlayFab will make a POST request to this URL with the X-SecretKey header set to the value of the game's secret and an application/json body of { 'EventName': 'game_ended', 'GameID': '' }.")]
        public FsmString externalMatchmakerEventEndpoint;

        [ActionSection("Response Properties")]

        [Tooltip("Unique identifier for the lobby in the new Game Server Instance. (Read Only)")]
        public FsmString gameID;

        [Tooltip("IP address of the new Game Server Instance. (Read Only)")]
        public FsmString serverHostName;

        [Tooltip("Port number for communication with the Game Server Instance. (Read Only)")]
        public FsmInt serverPort;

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
            // Rebuilds the enum by parsing its own name with its own runtime type, so a value
            // named N becomes that same value N again; the cast to Region succeeds only when that
            // runtime type is Region.
            var requestRegion = (Region)System.Enum.Parse(region.Value.GetType(), region.Value.ToString());
            
            var request = new StartGameRequest
            {
                Region                       = requestRegion,
                Build                        = build.Value,
                GameMode                     = gameMode.Value,
                CustomCommandLineData        = customCommandLineData.Value,
                ExternalMatchmakerEventEndpoint = externalMatchmakerEventEndpoint.Value,
            };
            
            PlayFabMatchmakerAPI.StartGame(request, result =>
            {
                gameID.Value = result.GameID;
                serverHostName.Value = result.ServerHostname;
                // The cast is needed because serverPort holds an int; a port number between 0 and
                // 65535 fits unchanged.
                serverPort.Value = (int)result.ServerPort;
                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Starting Game was successful (Matchmaker)!");
                }
                Finish();
                
            }, errorCallback =>
            {
                // Always logged; the three response variables keep their earlier values on this
                // path.
                UnityEngine.Debug.Log("PVUELog - There was an error Starting Game (Matchmaker)! The error is: '" + errorCallback.Error +"'!");
                error.Value = errorCallback.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
