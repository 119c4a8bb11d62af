using System.Windows.Forms;

namespace Cytelor.UI
{
    /// <summary>
    /// Indicates a set of keys or buttons, possibly as modifiers.
    /// </summary>
    public struct KeysSet
    {
        /// <summary>
        /// Gets or sets a key.
        /// </summary>
        public Keys Key;
        /// <summary>
        /// Gets or sets a set of modifier keys.
        /// </summary>
        public Keys Modifiers;
        /// <summary>
        /// Gets or sets a mouse button.
        /// </summary>
        public MouseButtons Button;

        /// <summary>
        /// Initializes a new instance of the KeysSet struct with the given key, modifier keys, and 
        /// mouse button.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="modifiers">The modifier keys.</param>
        /// <param name="button">The mouse button.</param>
        public KeysSet(Keys key, Keys modifiers, MouseButtons button)
        {
            Key = key;
            Modifiers = modifiers;
            Button = button;
        }
    }
}
