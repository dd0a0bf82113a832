/*
 * Selects one linked account wrapper from an array variable by index and copies its platform,
 * platform user ID, username and email into string variables. It also stores the chosen wrapper in
 * an object variable. The copy matches the single-object linked account action; the array lookup
 * and the stored wrapper are the additions. OnEnter runs everything, optionally logs success, then
 * calls Finish.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Player Linked Account Info using the given index.")]
    public class PVUEActionsAdminGetPlayerLinkedAccountPropertiesFromIndex : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(PlayerLinkedAccount), "", 0, 0, 65536)]
        [Tooltip("Array of Player Linked Account.")]
        public FsmArray playerLinkedAccounts;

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

        [ObjectType(typeof(PlayerLinkedAccount))]
        [UIHint(UIHint.Variable)]
        [Tooltip("Store the current Player Profile.")]
        public FsmObject storePlayerLinkedAccount;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when an error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // index.Value must address an existing element. For an array of two accounts only 0
            // and 1 work, and any other value throws before any output changes.
            var getPlayerLinkedAccountInfo = playerLinkedAccounts.Values[index.Value] as global::WeltaLin.AdminModels.PlayerLinkedAccount;
            var playerLinkedAccount = getPlayerLinkedAccountInfo.playerLinkedAccount;

            // Platform goes through ToString because platformUserID, username and email are
            // strings already and platform's output is also a string variable.
            platform.Value = playerLinkedAccount.Platform.ToString();
            platformUserID.Value = playerLinkedAccount.PlatformUserId;
            username.Value = playerLinkedAccount.Username;
            email.Value = playerLinkedAccount.Email;
            // The wrapper, not its inner account, is stored, so a later action expecting a
            // PlayerLinkedAccount object can reuse it.
            storePlayerLinkedAccount.Value = getPlayerLinkedAccountInfo;
                

            // Logging comes last, after every output including the stored wrapper has been
            // written.
            if (log)
            {
                Debug.Log("PVUELog - Getting Player Linked Account Properties was successful! (Admin)");
            }

            Finish();
        }
    }
}
