/*
 * Bans players through PlayFab's server BanUsers call, taking the bans from a PlayMaker array of
 * BanRequest wrapper objects. OnEnter unwraps each wrapper into the PlayFab request type and sends
 * them as one list. On success every returned BanInfo is wrapped in a new ScriptableObject and
 * stored in banData before Finish. On failure error receives the text and errorEvent fires.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using System.Collections.Generic;
using System.Linq;
namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// P-VUE - PlayFab Visual Unity Extensions
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Bans users by PlayFab ID with optional IP address, or MAC address for the provided game.")]
    public class PVUEActionsServerBanUsers : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.BanRequest))]
        [Tooltip("List of ban requests to be applied. Maximum 100.")]
        public FsmArray bans;

        [ActionSection("Response Properties")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.BanInfo))]
        [Tooltip("Information on the bans that were applied.")]
        public FsmArray banData;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log = false;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Called when the action is first initialized.
        /// </summary>
        public override void OnEnter()
        {
            // Each element is cast to the BanRequest wrapper; an element of another type throws.
            var requestBans = bans.Values.Cast<WeltaLin.ServerModels.BanRequest>().ToArray();

            // Entries stay in the order given, so newBanRequests[i] is the request held by
            // bans[i]; a null entry passes the cast and then throws when its banRequest is read.
            var newBanRequests = new PlayFab.ServerModels.BanRequest[requestBans.Length];

            for (var i = 0; i < requestBans.Length; i++)
            {
                newBanRequests[i] = requestBans[i].banRequest;
            }

            var request = new BanUsersRequest
            {
                Bans        = new List<PlayFab.ServerModels.BanRequest>(newBanRequests)
            };
            
            PlayFabServerAPI.BanUsers(request, result =>
            {
                // One new wrapper is created per returned entry and banData is replaced on every
                // success, so two applied bans give a two-element array.
                var newBanInfo = new WeltaLin.ServerModels.BanInfo[result.BanData.Count];
                
                for (var i = 0; i < result.BanData.Count; i++)
                {
                    newBanInfo[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.BanInfo>();
                    newBanInfo[i].banInfo = result.BanData[i];
                }

                banData.Values = newBanInfo;
                
                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Banning Users was successful!");
                }
                Finish();
            }, errorCallback =>
            {
                // Logged whether or not log is set; banData keeps its earlier content on this
                // path.
                UnityEngine.Debug.Log("PVUELog - There was an error Banning Users! The error is: '" + errorCallback.Error +"'!");
                error.Value = errorCallback.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
