/*
 * A user control that lists IPreviewItem entries in a CheckedList and shows a preview of the
 * selected entry. Each entry is wrapped in PreviewItemData, and CheckedItems unwraps the checked
 * ones back. The preview bitmap is drawn to the size of the picture box. A rounded frame is
 * painted around the preview column.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using System.Drawing.Drawing2D;

namespace Cytelor.UI
{
	/// <summary>
	/// CheckedList with preview
	/// </summary>
	public partial class PreviewSelectList : ThemedUserControl
	{
		public PreviewSelectList()
		{
			InitializeComponent();
		}

		private void itemsCheckedList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Fill adds every entry as PreviewItemData, which this cast relies on.
			previewPictureBox.Image = ((PreviewItemData)itemsCheckedList.SelectedItem).GetBitmap(previewPictureBox.Size);
		}

		/// <summary>
		/// Fill the CheckedList with last selection
		/// </summary>
		/// <param name="items">items to add</param>
		public void Fill(IPreviewItem[] items)
		{
			itemsCheckedList.Items.Clear();
			SuspendLayout();
			// Fill the CheckedList
			foreach (IPreviewItem filter in items)
			{
				// Every entry starts out checked.
				itemsCheckedList.Items.Add(new PreviewItemData(filter), true);
			}
			ResumeLayout();
			if (itemsCheckedList.Items.Count > 0)
			{
				// Selecting the first entry raises SelectedIndexChanged, which shows its preview.
				itemsCheckedList.SelectedIndex = 0;
			}
		}

		[DefaultValue("")]
		public string Caption
		{
			get { return captionLabel.Text; }
			set { captionLabel.Text = value; }
		}

		[DefaultValue("")]
		public string Description
		{
			get { return descriptionLabel.Text; }
			set { descriptionLabel.Text = value; }
		}

		public IPreviewItem[] CheckedItems
		{
			get
			{
				List<IPreviewItem> result = new List<IPreviewItem>(itemsCheckedList.CheckedItems.Count);

				foreach (object data in itemsCheckedList.CheckedItems)
				{
					result.Add(((PreviewItemData)data).Item);
				}

				return result.ToArray();
			}
		}

		public void SetItemsChecked(bool val)
		{
			itemsCheckedList.Checked = val;
		}

		private void tableLayoutPanel_Paint(object sender, PaintEventArgs e)
		{
			if (Renderer.VisualStylesEnabled)
			{
				e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
			}

			// A 96x96 frame with corner radius 10 inside the 100-pixel right column. At width 320
			// it runs from x 222 to 318.
			e.Graphics.DrawPath(SystemPens.ControlDark, ShapesOperations.GetRoundedRectangle((new Rectangle(tableLayoutPanel.Width - 98, 2, 96, 96)), 10));
		}
	}
}
