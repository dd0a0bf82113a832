/*
 * Holds one PlayFab server-model CharacterLeaderboardEntry in a ScriptableObject for
 * UnityEngine.Object arrays, and its property passes the field straight through.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class CharacterLeaderboardEntry : ScriptableObject {
		private PlayFab.ServerModels.CharacterLeaderboardEntry _characterLeaderboardEntry;
		
		public PlayFab.ServerModels.CharacterLeaderboardEntry characterLeaderboardEntry { 
			get {
				return _characterLeaderboardEntry;
			}
			set{
				this._characterLeaderboardEntry = value;
			}
		}
	}
}
