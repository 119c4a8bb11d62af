/*
 * Palette of pens that pairs the preset board with a PenEditor for caps and width, and with a
 * brush dialog for the pen's fill. The safeAction flag keeps the two directions of syncing from
 * feeding back into each other: Item changes push the caps and width into the editor, and editor
 * changes build a new pen into Item. Each direction runs while the flag is set, so the handler on
 * the other side skips.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using Cytelor.UI;
using Cytelor.Drawing.GraphicsEditor;

namespace Cytelor.Drawing.GraphicsEditor
{
	public class PenPalette : Palette<Pen>
	{
    #region Private attributes
    private PenEditor penEditor;
    /// <summary>
    /// True while one side is writing to the other; OnItemChanged and penEditor_PenChanged both
    /// check it.
    /// </summary>
    private bool safeAction;

    #endregion

    public PenPalette()
    {
      penEditor = new PenEditor();
      AdditionalOptionsControl = penEditor;
      penEditor.PenChanged += new EventHandler(penEditor_PenChanged);
    }

    /// <summary>
    /// Text form of Item: a null Item gives an empty string, and setting a null or empty value
    /// leaves Item unchanged.
    /// </summary>
    public string PenString
    {
      get
      {
        if (Item != null)
          return PenBoardItem.PenToString(this.Item);
        return string.Empty;
      }
      set
      {
        if (value != null && value.Length > 0)
          this.Item = PenBoardItem.PenFromString(value);
      }
    }

    protected override void OnItemChanged(EventArgs e)
    {
      base.OnItemChanged(e);
      if (!safeAction)
        UpdateBrush();
    }

    private void UpdateBrush()
    {
      safeAction = true;
      penEditor.EndCap = Item.EndCap;
      penEditor.StartCap = Item.StartCap;
      penEditor.LineWidth = Item.Width;
      safeAction = false;
    }

    private void penEditor_PenChanged(object sender, EventArgs e)
    {
      if (safeAction)
        return;

      // A clone is edited and then assigned, so the previous Item object is not modified in place.
      Pen p = BrushesHelper.ClonePen(Item);
      p.EndCap = penEditor.EndCap;
      p.StartCap = penEditor.StartCap;
      p.Width = penEditor.LineWidth;

      safeAction = true;
      Item = p;
      safeAction = false;
    }

    protected override Cytelor.UI.Board<Pen> CreateBoard()
    {
      return new CustomPensBoard();
    }

    protected override Cytelor.UI.BoardItemDisplay<Pen> CreateBoardItemDisplay()
    {
      return new PenDisplay();
    }

    protected override Cytelor.UI.RemoveItemDisplay<Pen> CreateRemoveItemDisplay()
    {
      return new RemovePenDisplay();
    }

    protected override Pen ChangeItem()
    {
      BrushEditorDialog form = BrushEditorDialog.Instance;
      // For a linear gradient, the pen's angle is added to the brush before the dialog shows it,
      // and on OK the brush's angle is moved back onto the pen.
      Pen p = BrushesHelper.ClonePen(Item); 
      Brush brush = p.Brush;

      if (brush is LinearGradientBrush)
        BrushesHelper.AddBrushAngle((LinearGradientBrush)brush, BrushesHelper.GetPenAngle(p));

      form.Brush = brush;

      if (form.ShowDialog(ParentForm) == System.Windows.Forms.DialogResult.OK)
      {
        p.Brush = (Brush)form.Brush.Clone();
        if (form.Brush is LinearGradientBrush)
          BrushesHelper.AddPenAngle(p, BrushesHelper.GetBrushAngle((LinearGradientBrush)form.Brush));

        UpdateBrush();

        safeAction = true;
        Item = p;
        safeAction = false;
      }
      return null;
    }

    protected override Pen PrepareToDisplay(Pen t)
    {
      // Scales gradient pens to a rectangle at the origin with the size DisplaySize, so the
      // preview matches the display area.
      return BrushesHelper.ScaleGradientPen(t, new RectangleF(new Point(0, 0), DisplaySize), true);
    }

    protected override Pen PrepareFromPresets(Pen t)
    {
      // Returns a ClonePen copy rather than the preset pen itself.
      return BrushesHelper.ClonePen(t);
    }

    protected override Pen PrepareFromDisplay(Pen t)
    {
      return BrushesHelper.ClonePen(t);
    }
  }
}
