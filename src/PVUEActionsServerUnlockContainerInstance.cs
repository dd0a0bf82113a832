using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Opens the specified container, with the specified key (when required), and returns the contents of the opened container. If the container (and key when relevant) are consumable (RemainingUses > 0), their RemainingUses will be decremented, consistent with the operation of ConsumeItem.")]
    public class PVUEActionsServerUnlockContainerInstance : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("PlayFab unique identifier of the user whose virtual currency balance is to be increased.")]
        public FsmString playfabID;

        [RequiredField, Tooltip("ItemInstanceId of the container to unlock.")]
        public FsmString containerItemInstanceID;

        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

        /// <summary>
        /// Optional in the editor but sent every time; a container that needs a key gets its
        /// instance id from here.
        /// </summary>
        [Tooltip("ItemInstanceId of the key that will be consumed by unlocking this container. If the container requires a key, this parameter is required.")]
        public FsmString keyItemInstanceID;

        [Tooltip("Specifies the catalog version that should be used to determine container contents. If unspecified, uses catalog associated with the item instance.")]
        public FsmString catalogVersion;

        [ActionSection("Response Properties"), Tooltip("Unique instance identifier of the container unlocked. (Read Only)")]
        public FsmString unlockedItemInstanceID;

        [Tooltip("Unique instance identifier of the key used to unlock the container, if applicable. (Read Only)")]
        public FsmString unlockedWithItemInstanceID;

        [UIHint(UIHint.Variable), Tooltip("Items granted to the player as a result of unlocking the container. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.ItemInstance))]
        public FsmArray grantedItems;

        /// <summary>
        /// Index i here pairs with index i in VirtualCurrency_Values, and both are rebuilt from the
        /// same dictionary on each success.
        /// </summary>
        [Tooltip("Virtual currency granted to the player as a result of unlocking the container. Key (String) of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrency_Keys;

        [Tooltip("Virtual currency granted to the player as a result of unlocking the container. Value (Int) of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.Int)]
        public FsmArray VirtualCurrency_Values;

        [ActionSection("Miscellaneous Properties"), Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            UnlockContainerInstanceRequest request = new UnlockContainerInstanceRequest
            {
                PlayFabId = playfabID.Value,
                ContainerItemInstanceId = containerItemInstanceID.Value,
                CharacterId = characterID.Value,
                KeyItemInstanceId = keyItemInstanceID.Value,
                CatalogVersion = catalogVersion.Value
            };
            PlayFabServerAPI.UnlockContainerInstance(request, (result) =>
            {
                unlockedItemInstanceID.Value = result.UnlockedItemInstanceId;
                unlockedWithItemInstanceID.Value = result.UnlockedWithItemInstanceId;

                // One wrapper per granted item, in result order; the whole array replaces the
                // previous contents of grantedItems.
                WeltaLin.ServerModels.ItemInstance[] tempGrantedItems = new WeltaLin.ServerModels.ItemInstance[result.GrantedItems.Count];
                for (int i = 0; i < result.GrantedItems.Count; i++)
                {
                    tempGrantedItems[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.ItemInstance>();
                    tempGrantedItems[i].itemInstance = result.GrantedItems[i];
                }
                grantedItems.Values = tempGrantedItems;

                // A Dictionary enumerates Keys and Values in the same order, which keeps the two
                // lists aligned: {AA:50, BB:10} gives keys [AA, BB] and values [50, 10].
                List<string> tempVCKeys = new List<string>(result.VirtualCurrency.Keys);
                List<uint> tempVCValues = new List<uint>(result.VirtualCurrency.Values);
                VirtualCurrency_Keys.Values = tempVCKeys.ToArray();
                // FsmArray stores object values, so each uint amount is converted and stored as a
                // boxed int in the Int-typed array.
                VirtualCurrency_Values.Values = new object[tempVCValues.Count];
                // Convert.ToInt32 checks the range: 50u becomes 50, but any amount above
                // 2,147,483,647 throws OverflowException inside the callback, before Finish.
                for (int i = 0; i < tempVCValues.Count; i++)
                    VirtualCurrency_Values.Values[i] = Convert.ToInt32(tempVCValues[i]);

                if (log)
                {
                    Debug.Log("PVUELog - Unlocking Container Instance was successful (Server)!");
                }

                // Finish runs only after every output field and array is set.
                Finish();

            }, (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Unlocking Container Instance (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
