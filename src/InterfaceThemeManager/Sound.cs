namespace InterfaceThemeManager {

    /// <summary>
    /// Slider sounds repeat while dragging; Click plays once on pointer down.
    /// </summary>
    public enum Sound { Click, Slider }
}
