/*
 * Copies the platform, platform user ID, username and email of one linked account into string
 * variables, reading the account wrapper from a single object variable. OnEnter does the copy,
 * writes a success line to the Unity console when log is on, and calls Finish so the action ends
 * on entering the state.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Player Linked Account properties.")]
    public class PVUEActionsAdminGetPlayerLinkedAccountProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [ObjectType(typeof(PlayerLinkedAccount))]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of Player Linked Account.")]
        public FsmObject playerLinkedAccounts;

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

        public override void OnEnter()
        {
            // playerLinkedAccounts must hold a PlayerLinkedAccount wrapper. Any other value makes
            // the as-cast give null, and the next line then throws.
            var playerLinkedAccountInfo = playerLinkedAccounts.Value as global::WeltaLin.AdminModels.PlayerLinkedAccount;
            var playerLinkedAccount = playerLinkedAccountInfo.playerLinkedAccount;

            // Platform is turned into text with ToString because the output is a string variable.
            platform.Value = playerLinkedAccount.Platform.ToString();
            platformUserID.Value = playerLinkedAccount.PlatformUserId;
            username.Value = playerLinkedAccount.Username;
            email.Value = playerLinkedAccount.Email;

            // The console line is written only after all four outputs are set, so it appears only
            // when the copy completed.
            if (log)
            {
                Debug.Log("PVUELog - Getting Player Linked Account Properties was successful! (Admin)");
            }

            Finish();
        }
    }
}
