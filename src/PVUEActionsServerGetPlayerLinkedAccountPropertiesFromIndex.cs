/*
 * Picks one wrapped Player Linked Account from an array by index and copies its fields into FSM
 * variables. OnEnter unwraps the PlayFab server model inside the element and writes the platform,
 * platform user ID, username and email. It stores the picked wrapper in storePlayerLinkedAccount,
 * optionally logs, and then finishes in the same frame.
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
	[Tooltip("Retrieves the Player Linked Account Info using the given index.")]
	public class PVUEActionsServerGetPlayerLinkedAccountPropertiesFromIndex : FsmStateAction
	{
		// Properties
		[ActionSection("Request Properties")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(PlayerLinkedAccount), "", 0, 0, 65536)] 
		[Tooltip("Array of Player Linked Account.")]
		public FsmArray playerLinkedAccounts;
		/// <summary>
		/// Zero-based position in playerLinkedAccounts, read once on entry.
		/// </summary>
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;

		[ActionSection("Response Properties")]
		[Tooltip("Authentication platform. (Read Only)")]
		public FsmString platform;
		[Tooltip("Platform user identifier. (Read Only)")]
		public FsmString platformUserID;
		[Tooltip("Linked account's username. (Read Only)")]
		public FsmString username;
		[Tooltip("Linked account's email. (Read Only)")]
		public FsmString email;
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the current Player Profile.")]
		[ObjectType(typeof(PlayerLinkedAccount))]
		public FsmObject storePlayerLinkedAccount;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when an error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()	// main part of code executed in this action
		{
            // index must be between 0 and the array length minus one, otherwise indexing throws.
            // An element of another type becomes null through the cast and fails on the next line.
            PlayerLinkedAccount tempPlayerLinkedAccount = playerLinkedAccounts.Values[index.Value] as PlayerLinkedAccount;

			PlayFab.ServerModels.PlayerLinkedAccount _tempPlayerLinkedAccount = tempPlayerLinkedAccount.playerLinkedAccount;

			// ToString gives the text form of Platform for the string output.
			platform.Value = _tempPlayerLinkedAccount.Platform.ToString();
			platformUserID.Value = _tempPlayerLinkedAccount.PlatformUserId;
			username.Value = _tempPlayerLinkedAccount.Username;
			email.Value = _tempPlayerLinkedAccount.Email;

			// The wrapper is stored here, not the inner PlayFab model, matching the ObjectType on
			// storePlayerLinkedAccount.
			storePlayerLinkedAccount.Value = tempPlayerLinkedAccount;

			// Logged only after all outputs, including the stored wrapper, were set.
			if(log)
			{
				Debug.Log("PVUELog - Getting Player Linked Account Properties was successful!");
			}

			Finish();
		}

	}
}
