/*
 * Builds one PlayFab admin game mode entry from the mode type and player counts, wraps it in a new
 * GameModeInfo scriptable object, and appends that wrapper to the gameModes array variable,
 * keeping existing elements in order. All of this happens inside OnEnter, which finishes at once
 * without a network call.
 */
using System;
using System.Collections.Generic;
using WeltaLin.AdminModels;
using UnityEngine;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Adds a Game Mode Info to the list of Game Mode Infos array.")]
    public class PVUEActionsAdminAddGameModeInfoProperties : FsmStateAction
    {
        // Request Properties
        [ActionSection("Request Properties")]
        [RequiredField, UIHint(UIHint.Variable), ArrayEditor(typeof(GameModeInfo)), Tooltip("The Game Mode Info Array to Add to.")]
        public FsmArray gameModes;

        [RequiredField, Tooltip("Specific game mode type.")]
        public FsmString gameModeType;

        [Tooltip("Minimum user count required for this Game Server Instance to continue (usually 1).")]
        public FsmInt minPlayerCount;

        [Tooltip("Maximum user count a specific Game Server Instance can support.")]
        public FsmInt maxPlayerCount;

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
            PlayFab.AdminModels.GameModeInfo gameMode = new PlayFab.AdminModels.GameModeInfo();
            gameMode.Gamemode = gameModeType.Value;
            // Convert.ToUInt32 throws OverflowException for a negative count; for example, min 1
            // and max 8 become 1u and 8u.
            gameMode.MinPlayerCount = Convert.ToUInt32(minPlayerCount.Value);
            gameMode.MaxPlayerCount = Convert.ToUInt32(maxPlayerCount.Value);    

            // Each existing element must be a GameModeInfo for the cast; the new wrapper is added
            // after them, and the variable is replaced with the rebuilt array.
            List<GameModeInfo> temp = new List<GameModeInfo>(gameModes.Values.Cast<GameModeInfo>());
            GameModeInfo wrapper = ScriptableObject.CreateInstance<GameModeInfo>();
            wrapper.gameModeInfo = gameMode;
            temp.Add(wrapper);
            gameModes.Values = temp.ToArray();

            Finish();
        }
    }
}
