/*
 * PlayMaker action that looks up one user's account details through the PlayFab Admin API. OnEnter
 * picks a single lookup key in fixed priority order (PlayFab ID, then username, then email, then
 * title display name) and sends a request carrying only that key. The result is placed in a
 * UserAccountInfo ScriptableObject created before the call and stored in userInfo, after which the
 * action finishes; errors are logged, copied into error and fire errorEvent.
 */
using HutongGames.PlayMaker;
using PlayFab;
using UnityEngine;
using PlayFab.AdminModels;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions {

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Retrieves the relevant details for a specified user, based upon a match against a supplied unique identifier.")]
	public class PVUEActionsAdminGetUserAccountInfo : FsmStateAction {
		
		[ActionSection("Request Properties")]

        [Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
        public FsmString playfabID;

        [Tooltip("PlayFab Username for the account to find (if no PlayFabId is specified).")]
        public FsmString userName;

        [Tooltip("User email address for the account to find (if no Username is specified).")]
        public FsmString email;

        [Tooltip("Title-specific username for the account to find (if no Email is set).")]
        public FsmString titleDisplayName;

        [ActionSection("Response Properties")]

        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.AdminModels.UserAccountInfo))]
        [Tooltip("Flags for which pieces of info to return for the user.")]
        public FsmObject userInfo;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
		public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
		    // The wrapper is created up front and shared by whichever branch runs; it is only
		    // assigned to userInfo when a call succeeds, so on error, or when no key is set, it is
		    // left unused.
		    var userInfoWrapper = ScriptableObject.CreateInstance<WeltaLin.AdminModels.UserAccountInfo>();

            // Only the first non-empty field is used; for example, with both playfabID and email
            // set, the email is ignored and only PlayFabId is sent.
            if (!string.IsNullOrEmpty(playfabID.Value)) {
                
                LookupUserAccountInfoRequest GetUserAccountInfoRequest = new LookupUserAccountInfoRequest {
                    PlayFabId = playfabID.Value
                };

                // The four branches differ only in which request field is filled; the success and
                // error callbacks are the same in each.
                PlayFabAdminAPI.GetUserAccountInfo(GetUserAccountInfoRequest, result =>
                {
                    userInfoWrapper.userAccountInfo = result.UserInfo;
                    // userInfo receives the same wrapper object that was just filled, so readers
                    // of the variable see the account data set on the line above.
                    userInfo.Value = userInfoWrapper;
                
                    if (log) Debug.Log("PVUELog - Getting User Account Info was successful (Admin)!");

                    Finish();

                }, (errorCall) =>
                {
                    Debug.Log("PVUELog - There was an error Getting User Account Info (Admin)! The error is: '" + errorCall.Error + "'!");

                    error.Value = errorCall.Error.ToString();
                    // No Finish call on error; control moves on only through errorEvent.
                    Fsm.Event(errorEvent);

                }, null, null);

            } else if (!string.IsNullOrEmpty(userName.Value)) {
                
                // Reached only when playfabID is null or empty.
                LookupUserAccountInfoRequest GetUserAccountInfoRequest = new LookupUserAccountInfoRequest {
                    Username = userName.Value
                };

                PlayFabAdminAPI.GetUserAccountInfo(GetUserAccountInfoRequest, result =>
                {
                    userInfoWrapper.userAccountInfo = result.UserInfo;
                    userInfo.Value = userInfoWrapper;
                
                    if (log) Debug.Log("PVUELog - Getting User Account Info was successful (Admin)!");

                    Finish();

                }, (errorCall) =>
                {
                    Debug.Log("PVUELog - There was an error Getting User Account Info (Admin)! The error is: '" + errorCall.Error + "'!");

                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);

                }, null, null);

            } else if (!string.IsNullOrEmpty(email.Value)) {
                
                // Reached only when playfabID and userName are both null or empty.
                LookupUserAccountInfoRequest GetUserAccountInfoRequest = new LookupUserAccountInfoRequest {
                    Email = email.Value
                };

                PlayFabAdminAPI.GetUserAccountInfo(GetUserAccountInfoRequest, result =>
                {
                    userInfoWrapper.userAccountInfo = result.UserInfo;
                    userInfo.Value = userInfoWrapper;
                
                    if (log) Debug.Log("PVUELog - Getting User Account Info was successful (Admin)!");

                    Finish();

                }, (errorCall) =>
                {
                    Debug.Log("PVUELog - There was an error Getting User Account Info (Admin)! The error is: '" + errorCall.Error + "'!");

                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);

                }, null, null);

            } else if (!string.IsNullOrEmpty(titleDisplayName.Value)) {

                // Last fallback, used only when the three fields above are null or empty; if this
                // one is empty as well, no request is sent, neither Finish nor errorEvent runs,
                // and the state stays in this action.
                LookupUserAccountInfoRequest GetUserAccountInfoRequest = new LookupUserAccountInfoRequest {
                    TitleDisplayName = titleDisplayName.Value
                };

                PlayFabAdminAPI.GetUserAccountInfo(GetUserAccountInfoRequest, result =>
                {
                    userInfoWrapper.userAccountInfo = result.UserInfo;
                    userInfo.Value = userInfoWrapper;
                
                    if (log) Debug.Log("PVUELog - Getting User Account Info was successful (Admin)!");

                    Finish();

                }, (errorCall) =>
                {
                    Debug.Log("PVUELog - There was an error Getting User Account Info (Admin)! The error is: '" + errorCall.Error + "'!");

                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);

                }, null, null);

            }
			
		}
		
	}
	
}
