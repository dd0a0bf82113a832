/*
 * Adds username and password login to an existing account through the client API. OnEnter sends
 * the three inputs in one request. The success callback writes the returned username into
 * theUserName and finishes, and the failure callback stores the error name and fires errorEvent.
 * The request is asynchronous, so theUserName is only valid once the action has finished.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Adds playfab username/password auth to an existing semi-anonymous account created via a 3rd party auth method.")]
    public class PVUEActionsClientAddUsernamePassword : FsmStateAction
    {
        #region Request Properties
        /// <summary>
        /// This field is not marked RequiredField, so it may be left empty; among the inputs, only
        /// Password is required.
        /// </summary>
        [ActionSection("Request Properties")]
        [Tooltip("PlayFab username for the account.")]
        public FsmString UserName;
        [Tooltip("User email address attached to their account.")]
        public FsmString Email;
        [RequiredField]
        [Tooltip("Password for the PlayFab account (6-30 characters).")]
        public FsmString Password;
        #endregion

        #region Response Properties                            
        /// <summary>
        /// This field is filled from the reply rather than from UserName, so it holds what the
        /// service returned.
        /// </summary>
        [ActionSection("Response Properties")]
        [Tooltip("PlayFab unique user name. (Read Only)")]
        public FsmString theUserName;
        #endregion

        #region Miscellaneous Properties                           
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        #endregion

        /// <summary>
        /// All three inputs are read once, when the state is entered; changes to the FSM variables
        /// after that do not reach the request.
        /// </summary>
        public override void OnEnter()
        {

            /*
             * Data Preparation
             */
            //Create a request to add a username and password with Playfab data
            PlayFab.ClientModels.AddUsernamePasswordRequest request = new PlayFab.ClientModels.AddUsernamePasswordRequest
            {
                Username = UserName.Value,
                Email = Email.Value,
                Password = Password.Value
            };

            //send to playfab using PlayFabClientAPI
            PlayFab.PlayFabClientAPI.AddUsernamePassword(request,
              (PlayFab.ClientModels.AddUsernamePasswordResult result) =>
              {
                  //pass the result to appropriate return data
                  theUserName.Value = result.Username.ToString();

                  //Debug.
                  if (log)
                      Debug.Log("PVUELog - The Username " + result.Username + " registration is successful!");

                  //Call finish...
                  Finish();
              },
              (errorCall) =>
              {
                  //Print the error here...
                  Debug.Log("PVUELog - There was an error registering player to PlayFab account! The error is: '" + errorCall.Error + "'!");
                  // The error is stored before the event fires so the next state can read it. The
                  // action does not call Finish on failure.
                  error.Value = errorCall.Error.ToString();

                  //fire the error event
                  Fsm.Event(errorEvent);
              });
        }
    }
}
