/*
 * Adds grid layout settings to the shape tool appearance: a scale mode, column and row counts, and
 * column and row sizes in pixels. Each property has its own change event, which its setter raises
 * after storing the value. Setters take any value without a range check and raise the event even
 * when the value is unchanged. Equality, cloning and the editor all come from the base appearance.
 */
using System;
using System.Drawing;
using Cytelor.UI;

namespace Cytelor.Drawing.GraphicsEditor
{
	public class GridToolAppearance : ShapeToolAppearance
	{
        #region ScaleMode
        /// <summary>
        /// Defaults to ByCellsSize until a caller picks another mode.
        /// </summary>
        GridScaleMode scaleMode = GridScaleMode.ByCellsSize;
        public GridScaleMode ScaleMode
        {
            get { return scaleMode; }
            // The event fires on every assignment, including one that repeats the current mode, so
            // listeners may redraw needlessly.
            set { scaleMode = value; OnScaleModeChanged(EventArgs.Empty); }
        }

        public event System.EventHandler ScaleModeChanged;
        protected virtual void OnScaleModeChanged(EventArgs e)
        {
            if (ScaleModeChanged != null) ScaleModeChanged(this, e);
        }
        #endregion

        #region ColumnsCount
        /// <summary>
        /// Defaults to a 3 by 3 grid. Zero or negative counts are stored as given.
        /// </summary>
        int columnsCount = 3;
        public int ColumnsCount
        {
            get { return columnsCount; }
            set { columnsCount = value; OnColumnsCountChanged(EventArgs.Empty); }
        }

        public event System.EventHandler ColumnsCountChanged;
        protected virtual void OnColumnsCountChanged(EventArgs e)
        {
            if (ColumnsCountChanged != null) ColumnsCountChanged(this, e);
        }
        #endregion

        #region RowsCount
        int rowsCount = 3;
        public int RowsCount
        {
            get { return rowsCount; }
            set { rowsCount = value; OnRowsCountChanged(EventArgs.Empty); }
        }

        public event System.EventHandler RowsCountChanged;
        protected virtual void OnRowsCountChanged(EventArgs e)
        {
            if (RowsCountChanged != null) RowsCountChanged(this, e);
        }
        #endregion

        #region ColumnSize
        /// <summary>
        /// Stays 0 until set, so a grid built from sizes alone has zero-width columns until a
        /// caller assigns one.
        /// </summary>
        float columnSize;
        /// <summary>
        /// Size of a column in pixel.
        /// </summary>
        public float ColumnSize
        {
            get { return columnSize; }
            set { columnSize = value; OnColumnSizeChanged(EventArgs.Empty); }
        }

        public event System.EventHandler ColumnSizeChanged;
        protected virtual void OnColumnSizeChanged(EventArgs e)
        {
            if (ColumnSizeChanged != null) ColumnSizeChanged(this, e);
        }
        #endregion

        #region RowSize
        float rowSize;
        /// <summary>
        /// Size of a row in pixel.
        /// </summary>
        public float RowSize
        {
            get { return rowSize; }
            // Like the other setters, this stores the value before raising the event, so handlers
            // read the new size.
            set { rowSize = value; OnRowSizeChanged(EventArgs.Empty); }
        }

        public event System.EventHandler RowSizeChanged;
        protected virtual void OnRowSizeChanged(EventArgs e)
        {
            if (RowSizeChanged != null) RowSizeChanged(this, e);
        }
        #endregion
	}
}
