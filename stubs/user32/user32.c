/*
 * Stand-in for Windows' user32.dll on Linux, so the parts' global hotkeys and window capture run
 * under Mono. It is NOT Windows and draws no input from the system: it holds only the user32
 * functions the project declares, answering as follows.
 *
 *  - Hooks: SetWindowsHookEx keeps the hook procedure per hook id and returns a handle;
 *    UnhookWindowsHookEx forgets it; CallNextHookEx returns 0. Nothing feeds the hooks by itself:
 *    StandInSendInput (the one entry point Windows lacks) hands a low-level keyboard or mouse
 *    event to the installed procedures, as Windows would, synchronously on the caller's thread.
 *    GetKeyState, GetKeyboardState and ToAscii answer from the key state seen through it.
 *  - Windows: GetForegroundWindow and GetWindowRect answer for the X11 display the program runs
 *    on ($DISPLAY): the window holding the input focus, taken up to its top-level window, and that
 *    window's rectangle on screen. GetWindow, FindWindowEx, GetClassName and PrintWindow answer
 *    "no such window".
 *
 * Built by 005_CytelorUI/Cytelor.UI.csproj (gcc -shared -fPIC ... -lX11) into libuser32.dll.so
 * beside the assemblies, where Mono looks first for "user32.dll"; user32.dll.config, copied
 * beside Cytelor.UI.dll, sends "user32" there too.
 */
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <string.h>
#include <time.h>
#include <X11/Xlib.h>

#define EXPORT __attribute__((visibility("default")))

typedef int BOOL;

/* Hook ids, messages and virtual keys, as in Winuser.h. */
#define WH_MIN (-1)
#define WH_MAX 14
#define WH_KEYBOARD_LL 13
#define WH_MOUSE_LL 14

#define WM_KEYDOWN 0x100
#define WM_KEYUP 0x101
#define WM_SYSKEYDOWN 0x104
#define WM_SYSKEYUP 0x105
#define WM_MOUSEFIRST 0x200
#define WM_LBUTTONDOWN 0x201
#define WM_LBUTTONUP 0x202
#define WM_RBUTTONDOWN 0x204
#define WM_RBUTTONUP 0x205
#define WM_MBUTTONDOWN 0x207
#define WM_MBUTTONUP 0x208
#define WM_MOUSELAST 0x20E

#define VK_LBUTTON 0x01
#define VK_RBUTTON 0x02
#define VK_MBUTTON 0x04
#define VK_BACK 0x08
#define VK_TAB 0x09
#define VK_RETURN 0x0D
#define VK_SHIFT 0x10
#define VK_CONTROL 0x11
#define VK_MENU 0x12
#define VK_CAPITAL 0x14
#define VK_ESCAPE 0x1B
#define VK_SPACE 0x20
#define VK_NUMPAD0 0x60
#define VK_DIVIDE 0x6F
#define VK_LSHIFT 0xA0
#define VK_RMENU 0xA5

/* The structures lParam points to for the low-level hooks. */
typedef struct {
    uint32_t vkCode;
    uint32_t scanCode;
    uint32_t flags;
    uint32_t time;
    uintptr_t dwExtraInfo;
} KBDLLHOOKSTRUCT;

typedef struct {
    int32_t x;
    int32_t y;
    uint32_t mouseData;
    uint32_t flags;
    uint32_t time;
    uintptr_t dwExtraInfo;
} MSLLHOOKSTRUCT;

typedef struct {
    int32_t left;
    int32_t top;
    int32_t right;
    int32_t bottom;
} RECT;

/* The signature the managed side declares for its hook procedures. */
typedef int (*HOOKPROC)(int nCode, int wParam, void *lParam);

#define MAX_HOOKS 64

struct hook {
    int handle; /* 0: free slot */
    int id;
    HOOKPROC proc;
};

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static struct hook hooks[MAX_HOOKS];
static int lastHandle;
/* Per virtual key: 0x80 while down, 0x01 toggled by each press (as GetKeyboardState). */
static unsigned char keyState[256];

/* ---- Hooks ---- */

EXPORT int SetWindowsHookEx(int idHook, HOOKPROC lpfn, void *hMod, int dwThreadId)
{
    int i, handle = 0;

    (void)hMod;
    (void)dwThreadId;
    if (lpfn == NULL || idHook < WH_MIN || idHook > WH_MAX) {
        errno = EINVAL;
        return 0;
    }
    pthread_mutex_lock(&lock);
    for (i = 0; i < MAX_HOOKS; i++) {
        if (hooks[i].handle == 0) {
            if (++lastHandle <= 0)
                lastHandle = 1;
            handle = lastHandle;
            hooks[i].handle = handle;
            hooks[i].id = idHook;
            hooks[i].proc = lpfn;
            break;
        }
    }
    pthread_mutex_unlock(&lock);
    if (handle == 0)
        errno = ENOMEM;
    return handle;
}

EXPORT int UnhookWindowsHookEx(int hhk)
{
    int i, found = 0;

    pthread_mutex_lock(&lock);
    for (i = 0; i < MAX_HOOKS; i++) {
        if (hhk != 0 && hooks[i].handle == hhk) {
            memset(&hooks[i], 0, sizeof hooks[i]);
            found = 1;
            break;
        }
    }
    pthread_mutex_unlock(&lock);
    if (!found)
        errno = EINVAL;
    return found;
}

/* The stand-in's dispatcher walks the chain itself (see StandInSendInput), so there is no next
 * procedure to call here. */
EXPORT int CallNextHookEx(int hhk, int nCode, int wParam, void *lParam)
{
    (void)hhk;
    (void)nCode;
    (void)wParam;
    (void)lParam;
    return 0;
}

static uint32_t tick_count(void)
{
    struct timespec ts;

    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (uint32_t)(ts.tv_sec * 1000u + ts.tv_nsec / 1000000);
}

/* Calls the procedures installed for idHook, the most recent first, until one returns nonzero
 * (the event is swallowed); returns that value, or 0. */
static int dispatch(int idHook, int wParam, void *lParam)
{
    HOOKPROC procs[MAX_HOOKS];
    int handles[MAX_HOOKS];
    int i, n = 0, result = 0;

    pthread_mutex_lock(&lock);
    for (i = 0; i < MAX_HOOKS; i++) {
        if (hooks[i].handle != 0 && hooks[i].id == idHook) {
            procs[n] = hooks[i].proc;
            handles[n] = hooks[i].handle;
            n++;
        }
    }
    pthread_mutex_unlock(&lock);
    /* Newest handle first, as Windows puts a new hook at the head of the chain. */
    while (n > 0 && result == 0) {
        int newest = 0;
        for (i = 1; i < n; i++)
            if (handles[i] > handles[newest])
                newest = i;
        result = procs[newest](0 /* HC_ACTION */, wParam, lParam);
        procs[newest] = procs[n - 1];
        handles[newest] = handles[n - 1];
        n--;
    }
    return result;
}

static void set_key(int vk, int down)
{
    if (down) {
        if (!(keyState[vk] & 0x80))
            keyState[vk] ^= 0x01;
        keyState[vk] |= 0x80;
    } else {
        keyState[vk] &= (unsigned char)~0x80;
    }
}

/*
 * Not part of Windows: delivers one low-level input event to the installed hooks, as Windows
 * would. For a keyboard message (WM_KEYDOWN, WM_KEYUP, WM_SYSKEYDOWN, WM_SYSKEYUP) a and b are
 * the virtual-key code and the scan code and it goes to WH_KEYBOARD_LL; for a mouse message
 * (WM_MOUSEMOVE..WM_MOUSEHWHEEL) a and b are the screen point and it goes to WH_MOUSE_LL. data is
 * MSLLHOOKSTRUCT.mouseData, flags the structure's flags. Afterwards the key state read by
 * GetKeyState, GetKeyboardState and ToAscii follows the event. Returns nonzero when a hook
 * swallowed the event, -1 for a message that is neither.
 */
EXPORT int StandInSendInput(int message, int a, int b, int data, int flags)
{
    int result, down;

    if (message == WM_KEYDOWN || message == WM_KEYUP
            || message == WM_SYSKEYDOWN || message == WM_SYSKEYUP) {
        KBDLLHOOKSTRUCT k;
        int vk = a & 0xFF;

        memset(&k, 0, sizeof k);
        k.vkCode = (uint32_t)vk;
        k.scanCode = (uint32_t)b;
        k.flags = (uint32_t)flags;
        k.time = tick_count();
        result = dispatch(WH_KEYBOARD_LL, message, &k);

        down = message == WM_KEYDOWN || message == WM_SYSKEYDOWN;
        pthread_mutex_lock(&lock);
        set_key(vk, down);
        /* Left and right Shift, Ctrl and Alt also move the plain key. */
        if (vk >= VK_LSHIFT && vk <= VK_RMENU) {
            int plain = VK_SHIFT + (vk - VK_LSHIFT) / 2;
            int other = vk ^ 1;
            set_key(plain, down || (keyState[other] & 0x80));
        }
        pthread_mutex_unlock(&lock);
        return result;
    }
    if (message >= WM_MOUSEFIRST && message <= WM_MOUSELAST) {
        MSLLHOOKSTRUCT m;

        memset(&m, 0, sizeof m);
        m.x = a;
        m.y = b;
        m.mouseData = (uint32_t)data;
        m.flags = (uint32_t)flags;
        m.time = tick_count();
        result = dispatch(WH_MOUSE_LL, message, &m);

        pthread_mutex_lock(&lock);
        switch (message) {
        case WM_LBUTTONDOWN: set_key(VK_LBUTTON, 1); break;
        case WM_LBUTTONUP: set_key(VK_LBUTTON, 0); break;
        case WM_RBUTTONDOWN: set_key(VK_RBUTTON, 1); break;
        case WM_RBUTTONUP: set_key(VK_RBUTTON, 0); break;
        case WM_MBUTTONDOWN: set_key(VK_MBUTTON, 1); break;
        case WM_MBUTTONUP: set_key(VK_MBUTTON, 0); break;
        }
        pthread_mutex_unlock(&lock);
        return result;
    }
    return -1;
}

/* ---- Key state ---- */

EXPORT short GetKeyState(int nVirtKey)
{
    unsigned char s;

    if (nVirtKey < 0 || nVirtKey > 255)
        return 0;
    pthread_mutex_lock(&lock);
    s = keyState[nVirtKey];
    pthread_mutex_unlock(&lock);
    /* As Windows: the state byte sign-extended, so a key down reads 0xFF80 (0xFF81 toggled),
     * with both the high-order bit and 0x80 set. */
    return (short)(signed char)(s & 0x81);
}

EXPORT BOOL GetKeyboardState(unsigned char *lpKeyState)
{
    if (lpKeyState == NULL)
        return 0;
    pthread_mutex_lock(&lock);
    memcpy(lpKeyState, keyState, sizeof keyState);
    pthread_mutex_unlock(&lock);
    return 1;
}

/*
 * Translates a virtual key to one character by the US keyboard layout under the given key state
 * (Shift, Caps Lock, Ctrl); 1 with the character in lpChar, 0 for a key that gives none. A scan
 * code with the high bit set (a key going up) gives none.
 */
EXPORT int ToAscii(int uVirtKey, int uScanCode, const unsigned char *lpKeyState,
                   unsigned char *lpChar, int uFlags)
{
    static const char shiftedDigits[] = ")!@#$%^&*(";
    /* VK_OEM_1..VK_OEM_3 (0xBA..0xC0) and VK_OEM_4..VK_OEM_7 (0xDB..0xDE). */
    static const char oem1[] = ";=,-./`", oem1Shifted[] = ":+<_>?~";
    static const char oem4[] = "[\\]'", oem4Shifted[] = "{|}\"";
    unsigned char state[256];
    int shift, caps, ctrl, alt, c = 0;

    (void)uFlags;
    if (lpChar == NULL || uVirtKey < 0 || uVirtKey > 255 || (uScanCode & 0x8000))
        return 0;
    if (lpKeyState != NULL)
        memcpy(state, lpKeyState, sizeof state);
    else
        GetKeyboardState(state);
    shift = (state[VK_SHIFT] & 0x80) != 0;
    caps = (state[VK_CAPITAL] & 0x01) != 0;
    ctrl = (state[VK_CONTROL] & 0x80) != 0;
    alt = (state[VK_MENU] & 0x80) != 0;

    if (uVirtKey >= 'A' && uVirtKey <= 'Z') {
        if (ctrl && !alt)
            c = uVirtKey - 'A' + 1;
        else
            c = (shift ^ caps) ? uVirtKey : uVirtKey + ('a' - 'A');
    } else if (ctrl) {
        c = 0;
    } else if (uVirtKey >= '0' && uVirtKey <= '9') {
        c = shift ? shiftedDigits[uVirtKey - '0'] : uVirtKey;
    } else if (uVirtKey >= VK_NUMPAD0 && uVirtKey <= VK_NUMPAD0 + 9) {
        c = '0' + uVirtKey - VK_NUMPAD0;
    } else if (uVirtKey >= 0x6A && uVirtKey <= VK_DIVIDE) {
        c = "*+\0-./"[uVirtKey - 0x6A];
    } else if (uVirtKey >= 0xBA && uVirtKey <= 0xC0) {
        c = shift ? oem1Shifted[uVirtKey - 0xBA] : oem1[uVirtKey - 0xBA];
    } else if (uVirtKey >= 0xDB && uVirtKey <= 0xDE) {
        c = shift ? oem4Shifted[uVirtKey - 0xDB] : oem4[uVirtKey - 0xDB];
    } else {
        switch (uVirtKey) {
        case VK_SPACE: c = ' '; break;
        case VK_RETURN: c = '\r'; break;
        case VK_TAB: c = '\t'; break;
        case VK_BACK: c = '\b'; break;
        case VK_ESCAPE: c = 0x1B; break;
        }
    }
    if (c == 0)
        return 0;
    lpChar[0] = (unsigned char)c;
    lpChar[1] = 0;
    return 1;
}

/* ---- Windows, through X11 ---- */

static Display *display;
static int xError;

static int trap_error(Display *d, XErrorEvent *e)
{
    (void)d;
    xError = e->error_code;
    return 0;
}

/* Opens the stand-in's own connection once; call with lock held. */
static Display *get_display(void)
{
    if (display == NULL)
        display = XOpenDisplay(NULL);
    return display;
}

/* True when w carries WM_STATE, i.e. a window manager manages it as a client window. */
static int has_wm_state(Display *d, Window w)
{
    Atom wmState = XInternAtom(d, "WM_STATE", True), type;
    int format;
    unsigned long count, after;
    unsigned char *data = NULL;

    if (wmState == None)
        return 0;
    if (XGetWindowProperty(d, w, wmState, 0, 0, False, AnyPropertyType, &type, &format,
                           &count, &after, &data) != Success)
        return 0;
    if (data != NULL)
        XFree(data);
    return type != None;
}

/* The focused window: the window holding the X input focus, taken up to its top-level window
 * (the managed client window under a window manager, else the child of the root). With the focus
 * at PointerRoot, as on a display without a window manager, keys go to the window under the
 * pointer, so that window is the focused one. 0 when no window has the focus or there is no
 * display. */
EXPORT void *GetForegroundWindow(void)
{
    Display *d;
    Window focus, w, root, parent, child, *children, topLevel = 0, client = 0;
    unsigned int n;
    int revert;
    XErrorHandler old;

    pthread_mutex_lock(&lock);
    d = get_display();
    if (d == NULL) {
        pthread_mutex_unlock(&lock);
        return NULL;
    }
    old = XSetErrorHandler(trap_error);
    xError = 0;
    XGetInputFocus(d, &focus, &revert);
    if (focus == PointerRoot) {
        int rootX, rootY, x, y;
        unsigned int mask;

        /* Down from the root along the pointer: the root's child is the top-level window. */
        w = DefaultRootWindow(d);
        while (XQueryPointer(d, w, &root, &child, &rootX, &rootY, &x, &y, &mask)
                && child != None) {
            w = child;
            if (topLevel == 0)
                topLevel = w;
            if (has_wm_state(d, w)) {
                client = w;
                break;
            }
        }
    } else if (focus != None) {
        for (w = focus; ; w = parent) {
            children = NULL;
            if (!XQueryTree(d, w, &root, &parent, &children, &n)) {
                topLevel = 0;
                break;
            }
            if (children != NULL)
                XFree(children);
            if (w == root)
                break;
            if (has_wm_state(d, w))
                client = w;
            topLevel = w;
            if (parent == root)
                break;
        }
    }
    XSync(d, False);
    XSetErrorHandler(old);
    if (xError != 0)
        topLevel = client = 0;
    pthread_mutex_unlock(&lock);
    return (void *)(uintptr_t)(client != 0 ? client : topLevel);
}

/* The window's outer rectangle (border included) in screen coordinates; FALSE for no such
 * window. */
EXPORT BOOL GetWindowRect(void *hWnd, RECT *lpRect)
{
    Display *d;
    Window w = (Window)(uintptr_t)hWnd, child;
    XWindowAttributes a;
    int x = 0, y = 0, ok = 0;
    XErrorHandler old;

    if (w == 0 || lpRect == NULL)
        return 0;
    pthread_mutex_lock(&lock);
    d = get_display();
    if (d != NULL) {
        old = XSetErrorHandler(trap_error);
        xError = 0;
        ok = XGetWindowAttributes(d, w, &a)
            && XTranslateCoordinates(d, w, a.root, 0, 0, &x, &y, &child);
        XSync(d, False);
        XSetErrorHandler(old);
        ok = ok && xError == 0;
    }
    pthread_mutex_unlock(&lock);
    if (!ok)
        return 0;
    lpRect->left = x - a.border_width;
    lpRect->top = y - a.border_width;
    lpRect->right = x + a.width + a.border_width;
    lpRect->bottom = y + a.height + a.border_width;
    return 1;
}

/* ---- The rest the project declares: no such window ---- */

EXPORT void *GetWindow(void *hWnd, unsigned int uCmd)
{
    (void)hWnd;
    (void)uCmd;
    return NULL;
}

EXPORT void *FindWindowEx(void *hWndParent, void *hWndChildAfter, const void *lpszClass,
                          const void *lpszWindow)
{
    (void)hWndParent;
    (void)hWndChildAfter;
    (void)lpszClass;
    (void)lpszWindow;
    return NULL;
}

EXPORT int GetClassName(int hWnd, char *lpClassName, int nMaxCount)
{
    (void)hWnd;
    if (lpClassName != NULL && nMaxCount > 0)
        lpClassName[0] = 0;
    return 0;
}

EXPORT BOOL PrintWindow(void *hWnd, void *hdcBlt, unsigned int nFlags)
{
    (void)hWnd;
    (void)hdcBlt;
    (void)nFlags;
    return 0;
}
