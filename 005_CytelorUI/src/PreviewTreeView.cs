using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Cytelor.UI.Properties;

namespace Cytelor.UI
{
	/// <summary>
	/// A control for showing the hierarchy of items.
	/// </summary>
	public class PreviewTreeView:TreeView
	{
		/// <summary>
		/// Size.Empty means the size has not been read from settings yet.
		/// </summary>
		private Size thumbnailSize = Size.Empty;
		
		/// <summary>
		/// Create new instance of the PreviewTreeView object.
		/// </summary>
		public PreviewTreeView()
		{
			// OnDrawNode draws the text area of every node.
			DrawMode = TreeViewDrawMode.OwnerDrawText;
		}

		/// <summary>
		/// Size of item thumbnails.
		/// </summary>
		/// <value>Thumbnail size.</value>
		public Size ThumbnailSize
		{
			get {
				if (thumbnailSize == Size.Empty) {
					// Goes through the setter so ItemHeight follows. The setting defaults to
					// 60x60.
					ThumbnailSize = Settings.Default.PreviewTreeView_ThumbnailSize;
				}
				
				return thumbnailSize;
			}
			set {
				thumbnailSize = value;
				// Each row is exactly one thumbnail tall.
				ItemHeight = thumbnailSize.Height;
			}
		}

		/// <summary>
		/// Set selected item.
		/// </summary>
		/// <param name="item">Item to select.</param>
		public void SelectItem(IPreviewItem item)
		{
			// Clears the selection when the item is not in the tree.
			SelectedNode = RecursiveFindItem(Nodes, item);
		}

		/// <summary>
		/// Find an item in the tree.
		/// </summary>
		/// <param name="nodes">Root collection of nodes.</param>
		/// <param name="item">Item to locate in the tree.</param>
		/// <returns>Node containing the item.</returns>
		private TreeNode RecursiveFindItem(TreeNodeCollection nodes, object item)
		{
			foreach (TreeNode node in nodes) {
				// Compares by reference. Every node's Tag must be a PreviewItemData or the cast
				// throws.
				if (((PreviewItemData)node.Tag).Item == item)
					return node;
				
				if (node.Nodes.Count > 0) {
					TreeNode found = RecursiveFindItem(node.Nodes, item);
					if (found != null)
						return found;
				}
			}
			return null;
		}

		/// <summary>
		/// Fill the control with items.
		/// </summary>
		/// <param name="items">Item to present.</param>
		public void Fill(IPreviewItem[] items)
		{
			// Fill replaces all existing nodes.
			Nodes.Clear();
			
			foreach (IPreviewItem item in items) {
				RecursiveAddItem(Nodes, item);
			}
		}

		/// <summary>
		/// Add an item to the tree.
		/// </summary>
		/// <param name="nodes">Root collection of nodes.</param>
		/// <param name="item">An item to add.</param>
		protected void RecursiveAddItem(TreeNodeCollection nodes, IPreviewItem item)
		{
			TreeNode node = new TreeNode();
			// OnDrawNode and RecursiveFindItem rely on the Tag being a PreviewItemData.
			node.Tag = new PreviewItemData(item);
			node.Text = item.Text;
			node.ImageKey = item.ImageKey;
			
			nodes.Add(node);
		}
		
		/// <summary>
		/// Draw a node of a tree.
		/// </summary>
		/// <param name="e">Drawn node description.</param>
		protected override void OnDrawNode(DrawTreeNodeEventArgs e)
		{
			Graphics g = e.Graphics;
			
			if (Renderer.VisualStylesEnabled) {
				g.SmoothingMode = SmoothingMode.HighQuality;
			}
			
			PreviewItemData instance = (PreviewItemData)e.Node.Tag;
			GraphicsPath pathBounds = ShapesOperations.GetRoundedRectangle(e.Bounds, 8);
			
			g.SetClip(pathBounds);
			
			// The thumbnail is square with a 4 px margin. A 60 px row gives 52x52 at (X+4, Y+4).
			Bitmap bitmap = instance.GetBitmap(new Size(e.Bounds.Height - 8, e.Bounds.Height - 8));
			g.DrawImageUnscaled(bitmap, e.Bounds.X + 4, e.Bounds.Y + 4);
			
			Color color = SystemColors.WindowText;
			// Text starts after a square as wide as the row height.
			Rectangle textBounds = new Rectangle(e.Bounds.X + e.Bounds.Height, e.Bounds.Y, e.Bounds.Width - e.Bounds.Height, Font.Height);
			
			if (SelectedNode == e.Node) {
				using (Pen pen = new Pen(SystemColors.Highlight, 2F)) {
					pen.Alignment = PenAlignment.Inset;
					g.DrawPath(pen, pathBounds);
				}

				color = SystemColors.HighlightText;
				// An alpha of 204 out of 255 makes the highlight 80% opaque.
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(204, SystemColors.Highlight))) {
					g.FillRectangle(brush, textBounds);
				}
			}
			
			Rectangle runBounds = new Rectangle(textBounds.X + 4, textBounds.Y, textBounds.Width - 8, Font.Height);
			
			using (Brush brush = new SolidBrush(color)) {
				using (Font font = new Font(Font, FontStyle.Bold)) {
					g.DrawString(instance.Item.Text, font, brush, runBounds);
				}
			}
			
			if (instance.Item.PropertyIconsKeys.Count > 0) {
				Bitmap[] propertyIcons = instance.GetPropertyIcons();
				int iconPositionY = runBounds.Bottom + 2;
				
				for (int i = 0; i < propertyIcons.Length; ) {
					for (int iconPositionX = textBounds.X + 4; (iconPositionX == textBounds.X + 4 || iconPositionX < textBounds.Right - 8) && i < propertyIcons.Length; i++) {
						g.DrawImageUnscaled(propertyIcons[i], iconPositionX, iconPositionY);
						iconPositionX += (instance.Item.PropertyIconSize.Width + 2);
					}
					
					iconPositionY += (instance.Item.PropertyIconSize.Height - 2);
				}
			}
			
			// Later drawing on the same Graphics must not stay clipped to this node.
			g.ResetClip();
		}
	}
}
