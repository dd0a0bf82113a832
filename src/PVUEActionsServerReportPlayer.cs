using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Submit a report for another player (due to bad bahavior, etc.), so that customer service representatives for the title can take action concerning potentially toxic players.")]
    public class PVUEActionsServerReportPlayer : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("PlayFabId of the reporting player.")]
        public FsmString reporterID;

        [RequiredField, Tooltip("PlayFabId of the reported player.")]
        public FsmString reporteeID;

        [Tooltip("Title player was reported in, optional if report not for specific title.")]
        public FsmString titleID;

        [Tooltip("Optional additional comment by reporting player.")]
        public FsmString comment;

        [ActionSection("Response Properties"), Tooltip("Indicates whether this action completed successfully. (Read Only)")]
        public FsmBool updated;

        /// <summary>
        /// Copied straight from the response, so it holds whatever the server reports even when
        /// updated is false.
        /// </summary>
        [Tooltip("The number of remaining reports which may be filed today. (Read Only)")]
        public FsmInt submissionsRemaining;

        [ActionSection("Miscellaneous Properties"), Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            ReportPlayerServerRequest request = new ReportPlayerServerRequest
            {
                ReporterId = reporterID.Value,
                ReporteeId = reporteeID.Value,
                TitleId = titleID.Value,
                Comment = comment.Value
            };
            PlayFabServerAPI.ReportPlayer(request, (result) =>
            {
                updated.Value = result.Updated;
                submissionsRemaining.Value = result.SubmissionsRemaining;

                if (log)
                {
                    // Both branches only log; the stored updated and submissionsRemaining values
                    // are what the FSM can branch on after Finish.
                    if (updated.Value == true)
                    {
                        Debug.Log("PVUELog - Reporting Player was succesful (Server)! There are only " + submissionsRemaining.Value + " submissions left to use for today!");
                    }
                    else
                    {
                        Debug.Log("PVUELog - Reporting Player was succesful but because the user submitted beyond the 5 reports allowed a day, report was denied (Server)!");
                    }
                }

                Finish();

            }, (errorCall) =>
            {
                // Runs regardless of the log flag; updated and submissionsRemaining keep their
                // previous values on this path.
                Debug.Log("PVUELog - There was an error Reporting Player (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
