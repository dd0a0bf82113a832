/*
 * Collects paired user names and passwords from two string arrays into a PlayFab admin ResetUsers
 * request and sends it, resetting the title data of every listed account. Entry i of userNames
 * goes with entry i of passwords. The outcome arrives asynchronously: success calls Finish, while
 * failure writes the error text into error and fires errorEvent without finishing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Resets all title-specific information about a particular account, including user data, virtual currency balances, inventory, purchase history, and statistics.")]
    public class PVUEActionsAdminResetUser : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("User email address attached to their account."), ArrayEditor(VariableType.String)]
        public FsmArray userNames;
        [RequiredField, Tooltip("Unique identifier for the title, found in the Settings > Game Properties section of the PlayFab developer site when a title has been selected."), ArrayEditor(VariableType.String)]
        public FsmArray passwords;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        /// <summary>
        /// Builds one credentials entry per element of userNames. The request therefore holds
        /// exactly as many users as that array, each with its Username and the Password at the same
        /// index.
        /// </summary>
        public override void OnEnter()
        {
            PlayFab.AdminModels.UserCredentials[] oRequestUsers = new PlayFab.AdminModels.UserCredentials[userNames.Length];
            for (int i = 0; i < oRequestUsers.Length; i++)
            {
                oRequestUsers[i] = new PlayFab.AdminModels.UserCredentials();
                // The as-casts give null for an element that is not a string rather than throwing.
                // Because the loop follows userNames, passwords must hold at least as many
                // entries; with 3 names it reads passwords 0 to 2 and ignores any fourth.
                oRequestUsers[i].Username = userNames.Values[i] as string;
                oRequestUsers[i].Password = passwords.Values[i] as string;
            }

            // The request's Users member is given a List built from the array, in the same order.
            List<PlayFab.AdminModels.UserCredentials> oUserData = new List<PlayFab.AdminModels.UserCredentials>(oRequestUsers);

            PlayFab.AdminModels.ResetUsersRequest request = new PlayFab.AdminModels.ResetUsersRequest
            {
                Users = oUserData
            };

            PlayFab.PlayFabAdminAPI.ResetUsers(request, result =>
            {
                if (log)
                    Debug.Log("PVUELog - Resetting Users was successful (Admin)!");
                Finish();
                return;

            }, errorCall =>
            {
                // This error is logged even when log is off.
                Debug.Log("PVUELog - There was an error Resetting Users (Admin)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
                return;

            });
        }
    }
}
