/*
 * Keeps a browser-style back and forward history of steps of any type T on top of TitleBar. The
 * current step is held apart from two stacks. Moving back pushes it onto the forward stack and
 * pops the back stack, moving forward does the reverse, and NavigateTo pushes it onto the back
 * stack and empties the forward stack. The back, forward and home buttons and their drop-down
 * menus all lead into the same two menu-click methods. Every move except Start first raises
 * LeaveStep so a handler can cancel, then raises Navigate. Button enabling is refreshed on every
 * Application.Idle, and menu text comes from GetFullpath, which the TreeNode subclass overrides.
 */
namespace Cytelor.UI.IuiNavigation
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;

    public class NavigationTitleBar<T> : TitleBar
    {
        private T currentStep;
        /// <summary>
        /// The top of each stack is the step nearest the current one, and neither stack holds
        /// currentStep itself.
        /// </summary>
        private Stack<T> backStack = new Stack<T>();
        private Stack<T> forwardStack = new Stack<T>();
        private ContextMenuStrip forwardContextMenu;
        private ContextMenuStrip backContextMenu;
        /// <summary>
        /// Kept in a field so Dispose can unsubscribe the very same delegate from the static
        /// Application.Idle event.
        /// </summary>
        private EventHandler idleHandler;

        public NavigationTitleBar()
        {
            // The menus must exist before GetDefaultToolbarButtonSet runs, because it attaches
            // them to the back and forward buttons.
            backContextMenu = new ContextMenuStrip(this.components);
            forwardContextMenu = new ContextMenuStrip(this.components);
            this.buttons = this.GetDefaultToolbarButtonSet();
            this.Groups.Add(0);   // always exists

            // Menus are rebuilt from the stacks each time they open, so an item's index matches
            // its pop depth when it is clicked.
            backContextMenu.Opening += delegate { FillBackMenu(); };
            forwardContextMenu.Opening += delegate { FillForwardMenu(); };
            backContextMenu.ItemClicked += delegate(object sender, ToolStripItemClickedEventArgs e) { ClickBackMenuItem(e.ClickedItem); };
            forwardContextMenu.ItemClicked += delegate(object sender, ToolStripItemClickedEventArgs e) { ClickForwardMenuItem(e.ClickedItem); };
            idleHandler = delegate { SetEnabled(); };
            // Application.Idle is static and keeps this control reachable until Dispose removes
            // the handler.
            Application.Idle += idleHandler;
        }

        /// <summary>
        /// Width of the navigation images.
        /// </summary>
        /// <value>Image width.</value>
        public int ImageWidth
        {
            get
            {
                return imageSize.Width;
            }
        }

        [DefaultValue(false)]
        public bool HomeButtonVisible
        {
            get
            {
                // Index 2 is the home button, following the order set in
                // GetDefaultToolbarButtonSet.
                return buttons[2].Visible;
            }
            set
            {
                buttons[2].Visible = value;
            }
        }

        /// <summary>
        /// Starts the navigation. Sets the selected step. Should be used to select the first item.
        /// </summary>
        /// <param name="step"></param>
        public void Start(T step)
        {
            // Unlike End, Start raises no LeaveStep, so it cannot be cancelled.
            this.CurrentStep = step;
            backStack.Clear();
            forwardStack.Clear();
            OnNavigate(EventArgs.Empty);
        }

        /// <summary>
        /// Sets the page to the desired step and clears navigation history.
        /// </summary>
        /// <param name="step"></param>
        public void End(T step)
        {
            CancelEventArgs e = new CancelEventArgs();
            OnLeaveStep(e);
            if (e.Cancel)
                return;   // User canceled navigation away from current step.
            this.CurrentStep = step;
            backStack.Clear();
            forwardStack.Clear();
            OnNavigate(EventArgs.Empty);
        }

        private List<NavigationButton> GetDefaultToolbarButtonSet()
        {
            List<NavigationButton> list = new List<NavigationButton>();
            list.Add(NavigationButton.BackButton);
            list[0].ContextMenu = backContextMenu;
            list.Add(NavigationButton.ForwardButton);
            list[1].ContextMenu = forwardContextMenu;
            list.Add(NavigationButton.HomeButton);
            return list;
        }

        protected override void OnButtonClick(NavigationButtonClickEventArgs e)
        {
            // The button's position decides the action: index 0 acts like choosing the first
            // back-menu item (the most recent previous step), index 1 the first forward-menu item,
            // and index 2 goes home.
            switch (buttons.IndexOf(e.Button))
            {
                case 0:
                    ClickBackMenuItem(backContextMenu.Items[0]);
                    break;
                case 1:
                    ClickForwardMenuItem(forwardContextMenu.Items[0]);
                    break;
                case 2:
                    OnClickHome(EventArgs.Empty);
                    break;
            }
            base.OnButtonClick(e);
        }

        protected override void Rebuild(Graphics g)
        {
            // Each mode adds 8 to the content height; with ImageWidth 24 and Font.Height 13,
            // Bottom gives 45, Edge 32, NoImages 21 and NoLabels 32.
            switch (Labels)
            {
                case NavigationButtonLabels.Bottom:
                    Height = ImageWidth + Font.Height + 8;
                    break;
                case NavigationButtonLabels.Edge:
                    Height = Math.Max(ImageWidth, Font.Height) + 8;
                    break;
                case NavigationButtonLabels.NoImages:
                    Height = Font.Height + 8;
                    break;
                case NavigationButtonLabels.NoLabels:
                    Height = ImageWidth + 8;
                    break;
            }
            base.Rebuild(g);
        }

        public T CurrentStep
        {
            get { return currentStep; }
            private set { currentStep = value; }
        }

        /// <summary>
        /// Returns the index for the back index, i.e., the number of items before the current item.
        /// </summary>
        public int CurrentIndex
        {
            // Equals the number of steps behind the current one; the current step is not counted.
            get { return backStack.Count; }
        }

        public T[] GetSteps()
        {
            // Stack.ToArray returns items in pop order, so element 0 is the most recent previous
            // step and the last element is the oldest.
            return backStack.ToArray();
        }

        public void ClearBackStack()
        {
            backStack.Clear();
        }

        public void ClearForwardStack()
        {
            forwardStack.Clear();
        }

        /// <summary>
        /// Navigates to the desired step by flushing the navigation history.
        /// </summary>
        /// <param name="step"></param>
        public void NavigateTo(T step)
        {
            CancelEventArgs e = new CancelEventArgs();
            OnLeaveStep(e);
            if (e.Cancel)
                return;   // User canceled navigation away from current step
            // With backStack C, B, A (top first) and current D, NavigateTo(B) pops C and B, then
            // pushes D, leaving D, A with B current.
            if (backStack.Contains(step))
            {
                // Just pop all the steps before and including the step we are going to.
                T s;
                do
                    s = backStack.Pop();
                while (!s.Equals(step));
            }

            backStack.Push(currentStep);
            // A new branch of history invalidates every forward step.
            forwardStack.Clear();
            this.CurrentStep = step;
            FillBackMenu();
            OnNavigate(EventArgs.Empty);
        }

        public event EventHandler Navigate;
        protected virtual void OnNavigate(EventArgs e)
        {
            if (Navigate != null)
                Navigate(this, e);
        }

        public event CancelEventHandler LeaveStep;
        protected virtual void OnLeaveStep(CancelEventArgs e)
        {
            if (LeaveStep != null)
                LeaveStep(this, e);
        }

        private void ClickBackMenuItem(ToolStripItem item)
        {
            CancelEventArgs e = new CancelEventArgs();
            OnLeaveStep(e);
            if (e.Cancel)
                return;   // User canceled navigation to previous step.

            forwardStack.Push(currentStep);
            T s = default(T);
            // Index 0 is the top of backStack, because FillBackMenu adds items in stack
            // enumeration order.
            int n = backContextMenu.Items.IndexOf(item);
            for (int i = 0; i <= n; i++)
            {
                // Need current step.
                s = backStack.Pop();
                // Skipped steps move to forwardStack so they can be revisited. For example, with
                // backStack C, B, A and current D, clicking index 1 leaves forward C, D, back A
                // and current B.
                if (i != n)
                    forwardStack.Push(s);
            }
            this.CurrentStep = s;
            FillBackMenu();
            FillForwardMenu();
            OnNavigate(EventArgs.Empty);
        }

        private void ClickForwardMenuItem(ToolStripItem item)
        {
            CancelEventArgs e = new CancelEventArgs();
            OnLeaveStep(e);
            if (e.Cancel)
                return;   // User canceled navigation to next step.

            // Mirrors ClickBackMenuItem with the stacks swapped.
            backStack.Push(currentStep);
            T s = default(T);
            int n = forwardContextMenu.Items.IndexOf(item);
            for (int i = 0; i <= n; i++)
            {
                // Need current step.
                s = forwardStack.Pop();
                if (i != n)
                    backStack.Push(s);
            }
            this.CurrentStep = s;
            FillBackMenu();
            FillForwardMenu();
            OnNavigate(EventArgs.Empty);
        }

        private void SetEnabled()
        {
            // Home shares the back button's rule, because it moves to the oldest back step and so
            // needs at least one.
            buttons[0].Enabled = backStack.Count > 0;
            buttons[1].Enabled = forwardStack.Count > 0;
            buttons[2].Enabled = backStack.Count > 0;
            // Drops the hover state from a button that has just become disabled.
            if ((HoverButton == buttons[0] && !buttons[0].Enabled) ||
                (HoverButton == buttons[1] && !buttons[1].Enabled) ||
                (HoverButton == buttons[2] && !buttons[2].Enabled))
                HoverButton = null;
            // Repaints on every idle pass so the new enabled states show.
            this.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Application.Idle -= idleHandler;
            base.Dispose(disposing);
        }

        private void FillBackMenu()
        {
            backContextMenu.Items.Clear();
            if (backStack.Count > 0)
            {
                // Stack enumeration runs top to bottom, so menu item 0 is the nearest step and the
                // last item is the oldest.
                foreach (T step in backStack)
                    backContextMenu.Items.Add(new ToolStripMenuItem(GetFullpath(step)));
            }
        }

        private void FillForwardMenu()
        {
            forwardContextMenu.Items.Clear();
            if (forwardStack.Count > 0)
            {
                foreach (T step in forwardStack)
                    forwardContextMenu.Items.Add(new ToolStripMenuItem(GetFullpath(step)));
            }
        }

        #region Events
        private void backContextMenu_Opening(object sender, CancelEventArgs e)
        {
            FillBackMenu();
        }

        private void forwardContextMenu_Opening(object sender, CancelEventArgs e)
        {
            FillForwardMenu();
        }

        public event EventHandler ClickHome;
        protected virtual void OnClickHome(EventArgs e)
        {
            // The last back-menu item is the bottom of backStack, the oldest step, so going home
            // moves every newer step onto the forward stack.
            ClickBackMenuItem(backContextMenu.Items[backContextMenu.Items.Count - 1]);
            if (ClickHome != null)
                ClickHome(this, e);
        }
        #endregion

        protected virtual string GetFullpath(T item)
        {
            return item.ToString();
        }
    }

    /// <summary>
    /// Navigation title bar specifically tailored to Windows TreeView selections.
    /// </summary>
    public class TreeNavigationTitleBar : NavigationTitleBar<TreeNode>
    {
        public TreeNavigationTitleBar()
        { }

        protected override string GetFullpath(TreeNode item)
        {
            // TreeNode.FullPath joins the labels from the root down with the TreeView's
            // PathSeparator, so each history entry shows where its node sits.
            return item.FullPath;
        }
    }
}
