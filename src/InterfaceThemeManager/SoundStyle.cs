/*
 * Plays the component's sound through the shared InterfaceManager when the pointer goes down on
 * this object, and again on every drag event if the sound is Sound.Slider.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace InterfaceThemeManager {

    [DisallowMultipleComponent]
    [AddComponentMenu("UI/Sound Style", 1)]
    public class SoundStyle : MonoBehaviour, IPointerDownHandler, IDragHandler {

        public Sound sound;

        public void OnPointerDown(PointerEventData data) {
            InterfaceManager.Instance.PlayClip(sound);
        }

        public void OnDrag(PointerEventData data) {
            if (sound == Sound.Slider) {
                InterfaceManager.Instance.PlayClip(sound);

            }
        }
    }
}
