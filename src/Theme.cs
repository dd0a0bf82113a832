/*
 * Asset holding a UI theme's color palette, typography styles and sound profile; when it is edited
 * in the inspector, OnValidate asks the scene's InterfaceManager, if one exists, to refresh the
 * theme.
 */
using UnityEngine;

[ExecuteInEditMode]
[CreateAssetMenu(fileName = "New Theme", menuName = "UI Theme", order = 100)]
public class Theme : ScriptableObject {

    [Header("Color Palette")]
    public ColorPalette colorPalette;

    [Header("Typography Style")]
    public Typography header;
    public Typography subheader;
    public Typography regular;
    public Typography label;
    public Typography placeholder;

    [Header("Sounds Profile")]
    public SoundProfile sounds;

    private void OnValidate() {
        if (FindObjectOfType<InterfaceThemeManager.InterfaceManager>() == null) return;
        FindObjectOfType<InterfaceThemeManager.InterfaceManager>().RefreshTheme();
    }
}
