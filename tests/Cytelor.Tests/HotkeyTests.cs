using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Cytelor.UI;
using Xunit;

namespace Cytelor.Tests
{
    /// <summary>
    /// Global hooks through the user32 stand-in (stubs/user32): StandInSendInput hands a low-level
    /// event to the installed hook procedures, as Windows would.
    /// </summary>
    public class HotkeyTests
    {
        private const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_RBUTTONDOWN = 0x204, WM_RBUTTONUP = 0x205;
        private const int VK_SHIFT = 0x10, VK_CAPITAL = 0x14;

        [DllImport("user32.dll")]
        private static extern int StandInSendInput(int message, int a, int b, int data, int flags);

        // HotkeysManager handles each hook event inside the hook callback; the pause keeps the
        // events apart, as a user's are.
        private static void Send(int message, int a, int b)
        {
            StandInSendInput(message, a, b, 0, 0);
            Thread.Sleep(150);
        }

        private static void Press(Keys key)
        {
            Send(WM_KEYDOWN, (int)key, 0);
            Send(WM_KEYUP, (int)key, 0);
        }

        private static int Count(List<ActionCallEventArgs> calls)
        {
            lock (calls)
                return calls.Count;
        }

        [Fact]
        public void HotkeysFireFromTheGlobalHooks()
        {
            HotkeysManager manager = HotkeysManager.Instance;
            manager.InstallHook();
            Hotkey key = new Hotkey("Capture", "CaptureTitle", "CaptureDescription", Keys.F7, Keys.None);
            Hotkey region = new Hotkey("Region", "RegionTitle", "RegionDescription", MouseButtons.Right);
            manager.AddHotkey(key);
            manager.AddHotkey(region);
            List<ActionCallEventArgs> calls = new List<ActionCallEventArgs>();
            System.EventHandler<ActionCallEventArgs> record = delegate(object sender, ActionCallEventArgs e) { lock (calls) calls.Add(e); };
            manager.ActionCall += record;
            try
            {
                Press(Keys.F8);
                Press(Keys.F7);
                // A mouse hotkey reports the rectangle between press and release, on screen.
                Send(WM_RBUTTONDOWN, 50, 80);
                Send(WM_RBUTTONUP, 10, 20);
                for (int waited = 0; waited < 5000 && Count(calls) < 2; waited += 50)
                    Thread.Sleep(50);
                Thread.Sleep(200);
                lock (calls)
                {
                    Assert.Equal(2, calls.Count);
                    Assert.Same(key, calls[0].Hotkey);
                    Assert.Same(region, calls[1].Hotkey);
                    Assert.Equal(new System.Drawing.Rectangle(10, 20, 40, 60), calls[1].Region);
                }

                // Two hotkeys on one combination, as two cleared to no key, are taken without a throw.
                manager.Hotkeys = new Hotkey[] { key, new Hotkey("Again", "AgainTitle", "AgainDescription", Keys.F7, Keys.None) };
            }
            finally
            {
                manager.ActionCall -= record;
                manager.UnisntallHook();
                manager.Hotkeys = new Hotkey[0];
            }
        }

        [Fact]
        public void AModifierHeldWithAKeyFiresItsOwnHotkey()
        {
            HotkeysManager manager = HotkeysManager.Instance;
            manager.InstallHook(HookTarget.Keyboard);
            Hotkey screen = new Hotkey("Screen", "ScreenTitle", "ScreenDescription", Keys.PrintScreen, Keys.None, HookTarget.Keyboard);
            Hotkey region = new Hotkey("Region", "RegionTitle", "RegionDescription", Keys.PrintScreen, Keys.Control, HookTarget.Keyboard);
            manager.Hotkeys = new Hotkey[] { screen, region };
            List<ActionCallEventArgs> calls = new List<ActionCallEventArgs>();
            System.EventHandler<ActionCallEventArgs> record = delegate(object sender, ActionCallEventArgs e) { lock (calls) calls.Add(e); };
            manager.ActionCall += record;
            try
            {
                // The hotkey's key is swallowed when it fires; the modifier's release is passed on.
                StandInSendInput(WM_KEYDOWN, (int)Keys.LControlKey, 0, 0, 0);
                StandInSendInput(WM_KEYDOWN, (int)Keys.PrintScreen, 0, 0, 0);
                Assert.Equal(1, StandInSendInput(WM_KEYUP, (int)Keys.PrintScreen, 0, 0, 0));
                Assert.Equal(0, StandInSendInput(WM_KEYUP, (int)Keys.LControlKey, 0, 0, 0));
                lock (calls)
                    Assert.Same(region, Assert.Single(calls).Hotkey);
                // Uninstalling both hooks where only one is installed leaves none recorded.
                manager.UnisntallHook(HookTarget.Mouse | HookTarget.Keyboard);
                Assert.Equal((HookTarget)0, manager.HooksInstalled);
            }
            finally
            {
                manager.ActionCall -= record;
                manager.UnisntallHook();
                manager.Hotkeys = new Hotkey[0];
            }
        }

        [Fact]
        public void KeyPressFollowsShiftAndCapsLock()
        {
            List<char> typed = new List<char>();
            using (UserActivityHook hook = new UserActivityHook(HookTarget.Keyboard))
            {
                hook.KeyPress += delegate(object sender, KeyPressEventArgs e) { typed.Add(e.KeyChar); };
                Press(Keys.A);
                StandInSendInput(WM_KEYDOWN, VK_SHIFT, 0, 0, 0);
                Press(Keys.A);
                Press(Keys.D1);
                Press((Keys)VK_CAPITAL);
                Press(Keys.A);
                StandInSendInput(WM_KEYUP, VK_SHIFT, 0, 0, 0);
                Press(Keys.A);
                Press((Keys)VK_CAPITAL);
            }
            Assert.Equal("aA!aA", new string(typed.ToArray()));
        }
    }
}
