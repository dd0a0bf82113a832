/*
 * PlayMaker action that replaces the game mode list of one build version through the PlayFab Admin
 * API. OnEnter first unwraps the WeltaLin GameModeInfo objects in gameModes into the PlayFab
 * GameModeInfo models they hold, in the same order, then sends them with buildVersion. Success
 * calls Finish, and failure stores the error text and fires errorEvent.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using WeltaLin.AdminModels;
using WeltaLin.ClientModels;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates the game server mode details for the specified game server executable.")]
    public class PVUEActionsAdminModifyMatchmakerGameModes : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Previously uploaded build version for which game modes are being specified.")]
        public FsmString buildVersion;

        /// <summary>
        /// The list sent is exactly what this array holds: an empty array sends an empty list, and
        /// the gameModes output of the get-game-modes action can be passed here unchanged.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.GameModeInfo), "", 0, 0, 65536)]
        [Tooltip("Array of game modes (Note: this will replace all game modes for the indicated build version).")]
        public FsmArray gameModes;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Because the conversion runs synchronously, a bad element ends OnEnter with an exception
        /// that neither callback sees, so error stays unchanged and errorEvent does not fire. For
        /// two wrappers, the request carries a two-item List built from their gameModeInfo fields
        /// in array order.
        /// </summary>
        public override void OnEnter()
        {
            // Cast GameModeInfo array
            WeltaLin.AdminModels.GameModeInfo[] gameModesToConvert = gameModes.Values.Cast<WeltaLin.AdminModels.GameModeInfo>().ToArray();

            // Create new GameModeInfo array
            PlayFab.AdminModels.GameModeInfo[] theGamemodesToConvert = new PlayFab.AdminModels.GameModeInfo[gameModesToConvert.Length];

            // Iterate through gamemoesToConvert array and pass into requestGamemodes List
            for (int i = 0; i < theGamemodesToConvert.Length; i++)
            {
                // The gameModes array must hold WeltaLin GameModeInfo objects. Otherwise the cast
                // throws before any request is sent.
                theGamemodesToConvert[i] = gameModesToConvert[i].gameModeInfo;
            }

            // Create new ModifyMatchmakerGameModesRequest with input paramters
            PlayFab.AdminModels.ModifyMatchmakerGameModesRequest request = new PlayFab.AdminModels.ModifyMatchmakerGameModesRequest
            {
                BuildVersion = buildVersion.Value,
                GameModes = new List<PlayFab.AdminModels.GameModeInfo>(theGamemodesToConvert)
            };

            // Modify Matchmaker Game Modes
            PlayFab.PlayFabAdminAPI.ModifyMatchmakerGameModes(request, result =>
            {
                // Debug Log
                if (log == true)
                {
                    Debug.Log("PVUELog - Modifying Matchmaker Game Modes was successful!");
                }

                // Finish
                Finish();

            }, (errorCall) =>
            {
                // Debug Log
                Debug.Log("PVUELog - There was an error Modifying Matchmaker Game Modes! The error is: '" + errorCall.Error + "'!");
                // This action writes no response outputs, so error is the only variable it ever
                // changes.
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null, null);
        }
    }
}
