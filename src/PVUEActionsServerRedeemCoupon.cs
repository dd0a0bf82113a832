using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Adds the virtual goods associated with the coupon to the user's inventory. Coupons can be generated via the Promotions->Coupons tab in the PlayFab Game Manager.")]
    public class PVUEActionsServerRedeemCoupon : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("Generated coupon code to redeem.")]
        public FsmString couponCode;

        [RequiredField, Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        [Tooltip("Catalog version of the coupon.")]
        public FsmString catalogVersion;

        /// <summary>
        /// Filled only on success and replaced as a whole, so items from an earlier run are not
        /// kept.
        /// </summary>
        [ActionSection("Response Properties"), UIHint(UIHint.Variable), Tooltip("Items granted to the player as a result of redeeming the coupon. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.ItemInstance))]
        public FsmArray grantedItems;

        [ActionSection("Miscellaneous Properties"), Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            RedeemCouponRequest request = new RedeemCouponRequest
            {
                CouponCode = couponCode.Value,
                PlayFabId = playfabID.Value,
                CatalogVersion = catalogVersion.Value
            };
            PlayFabServerAPI.RedeemCoupon(request, (result) =>
            {
                WeltaLin.ServerModels.ItemInstance[] tempGrantedItems = new WeltaLin.ServerModels.ItemInstance[result.GrantedItems.Count];
                for (int i = 0; i < result.GrantedItems.Count; i++)
                {
                    // CreateInstance is needed because the wrapper type derives from
                    // ScriptableObject; each wrapper holds one result item, so three granted items
                    // yield a three-element array in the same order.
                    tempGrantedItems[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.ItemInstance>();
                    tempGrantedItems[i].itemInstance = result.GrantedItems[i];
                }
                grantedItems.Values = tempGrantedItems;

                if (log)
                {
                    Debug.Log("PVUELog - Redeeming Coupon was successful (Server)!");
                }

                Finish();

            }, (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Redeeming Coupon (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
