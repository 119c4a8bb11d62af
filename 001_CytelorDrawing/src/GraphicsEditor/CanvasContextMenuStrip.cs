/*
 * Builds the canvas context menu: a flat list of edit commands plus Select and Layout submenus,
 * with each item tagged with a command string. Each time the menu opens, OnOpening enables or
 * disables items by their fixed positions, based on the canvas state: undo and redo, paste, the
 * selection group's contents and the kinds of tools on the canvas. Clicks in the two submenus are
 * re-raised as the strip's own ItemClicked, so one handler can read every Tag. Initialize must lay
 * out the items in exactly the order that OnOpening indexes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cytelor.Drawing.GraphicsEditor
{
  public class CanvasContextMenuStrip : ContextMenuStrip
  {
    /// <summary>
    /// Canvas whose state decides which items are enabled; it is set once in the constructor.
    /// </summary>
    private Canvas canvas;

    public CanvasContextMenuStrip(Canvas canvas)
    {
      this.canvas = canvas;
      Initialize();
    }

    public Canvas Canvas
    {
      get { return canvas; }
    }

    private void Initialize()
    {
      // Layout submenu positions: 0 to 3 are the ordering commands, 4 a separator, 5 Group, 6
      // Ungroup, 7 a separator, 8 Fit To Grid, 9 a separator, and 10 to 15 the six align commands;
      // OnOpening relies on these indexes.
      ToolStripMenuItem layoutMenu = new ToolStripMenuItem(
        "Layout",
        null,
        new ToolStripItem[]
        {
          new ToolStripMenuItem("To Front")
          {
            // The Tag holds the command name that click handlers read; the text is only the
            // caption.
            Tag = "Order.ToFront"
          },
          new ToolStripMenuItem("To Back")
          {
            Tag = "Order.ToBack"
          },
          new ToolStripMenuItem("Forward One")
          {
            Tag = "Order.ForwardOne"
          },
          new ToolStripMenuItem("Back One")
          {
            Tag = "Order.BackOne"
          },
          new ToolStripSeparator(),
          new ToolStripMenuItem("Group")
          {
            Tag = "Group"
          },
          new ToolStripMenuItem("Ungroup")
          {
            Tag = "Ungroup"
          },
          new ToolStripSeparator(),
          new ToolStripMenuItem("Fit To Grid")
          {
            Tag = "Layout.FitToGrid"
          },
          new ToolStripSeparator(),
          new ToolStripMenuItem("Align Lefts")
          {
            Tag = "Layout.AlignLefts"
          },
          new ToolStripMenuItem("Align Centers")
          {
            Tag = "Layout.AlignCenters"
          },
          new ToolStripMenuItem("Align Rights")
          {
            Tag = "Layout.AlignRights"
          },
          new ToolStripMenuItem("Align Tops")
          {
            Tag = "Layout.AlignTops"
          },
          new ToolStripMenuItem("Align Middles")
          {
            Tag = "Layout.AlignMiddles"
          },
          new ToolStripMenuItem("Align Bottoms")
          {
            Tag = "Layout.AlignBottoms"
          },
        }
      );
      // A click inside a submenu raises that submenu's DropDownItemClicked, not the strip's
      // ItemClicked, so it is routed through DropDownItemClicked.
      layoutMenu.DropDownItemClicked += new ToolStripItemClickedEventHandler(DropDownItemClicked);

      // Select submenu positions: 0 Shapes, 1 Text, 2 Bitmaps.
      ToolStripMenuItem toolsMenu = new ToolStripMenuItem(
        "Select",
        null,
        new ToolStripItem[]
        {
          new ToolStripMenuItem("Shapes")
          {
            Tag = "Edit.SelectShapes"
          },
          new ToolStripMenuItem("Text")
          {
            Tag = "Edit.SelectText"
          },
          new ToolStripMenuItem("Bitmaps")
          {
            Tag = "Edit.SelectBitmaps"
          },

        }

      );
      toolsMenu.DropDownItemClicked += new ToolStripItemClickedEventHandler(DropDownItemClicked);


      // Top-level positions read in OnOpening: 0 Undo, 1 Redo, 3 Cut, 4 Copy, 5 Paste, 6 Delete, 7
      // Select All, 8 the Select submenu, 9 Duplicate, 11 Copy Appearance, 12 Paste Appearance, 14
      // the Layout submenu and 16 Edit; 2, 10, 13 and 15 are separators.
      ToolStripItem[] items = new ToolStripItem[]
      {
        new ToolStripMenuItem("Undo")
        {
          Tag = "Edit.Undo"
        },
        new ToolStripMenuItem("Redo")
        {
          Tag = "Edit.Redo"
        },
        new ToolStripSeparator(),
        new ToolStripMenuItem("Cut")
        {
          Tag = "Edit.Cut"
        },
        new ToolStripMenuItem("Copy")
        {
          Tag = "Edit.Copy"
        },
        new ToolStripMenuItem("Paste")
        {
          Tag = "Edit.Paste"
        },
        new ToolStripMenuItem("Delete")
        {
          Tag = "Edit.Delete"
        },
        new ToolStripMenuItem("Select All")
        {
          Tag = "Edit.SelectAll"
        },
        toolsMenu,
        new ToolStripMenuItem("Duplicate")
        {
          Tag = "Edit.Duplicate"
        },
        new ToolStripSeparator(),
        new ToolStripMenuItem("Copy Appearance")
        {
          Tag = "Edit.CopyAppearance"
        },
        new ToolStripMenuItem("Paste Appearance")
        {
          Tag = "Edit.PasteAppearance"
        },
        new ToolStripSeparator(),
        layoutMenu,
        new ToolStripSeparator(),
        new ToolStripMenuItem("Edit")
        {
          Tag = "Tool.Edit"
        },
      };
      // Layout is suspended so that adding all the items causes a single layout pass.
      SuspendLayout();
      Items.AddRange(items);
      ResumeLayout();
    }


    /// <summary>
    /// Runs each time the menu is about to show, so enabled states reflect the canvas at that
    /// moment; the indexes must match Initialize, and inserting an item there shifts every later
    /// index.
    /// </summary>
    protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
    {
      SuspendLayout();

      //selected tools commands
      ToolStripMenuItem layoutMenu = (ToolStripMenuItem)Items[14];
      // These casts assume items 14 and 8 are the Layout and Select submenus; putting any other
      // item type at those positions makes the cast throw.
      ToolStripMenuItem selectMenu = (ToolStripMenuItem)Items[8];
      // Below, Cut, Copy, Delete, Duplicate, Copy Appearance and the four ordering commands need a
      // non-empty selection; Paste Appearance also needs a cached appearance; Edit needs exactly
      // one selected tool that is editable; Group, Fit To Grid and the align commands need at
      // least two selected tools.
      Items[0].Enabled = Canvas.CanUndo;
      // undo
      Items[1].Enabled = Canvas.CanRedo;
      // redo
      Items[5].Enabled = Canvas.CanPaste;
      // paste
      Items[3].Enabled = Items[4].Enabled = layoutMenu.DropDownItems[0].Enabled =
        layoutMenu.DropDownItems[1].Enabled = layoutMenu.DropDownItems[2].Enabled =
        layoutMenu.DropDownItems[3].Enabled = Items[6].Enabled =
        Items[9].Enabled = Items[11].Enabled = Canvas.SelectionGroup.HasTools;
      // the tools related to selection functionality
      Items[7].Enabled = Canvas.HasTools;
      // select all
      Items[12].Enabled = Canvas.SelectionGroup.HasTools && Canvas.CachedAppearance != null;
      //paste appearance
      Items[16].Enabled = Canvas.SelectionGroup.ToolsCount == 1 && Canvas.SelectionGroup[0].Editable;
      //edit tool


      layoutMenu.DropDownItems[5].Enabled = Canvas.SelectionGroup.ToolsCount > 1;
      // group
      layoutMenu.DropDownItems[6].Enabled = Canvas.SelectionGroup.Contains<ToolsGroup>();
      // ungroup
      // align commands:
      layoutMenu.DropDownItems[8].Enabled = layoutMenu.DropDownItems[10].Enabled =
          layoutMenu.DropDownItems[11].Enabled = layoutMenu.DropDownItems[12].Enabled =
          layoutMenu.DropDownItems[13].Enabled = layoutMenu.DropDownItems[14].Enabled =
          layoutMenu.DropDownItems[15].Enabled = Canvas.SelectionGroup.ToolsCount > 1;

      // Each Select entry is enabled from Canvas.Contains with the tool types given; the Shapes
      // entry passes both ShapeTool and TextTool.
      selectMenu.DropDownItems[0].Enabled = Canvas.Contains<ShapeTool, TextTool>();
      selectMenu.DropDownItems[1].Enabled = Canvas.Contains<TextTool>();
      selectMenu.DropDownItems[2].Enabled = Canvas.Contains<BitmapTool>();

      // Resumes the layout suspended at the start, so all enabled-state changes are applied in one
      // pass.
      ResumeLayout();
    }

    // sent from Layout and Tools items
    private void DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      // Re-raising the click through OnItemClicked delivers nested items to the strip's
      // ItemClicked handlers with their own Tag, just like top-level items.
      OnItemClicked(e);
    }
  }
}
