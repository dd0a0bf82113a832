using UnityEngine;

namespace InterfaceThemeManager {

    /// <summary>
    /// Content that a Tab shows and hides.
    /// </summary>
    public class Flyout : MonoBehaviour {

        public void IsVisible(bool visible) {
            gameObject.SetActive(visible);
        }
    }
}
