/*
 * Navigation title bar for WinForms controls that uses each control's Text as its full path.
 */
namespace Cytelor.UI.IuiNavigation {
    using System.Windows.Forms;

    public class ControlNavigationTitleBar : NavigationTitleBar<Control> {
        public ControlNavigationTitleBar()
            : base() {
        }

        protected override string GetFullpath(Control item) {
            return item.Text;
        }

    }
}
