/*
 * Writes one key-value pair into the title's custom data through the admin API. OnEnter copies key
 * and value straight into the request with no checks. Success finishes the action, and failure
 * stores the error name and fires errorEvent.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Creates and updates the key-value store of custom title settings.")]
    public class PVUEActionsAdminSetTitleData : FsmStateAction
    {
        #region Request Properties
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Key we want to set a value on (note, this is additive - will only replace an existing key's value if they are the same name.) Keys are trimmed of whitespace. Keys may not begin with the '!' character.")]
        public FsmString key;
        /// <summary>
        /// This field has no RequiredField, so it may be left unset; the action passes its Value on
        /// as it is.
        /// </summary>
        [Tooltip("New value to set. Set to null to remove a value.")]
        public FsmString value;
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

        public override void OnEnter()
        {
            // Key and value are passed unaltered; no trimming or character check happens here.
            PlayFab.AdminModels.SetTitleDataRequest request = new PlayFab.AdminModels.SetTitleDataRequest
            {
                Key = key.Value,
                Value = value.Value
            };
            // The call is asynchronous: OnEnter returns at once, and the state stays active until
            // a callback runs.
            PlayFab.PlayFabAdminAPI.SetTitleData(request,
              (PlayFab.AdminModels.SetTitleDataResult result) =>
              {

                  //Debug.
                  if (log)
                      Debug.Log("PVUELog - Setting Title Data was successful!");

                  //all done
                  Finish();
              },
              (errorCall) =>
              {
                  Debug.Log("PVUELog - There was an error Setting Title Data! The error is: '" + errorCall.Error + "'!");
                  // The error is stored before errorEvent fires so the next state can read it. The
                  // action does not call Finish on failure.
                  error.Value = errorCall.Error.ToString();
                  Fsm.Event(errorEvent);
              });
        }
    }
}
