using System;
using System.Drawing;

namespace Cytelor.Drawing.GraphicsEditor
{
	/// <summary>
	/// A grid of rows and columns laid over its bounds. The layout comes from GridToolAppearance:
	/// ByCellsCount splits the bounds into RowsCount x ColumnsCount equal cells, ByCellsSize lays
	/// cells of ColumnSize x RowSize from the top-left corner as long as whole cells fit. A size
	/// that is not above zero falls back to the count for that axis.
	/// </summary>
	public class GridTool : RectangleTool
	{
		public GridTool() { }

		/// <summary>
		/// Moves the layout subscriptions from the old appearance to the new one, so a replaced
		/// appearance no longer redraws this grid.
		/// </summary>
		public override ToolAppearance Appearance
		{
			get { return base.Appearance; }
			set
			{
				if (Appearance == value)
					return;
				GridToolAppearance a = (GridToolAppearance)appearance;
				a.ScaleModeChanged -= AppearanceLayoutChanged;
				a.ColumnsCountChanged -= AppearanceLayoutChanged;
				a.RowsCountChanged -= AppearanceLayoutChanged;
				a.ColumnSizeChanged -= AppearanceLayoutChanged;
				a.RowSizeChanged -= AppearanceLayoutChanged;
				base.Appearance = value;
				a = (GridToolAppearance)appearance;
				a.ScaleModeChanged += AppearanceLayoutChanged;
				a.ColumnsCountChanged += AppearanceLayoutChanged;
				a.RowsCountChanged += AppearanceLayoutChanged;
				a.ColumnSizeChanged += AppearanceLayoutChanged;
				a.RowSizeChanged += AppearanceLayoutChanged;
				OnRequestRedraw(EventArgs.Empty);
			}
		}

		protected override void CreateAppearance()
		{
			GridToolAppearance a = new GridToolAppearance();
			appearance = a;
			a.ScaleModeChanged += AppearanceLayoutChanged;
			a.ColumnsCountChanged += AppearanceLayoutChanged;
			a.RowsCountChanged += AppearanceLayoutChanged;
			a.ColumnSizeChanged += AppearanceLayoutChanged;
			a.RowSizeChanged += AppearanceLayoutChanged;
		}

		protected virtual void AppearanceLayoutChanged(object sender, EventArgs e)
		{
			OnRequestRedraw(EventArgs.Empty);
		}

		/// <summary>
		/// Computes the column (or row) sizes of one axis: count cells of length / count, or as many
		/// whole cells of size as fit into length (at least one, clipped to length).
		/// </summary>
		static float[] GetSteps(float length, int count, float size, bool bySize)
		{
			if (bySize && size > 0)
			{
				int n = Math.Max(1, (int)Math.Floor(length / size));
				float[] sizes = new float[n];
				for (int i = 0; i < n; i++)
					sizes[i] = Math.Min(size, length);
				return sizes;
			}
			int c = Math.Max(1, count);
			float[] steps = new float[c];
			for (int i = 0; i < c; i++)
				steps[i] = length / c;
			return steps;
		}

		/// <summary>
		/// Gets the bounds of the grid's cells, row by row from the top-left one.
		/// </summary>
		public RectangleF[] GetCells()
		{
			GridToolAppearance a = (GridToolAppearance)Appearance;
			bool bySize = a.ScaleMode == GridScaleMode.ByCellsSize;
			float[] columns = GetSteps(bounds.Width, a.ColumnsCount, a.ColumnSize, bySize);
			float[] rows = GetSteps(bounds.Height, a.RowsCount, a.RowSize, bySize);
			RectangleF[] cells = new RectangleF[columns.Length * rows.Length];
			float y = bounds.Y;
			for (int r = 0; r < rows.Length; r++)
			{
				float x = bounds.X;
				for (int c = 0; c < columns.Length; c++)
				{
					cells[r * columns.Length + c] = new RectangleF(x, y, columns[c], rows[r]);
					x += columns[c];
				}
				y += rows[r];
			}
			return cells;
		}

		/// <summary>
		/// Draws the grid lines, each once: the outline of the cells, then the line before every
		/// column and every row but the first.
		/// </summary>
		void DrawLines(Graphics g, Pen pen)
		{
			RectangleF[] cells = GetCells();
			float right = cells[cells.Length - 1].Right, bottom = cells[cells.Length - 1].Bottom;
			g.DrawRectangle(pen, bounds.X, bounds.Y, right - bounds.X, bottom - bounds.Y);
			foreach (RectangleF cell in cells)
			{
				if (cell.Y == bounds.Y && cell.X > bounds.X)
					g.DrawLine(pen, cell.X, bounds.Y, cell.X, bottom);
				if (cell.X == bounds.X && cell.Y > bounds.Y)
					g.DrawLine(pen, bounds.X, cell.Y, right, cell.Y);
			}
		}

		public override void DrawTool(Graphics g)
		{
			ShapeToolAppearance sta = (ShapeToolAppearance)Appearance;
			FitBrushes();
			g.FillRectangle(sta.Brush, bounds);
			if (sta.Pen.Width > 0)
				DrawLines(g, sta.Pen);
		}

		public override void DrawToolRough(Graphics g)
		{
			DrawLines(g, Pens.Gray);
		}

		/// <summary>
		/// A filled grid is drawn as a solid fill in the given brush; otherwise its lines are.
		/// </summary>
		public override void DrawToolColored(Graphics g, Brush brush)
		{
			if (NeedToFill)
			{
				g.FillRectangle(brush, bounds);
				return;
			}
			ShapeToolAppearance sta = (ShapeToolAppearance)Appearance;
			if (sta.Pen.Width > 0)
				using (Pen clonedPen = (Pen)sta.Pen.Clone())
				{
					clonedPen.Brush = brush;
					DrawLines(g, clonedPen);
				}
		}
	}
}
