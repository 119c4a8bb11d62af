using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
	
namespace Cytelor.UI
{	
    // This class allows you to tap keyboard and mouse and / or to detect their activity even when an application
    // runs in background or does not have any user interface at all. This class raises common .NET events with KeyEventArgs and MouseEventArgs so you can easily retrieve
    // any information you need.
    public class UserActivityHook : IDisposable   
    {
        // Windows constants
        private const int WH_MOUSE_LL = 14;
        /// <summary>
        /// WH_KEYBOARD_LL and WH_MOUSE_LL are the ids actually passed to SetWindowsHookEx.
        /// Low-level hooks see input for the whole desktop, not only this process's threads.
        /// </summary>
        private const int WH_KEYBOARD_LL = 13;
        // values from Winuser.h in Microsoft SDK.
        // Windows NT/2000: Installs a hook procedure that monitors low-level mouse input events.
        private const int WH_MOUSE = 7;   
        // Installs a hook procedure that monitors mouse messages.
        private const int WH_KEYBOARD = 2;
        // Installs a hook procedure that monitors keystroke messages.  
        private const int WM_MOUSEMOVE = 0x200;
        private const int WM_LBUTTONDOWN = 0x201;
        private const int WM_RBUTTONDOWN = 0x204;
        private const int WM_MBUTTONDOWN = 0x207;
        private const int WM_LBUTTONUP = 0x202;
        private const int WM_RBUTTONUP = 0x205;
        private const int WM_MBUTTONUP = 0x208;
        private const int WM_LBUTTONDBLCLK = 0x203;
        private const int WM_RBUTTONDBLCLK = 0x206;
        private const int WM_MBUTTONDBLCLK = 0x209;
        private const int WM_MOUSEWHEEL = 0x020A;
        
        private const int WM_KEYDOWN = 0x100;
        private const int WM_KEYUP = 0x101;
        private const int WM_SYSKEYDOWN = 0x104;
        private const int WM_SYSKEYUP = 0x105;
        
        private const byte VK_SHIFT = 0x10;
        private const byte VK_CAPITAL = 0x14;
        private const byte VK_NUMLOCK = 0x90;

        /// <summary>
        /// These are declared as classes so Marshal.PtrToStructure can build and return a new
        /// object. Sequential layout copies fields in declaration order, so the order must match
        /// the native structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class POINT
        {
            public int x;
            public int y;
        }

        [StructLayout(LayoutKind.Sequential)]
        private class MouseHookStruct
        {
            public POINT pt;
            public int hwnd;
            public int wHitTestCode;
            public int dwExtraInfo;
        }

        /// <summary>
        /// This is the structure lParam points to for WH_MOUSE_LL. pt holds screen coordinates.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class MouseLLHookStruct
        {
            public POINT pt;
            public int mouseData;
            public int flags;
            public int time;
            public int dwExtraInfo;
        }

        /// <summary>
        /// This is the structure lParam points to for WH_KEYBOARD_LL. vkCode is both passed to
        /// ToAscii and cast to Keys.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class KeyboardHookStruct
        {
            public int vkCode;
            public int scanCode;
            public int flags;
            public int time;
            public int dwExtraInfo;
        }

	    /// <summary>
	    /// Parameters for code being executed on the new thread
	    /// </summary>
	    private struct HookParameters
	    {
		    /// <summary>
		    /// Hook function's nCode
		    /// </summary>
		    public int	NCode;
		
		    /// <summary>
		    /// Hook function's wParam 
		    /// </summary>
		    public int WParam;

		    /// <summary>
		    /// Hook function's lParam
		    /// </summary>
		    public IntPtr LParam;
		
		    /// <summary>
		    /// Initializes a new instance of the HookParameters struct.
		    /// </summary>
		    /// <param name="nCode">Hook function's nCode</param>
		    /// <param name="wParam">Hook function's wParam</param>
		    /// <param name="lParam">Hook function's lParam</param>
		    public HookParameters(int nCode, int wParam, IntPtr lParam)
		    {
			    NCode = nCode;
			    WParam = wParam;
			    LParam = lParam;
		    }
	    }

        // Hooks
        private int hMouseHook = 0; //Declare mouse hook handle as int.
        /// <summary>
        /// A handle of 0 means the hook is not installed. Install and Uninstall test and reset
        /// these fields to keep that true.
        /// </summary>
        private int hKeyboardHook = 0; //Declare keyboard hook handle as int.
        /// <summary>
        /// Both callbacks share this signature. wParam carries the message id and lParam points to
        /// the hook structure.
        /// </summary>
        private delegate int HookProc(int nCode, int wParam, IntPtr lParam);       
        // Hook procedures:
        private static HookProc MouseHookProcedure; //Declare MouseHookProcedure as HookProc type.
        /// <summary>
        /// The static fields keep the delegates reachable while the hooks are set. Native code
        /// holds only a function pointer, so a collected delegate would be called after it is gone.
        /// </summary>
        private static HookProc KeyboardHookProcedure; //Declare KeyboardHookProcedure as HookProc type.
        
        // Hook Functions     
        [DllImport("user32.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.StdCall, SetLastError=true)]
        private static extern int SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, int dwThreadId);
        [DllImport("user32.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.StdCall, SetLastError=true)]
        private static extern int UnhookWindowsHookEx (int idHook);
        [DllImport("user32.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        private static extern int CallNextHookEx(int idHook, int nCode, int wParam, IntPtr lParam);
	
        [DllImport("user32")]
        private static extern int ToAscii(int uVirtKey, //[in] Specifies the virtual-key code to be translated.
	    int uScanCode, // [in] Specifies the hardware scan code of the key to be translated.
	    byte[] lpbKeyState, // [in] Pointer to a 256-byte array that contains the current keyboard state.
	    byte[] lpwTransKey, // [out] Pointer to the buffer that receives the translated key.
	    int fuState); // [in] Specifies whether a menu is active.
	
        [DllImport("user32")]
        private static extern int GetKeyboardState(byte[] pbKeyState);

        [DllImport("user32.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        private static extern short GetKeyState(int vKey);

        # region Constructors and destructors

        public UserActivityHook ()
        {
        }

        /// <summary>
        /// This installs immediately, so a failed SetWindowsHookEx throws Win32Exception out of the
        /// constructor.
        /// </summary>
        public UserActivityHook (HookTarget target)
        {
	        Install(target);
	        //Start the hooks
        }

        ~UserActivityHook ()	//Destructor.
        {
	        // Passing false means the finalizer never throws. It runs on the finalizer thread.
	        Uninstall(HookTarget.Mouse | HookTarget.Keyboard, false);
	        //Stops the hook.
        }

        public void Dispose ()
        {
	        // Unhook errors are ignored here too. The finalizer still runs later, but with both
	        // handles at 0 it does nothing.
	        Uninstall(HookTarget.Mouse | HookTarget.Keyboard, false);
	        //Stops the hook.
        }

        # endregion

        # region Events

        public event MouseEventHandler 	        MouseDown;
        protected virtual void OnMouseDown(MouseEventArgs e)
        {
	        if (MouseDown != null)
	        {
		        MouseDown(this, e);
	        }
        }
        public event MouseEventHandler		MouseUp;
        protected virtual void OnMouseUp(MouseEventArgs e)
        {
	        if (MouseUp != null)
	        {
		        MouseUp(this, e);
	        }
        }
        public event MouseEventHandler		MouseDoubleClick;
        protected virtual void OnMouseDoubleClick(MouseEventArgs e)
        {
	        if (MouseDoubleClick != null)
	        {
		        MouseDoubleClick(this, e);
	        }
        }
        public event MouseEventHandler		MouseWheel;
        protected virtual void OnMouseWheel(MouseEventArgs e)
        {
	        if (MouseWheel != null)
	        {
		        MouseWheel(this, e);
	        }
        }
        public event MouseEventHandler		MouseMove;
        protected virtual void OnMouseMove(MouseEventArgs e)
        {
	        if (MouseMove != null)
	        {
		        MouseMove(this, e);
	        }
        }
        public event KeyEventHandler	   	KeyDown;
        protected virtual void OnKeyDown(KeyEventArgs e)
        {
	        if (KeyDown != null)
	        {
		        KeyDown(this, e);
	        }
        }
        public event KeyPressEventHandler	KeyPress;
        protected virtual void OnKeyPress(KeyPressEventArgs e)
        {
	        if (KeyPress != null)
	        {
		        KeyPress(this, e);
	        }
        }
        public event KeyEventHandler		KeyUp;
             protected virtual void OnKeyUp(KeyEventArgs e)
        {
	        if (KeyUp != null)
	        {
		        KeyUp(this, e);
	        }
        }

        # endregion

        # region Methods

        public void Install()
        {
	        Install(HookTarget.Mouse | HookTarget.Keyboard);
        }

        /// <summary>
        /// Each hook is set at most once. A requested target whose handle is already nonzero is
        /// skipped, so repeated calls leave it unchanged.
        /// </summary>
        public void Install(HookTarget target)
        {
        // Install Mouse hook only if it is not installed
            if ((hMouseHook == 0) && ((target & HookTarget.Mouse) > 0))
	        {
                // Create an instance of HookProc.
		        MouseHookProcedure = new HookProc(MouseHookProc);

                // Passing this assembly's module handle with thread id 0 makes the hook global.
                // Callbacks arrive on the installing thread through its message loop, so that
                // thread must keep pumping messages.
                hMouseHook = SetWindowsHookEx(WH_MOUSE_LL,
                    MouseHookProcedure, 
                    Marshal.GetHINSTANCE(Assembly.GetExecutingAssembly().GetModules()[0]),
                    0);

                //If SetWindowsHookEx fails.
                if (hMouseHook == 0) 
                {
                    // The error is read first, because any later P/Invoke call with SetLastError
                    // could overwrite it.
                    int errorCode = Marshal.GetLastWin32Error();
                    //Do cleanup.
                    Uninstall(HookTarget.Mouse, false);
                    //Initializes and throws a new instance of the Win32Exception class with the specified error. 
                    throw new System.ComponentModel.Win32Exception(errorCode);
		       }
	        }
	        
        // Install Keyboard hook only if it is not installed and must be installed
	        if ((hKeyboardHook == 0) && ((target & HookTarget.Keyboard) > 0))
	        {
                // Create an instance of HookProc.
		        KeyboardHookProcedure = new HookProc(KeyboardHookProc);
		        
                hKeyboardHook = SetWindowsHookEx(WH_KEYBOARD_LL,
                    KeyboardHookProcedure, 
                    Marshal.GetHINSTANCE(Assembly.GetExecutingAssembly().GetModules()[0]),
                    0);
                
                //If SetWindowsHookEx fails.
                if (hKeyboardHook == 0)
                {
                    int errorCode = Marshal.GetLastWin32Error();
                    //Do cleanup.
                    Uninstall(HookTarget.Keyboard, false);
                    //Initializes and throws a new instance of the Win32Exception class with the specified error. 
                    throw new System.ComponentModel.Win32Exception(errorCode);
                }
            }
        }

        public void Uninstall()
        {
	        // This public overload throws on a failed unhook, unlike Dispose and the finalizer.
	        Uninstall(HookTarget.Mouse | HookTarget.Keyboard, true);
        }
        
        public void Uninstall(HookTarget target, bool throwExceptions)
        {
	        if (hMouseHook != 0 &&
        // If mouse hook target, may be set down (if target is none if will do nothing)
                ((target & HookTarget.Mouse) > 0)           )
	        {
		        int retMouse = UnhookWindowsHookEx(hMouseHook);
                // The handle is cleared even when unhooking fails. A later Uninstall will not try
                // it again, and Install can set a new hook.
                hMouseHook = 0;
		        //If UnhookWindowsHookEx fails.
                if (retMouse == 0)
		        {
                    if (throwExceptions)
                    {
                        int errorCode = Marshal.GetLastWin32Error();
                        //Initializes and throws a new instance of the Win32Exception class with the specified error. 
                        throw new System.ComponentModel.Win32Exception(errorCode);
                    }
		        }
		        
	        }  
	        if (hKeyboardHook != 0 &&
	    // If keyboard hook target, may be set down (if target is none if will do nothing)
	            ((target & HookTarget.Keyboard) > 0))
	        {
		        int retKeyboard = UnhookWindowsHookEx(hKeyboardHook);
		        // This follows the same rule as the mouse handle: cleared regardless of the
		        // result.
		        hKeyboardHook = 0;
		        //If UnhookWindowsHookEx fails.
		        if (retKeyboard == 0)
		        {
			        //Returns the error code returned by the last unmanaged function called using platform invoke that has the DllImportAttribute.SetLastError flag set. 
			        int errorCode = Marshal.GetLastWin32Error();
			
			        //Initializes and throws a new instance of the Win32Exception class with the specified error. 
			        if (throwExceptions)
				        throw new System.ComponentModel.Win32Exception(errorCode);
		        }
	        }
        }
        
        /// <summary>
        /// A callback function which will be called every time a mouse activity detected.
        /// </summary>
        /// <param name="nCode">
        /// [in] Specifies whether the hook procedure must process the message.
        /// This parameter can be one of the following values.
	    ///
        /// HC_ACTION 
        /// 0
        /// The wParam and lParam parameters contain information about a mouse message.
	    ///
        /// HC_NOREMOVE 
        /// 3
        /// The wParam and lParam parameters contain information about a mouse message, and the mouse message has not been removed from the message queue. 
        /// (An application called the PeekMessage function, specifying the PM_NOREMOVE flag.)
	    ///
        /// If nCode is less than zero, the hook procedure must pass the message to the 
        /// CallNextHookEx function without further processing and must return the 
        /// value returned by CallNextHookEx.
        /// </param>
        /// <param name="wParam">
        /// [in] Identifier of the mouse message.
        /// </param>
        /// <param name="lParam">
        /// [in] Pointer to a MouseLLHookStruct structure that contains details about the message.
        /// </param>
        /// <returns>
        /// If nCode is less than zero, the hook procedure must return the value returned by CallNextHookEx. 
        /// If nCode is greater than or equal to zero, it is highly recommended that you call CallNextHookEx 
        /// and return the value it returns; otherwise, other applications that have installed WH_CALLWNDPROC 
        /// hooks will not receive hook notifications and may behave incorrectly as a result. If the hook 
        /// procedure does not call CallNextHookEx, the return value should be zero. 
        /// </returns>
        private int MouseHookProc(int nCode, int wParam, IntPtr lParam)
        {
            // A negative nCode must go straight to CallNextHookEx without processing.
            if (nCode >= 0)
            {
                // Marshaling and event building run only when someone listens to a button or wheel
                // event. A MouseMove handler alone does not enable this path.
                if (MouseDown != null || MouseUp != null || MouseWheel != null || MouseDoubleClick != null)
                {
                    // Ignore previous event
                    if (wParam == WM_MOUSEMOVE || wParam == WM_MOUSEWHEEL)
                        return 0;

                    //Marshall the data from callback.
                    MouseLLHookStruct mouseHookStruct = (MouseLLHookStruct)Marshal.PtrToStructure(lParam, typeof(MouseLLHookStruct));
                    
			        //detect button clicks
    			    MouseButtons button = MouseButtons.None;
		        	// This is always 0, because wheel messages return before this point.
		        	short mouseDelta = 0; 
                    // Down is the default. A message id not listed in the switch below keeps Down
                    // with MouseButtons.None and is reported through MouseDown with zero clicks.
                    MouseActivityType act = MouseActivityType.Down;


                    switch (wParam)
                    {
                        case WM_LBUTTONDOWN:
                            button = MouseButtons.Left;
                            break;
                        case WM_LBUTTONUP:
                            act = MouseActivityType.Up;
                            button = MouseButtons.Left;
                            break;
                        case WM_LBUTTONDBLCLK:
                            act = MouseActivityType.DoubleClick;
                            button = MouseButtons.Left;
                            break;
                        case WM_RBUTTONDOWN:
                            button = MouseButtons.Right;
                            break;
                        case WM_RBUTTONUP:
                            act = MouseActivityType.Up;
                            button = MouseButtons.Right;
                            break;
                        case WM_RBUTTONDBLCLK:
                            act = MouseActivityType.DoubleClick;
                            button = MouseButtons.Right;
                            break;
                        case WM_MBUTTONDOWN:
                            button = MouseButtons.Middle;
                            break;
                        case WM_MBUTTONUP:
                            act = MouseActivityType.Up;
                            button = MouseButtons.Middle;
                            break;
                        case WM_MBUTTONDBLCLK:
                            act = MouseActivityType.DoubleClick;
                            button = MouseButtons.Middle;
                            break;

                    }

			        int clickCount = 0; 
			        if (button != MouseButtons.None)
			        {
                        // For example, WM_RBUTTONDBLCLK gives Right with 2 clicks, and
                        // WM_RBUTTONUP gives Right with 1.
                        if( wParam == WM_LBUTTONDBLCLK || wParam == WM_RBUTTONDBLCLK || wParam == WM_MBUTTONDBLCLK ) 
                            clickCount = 2; 
                        else 
                            clickCount = 1;
                    }

                    //Create event arguments.
                    MouseEventArgs e = new MouseEventArgs(button, clickCount, mouseHookStruct.pt.x, mouseHookStruct.pt.y, mouseDelta);
                    
                    // X and Y in e are screen coordinates, not relative to any window.
                    switch (act)
                    {
                        case MouseActivityType.Down:
                            OnMouseDown(e);
                            break;
                        case MouseActivityType.Up:
                            OnMouseUp(e);
                            break;
                        case MouseActivityType.DoubleClick:
                            OnMouseDoubleClick(e);
                            break;
                        default:
                            break;
                    }
                 
                }
            }
            

            //Call next hook
            return CallNextHookEx(hMouseHook, nCode, wParam, lParam);
        }

        /// <summary>
        /// A callback function which will be called every time a keyboard activity detected.
        /// </summary>
        /// <param name="nCode">
        /// [in] Specifies whether the hook procedure must process the message.
        /// This parameter can be one of the following values.
        /// </param>
        /// <param name="wParam">
        /// [in] Identifier of the keyboard message.
        /// </param>
        /// <param name="lParam">
        /// [in] Pointer to a KeyboardHookStruct structure that contains details about the message.
        /// </param>
        /// <returns>
        /// If nCode is less than zero, the hook procedure must return the value returned by CallNextHookEx. 
        /// If nCode is greater than or equal to zero, it is highly recommended that you call CallNextHookEx 
        /// and return the value it returns; otherwise, other applications that have installed WH_CALLWNDPROC 
        /// hooks will not receive hook notifications and may behave incorrectly as a result. If the hook 
        /// procedure does not call CallNextHookEx, the return value should be zero. 
        /// </returns>
        private int KeyboardHookProc(int nCode, Int32 wParam, IntPtr lParam)
        {
	        // As with the mouse hook, a negative nCode passes through untouched.
	        if (nCode >= 0)
	        {
                // This collects Handled from every event raised for this message. If any handler
                // sets it, the message is swallowed instead of passed on.
                bool handled = false;			
                
                if (KeyDown != null || KeyUp != null || KeyPress != null)
		        {
		            
                    //Marshall the data from callback.
			        KeyboardHookStruct keyboardHookStruct = (KeyboardHookStruct)Marshal.PtrToStructure(lParam, 
                        typeof(KeyboardHookStruct));
			        if (KeyDown != null)
                        {
				            // WM_SYSKEYDOWN is included so keys pressed while Alt is held still
				            // raise KeyDown.
				            if (wParam == WM_KEYDOWN || wParam == WM_SYSKEYDOWN)
				            {
					            // keyData holds only the virtual key code, which is below 256, so
					            // Modifiers on these args is always Keys.None. A held Shift
					            // arrives as its own event carrying Keys.ShiftKey.
					            Keys keyData = (Keys)keyboardHookStruct.vkCode;
					            KeyEventArgs e = new KeyEventArgs(keyData);
					            KeyDown(this, e);
					
    					        handled = handled || e.Handled;
				            }
                        }

                    // KeyPress
			        if (KeyPress != null && wParam == WM_KEYDOWN)
			        {
                        // KeyPress is raised for WM_KEYDOWN only, so keys pressed with Alt held
                        // (WM_SYSKEYDOWN) raise no KeyPress.
                        bool isDownShift = ((GetKeyState(VK_SHIFT) & 0x80) == 0x80 ? true : false); 

                        bool isDownCapslock = GetKeyState(VK_CAPITAL) != 0 ? true : false; 
                        
                        // GetKeyboardState fills one entry per virtual key, 256 in all, so the
                        // buffer needs this size.
                        byte[] keyState = new byte[256];
					    GetKeyboardState(keyState);

					    // ToAscii can write two characters when a dead key cannot combine with the
					    // following key.
					    byte[] inBuffer = new byte[2];
					    // A return of 1 means exactly one character was produced. A return of 0
					    // (no translation) or 2 (dead key plus character) raises no KeyPress.
					    if (ToAscii(keyboardHookStruct.vkCode, 
						    keyboardHookStruct.scanCode, 
						    keyState, 
						    inBuffer, 
						    keyboardHookStruct.flags) == 1)
					    {
						    char key = (char)inBuffer[0];
                            // Letters are upper-cased when exactly one of Shift and Caps Lock
                            // reads as on. When both are on, the character from ToAscii is kept.
                            if ((isDownCapslock ^ isDownShift) && Char.IsLetter(key)) key = Char.ToUpper(key);

                            
						    KeyPressEventArgs e = new KeyPressEventArgs(key);
						    KeyPress(this, e);
						    handled = handled || e.Handled;
					    
					    }
			        }
			        
                    // It is KeyUp   
                    if (KeyUp != null)
                    {
                        // WM_SYSKEYUP is included for the same reason as WM_SYSKEYDOWN above.
                        if ((wParam == WM_KEYUP || wParam == WM_SYSKEYUP))
                        {
                            Keys keyData = (Keys)keyboardHookStruct.vkCode;
                            KeyEventArgs e = new KeyEventArgs(keyData);
                            KeyUp(this, e);
                            handled = handled || e.Handled;
                        }
                    }
                }
		    
		    // Swallow the message if any handler handled it
                if (handled)
			        return 1;
	        }
	        // Unhandled messages and negative-nCode messages go on to the next hook in the chain.
	        return CallNextHookEx(hKeyboardHook, nCode, wParam, lParam);
        }
        
        # endregion
    }
}
