/*
 * Delegate types that supply default hotkeys and resolve a string from a key.
 */
namespace Cytelor.UI
{
    public delegate Hotkey[] DefaultHotkeysRequest();

    public delegate string ResourceCallback( string key );
}
