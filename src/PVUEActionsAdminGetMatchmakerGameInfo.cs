/*
 * PlayMaker action that looks up one matchmaker lobby by ID through the PlayFab Admin API and
 * spreads the returned details across separate FSM variables. OnEnter sends only the lobby ID. On
 * success the callback writes the lobby, title, times, mode, build, region, players, address and
 * port outputs, then calls Finish. On failure none of these outputs are touched: the error text
 * goes to error and errorEvent fires.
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
    [Tooltip("Retrieves the details for a specific completed session, including links to standard out and standard error logs.")]
    public class PVUEActionsAdminGetMatchmakerGameInfo : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique identifier of the lobby for which info is being requested.")]
        public FsmString lobbyID;

        /// <summary>
        /// theLobbyID is an output filled from the response, separate from the lobbyID input that
        /// was sent.
        /// </summary>
        [ActionSection("Response Properties")]
        [RequiredField]
        [Tooltip("Unique identifier of the lobby.")]
        public FsmString theLobbyID;

        /// <summary>
        /// This output is filled from the response's TitleId field.
        /// </summary>
        [Tooltip("Unique identifier of the Game Server Instance for this lobby.")]
        public FsmString titleID;

        [Tooltip("Time when the Game Server Instance was created.")]
        public FsmString startTime;

        [Tooltip("Time when Game Server Instance is currently scheduled to end.")]
        public FsmString endTime;

        [Tooltip("Name mode for this Game Server Instance.")]
        public FsmString mode;

        [Tooltip("Version identifier of the game server executable binary being run.")]
        public FsmString buildVersion;

        [Tooltip("Region in which the Game Server Instance is running.")]
        public FsmString region;

        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        [Tooltip("Array of unique PlayFab identifiers for users currently connected to this Game Server Instance.")]
        public FsmArray players;

        [Tooltip("IP address for this Game Server Instance.")]
        public FsmString serverAddress;

        [Tooltip("Communication port for this Game Server Instance.")]
        public FsmInt serverPort;
        
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Create new GetMatchmakerGameInfoRequest with input paramters
            PlayFab.AdminModels.GetMatchmakerGameInfoRequest request = new PlayFab.AdminModels.GetMatchmakerGameInfoRequest
            {
                LobbyId = lobbyID.Value
            };

            // Get Matchmaker Game Info
            PlayFab.PlayFabAdminAPI.GetMatchmakerGameInfo(request, result =>
            {
                // Set internal PlayMaker variables
                theLobbyID.Value = result.LobbyId;
                titleID.Value = result.TitleId;
                // The times are converted with ToString, so the stored text follows the current
                // culture's date format rather than a fixed one.
                startTime.Value = result.StartTime.ToString();
                endTime.Value = result.EndTime.ToString();
                mode.Value = result.Mode;
                buildVersion.Value = result.BuildVersion;
                // The region is stored as its string form so it fits an FsmString.
                region.Value = result.Region.ToString();
                // The player IDs are copied into a new array, so the FsmArray does not share the
                // response's list.
                players.Values = result.Players.ToArray();
                serverAddress.Value = result.ServerAddress;
                // FsmInt holds an int, so Convert.ToInt32 converts the port. A value above
                // int.MaxValue would throw OverflowException inside the callback, after the
                // earlier outputs were already written and before Finish.
                serverPort.Value = Convert.ToInt32(result.ServerPort);

                // Debug Log
                if (log == true)
                {
                    Debug.Log("PVUELog - Getting Matchmaker Game Info was successful!");
                }

                // Finish
                Finish();

            }, (errorCall) =>
            {
                // Debug Log
                Debug.Log("PVUELog - There was an error Getting Matchmaker Game Info! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null, null);
        }
    }
}
