/*
 * Fetches one user's account details through the PlayFab server API when its PlayMaker state is
 * entered, and copies them into the action's FSM variables. OnEnter builds a request from
 * PlayfabID and hands two callbacks to the API, so the outputs are written only when the reply
 * arrives, not during OnEnter itself. On success the top-level and title fields are written every
 * time, each linked-account section only when the response contains it, and then Finish ends the
 * action. On failure the error text is stored in error and errorEvent is sent instead of
 * finishing.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[TooltipAttribute("Retrieves the relevant details for a specified user.")]
	public class PVUEActionsServerGetUserAccountInfo : FsmStateAction
	{
		/// <summary>
		/// Read once when the state is entered; changing it later does not affect a request already
		/// sent.
		/// </summary>
		[ActionSectionAttribute("Request Properties")]
		[RequiredField]
		[TooltipAttribute("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString PlayfabID;

		/// <summary>
		/// None of the output variables are cleared before the request, so until the success
		/// callback runs they keep whatever they held before.
		/// </summary>
		[ActionSectionAttribute("Response Properties")]
		[TooltipAttribute("Unique identifier for the user account. (Read Only)")]
		public FsmString thePlayFabID;

		/// <summary>
		/// Holds the ToString text of the creation time rather than a date value, so anything
		/// reading it must parse that text back.
		/// </summary>
		[TooltipAttribute("Timestamp indicating when the user account was created. (Read Only)")]
		public FsmString created;

		[TooltipAttribute("User account name in the PlayFab service. (Read Only)")]
		public FsmString userName;

		[TooltipAttribute("Title-specific information for the user account. Name of the user, as it is displayed in-game. (Read Only)")]
		public FsmString titleInfoDisplayName;

		[TooltipAttribute("Title-specific information for the user account. Source by which the user first joined the game, if known. (Read Only)")]
		public FsmString titleInfoOrigination;

		[TooltipAttribute("Title-specific information for the user account. Timestamp indicating when the user was first associated with this game (this can differ significantly from when the user first registered with PlayFab). (Read Only)")]
		public FsmString titleInfoCreated;

		[TooltipAttribute("Title-specific information for the user account. Timestamp indicating when the user first signed into this game (this can differ from the Created timestamp, as other events, such as issuing a beta key to the user, can associate the title to the user). (Read Only)")]
		public FsmString titleInfoFirstLogin;

		[TooltipAttribute("Timestamp for the last user login for this title. (Read Only)")]
		public FsmString titleInfoLastLogin;

		[TooltipAttribute("Boolean indicating whether or not the user is currently banned for a title. (Read Only)")]
		public FsmBool titleInfoIsBanned;

		/// <summary>
		/// Written only when the response has a private info section; otherwise it keeps its
		/// previous value.
		/// </summary>
		[TooltipAttribute("Personal information for the user which is considered more sensitive. This is Email. (Read Only)")]
		public FsmString privateInfoEmail;

		/// <summary>
		/// This output and each linked-account output below it, down to customIDInfoID, is written
		/// only when its section exists in the response, so an unlinked account leaves the old
		/// value in place rather than clearing it.
		/// </summary>
		[TooltipAttribute("User Facebook information, if a Facebook account has been linked. Facebook identifier. (Read Only)")]
		public FsmString facebookInfoID;

		[TooltipAttribute("User Facebook information, if a Facebook account has been linked. Facebook full name. (Read Only)")]
		public FsmString facebookInfoName;

		[TooltipAttribute("User Steam information, if a Steam account has been linked. Steam identifier. (Read Only)")]
		public FsmString steamInfoID;

		[TooltipAttribute("User Steam information, if a Steam account has been linked. The country in which the player resides, from Steam data. (Read Only)")]
		public FsmString steamInfoCountry;

		[TooltipAttribute("User Steam information, if a Steam account has been linked. Currency type set in the user Steam account. (Read Only)")]
		public FsmString steamInfoCurrency;

		[TooltipAttribute("User Steam information, if a Steam account has been linked. What stage of game ownership the user is listed as being in, from Steam. (Read Only)")]
		public FsmString steamInfoActivation;

		[TooltipAttribute("User Gamecenter information, if a Gamecenter account has been linked. Gamecenter identifier. (Read Only)")]
		public FsmString gameCenterInfoID;

		[TooltipAttribute("User iOS device information, if an iOS device has been linked. iOS device ID. (Read Only)")]
		public FsmString iOSInfoDeviceID;

		[TooltipAttribute("User Android device information, if an Android device has been linked. Android device ID. (Read Only)")]
		public FsmString androidInfoDeviceID;

		[TooltipAttribute("User Kongregate account information, if a Kongregate account has been linked. Kongregate ID. (Read Only)")]
		public FsmString kongregateInfoID;

		[TooltipAttribute("User Kongregate account information, if a Kongregate account has been linked. Kongregate Username. (Read Only)")]
		public FsmString kongregateInfoName;

		[TooltipAttribute("User PSN account information, if a PSN account has been linked. PSN account ID. (Read Only)")]
		public FsmString PSNInfoAccountID;

		[TooltipAttribute("User PSN account information, if a PSN account has been linked. PSN online ID. (Read Only)")]
		public FsmString PSNInfoOnlineID;

		[TooltipAttribute("User Google account information, if a Google account has been linked. Google ID. (Read Only)")]
		public FsmString googleInfoID;

		[TooltipAttribute("User Google account information, if a Google account has been linked. Email address of the Google account. (Read Only)")]
		public FsmString googleInfoEmail;

		[TooltipAttribute("User Google account information, if a Google account has been linked. Locale of the Google account. (Read Only)")]
		public FsmString googleInfoLocale;

		[TooltipAttribute("User Google account information, if a Google account has been linked. Gender information of the Google account. (Read Only)")]
		public FsmString googleInfoGender;

		[TooltipAttribute("User XBox account information, if a XBox account has been linked. XBox user ID. (Read Only)")]
		public FsmString XBOXInfoID;

		[TooltipAttribute("Custom ID information, if a custom ID has been assigned. Custom ID. (Read Only)")]
		public FsmString customIDInfoID;

		/// <summary>
		/// Set only by the failure callback, from the text of the error object's Error member.
		/// </summary>
		[ActionSectionAttribute("Miscellaneous Properties")]
		[TooltipAttribute("Gets the error string fired.")]
		public FsmString error;

		/// <summary>
		/// Affects only the success message; failures are logged whether or not this is set.
		/// </summary>
		[TooltipAttribute("Turn on the provide the debug info.")]
		public bool log;

		/// <summary>
		/// Sent only when the account-info request fails; success ends through Finish instead.
		/// </summary>
		[TooltipAttribute("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
			
		/// <summary>
		/// Returns right after sending the request; the outputs are filled later, in whichever
		/// callback the API invokes.
		/// </summary>
		public override void OnEnter()
		{
			// The ID is passed through without any check in this method.
			GetUserAccountInfoRequest request = new GetUserAccountInfoRequest { PlayFabId = PlayfabID.Value };

			PlayFabServerAPI.GetUserAccountInfo(request, result =>
				{
					// The ID echoed back in the response, kept apart from the PlayfabID input.
					thePlayFabID.Value = result.UserInfo.PlayFabId;
					created.Value = result.UserInfo.Created.ToString();
					userName.Value = result.UserInfo.Username;

					titleInfoDisplayName.Value = result.UserInfo.TitleInfo.DisplayName;
					// Origination and the title timestamps are stored as their ToString text, to
					// fit the string outputs.
					titleInfoOrigination.Value = result.UserInfo.TitleInfo.Origination.ToString();
					titleInfoCreated.Value = result.UserInfo.TitleInfo.Created.ToString();
					titleInfoFirstLogin.Value = result.UserInfo.TitleInfo.FirstLogin.ToString();
					titleInfoLastLogin.Value = result.UserInfo.TitleInfo.LastLogin.ToString();
					// A response that leaves isBanned unset stores false.
					titleInfoIsBanned.Value = result.UserInfo.TitleInfo.isBanned.GetValueOrDefault();

					// The private and linked-account sections are optional in the reply, so each
					// one is read only behind a null check.
					if(result.UserInfo.PrivateInfo != null)
					{
						privateInfoEmail.Value = result.UserInfo.PrivateInfo.Email;
					}

					if(result.UserInfo.FacebookInfo != null) // Null check
					{
						facebookInfoID.Value = result.UserInfo.FacebookInfo.FacebookId;
						facebookInfoName.Value = result.UserInfo.FacebookInfo.FullName;
					}

					if(result.UserInfo.SteamInfo != null)
					{
						steamInfoID.Value = result.UserInfo.SteamInfo.SteamId;
						steamInfoCountry.Value = result.UserInfo.SteamInfo.SteamCountry;
						// Currency and activation status are turned into text with ToString so
						// they fit the string outputs.
						steamInfoCurrency.Value = result.UserInfo.SteamInfo.SteamCurrency.ToString();
						steamInfoActivation.Value = result.UserInfo.SteamInfo.SteamActivationStatus.ToString();
					}

					if(result.UserInfo.GameCenterInfo != null)
					{
						gameCenterInfoID.Value = result.UserInfo.GameCenterInfo.GameCenterId;
					}

					if(result.UserInfo.IosDeviceInfo != null)
					{
						iOSInfoDeviceID.Value = result.UserInfo.IosDeviceInfo.IosDeviceId;
					}

					if(result.UserInfo.AndroidDeviceInfo != null)
					{
						androidInfoDeviceID.Value = result.UserInfo.AndroidDeviceInfo.AndroidDeviceId;
					}

					if(result.UserInfo.KongregateInfo != null) // Null check
					{
						kongregateInfoID.Value = result.UserInfo.KongregateInfo.KongregateId;
						kongregateInfoName.Value = result.UserInfo.KongregateInfo.KongregateName;
					}

					if(result.UserInfo.PsnInfo != null) // Null check
					{
						PSNInfoAccountID.Value = result.UserInfo.PsnInfo.PsnAccountId;
						PSNInfoOnlineID.Value = result.UserInfo.PsnInfo.PsnOnlineId;
					}

					if(result.UserInfo.GoogleInfo != null) // Null check
					{
						// All four Google outputs are set together from one section, so they
						// always come from the same reply.
						googleInfoID.Value = result.UserInfo.GoogleInfo.GoogleId;
						googleInfoEmail.Value = result.UserInfo.GoogleInfo.GoogleEmail;
						googleInfoGender.Value = result.UserInfo.GoogleInfo.GoogleGender;
						googleInfoLocale.Value = result.UserInfo.GoogleInfo.GoogleLocale;
					}

					if(result.UserInfo.XboxInfo != null) // Null check
					{
						XBOXInfoID.Value = result.UserInfo.XboxInfo.XboxUserId;
					}

					if(result.UserInfo.CustomIdInfo != null)
					{
						customIDInfoID.Value = result.UserInfo.CustomIdInfo.CustomId;
					}

					// Logged only after every output has been written.
					if(log) // Debug Info
					{
						Debug.Log("PVUELog - Getting User Account Info was successful!");
					}

					// Called last, so a FINISHED transition sees all outputs already filled.
					Finish();
				},
				errorCall =>
				{
					// This message is written whether or not log is set.
					Debug.Log("PVUELog - There was an error Getting User Account Info! The error is: \'" + errorCall.Error + "\'!");
					// Only the text of the Error member is kept; no other details of the error
					// object are stored.
					error.Value = errorCall.Error.ToString();
					// Finish is not called here, so the action stays active until a transition on
					// errorEvent leaves the state.
					Fsm.Event(errorEvent);
				});
		}
	}
}
