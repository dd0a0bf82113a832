/*
 * Wraps a PlayFab server AwardSteamAchievementItem so it can sit in an FsmArray; the award action
 * unwraps each element before sending and wraps each result it gets back.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class AwardSteamAchievementItem : ScriptableObject {
		private PlayFab.ServerModels.AwardSteamAchievementItem _awardSteamAchievementItem;
		
		public PlayFab.ServerModels.AwardSteamAchievementItem awardSteamAchievementItem { 
			get {
				return _awardSteamAchievementItem;
			}
			set{
				this._awardSteamAchievementItem = value;
			}
		}
	}
}
