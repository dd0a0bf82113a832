/*
 * Copies the fields of one wrapped Player Linked Account, held in an FSM object variable, into
 * string variables. OnEnter unwraps the PlayFab server model and writes the platform, platform
 * user ID, username and email. It then logs success when log is on and finishes in the same frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;
using PlayFab;
using WeltaLin;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Player Linked Account properties.")]
	public class PVUEActionsServerGetPlayerLinkedAccountProperties : FsmStateAction
	{
		// Properties
		[ActionSection("Request Properties")]
		[UIHint(UIHint.Variable)]
		[Tooltip("Array of Player Linked Account.")]
		[ObjectType(typeof(PlayerLinkedAccount))]
		public FsmObject playerLinkedAccount;

		[ActionSection("Response Properties")]
		[Tooltip("Authentication platform. (Read Only)")]
		public FsmString platform;
		[Tooltip("Platform user identifier. (Read Only)")]
		public FsmString platformUserID;
		[Tooltip("Linked account's username. (Read Only)")]
		public FsmString username;
		[Tooltip("Linked account's email. (Read Only)")]
		public FsmString email;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when an error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()	// main part of code executed in this action
		{
			// A null or differently typed object in playerLinkedAccount makes this cast give null.
			// The following dereference then throws before any output is set.
			PlayerLinkedAccount tempPlayerLinkedAccount = playerLinkedAccount.Value as PlayerLinkedAccount;

			PlayFab.ServerModels.PlayerLinkedAccount _tempPlayerLinkedAccount = tempPlayerLinkedAccount.playerLinkedAccount;

			// Platform is written as the text ToString gives, because the output is a string
			// variable.
			platform.Value = _tempPlayerLinkedAccount.Platform.ToString();
			platformUserID.Value = _tempPlayerLinkedAccount.PlatformUserId;
			username.Value = _tempPlayerLinkedAccount.Username;
			email.Value = _tempPlayerLinkedAccount.Email;

			// Reached only after every field above was copied without throwing.
			if(log)
			{
				Debug.Log("PVUELog - Getting Player Linked Account Properties was successful! (Server)");
			}

			Finish();
		}

	}
}
