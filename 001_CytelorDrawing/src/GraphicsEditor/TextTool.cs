/*
 * A rectangle tool that draws a text string inside its bounds, using the font, alignment, brush
 * and pen of its TextToolAppearance. The StringFormat derived from the alignment is built on
 * demand and cached. It is discarded when the alignment or font changes or the appearance is
 * replaced, so the Appearance setter moves the change handlers from the old appearance to the new
 * one. Editing works on a clone of the appearance in a dialog and applies the result as a canvas
 * command. Fitting to a rectangle scales the font by the same ratio as the bounds.
 */
using System;
using System.Drawing;
using Cytelor.Drawing.Format;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Cytelor.Drawing.GraphicsEditor
{
    public class TextTool :  RectangleTool
    {
        /// <summary>
        /// Cached cast of Appearance, read through app and refreshed by the Appearance setter.
        /// </summary>
        private TextToolAppearance _app;
        private StringFormat stringFormat;
        /// <summary>
        /// New tools start with the literal Text.
        /// </summary>
        private String content = "Text";

        public TextTool()
        {
        }
        
        public String Content
        {
            get 
            {
                return content;
            }
            set
            {
                content = value;
                // A redraw is requested on every assignment, even when the string is the same.
                OnRequestRedraw(EventArgs.Empty);
            }
        }
        
        private TextToolAppearance app
        {
            get
            {
                if (_app == null)
                    _app = (TextToolAppearance)Appearance;
                return _app;
            }
        }
        
        public override ToolAppearance Appearance
        {
            get { return base.Appearance; }
            set
            {
                // Assigning the instance already in use does nothing: there is no redraw, and its
                // handlers stay attached.
                if(Appearance == value) return;
                
                stringFormat = null;
                
                // Handlers come off the old appearance before it is replaced and go onto the new
                // one afterwards, so only the current appearance can reset the cached format. Both
                // the old and the new value must be TextToolAppearance, or these casts throw.
                TextToolAppearance ta = (TextToolAppearance)appearance;
                
                ta.AlignmentChanged -= AppearanceAlignmentChanged;
                ta.FontChanged -= AppearanceFontChanged;
                
                base.Appearance = value;
                _app = (TextToolAppearance)Appearance;
                
                ta = (TextToolAppearance)appearance;
                
                ta.AlignmentChanged += AppearanceAlignmentChanged;
                ta.FontChanged += AppearanceFontChanged;
                
                OnRequestRedraw(EventArgs.Empty);
            }
        }
        
        protected override void CreateAppearance()
        {
            // Makes the base class hold a TextToolAppearance, which every cast in this class
            // depends on.
            appearance = new TextToolAppearance();
        }
        
        protected virtual void AppearanceAlignmentChanged(object sender, EventArgs e)
        {
            // Clearing the cache makes the next read of StringFormat rebuild it from the current
            // alignment.
            stringFormat = null;
            OnRequestRedraw(EventArgs.Empty);
        }
        
        protected virtual void AppearanceFontChanged(object sender, EventArgs e)
        {
            stringFormat = null;
            OnRequestRedraw(EventArgs.Empty);
        }
        
        public StringFormat StringFormat
        {
            get
            {
                if (stringFormat == null)
                    stringFormat = GetStringFormat();
                return stringFormat;
            }
        }
        
        private StringFormat GetStringFormat()
        {
            StringFormat sf = new StringFormat();
            
            // For right-to-left cultures only the horizontal axis is mirrored: Near and Far swap
            // horizontally, while the vertical axis is kept. Center never changes. Any alignment
            // not listed leaves both axes at the StringFormat defaults.
            bool rtl = System.Globalization.CultureInfo.CurrentCulture.TextInfo.IsRightToLeft;
            
            // Example: TopLeft under a right-to-left culture gives Alignment Far and LineAlignment
            // Near, while MiddleCenter gives Center on both axes in any culture.
            switch (app.Alignment)
            {
                case ContentAlignment.BottomCenter:
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Far;
                    break;
                
                case ContentAlignment.BottomLeft:
                    sf.Alignment = rtl ? StringAlignment.Far : StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Far;
                    break;
                
                case ContentAlignment.BottomRight:
                    sf.Alignment = rtl ? StringAlignment.Near : StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Far;
                    break;
                
                case ContentAlignment.MiddleCenter:
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    break;
                
                case ContentAlignment.MiddleLeft:
                    sf.Alignment = rtl ? StringAlignment.Far : StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Center;
                    break;
                
                case ContentAlignment.MiddleRight:
                    sf.Alignment = rtl ? StringAlignment.Near : StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Center;
                    break;
                
                case ContentAlignment.TopCenter:
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Near;
                    break;
                
                case ContentAlignment.TopLeft:
                    sf.Alignment = rtl ? StringAlignment.Far : StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Near;
                    break;
                
                case ContentAlignment.TopRight:
                    sf.Alignment = rtl ? StringAlignment.Near : StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Near;
                    break;
            }
            
            return sf;
        }

        public override void DrawTool(Graphics g)
        {
            TextToolAppearance ata = (TextToolAppearance)Appearance;
            
            System.Drawing.Drawing2D.GraphicsPath path 
                = new System.Drawing.Drawing2D.GraphicsPath();
            // The text becomes a path inside bounds, using the font's family, its style as an
            // integer, its size and the cached format, so the text can be both filled and
            // outlined.
            path.AddString(content, ata.Font.FontFamily, (int)ata.Font.Style, ata.Font.Size, bounds, StringFormat);
            
            // FitBrushes is called after the path is built and before the appearance brush fills
            // it.
            FitBrushes();
            
            g.FillPath(ata.Brush, path);
            
            // The outline is skipped for a pen of zero width, so only the fill shows.
            if (ata.Pen.Width > 0)
                g.DrawPath(ata.Pen, path);     
        }
        
        public override void DrawToolRough(Graphics g)
        {
            System.Drawing.Drawing2D.GraphicsPath path 
                = new System.Drawing.Drawing2D.GraphicsPath();
            path.AddString(content, app.Font.FontFamily, (int)app.Font.Style, app.Font.Size, bounds, StringFormat);
            
            // The rough version only outlines the path in gray, with no fill and no appearance
            // colours.
            g.DrawPath(Pens.Gray, path); 
        }
        
        public override void DrawToolColored(Graphics g, Brush brush)
        {
            // Unlike the other drawing methods, this one draws the text directly with the given
            // brush instead of through a path.
            g.DrawString(content, app.Font, brush, bounds, StringFormat);
        }
        
        public override bool Editable
        {
            get { return true; }
        }
        
        public override bool StartEdit(Canvas c)
        {
            TextEditorDialog dlg = TextEditorDialog.Instance;
            
            // The dialog edits a clone, so cancelling leaves this tool's appearance untouched.
            dlg.Appearance = (TextToolAppearance)Appearance.Clone();
            dlg.Content = Content;
            
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // On OK the new appearance and text go to the canvas as the
                // ChangeTextToolAppearance command, with this tool as the second element of the
                // parameter array.
                c.ExecuteCommand("ChangeTextToolAppearance", new object[] { new object[] { dlg.Appearance, dlg.Content }, this });
                // Returns true only when the dialog was confirmed.
                return true;
            }
            
            return false;
        }
        
        public override float FitTo(RectangleF rect)
        {
            // The ratio returned by the base fit scales the font: a ratio of 0.5 turns a 12-point
            // font into a 6-point one, keeping the family, style and unit.
            float r = base.FitTo(rect);
            
            app.Font = new Font(app.Font.FontFamily, app.Font.Size * r, app.Font.Style, app.Font.Unit);
            
            return r;
        }
        
        public override ToolRepresentative CreateRepresentative()
        {
            return new TextToolRepresentative(this);
        }
        
        public override void Dispose()
        {
            // Only the cached format is released here, and it exists only after StringFormat has
            // been read.
            if (stringFormat != null)
                stringFormat.Dispose();
            base.Dispose();
        }
    }
}
