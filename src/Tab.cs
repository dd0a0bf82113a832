/*
 * Keeps a tab's label color and its flyout in step with the sibling Toggle: on each change the
 * label takes the current theme's emphasis color when on, or the theme's label color when off, and
 * FlyoutContent.IsVisible receives the new value.
 */
using UnityEngine;
using UnityEngine.UI;
using InterfaceThemeManager;


[RequireComponent(typeof(Toggle))]
[DisallowMultipleComponent]
[AddComponentMenu("UI/Extra/Tab")]
public class Tab : MonoBehaviour {

    public GraphicStyle label;
    public Flyout FlyoutContent;

    private Toggle m_Toggle;


    void Start () {
        m_Toggle        = GetComponent<Toggle>();

        m_Toggle.onValueChanged.AddListener((value) => {
            onValueChanged(value);
        });

        m_Toggle.onValueChanged.AddListener((value) => {
            FlyoutContent.IsVisible(value);
        });

        // Only the label is synced at Start; the flyout is first updated on a later toggle change.
        onValueChanged(m_Toggle.isOn);
	}

    public void onValueChanged(bool value) {
        label.palette = PaletteStyle.Emphasis;

        if (value) {
            label.useColorPalete = value;
            label.GetComponent<Text>().color = InterfaceManager.Instance.currentTheme.colorPalette.emphasis;
        } else {
            label.useColorPalete = false;
            label.GetComponent<Text>().color = InterfaceManager.Instance.currentTheme.label.color;
        }
    }

}
