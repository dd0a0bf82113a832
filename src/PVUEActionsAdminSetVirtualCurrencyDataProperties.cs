/*
 * Assembles PlayFab VirtualCurrencyData records from inspector-defined entries and stores them in
 * the virtualCurrencyDatas array, wrapped in WeltaLin VirtualCurrencyData ScriptableObjects. No
 * PlayFab call is made: OnEnter copies the five fields of each entry into a new record and
 * finishes in the same frame.
 */
using System;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Virtual Currency Data properties using the given index.")]
	public class PVUEActionsAdminSetVirtualCurrencyDataProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[Tooltip("List of virtual currency datas.")]
		public VirtualCurrencyDatas[] virtualCurrencies;

		[ActionSection("Response Properties")]

		[UIHint(UIHint.Variable)]
		[Tooltip("List of virtual currency names defined for this title.")]
		[ArrayEditor(typeof(WeltaLin.AdminModels.VirtualCurrencyData), "", 0, 0, 65536)]
		public FsmArray virtualCurrencyDatas;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// Output keeps the order of virtualCurrencies, one record per entry. An empty array
			// produces an empty result.
			WeltaLin.AdminModels.VirtualCurrencyData[] virtualCurrency = new WeltaLin.AdminModels.VirtualCurrencyData[virtualCurrencies.Length];

			for (int i = 0; i < virtualCurrencies.Length; i++)
			{
				virtualCurrency[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.AdminModels.VirtualCurrencyData>();
				// A new PlayFab record is created for each wrapper, so changing one result never
				// changes another.
				virtualCurrency[i].virtualCurrencyData = new PlayFab.AdminModels.VirtualCurrencyData();
				// Values are copied as entered. Currency code length and the relation of
				// rechargeMax to other limits are not checked here.
				virtualCurrency[i].virtualCurrencyData.CurrencyCode = virtualCurrencies[i].currencyCode.Value;
				virtualCurrency[i].virtualCurrencyData.DisplayName = virtualCurrencies[i].displayName.Value;
				virtualCurrency[i].virtualCurrencyData.InitialDeposit = virtualCurrencies[i].initialDeposit.Value;
				virtualCurrency[i].virtualCurrencyData.RechargeRate = virtualCurrencies[i].rechargeRate.Value;
				virtualCurrency[i].virtualCurrencyData.RechargeMax = virtualCurrencies[i].rechargeMax.Value;
			}

			//ResponseProperties
			virtualCurrencyDatas.Values = virtualCurrency;

			// Finish runs immediately because there is nothing to wait for. error and errorEvent
			// are not touched.
			Finish();

		}

		[Serializable]
		public class VirtualCurrencyDatas
		{
			/// <summary>
			/// Copied into CurrencyCode unchanged, with no format check in this action.
			/// </summary>
			[Tooltip("Unique two-character identifier for this currency type (e.g.: 'CC', 'GC').")]
			public FsmString currencyCode;

			[Tooltip("Friendly name to show in the developer portal, reports, etc.")]
			public FsmString displayName;

			[Tooltip("Amount to automatically grant users upon first login to the title. (Read Only)")]
			public FsmInt initialDeposit;

			[Tooltip("Rate at which the currency automatically be added to over time, in units per day (24 hours).")]
			public FsmInt rechargeRate;

			[Tooltip("Maximum amount to which the currency will recharge (cannot exceed MaxAmount, but can be less).")]
			public FsmInt rechargeMax;

		}

	}
}
