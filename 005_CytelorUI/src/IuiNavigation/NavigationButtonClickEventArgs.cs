/*
 * Carries the NavigationButton that was clicked, so OnButtonClick overrides can find its position
 * in the button list.
 */
namespace Cytelor.UI.IuiNavigation
{
    using System;

    public class NavigationButtonClickEventArgs : EventArgs
    {
        NavigationButton button;
        public NavigationButtonClickEventArgs(NavigationButton button)
        {
            this.button = button;
        }

        public NavigationButton Button
        {
            get { return button; }
        }
    }
}
