/*
 * Enumerations shared by the UI controls: hook and hotkey targets, kinds of mouse activity and
 * mouse region, render modes, and the keys a hotkey may use.
 */
using System;
using System.Windows.Forms;

namespace Cytelor.UI
{
    /// <summary>
    /// Flags allows the values to be combined, so Mouse | Keyboard (3) selects both targets at
    /// once.
    /// </summary>
    [Flags]
    public enum HookTarget
    {
        /// <summary>
        /// Powers of two, so each target has its own bit when combined.
        /// </summary>
        Mouse = 1,
        Keyboard = 2
    }

    /// <summary>
    /// Unlike HookTarget, this is not a flags enum and names a single target.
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

    /// <summary>
    /// The keys a hotkey may use; each value equals the System.Windows.Forms.Keys value of the same name.
    /// </summary>
    public enum FavouriteKeys
    {
        /// <summary>
        /// Because each value matches Keys, a cast between FavouriteKeys and Keys keeps the key.
        /// Keys values not listed here, such as the modifier flags, have no named member.
        /// </summary>
        None = Keys.None,
        Back = Keys.Back,
        Tab = Keys.Tab,
        Return = Keys.Return,
        Pause = Keys.Pause,
        Escape = Keys.Escape,
        Space = Keys.Space,
        PageUp = Keys.PageUp,
        PageDown = Keys.PageDown,
        End = Keys.End,
        Home = Keys.Home,
        Left = Keys.Left,
        Up = Keys.Up,
        Right = Keys.Right,
        Down = Keys.Down,
        PrintScreen = Keys.PrintScreen,
        Insert = Keys.Insert,
        Delete = Keys.Delete,
        D0 = Keys.D0,
        D1 = Keys.D1,
        D2 = Keys.D2,
        D3 = Keys.D3,
        D4 = Keys.D4,
        D5 = Keys.D5,
        D6 = Keys.D6,
        D7 = Keys.D7,
        D8 = Keys.D8,
        D9 = Keys.D9,
        A = Keys.A,
        B = Keys.B,
        C = Keys.C,
        D = Keys.D,
        E = Keys.E,
        F = Keys.F,
        G = Keys.G,
        H = Keys.H,
        I = Keys.I,
        J = Keys.J,
        K = Keys.K,
        L = Keys.L,
        M = Keys.M,
        N = Keys.N,
        O = Keys.O,
        P = Keys.P,
        Q = Keys.Q,
        R = Keys.R,
        S = Keys.S,
        T = Keys.T,
        U = Keys.U,
        V = Keys.V,
        W = Keys.W,
        X = Keys.X,
        Y = Keys.Y,
        Z = Keys.Z,
        NumPad0 = Keys.NumPad0,
        NumPad1 = Keys.NumPad1,
        NumPad2 = Keys.NumPad2,
        NumPad3 = Keys.NumPad3,
        NumPad4 = Keys.NumPad4,
        NumPad5 = Keys.NumPad5,
        NumPad6 = Keys.NumPad6,
        NumPad7 = Keys.NumPad7,
        NumPad8 = Keys.NumPad8,
        NumPad9 = Keys.NumPad9,
        Multiply = Keys.Multiply,
        Add = Keys.Add,
        Subtract = Keys.Subtract,
        Decimal = Keys.Decimal,
        Divide = Keys.Divide,
        F1 = Keys.F1,
        F2 = Keys.F2,
        F3 = Keys.F3,
        F4 = Keys.F4,
        F5 = Keys.F5,
        F6 = Keys.F6,
        F7 = Keys.F7,
        F8 = Keys.F8,
        F9 = Keys.F9,
        F10 = Keys.F10,
        F11 = Keys.F11,
        F12 = Keys.F12,
        Scroll = Keys.Scroll
    }
}
