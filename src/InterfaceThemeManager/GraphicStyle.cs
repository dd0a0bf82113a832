using UnityEngine;
using UnityEngine.UI;

namespace InterfaceThemeManager {

    public enum PaletteStyle { Emphasis }

    /// <summary>
    /// Marks a label that takes its colour from the theme: the palette colour while
    /// useColorPalete is on, the theme's label colour otherwise.
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class GraphicStyle : MonoBehaviour {

        public PaletteStyle palette;
        public bool useColorPalete;

        public void Apply(Theme theme) {
            GetComponent<Text>().color = useColorPalete ? theme.colorPalette.emphasis : theme.label.color;
        }
    }
}
