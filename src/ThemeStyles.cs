using System;
using UnityEngine;

[Serializable]
public class ColorPalette {
    public Color emphasis;
}

[Serializable]
public class Typography {
    public Color color;
}

/// <summary>
/// One clip for each InterfaceThemeManager.Sound.
/// </summary>
[Serializable]
public class SoundProfile {
    public AudioClip click;
    public AudioClip slider;
}
