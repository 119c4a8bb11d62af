/*
 * Holds the settings of one navigation button: text, tool tip, three images, an image index,
 * bounds, a context menu, and flags for strong image, visibility, enablement and alignment. Its
 * properties are plain get and set with no further logic. Clone makes a copy of a button. The
 * static BackButton, ForwardButton, HomeButton and DropdownarrowButton properties build a template
 * on first access and hand out clones of it, so callers can edit the returned button without
 * touching the shared template. The ResetX and ShouldSerializeX pairs let the Windows Forms
 * designer decide which values to write out.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cytelor.UI.Properties;

namespace Cytelor.UI.IuiNavigation
{
    public class NavigationButton : ICloneable
    {
        public NavigationButton()
        {
        }

        #region Text
        protected string text;

        [DefaultValue("")]
        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }
        #endregion

        #region Tooltip
        protected string toolTipText;

        [DefaultValue("")]
        public string ToolTipText
        {
            get
            {
                return this.toolTipText;
            }
            set
            {
                this.toolTipText = value;
            }
        }
        #endregion

        #region Images
        protected Image image;

        public Image Image
        {
            get
            {
                return this.image;
            }
            set
            {
                this.image = value;
            }
        }

        protected Image hoverImage;

        public Image HoverImage
        {
            get
            {
                return this.hoverImage;
            }
            set
            {
                this.hoverImage = value;
            }
        }

        protected Image pushedImage;

        public Image PushedImage
        {
            get
            {
                return this.pushedImage;
            }
            set
            {
                this.pushedImage = value;
            }
        }

        /// <summary>
        /// Starts at -1, matching its DefaultValue attribute, so the designer writes it out only
        /// when it is set to another index.
        /// </summary>
        protected int imageIndex = -1;

        [DefaultValue(-1)]
        public int ImageIndex
        {
            get
            {
                return this.imageIndex;
            }
            set
            {
                this.imageIndex = value;
            }
        }
        #endregion

        #region Bounds
        /// <summary>
        /// Hidden from designer serialization. The ResetBounds and ShouldSerializeBounds pair below
        /// treats Rectangle.Empty as the unset value.
        /// </summary>
        protected Rectangle bounds = Rectangle.Empty;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle Bounds
        {
            get
            {
                return this.bounds;
            }
            set
            {
                this.bounds = value;
            }
        }

        void ResetBounds()
        {
            this.bounds = Rectangle.Empty;
        }

        /// <summary>
        /// Returns false for Rectangle.Empty, the value ResetBounds restores, so only an assigned
        /// rectangle counts as changed.
        /// </summary>
        bool ShouldSerializeBounds()
        {
            return (this.bounds != Rectangle.Empty);
        }
        #endregion

        #region ContextMenu
        protected ContextMenuStrip contextMenu;

        public ContextMenuStrip ContextMenu
        {
            get
            {
                return this.contextMenu;
            }
            set
            {
                this.contextMenu = value;
            }
        }

        void ResetContextMenu()
        {
            this.contextMenu = null;
        }

        /// <summary>
        /// A context menu counts as changed only when one is assigned. ResetContextMenu sets it
        /// back to null.
        /// </summary>
        bool ShouldSerializeContextMenu()
        {
            return (this.contextMenu != null);
        }
        #endregion

        #region StrongImage
        /// <summary>
        /// False unless set. Of the templates below, only DropdownarrowButton sets it.
        /// </summary>
        protected bool strongImage;

        [DefaultValue(false)]
        public bool StrongImage
        {
            get
            {
                return this.strongImage;
            }
            set
            {
                this.strongImage = value;
            }
        }
        #endregion

        #region Visible
        /// <summary>
        /// Buttons are visible by default. The HomeButton and DropdownarrowButton templates start
        /// hidden.
        /// </summary>
        protected bool visible = true;

        [DefaultValue(true)]
        public bool Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                this.visible = value;
            }
        }
        #endregion

        #region Enabled
        protected bool enabled = true;

        [DefaultValue(true)]
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }
        #endregion

        #region Alignment
        protected NavigationButtonAlignment alignment;

        [DefaultValue(NavigationButtonAlignment.Far)]
        public NavigationButtonAlignment Alignment
        {
            get
            {
                return this.alignment;
            }
            set
            {
                this.alignment = value;
            }
        }
        #endregion

        #region Clone
        /// <summary>
        /// Creates a copy of this navigation button.
        /// </summary>
        /// <returns>The new navigation button.</returns>
        public object Clone()
        {
            // MemberwiseClone copies every field shallowly, so the copy shares the text, tool tip,
            // hover and pushed images, and context menu with the source.
            NavigationButton n = (NavigationButton)this.MemberwiseClone();
            // Only the normal image is replaced by its own copy, so changes to that bitmap on the
            // clone do not reach the source. A null image stays null.
            if (n.image != null)
            {
                n.Image = (Image)Image.Clone();
            }
            return n;
        }
        #endregion

        #region Navigation forward, backward and home buttons
        /// <summary>
        /// Template created on the first BackButton read and kept in a static field for later
        /// reads.
        /// </summary>
        static NavigationButton backButton;

        public static NavigationButton BackButton
        {
            get
            {
                if (backButton == null)
                {
                    backButton = new NavigationButton();
                    backButton.Text = "Back";
                    backButton.ToolTipText = "Navigate Back";
                    backButton.Image = Resources.NavigationBack;
                    backButton.HoverImage = Resources.NavigationBackHover;
                    backButton.PushedImage = Resources.NavigationBackPushed;
                }
                // Each read returns a fresh clone, so two callers get separate buttons with
                // separate copies of the normal image.
                return (NavigationButton)backButton.Clone();
            }
        }

        static NavigationButton forwardButton;

        public static NavigationButton ForwardButton
        {
            get
            {
                if (forwardButton == null)
                {
                    forwardButton = new NavigationButton();
                    forwardButton.Text = "Forward";
                    forwardButton.ToolTipText = "Navigate Forward";
                    forwardButton.Image = Resources.NavigationForward;
                    forwardButton.HoverImage = Resources.NavigationForwardHover;
                    forwardButton.PushedImage = Resources.NavigationForwardPushed;
                }
                // As with BackButton, every read hands out a new clone rather than the stored
                // template.
                return (NavigationButton)forwardButton.Clone();
            }
        }

        static NavigationButton homeButton;

        public static NavigationButton HomeButton
        {
            get
            {
                if (homeButton == null)
                {
                    homeButton = new NavigationButton();
                    homeButton.Text = "Home";
                    homeButton.ToolTipText = "Navigate Home";
                    homeButton.Image = Resources.NavigationHome;
                    homeButton.HoverImage = Resources.NavigationHomeHover;
                    homeButton.PushedImage = Resources.NavigationHomePushed;
                    // The field is set directly, so the Home template starts hidden, unlike Back
                    // and Forward.
                    homeButton.visible = false;
                }
                return (NavigationButton)homeButton.Clone();
            }
        }

        static NavigationButton dropdownarrowButton;

        public static NavigationButton DropdownarrowButton
        {
            get
            {
                if (dropdownarrowButton == null)
                {
                    dropdownarrowButton = new NavigationButton();
                    dropdownarrowButton.Image = Resources.NavigationDropDown;
                    // Image-only template with no text or tool tip, flagged StrongImage and hidden
                    // by default.
                    dropdownarrowButton.strongImage = true;
                    dropdownarrowButton.visible = false;
                }
                return (NavigationButton)dropdownarrowButton.Clone();
            }
        }
        #endregion
    }
}
