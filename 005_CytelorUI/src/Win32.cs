/*
 * Declares Win32 interop for window handles and rectangles, Data Protection API encryption and
 * FormatMessage, plus the structs and constants those calls take. RECT converts between edge
 * coordinates and System.Drawing.Rectangle. The managed GetWindowRect overload wraps the native
 * call so it returns a Rectangle directly.
 */
namespace Cytelor.UI
{
    using System;
    using System.Security;
    using System.Runtime.InteropServices;
    using System.Drawing;

    public static class Win32
    {
        #region External Library Functions

        /// <summary>
        /// ExactSpelling makes the runtime look up the entry point by this exact name, without
        /// trying A or W suffixes.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);

        [DllImport("user32.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern bool GetWindowRect(IntPtr hwnd, out RECT rect);

        [DllImport("user32.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern bool SetForegroundWindow(IntPtr hwnd);

        /// <summary>
        /// SetLastError lets callers read the failure code with Marshal.GetLastWin32Error after a
        /// false return.
        /// </summary>
        [DllImport("Crypt32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern bool CryptProtectData(
            ref DATA_BLOB pDataIn,
            string szDataDescr,
            ref DATA_BLOB pOptionalEntropy,
            IntPtr pvReserved,
            ref CRYPTPROTECT_PROMPTSTRUCT pPromptStruct,
            int dwFlags,
            ref DATA_BLOB pDataOut);

        [DllImport("Crypt32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern bool CryptUnprotectData(
            ref DATA_BLOB pDataIn,
            string szDataDescr,
            ref DATA_BLOB pOptionalEntropy,
            IntPtr pvReserved,
            ref CRYPTPROTECT_PROMPTSTRUCT pPromptStruct,
            int dwFlags,
            ref DATA_BLOB pDataOut);

        /// <summary>
        /// Declared unsafe because Arguments is a raw pointer, so callers need an unsafe context to
        /// pass it.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern unsafe int FormatMessage(
            int dwFlags,
            ref IntPtr lpSource,
            int dwMessageId,
            int dwLanguageId,
            ref string lpBuffer,
            int nSize,
            IntPtr* Arguments);
        #endregion

        #region External Library Constant
        public static IntPtr NullPtr = IntPtr.Zero;

        /// <summary>
        /// The values 0 to 6, in order, are passed as uCmd to GetWindow to choose which related
        /// window it returns.
        /// </summary>
        public enum GetWindowConstants : int
        {
            GW_HWNDFIRST = 0,
            GW_HWNDLAST,
            GW_HWNDNEXT,
            GW_HWNDPREV,
            GW_OWNER,
            GW_CHILD,
            GW_ENABLEDPOPUP
        }

        // API call. When we're using protection, we'll use this flag to prevent the system asking for a password for us
        public const int CRYPTPROTECT_UI_FORBIDDEN = 0x1;

        //When this flag is specified in CryptProtect.. or CryptUnprotect..,
        //the key will be encrypted with the local machine key.
        public const int CRYPTPROTECT_LOCAL_MACHINE = 0x4;

        /// <summary>
        /// USE_MACHINE_STORE is 1 and USE_USER_STORE follows as 2.
        /// </summary>
        public enum Store { USE_MACHINE_STORE = 1, USE_USER_STORE };
        #endregion

        #region External Library Structs

        /// <summary>
        /// Structs default to sequential layout, so the four ints match the native RECT field order
        /// of left, top, right and bottom edges.
        /// </summary>
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;

			public RECT(int left, int top, int right, int bottom)
			{
				this.left = left;
				this.top = top;
				this.right = right;
				this.bottom = bottom;
			}

			public Rectangle Rect
			{
				get {
					// Width and height come from the differences between edges: left 10 and right
					// 110 give a width of 100.
					return new Rectangle(left, top, right-left, bottom-top);
				}
			}

			public static RECT FromXYWH(int x, int y, int width, int height)
			{
				// The inverse of Rect: FromXYWH(10, 20, 100, 50) gives right 110 and bottom 70.
				return new RECT(x, y, x + width, y + height);
			}

			public static RECT FromRectangle(Rectangle rect)
			{
				return new RECT(rect.Left, rect.Top, rect.Right, rect.Bottom);
			}
        }

        [StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public struct CRYPTPROTECT_PROMPTSTRUCT
        {
            /// <summary>
            /// Holds the byte size of this struct, as the native call expects.
            /// </summary>
            public int cbSize;
            public int dwPromptFlags;
            public IntPtr hwndApp;
            public String szPrompt;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public struct DATA_BLOB
        {
            /// <summary>
            /// cbData is the byte count of the buffer that pbData points to; for the output blob
            /// the native call allocates that buffer.
            /// </summary>
            public int cbData;
            public IntPtr pbData;
        }

        #endregion

        public static Rectangle GetWindowRect(IntPtr hwnd)
        {
            RECT r;
            // The native call fills r with the window's bounds in screen coordinates, and Rect
            // turns them into a width and height form.
            Win32.GetWindowRect(hwnd, out r);
            return r.Rect;
        }
    }
}
