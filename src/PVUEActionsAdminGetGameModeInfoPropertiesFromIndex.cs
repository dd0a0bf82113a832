/*
 * Picks the GameModeInfo at a given index of an FSM array and copies its game mode name and player
 * limits into outputs. It also stores the picked wrapper in an object variable. Unlike the
 * first-element variant, the index input chooses which entry is read.
 */
using System;
using UnityEngine;
using PlayFab;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
[Tooltip("Retrieves the Game Mode Info properties using given index.")]
public class PVUEActionsAdminGetGameModeInfoPropertiesFromIndex :FsmStateAction
{
		[ActionSection("Request Properties")]

		[RequiredField]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(GameModeInfo), "", 0, 0, 65536)]
		[Tooltip("Array of Game Mode Info.")]
		public FsmArray gameModes;
		
		[Tooltip("The index of the item requested from the Game Mode Info.")]
		public FsmInt index;

		[ActionSection("Response Properties")]
		[Tooltip("Specific game mode type. (Read Only)")]
		public FsmString gameMode;

		[Tooltip("Minimum user count required for this Game Server Instance to continue (usually 1). (Read Only)")]
		public FsmInt minPlayerCount;

		[Tooltip("Maximum user count a specific Game Server Instance can support. (Read Only)")]
		public FsmInt maxPlayerCount;

		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(GameModeInfo))]
		[Tooltip("Store the current Game Mode Info.")]
		public FsmObject storeGameModeInfo;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;


		public override void OnEnter()
		{
			// The index must lie within the array, and an entry that is not a GameModeInfo makes
			// the cast yield null and the next line throw.
			GameModeInfo gameModeInfoClass = gameModes.Values [index.Value] as GameModeInfo;
			PlayFab.AdminModels.GameModeInfo gameModeResult = gameModeInfoClass.gameModeInfo;

			gameMode.Value = gameModeResult.Gamemode;
			// Player counts are narrowed to int; for example, a limit of 16 stays 16.
			minPlayerCount.Value = Convert.ToInt32 (gameModeResult.MinPlayerCount);
			maxPlayerCount.Value = Convert.ToInt32 (gameModeResult.MaxPlayerCount);

			// The stored reference points at the same wrapper that the array holds.
			storeGameModeInfo.Value = gameModeInfoClass;

			Finish ();
		}

}

}
