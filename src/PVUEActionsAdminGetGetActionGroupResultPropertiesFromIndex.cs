/*
 * Reads one group wrapper from an array variable by index. It copies the wrapper's name and ID
 * into string variables and stores the wrapper itself in an object variable. OnEnter does all of
 * this and then calls Finish, so the action completes as soon as the state is entered.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Get Action Group Result properties using given index.")]
    public class PVUEActionsAdminGetGetActionGroupResultPropertiesFromIndex : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(GetActionGroupResult), "", 0, 0, 65536)]
        [Tooltip("Array of Get Action Group Result properties.")]
        public FsmArray actionGroups;

        [Tooltip("The index of the item requested from the Get Action Group Result.")]
        public FsmInt index;

        [ActionSection("Response Properties")]
        [Tooltip("Action Group name. (Read Only)")]
        public FsmString name;
        [Tooltip("Action Group ID. (Read Only)")]
        public FsmString id;
        [ObjectType(typeof(GetActionGroupResult))]
        [UIHint(UIHint.Variable)]
        [Tooltip("Store the current Get Action Group Result properties.")]
        public FsmObject storeActionGroup;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // index.Value must lie within the bounds of actionGroups.Values, or the indexing
            // throws before any output is written. For an element of another type, the as-cast
            // gives null.
            var actionGroup = actionGroups.Values[index.Value] as global::WeltaLin.AdminModels.GetActionGroupResult;
            // The wrapper's getActionGroupResult field holds the result whose Name and Id are
            // copied below.
            var getActionGroupResult = actionGroup.getActionGroupResult;

            name.Value = getActionGroupResult.Name;
            id.Value = getActionGroupResult.Id;
            // The wrapper element itself, not its inner result, goes into storeActionGroup, so a
            // later action can use it without the array and index.
            storeActionGroup.Value = actionGroup;

            Finish();
        }
    }
}
