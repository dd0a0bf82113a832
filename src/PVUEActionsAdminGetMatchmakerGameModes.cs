/*
 * PlayMaker action that lists the game modes defined for one game server build version through the
 * PlayFab Admin API. OnEnter sends buildVersion. The success callback wraps each returned PlayFab
 * GameModeInfo in a new WeltaLin GameModeInfo ScriptableObject, stores the wrappers in gameModes
 * and calls Finish. The failure callback stores the error text and fires errorEvent without
 * finishing.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using WeltaLin.AdminModels;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves the details of defined game modes for the specified game server executable.")]
    public class PVUEActionsAdminGetMatchmakerGameModes : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Version identifier of the game server executable binary being run.")]
        public FsmString buildVersion;
        
        /// <summary>
        /// The wrappers written here are the same WeltaLin GameModeInfo type that the
        /// modify-game-modes action reads, so this array can be passed to it.
        /// </summary>
        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(GameModeInfo), "", 0, 0, 65536)]
        [Tooltip("Array of game modes available for the specified build.")]
        public FsmArray gameModes;
        
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// The request is sent and OnEnter returns immediately. The outputs change only later, when
        /// a callback runs, and the state stays active until then.
        /// </summary>
        public override void OnEnter()
        {
            // Create new GetMatchmakerGameModesRequest with input paramters
            PlayFab.AdminModels.GetMatchmakerGameModesRequest request = new PlayFab.AdminModels.GetMatchmakerGameModesRequest
            {
                BuildVersion = buildVersion.Value
            };

            // Get Matchmaker Game Modes
            PlayFab.PlayFabAdminAPI.GetMatchmakerGameModes(request, result =>
            {
                // Create new GameModeInfo array
                GameModeInfo[] theGamemodes = new GameModeInfo[result.GameModes.Count];

                // Iterate through result.GameModes
                for (int i = 0; i < result.GameModes.Count; i++)
                {

                    // Create GameModeInfo ScritableObject
                    theGamemodes[i] = ScriptableObject.CreateInstance<GameModeInfo>();

                    // Assign value
                    theGamemodes[i].gameModeInfo = result.GameModes[i];
                }

                // Assign value
                gameModes.Values = theGamemodes;

                // Debug Log
                if (log == true)
                {
                    Debug.Log("PVUELog - Getting Matchmaker Game Modes was successful!");
                }

                // Finish
                Finish();

            }, (errorCall) =>
            {
                // Debug Log
                Debug.Log("PVUELog - There was an error Getting Matchmaker Game Modes! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // The event fires only after error has been set, so states reached through
                // errorEvent can read the message.
                Fsm.Event(errorEvent);
            }, null, null);
        }
    }
}
