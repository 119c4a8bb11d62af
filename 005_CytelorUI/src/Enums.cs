using System;

namespace Cytelor.UI
{
    /// <summary>
    /// Flags, so Mouse | Keyboard (3) hooks both.
    /// </summary>
    [Flags]
    public enum HookTarget
    {
        Mouse = 1,
        Keyboard = 2
    }

    /// <summary>
    /// Unlike HookTarget this is a single choice, not flags.
    /// </summary>
    public enum HotkeyTarget
    {
        Mouse,
        Keyboard
    }

    public enum MouseActivityType
    {
        Down,
        Up,
        Move,
        Wheel,
        DoubleClick
    }

    public enum MouseRegionType
    {
        ByDiagonal,
        ByBounds
    }

    public enum UIRenderMode
    {
        NoStyles,
        UseStyles,
        Auto
    }
}
