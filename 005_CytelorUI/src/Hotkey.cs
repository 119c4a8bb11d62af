/*
 * Describes one action binding: resource keys for the action, title and description, plus a
 * keyboard key with modifier flags, a mouse button, or both, and a HookTarget naming the inputs it
 * listens to. Constructors taking a key set the target to Keyboard and those taking a button set
 * Mouse, unless a target is passed. HotkeyToString and HotkeyFromString convert to and from a
 * six-field comma-separated line. The target is not stored in that line; it is rebuilt from the
 * fields that are set.
 */
namespace Cytelor.UI {
    using System;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    public class Hotkey : ICloneable {
        private String actionKey;
        private String titleKey;
        private String descriptionKey;
        private Keys key;
        private Keys modifiers;
        private MouseButtons mouseButton;
        private HookTarget target;

        /// <summary>
        /// With no target given, the hotkey listens to both mouse and keyboard.
        /// </summary>
        public Hotkey() {
            this.target = HookTarget.Mouse | HookTarget.Keyboard;
        }

        public Hotkey(HookTarget target) {
            this.target = target;
        }
        public Hotkey(String actionKey, String titleKey, String descriptionKey) {
            this.actionKey = actionKey;
            this.titleKey = titleKey;
            this.descriptionKey = descriptionKey;
            this.target = HookTarget.Mouse | HookTarget.Keyboard;
        }

        public Hotkey(String actionKey, String titleKey, String descriptionKey, HookTarget target) {
            this.actionKey = actionKey;
            this.titleKey = titleKey;
            this.descriptionKey = descriptionKey;
            this.target = target;
        }

        /// <summary>
        /// The chained constructor sets both targets, and this one then narrows the target to
        /// Keyboard.
        /// </summary>
        public Hotkey(string actionKey, string titleKey, string descriptionKey, Keys keys, Keys modifiers) : this(actionKey, titleKey, descriptionKey) {
            this.key = keys;
            this.modifiers = modifiers;
            this.target = HookTarget.Keyboard;
        }

        public Hotkey(string actionKey, string titleKey, string descriptionKey, Keys keys, Keys modifiers, HookTarget target) : this(actionKey, titleKey, descriptionKey) {
            this.key = keys;
            this.modifiers = modifiers;
            this.target = target;
        }

        /// <summary>
        /// Narrows the chained default target to Mouse.
        /// </summary>
        public Hotkey(String actionKey, String titleKey, String descriptionKey, MouseButtons button) : this(actionKey, titleKey, descriptionKey) {
            this.mouseButton = button;
            this.target = HookTarget.Mouse;
        }

        public Hotkey(string actionKey, string titleKey, string descriptionKey, MouseButtons button, HookTarget target) : this(actionKey, titleKey, descriptionKey) {
            this.mouseButton = button;
            this.target = target;
        }

        #region Properties
        public String ActionKey {
            get {
                return this.actionKey;
            }
            set {
                this.actionKey = value;
            }
        }

        public String TitleKey {
            get {
                return this.titleKey;
            }
            set {
                this.titleKey = value;
            }
        }

        public String DescriptionKey {
            get {
                return this.descriptionKey;
            }
            set {
                this.descriptionKey = value;
            }
        }

        public Keys Key {
            get {
                return this.key;
            }
            set {
                this.key = value;
            }
        }

        public Keys Modifiers {
            get {
                return this.modifiers;
            }
            set {
                this.modifiers = value;
            }
        }

        public MouseButtons MouseButton {
            get {
                return this.mouseButton;
            }
            set {
                this.mouseButton = value;
            }
        }

        /// <summary>
        /// There is no setter, so only the constructors and HotkeyFromString assign the target.
        /// </summary>
        public HookTarget Target {
            get {
                return this.target;
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Erstellt den String, der beim Anzeigen des Hotkeys verwendet wird
        /// </summary>
        /// <returns>Ein erstellten String</returns>
        public String ToHotkeyString() {
            // Builds a keyboard line when a key is set and a mouse line when a button is set,
            // joined by a newline. Both lines use the same modifier prefix in the order Ctrl,
            // Shift, Alt. Keys.S with Control and no button gives "Keyboard: Ctrl + " followed by
            // the FavouriteKeys name for that value. With neither set, the result is empty.
            StringBuilder hotkeyString = new StringBuilder();
            if (this.key != Keys.None && this.key != Keys.None) {
                hotkeyString.Append("Keyboard: ");
                if ((this.modifiers & Keys.Control) > 0) {
                    hotkeyString.Append("Ctrl + ");
                }
                if ((this.modifiers & Keys.Shift) > 0) {
                    hotkeyString.Append("Shift + ");
                }
                if ((this.modifiers & Keys.Alt) > 0) {
                    hotkeyString.Append("Alt + ");
                }
                hotkeyString.Append(((FavouriteKeys)this.key).ToString());
            }

            if (this.mouseButton != MouseButtons.None && this.mouseButton != MouseButtons.None) {
                if (this.key != Keys.None && this.key != Keys.None) {
                    hotkeyString.Append("\n");
                }
                hotkeyString.Append("Mouse: ");
                if ((this.modifiers & Keys.Control) > 0) {
                    hotkeyString.Append("Ctrl + ");
                }
                if ((this.modifiers & Keys.Shift) > 0) {
                    hotkeyString.Append("Shift + ");
                }
                if ((this.modifiers & Keys.Alt) > 0) {
                    hotkeyString.Append("Alt + ");
                }
                hotkeyString.Append(this.mouseButton.ToString());
            }

            return hotkeyString.ToString();
        }

        /// <summary>
        /// Erstellt ein Rechteck aus zwei Diagonalen Punkten (diag1, diag2)
        /// </summary>
        public static Rectangle GetRectangleByDiagonal(Point diag1, Point diag2) {
            // Either diagonal order works: (10,5) and (4,9) give X 4, Y 5, width 6 and height 4.
            return new Rectangle(Math.Min(diag1.X, diag2.X),
                                 Math.Min(diag1.Y, diag2.Y),
                                 Math.Abs(diag1.X - diag2.X),
                                 Math.Abs(diag1.Y - diag2.Y));
        }

        /// <summary>
        /// Transformiert einen Hotkey in einen String
        /// </summary>
        /// <param name="hotkey">Zu transformierender Hotkey</param>
        /// <returns>Der transformierte String</returns>
        public static String HotkeyToString(Hotkey hotkey) {
            // Fields are written in the order HotkeyFromString reads them, with the enums as
            // integers and the target left out. The three key strings must contain no commas,
            // because reading splits on every comma. Keys "a", "b", "c" with Keys.S, Control and
            // no button give "a,b,c,83,131072,0".
            return String.Format("{0},{1},{2},{3},{4},{5}",
                hotkey.ActionKey,
                hotkey.TitleKey,
                hotkey.DescriptionKey,
                (int)hotkey.Key,
                (int)hotkey.Modifiers,
                (int)hotkey.MouseButton);
        }

        /// <summary>
        /// Generiert aus einem String einen Hotkey
        /// </summary>
        /// <param name="val">Zu transformierender String</param>
        /// <returns>Der transformierte Hotkey</returns>
        public static Hotkey HotkeyFromString(String val) {
            Hotkey hotkey = new Hotkey();
            // At least six fields are needed; fewer make the indexing throw, and a non-numeric
            // value in fields 3 to 5 makes Int32.Parse throw.
            String[] array = val.Split(',');

            hotkey.ActionKey = array[0];
            hotkey.TitleKey = array[1];
            hotkey.DescriptionKey = array[2];
            hotkey.Key = (Keys)Int32.Parse(array[3]);
            hotkey.Modifiers = (Keys)Int32.Parse(array[4]);
            hotkey.MouseButton = (MouseButtons)Int32.Parse(array[5]);

            // For "a,b,c,83,131072,0", key S is set, so &= keeps only the Keyboard part of the
            // default Mouse | Keyboard; the button is None, so the target stays Keyboard. A set
            // button switches the target to Mouse even when a key is also set. With neither set,
            // the target remains Mouse | Keyboard.
            if (hotkey.Key != Keys.None) {
                hotkey.target &= HookTarget.Keyboard;
            }
            if (hotkey.MouseButton != MouseButtons.None) {
                hotkey.target = HookTarget.Mouse;
            }

            return hotkey;
        }
        #endregion Methods

        /// <summary>
        /// Shallow copy. Every field is a string or an enum value, so changing the copy's settings
        /// leaves the original unchanged.
        /// </summary>
        public object Clone() {
            return MemberwiseClone();
        }
    }
}
