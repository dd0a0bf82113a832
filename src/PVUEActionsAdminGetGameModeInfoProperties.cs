/*
 * Reads the game mode name and the minimum and maximum player counts from the first GameModeInfo
 * in an FSM array and writes them to FSM outputs.
 */
using System;
using UnityEngine;
using PlayFab;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Game Mode Info properties.")]
	public class PVUEActionsAdminGetGameModeInfoProperties :FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(GameModeInfo), "", 0, 0, 65536)]
		[Tooltip("The Game Mode Info. (NOTE: Should only be a stored Game Mode Info; will only use the first index)")]
		public FsmArray gameMode;

		[ActionSection("Response Properties")]
			
		[Tooltip("Specific game mode type. (Read Only)")]
		public FsmString theGameMode;

		[Tooltip("Minimum user count required for this Game Server Instance to continue (usually 1). (Read Only)")]
		public FsmInt minPlayerCount;

		[Tooltip("Maximum user count a specific Game Server Instance can support. (Read Only)")]
		public FsmInt maxPlayerCount;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;


		public override void OnEnter()
		{
			// Only element 0 is read, so any further entries are ignored, and an empty array makes
			// the indexing throw.
			GameModeInfo gameModeInfoClass = gameMode.Values [0] as GameModeInfo;
			PlayFab.AdminModels.GameModeInfo gameModeResult = gameModeInfoClass.gameModeInfo;

			theGameMode.Value = gameModeResult.Gamemode;
			// The counts are converted to int for the FsmInt outputs, so a count above
			// int.MaxValue throws OverflowException.
			minPlayerCount.Value = Convert.ToInt32 (gameModeResult.MinPlayerCount);
			maxPlayerCount.Value = Convert.ToInt32 (gameModeResult.MaxPlayerCount);

			Finish ();
		}
	}
}
