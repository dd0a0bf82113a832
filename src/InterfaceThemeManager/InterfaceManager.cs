using UnityEngine;

namespace InterfaceThemeManager {

    /// <summary>
    /// Holds the scene's current theme: plays its sounds and applies its colours to the scene's
    /// GraphicStyle labels.
    /// </summary>
    [DisallowMultipleComponent]
    [RequireComponent(typeof(AudioSource))]
    public class InterfaceManager : MonoBehaviour {

        public static InterfaceManager Instance;

        public Theme currentTheme;

        void Awake() {
            Instance = this;
        }

        public void PlayClip(Sound sound) {
            AudioSource source = GetComponent<AudioSource>();
            source.clip = sound == Sound.Slider ? currentTheme.sounds.slider : currentTheme.sounds.click;
            source.Play();
        }

        public void RefreshTheme() {
            foreach (GraphicStyle style in FindObjectsOfType<GraphicStyle>()) {
                style.Apply(currentTheme);
            }
        }
    }
}
