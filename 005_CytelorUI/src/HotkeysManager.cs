using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Collections.Generic;

using System.Text;
using System.Drawing;
using System.Threading;
using System.Diagnostics;
using System.ComponentModel;


namespace Cytelor.UI
{
	/// <summary>
	/// Manages low-level hotkeys via global mouse & keyboard hook.
	/// </summary>
	/// <remarks>
	/// Is implemented as singleton, but may also be used as typical object, just
	/// remember to don't keep more then two instances at the same time.
	/// </remarks>
	public class HotkeysManager
	{
		#region Singleton Stuff

		private static HotkeysManager instance;
		
		/// <summary>
		/// Gets singleton HotkeysManager instance.
		/// </summary>
		public static HotkeysManager Instance
		{
			get
			{
				// The instance is created on first access. Its hooks stay uninstalled until
				// InstallHook runs.
				if (instance == null)
					instance = new HotkeysManager();
				return instance;
			}
		}

		#endregion

		#region Variables
		// Global mouse & keyboard hook 
		private UserActivityHook hook;
        // Which hook runs: Keyboard and/or Mouse
        private HookTarget hooksInstalled;

        /// <summary>
        /// Gets or sets which hooks are installed.
        /// </summary>
        public HookTarget HooksInstalled
        {
            get { return hooksInstalled; }
            set
            {
                // This only records the flags and raises HooksInstalledChanged. It neither
                // installs nor removes hooks.
                hooksInstalled = value;
                OnHooksInstalledChanged(EventArgs.Empty);
            }
        }

		/// <summary>
		/// Occurs when hook installed hooks changes. 
		/// </summary>
        public event EventHandler HooksInstalledChanged;
        /// <summary>
        /// 
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnHooksInstalledChanged(EventArgs e)
        {
            if (HooksInstalledChanged != null) HooksInstalledChanged(this, e);
        }

        /// <summary>
        /// Suspends key hook without any processing until ResumeHooks called
        /// </summary>
        public void SuspendHook()
        {
            // This removes the hooks but leaves hooksInstalled as it is, so ResumeHook reinstalls
            // the same set.
            if (hooksInstalled != 0) 
                hook.Uninstall(hooksInstalled, false);
        }

        /// <summary>
        /// Resume suspended key hook
        /// </summary>
        public void ResumeHook()
        {
            if (hooksInstalled != 0)
                hook.Install(hooksInstalled);

        }


        /// <summary>
        /// Installs mouse & keyboard hooks.
        /// </summary>
		public void InstallHook()
        {
			// first time? Let's setup the hotkeys
			if (hotkeys == null)
			{
                // The hotkeys and the lookup are filled before any hook goes in, because the hook
                // handlers read hotkeyByKeys.
                hotkeys = new List<Hotkey>(LoadHotkeys());
				FillSearchDicts();
			    }

            if (hooksInstalled != (HookTarget.Mouse | HookTarget.Keyboard))
            {
                // XOR with the current flags installs only the missing hooks. For example, with
                // Keyboard already set, (Mouse | Keyboard) ^ Keyboard gives Mouse.
                hook.Install((HookTarget.Mouse | HookTarget.Keyboard) ^ hooksInstalled);
                HooksInstalled = HookTarget.Mouse | HookTarget.Keyboard;
            }
			}
		
        /// <summary>
        /// Installs mouse & keyboard hooks.
        /// </summary>
        /// <param name="target">Which HookTarget will be installed</param>
        public void InstallHook(HookTarget target)
        {
            // If target want to install keyboard hook or mouse and it is not installed, install it 
            if ((hooksInstalled&target) == 0)
            {
                // This acts only when none of target's bits is installed. Asking for Mouse |
                // Keyboard while Keyboard is on changes nothing.
                hook.Install(target);
                HooksInstalled = HooksInstalled | target;
            }
        }

        /// <summary>
        /// Uninstalls mouse & keyboard hooks.
        /// </summary>
        public void UnisntallHook()
        {
            //if something installed, uninstall it
             if (hooksInstalled != 0)
            {
                hook.Uninstall(hooksInstalled, false);
                this.HooksInstalled = 0;
            }
        }

        /// <summary>
        /// Uninstall Mouse or/and Keyboard hook
        /// </summary>
        /// <param name="target">meaning chosen: Keyboard, Mouse or Both</param>
        public void UnisntallHook(HookTarget target)
        {
            //if target want to uninstall keyboard or mouse hook, and it installed, do uninstall it   
            if ((hooksInstalled & target) != 0)
            {
                hook.Uninstall(target & hooksInstalled, false);
                // Masking clears target's bits from the recorded flags.
                HooksInstalled = HooksInstalled & ~target;
            }
        }


		/// <summary>
		/// Occurs when an hotkey activated
		/// </summary>
        public event EventHandler<ActionCallEventArgs> ActionCall;
        /// <summary>
        /// 
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnActionCall(ActionCallEventArgs e)
        {
            if (ActionCall != null) ActionCall(this, e);
        }
		
		private void hook_MouseUp(MouseEventArgs e)
		{
			KeysSet ks = new KeysSet(keys, modifiers, buttton);
			// The event fires only after a matching MouseDown set mouseStart. The rectangle spans
			// the press and release points in screen coordinates. Afterwards the combination
			// resets, but mouseStart keeps its last value.
			if (mouseStart.HasValue 
				&& hotkeyByKeys.ContainsKey(ks) && buttton != MouseButtons.None)
			{
				OnActionCall(
					new ActionCallEventArgs(hotkeyByKeys[ks], 
					                        Hotkey.GetRectangleByDiagonal(mouseStart.Value, e.Location)
					                       )
				            );
				
				keys = Keys.None;
				modifiers = Keys.None;
				buttton = MouseButtons.None;
			}
		}
		
		private void hook_MouseDown(MouseEventArgs e)
		{
			KeysSet ks = new KeysSet(keys, modifiers, e.Button);
			// The button and press point are recorded only when keys, modifiers and this button
			// together form a registered hotkey.
			if (hotkeyByKeys.ContainsKey(ks))
			{
				buttton = e.Button;
				mouseStart = e.Location;
			}
		}
		
		private void hook_KeyUp(KeyEventArgs e)
		{
			KeysSet ks = new KeysSet(keys, modifiers, buttton);
			// The Keys.None check keeps a mouse-only hotkey from firing on key release.
			if (hotkeyByKeys.ContainsKey(ks) && keys != Keys.None)
			{
				OnActionCall(new ActionCallEventArgs(hotkeyByKeys[ks]));
				
				buttton = MouseButtons.None;
				
				// Only the hotkey's own key is swallowed; a modifier's release is passed on.
				e.Handled = e.KeyCode == keys;
			}
			
			// Keys and modifiers are cleared on every key release, so the combination is rebuilt
			// from the next KeyDown.
			keys = Keys.None;
			modifiers = Keys.None;
		}
		
		private void hook_KeyPress(KeyPressEventArgs e)
		{
			if (keys != Keys.None 
				&& hotkeyByKeys.ContainsKey(new KeysSet(keys, modifiers, buttton)) 
				&& modifiers != Keys.None 
				&& modifiers != Keys.None
			   )
				e.Handled = true;
		}
		
		private void hook_KeyDown(KeyEventArgs e)
		{
			// The hook reports a held modifier as a key of its own, so it is added to the modifiers;
			// any other key replaces the previous one. Both hold until the next KeyUp clears them.
			switch (e.KeyCode) {
				case Keys.ShiftKey: case Keys.LShiftKey: case Keys.RShiftKey: modifiers |= Keys.Shift; break;
				case Keys.ControlKey: case Keys.LControlKey: case Keys.RControlKey: modifiers |= Keys.Control; break;
				case Keys.Menu: case Keys.LMenu: case Keys.RMenu: modifiers |= Keys.Alt; break;
				default: keys = e.KeyCode; break;
			}
		}

		private Point? mouseStart = null;

		#region upper, lower
		private Keys keys;
		private Keys modifiers;
		private MouseButtons buttton;
		#endregion

		private Dictionary<KeysSet, Hotkey> hotkeyByKeys = new Dictionary<KeysSet, Hotkey>();
		#endregion

		#region Constructor
		
		/// <summary>
		/// Initializes <b>HotkeysManager</b> instance. Hooks are NOT installed,
		/// you have to call InstallHook to do it. Or the ActionCall event will
		/// never be called.
		/// </summary>
		public HotkeysManager()
		{
            hook = new UserActivityHook();
			// Each handler runs inside the hook callback, so events are processed in order and
			// Handled is set before the callback returns.
			hook.KeyDown += delegate(object sender, KeyEventArgs e)
			{
				hook_KeyDown(e);
			};
			hook.KeyPress += delegate(object sender, KeyPressEventArgs e)
			{
				hook_KeyPress(e);
			};
			hook.KeyUp += delegate(object sender, KeyEventArgs e)
			{
				hook_KeyUp(e);
			};
			hook.MouseDown += delegate(object sender, MouseEventArgs e)
			{
				hook_MouseDown(e);
			};
			hook.MouseUp += delegate(object sender, MouseEventArgs e)
			{
				hook_MouseUp(e);
			};
           
		}

		#endregion

		#region Properties
		
		private List<Hotkey> hotkeys;
		
		/// <summary>
		/// Gets or sets hotkeys availible for detecting. Hotkeys are automatically
		/// saved to and loaded from the settings.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Hotkey[] Hotkeys
		{
			get
			{
			    if(hotkeys == null)
			    {
				    hotkeys = new List<Hotkey>(LoadHotkeys());
				    FillSearchDicts();
			    }
			    
			    return hotkeys.ToArray(); 
			}
			
			set
			{
				if (value != null)
				{
					hotkeys = new  List<Hotkey>(value);
					OnHotkeysChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Occurs when the Hotkeys property value changes.
		/// </summary>
		public event EventHandler HotkeysChanged;
		/// <summary>
		/// 
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnHotkeysChanged(EventArgs e)
		{
			// The lookup is rebuilt before saving and before HotkeysChanged handlers run, so those
			// handlers see the new set.
			FillSearchDicts();
			SaveHotkeys();
			if (HotkeysChanged != null) HotkeysChanged(this, e);
		}
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Adds hotkey.
		/// </summary>
		/// <param name="hk">Hotkey instance to add, not null please.</param>
		public void AddHotkey(Hotkey hk)
		{
			// The hotkeys must already be loaded through Hotkeys or InstallHook. Until then the
			// list is null.
			hotkeys.Add(hk);
			OnHotkeysChanged(EventArgs.Empty);
		}
		
		/// <summary>
		/// Removes specified hotkey from the list
		/// </summary>
		/// <param name="index">Hotkey index</param>
		public void RemoveHotkey(int index)
		{
			hotkeys.RemoveAt(index);
			OnHotkeysChanged(EventArgs.Empty);
		}

		private void FillSearchDicts()
		{
			// Fill hotkey search dict 
			hotkeyByKeys.Clear();
			foreach (Hotkey hk in hotkeys)
			{
				// Two hotkeys on one combination share its entry, and the later one fires.
				hotkeyByKeys[new KeysSet(hk.Key, hk.Modifiers, hk.MouseButton)] = hk;
			}
		}

		/// <summary>
		/// Makes a deep coient of hotkeys and returns it.
		/// </summary>
		/// <returns>Hotkey instances copy</returns>
		public Hotkey[] GetHotkeysSnapshot()
		{
			Hotkey[] clone = new Hotkey[hotkeys.Count];
			for (int i = 0; i < hotkeys.Count; i++)
				clone[i] = (Hotkey)hotkeys[i].Clone();
			return clone;
		}

        /// <summary>
        /// Loads hotkeys, using default Hotkeys if no hotkeys are stored.
        /// </summary>
        /// <returns>Hotkey[]</returns>
        public static Hotkey[] LoadHotkeys()
        {
            // The default provider is chosen once and kept for all later calls.
            if( defaultHotkeysRequest == null )
                defaultHotkeysRequest = GetDefaultHotkeys;

            return LoadHotkeys(defaultHotkeysRequest);
        }
        /// <summary>
        /// Resposible for loading or creating list of hotkeys.
        /// If no hotkeys found load default ones
        /// </summary>
        /// <returns>List of hotkeys</returns>
        public static Hotkey[] LoadHotkeys(DefaultHotkeysRequest req)
        {
            string hotkeysString = Cytelor.UI.Properties.Settings.Default.Hotkeys;

            // An empty setting means nothing was saved yet, so the provider's list is returned as
            // is.
            if (hotkeysString.Length == 0)    // Settings don't contain hotkeys
            {
                return req.Invoke();
            }
            else
            {   // Load user's hotkeys to string
                // Entries are separated by ';'. SaveHotkeys writes a trailing ';', so "a;b;"
                // splits into "a", "b" and an empty entry, which is skipped.
                string[] hotkeySets = hotkeysString.Split( ';' );


                List<Hotkey> deserializedHotkeys = new List<Hotkey>( hotkeySets.Length );

                foreach (string str in hotkeySets)
                    if (str.Length != 0)
                        try
                        {
                            deserializedHotkeys.Add(Hotkey.HotkeyFromString(str));
                        }
                        catch
                        {
                            // A bad entry is dropped with a trace line, and the rest still load.
                            Trace.WriteLine(string.Format("Invalid Hotkey value '{0}' was ignored.",str));
                        }

                return deserializedHotkeys.ToArray();
            }
        }

        /// <summary>
        /// Saves list of hotkeys
        /// </summary>
        public void SaveHotkeys()
        {
            if (hotkeys == null)
                return;

            StringBuilder hotkeysToSave = new StringBuilder();
            
            
			foreach( Hotkey hk in hotkeys )
                hotkeysToSave.AppendFormat( "{0};", Hotkey.HotkeyToString( hk ) );

            // This only assigns the setting value. Nothing here calls Settings.Save.
            Cytelor.UI.Properties.Settings.Default.Hotkeys = hotkeysToSave.ToString();
		}
        static DefaultHotkeysRequest defaultHotkeysRequest = null;

        private static Hotkey[] GetDefaultHotkeys()
        {
            return new Hotkey[0];
        }
		#endregion
	}
}
