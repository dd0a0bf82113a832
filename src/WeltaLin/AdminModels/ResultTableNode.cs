using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class ResultTableNode : ScriptableObject {
		private PlayFab.AdminModels.ResultTableNode _resultTableNode;
		
		public PlayFab.AdminModels.ResultTableNode resultTableNode { 
			get {
				return _resultTableNode;
			}
			set{
				this._resultTableNode = value;
			}
		}
	}
}
