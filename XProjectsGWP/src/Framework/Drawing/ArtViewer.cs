/*
 * Draws art tiles in a grid of 46-pixel cells, filling each row left to right from TopRow down,
 * and turns mouse positions into positions in Items to report hover, leave, selection and
 * double-click. Setting ArtType replaces Items as a whole. Bitmaps are read by art ID only when
 * painted and are kept in a cache that the control owns until it is disposed. The column count
 * follows the client width, so TotalCols, TotalRows, IndexAt and OnPaint share one layout and
 * change together on resize.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using X.Framework.Ultima;

using X.Framework.UO;

namespace X.Framework.Drawing
{
    /// <summary>
    /// Shows the client's tiles in a grid, from TopRow down. Hovering, clicking and
    /// double-clicking a tile raise the events below.
    /// </summary>
    public class ArtViewer : Control
    {
        #region Delegates and Event Args
        public delegate void HoverArtEventHandler(object sender, HoverArtEventArgs e);

        public delegate void ArtSelectionEventHandler(object sender, ArtSelectionEventArgs e);

        public class HoverArtEventArgs : EventArgs
        {
            private ArtEntry _Item;

            public HoverArtEventArgs(ArtEntry item)
            {
                _Item = item;
            }

            public ArtEntry Item
            {
                get { return _Item; }
            }
        }

        public class ArtSelectionEventArgs : EventArgs
        {
            private int _NewIndex;

            public ArtSelectionEventArgs(int newIndex)
            {
                _NewIndex = newIndex;
            }

            /// <summary>
            /// The position in Items that is selected now.
            /// </summary>
            public int NewIndex
            {
                get { return _NewIndex; }
            }
        }
        #endregion

        #region Events
        public event HoverArtEventHandler ArtHover;
        public event HoverArtEventHandler ArtLeave;
        public event ArtSelectionEventHandler ArtSelectedChanged;
        public event EventHandler ArtDoubleClick;
        #endregion

        #region Fields
        /// <summary>
        /// Width and height of a cell in pixels; images are shrunk to fit 2 pixels less so the
        /// outline does not cover them.
        /// </summary>
        private const int CellSize = 46;

        private ArtEntry[] _Items = new ArtEntry[0];
        private ArtType _ArtType;
        /// <summary>
        /// -1 means nothing is selected; _HoverIndex uses the same rule for the tile under the
        /// mouse.
        /// </summary>
        private int _SelectedIndex = -1;
        private int _HoverIndex = -1;
        private int _TopRow;
        private Color _GridColor = Color.Black;
        private Color _SelectionBackColor = Color.LightGreen;
        private Color _SelectionColorBorder = Color.Green;
        /// <summary>
        /// Keyed by art ID, not by position in Items; a null value marks a tile that failed to
        /// load.
        /// </summary>
        private Dictionary<int, Bitmap> _Images = new Dictionary<int, Bitmap>();
        #endregion

        #region Constructors
        public ArtViewer()
        {
            // Double buffering avoids flicker, and ResizeRedraw repaints everything when a width
            // change moves tiles to other columns.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }
        #endregion

        #region Properties
        public ArtEntry[] Items
        {
            get { return _Items; }
        }

        /// <summary>
        /// Setting it loads the tiles of that type.
        /// </summary>
        public ArtType ArtType
        {
            get { return _ArtType; }
            set
            {
                _ArtType = value;
                // ToArray makes a new array, and the old selection is dropped because its position
                // referred to the previous array; no ArtSelectedChanged is raised here.
                _Items = ArtCache.StaticArts.ToArray();
                _SelectedIndex = -1;
                Invalidate();
            }
        }

        /// <summary>
        /// The position in Items that is selected, or -1.
        /// </summary>
        public int SelectedIndex
        {
            get { return _SelectedIndex; }
            set
            {
                // Values past the end are ignored, but any negative value is stored and reads as
                // no selection.
                if (value == _SelectedIndex || value >= _Items.Length)
                    return;

                _SelectedIndex = value;
                Invalidate();

                // Raised only for a real tile, so clearing the selection notifies no one.
                if (value >= 0 && ArtSelectedChanged != null)
                    ArtSelectedChanged(this, new ArtSelectionEventArgs(value));
            }
        }

        /// <summary>
        /// The art ID of the selected tile, or -1. Setting an ID that is not shown selects
        /// nothing.
        /// </summary>
        public int SelectedArtIndex
        {
            get { return _SelectedIndex < 0 ? -1 : _Items[_SelectedIndex].Index; }
            // FindIndex returns -1 when no entry has that ID, and -1 clears the selection.
            set { SelectedIndex = Array.FindIndex(_Items, delegate(ArtEntry entry) { return entry.Index == value; }); }
        }

        /// <summary>
        /// The first row shown.
        /// </summary>
        public int TopRow
        {
            get { return _TopRow; }
            set
            {
                // Clamped only at 0; a row past the end just paints nothing.
                _TopRow = Math.Max(0, value);
                Invalidate();
            }
        }

        public int TotalCols
        {
            // At least 1, so a control narrower than a cell still has one column and the divisions
            // by TotalCols elsewhere never divide by zero; a 370-pixel width gives 370 / 46 = 8
            // columns.
            get { return Math.Max(1, ClientSize.Width / CellSize); }
        }

        public int TotalRows
        {
            // Rounds up so a partly filled last row counts: 100 items in 8 columns give (100 + 7)
            // / 8 = 13 rows.
            get { return (_Items.Length + TotalCols - 1) / TotalCols; }
        }

        public Color GridColor
        {
            get { return _GridColor; }
            set { _GridColor = value; Invalidate(); }
        }

        public Color SelectionBackColor
        {
            get { return _SelectionBackColor; }
            set { _SelectionBackColor = value; Invalidate(); }
        }

        public Color SelectionColorBorder
        {
            get { return _SelectionColorBorder; }
            set { _SelectionColorBorder = value; Invalidate(); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The position in Items of the tile under the point, or -1.
        /// </summary>
        private int IndexAt(Point p)
        {
            // Example: (100, 60) with TopRow 2 and 8 columns gives column 2, row 2 + 1, index 3 *
            // 8 + 2 = 26.
            int col = p.X / CellSize;
            // Integer division truncates toward zero, so x from -45 to -1 would give column 0; the
            // sign checks reject such points.
            if (p.X < 0 || p.Y < 0 || col >= TotalCols)
                return -1;

            int index = (_TopRow + p.Y / CellSize) * TotalCols + col;
            return index < _Items.Length ? index : -1;
        }

        private Bitmap GetImage(int index)
        {
            Bitmap bmp;
            // Each ID is read from the art files once; the null stored on failure keeps a bad tile
            // from being read again on every paint.
            if (!_Images.TryGetValue(index, out bmp))
            {
                try
                {
                    bmp = Origin.Art.GetStatic(index);
                }
                catch (Exception)
                {
                    bmp = null;
                }

                _Images[index] = bmp;
            }

            return bmp;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            using (Pen grid = new Pen(_GridColor))
            using (Pen border = new Pen(_SelectionColorBorder))
            using (SolidBrush selection = new SolidBrush(_SelectionBackColor))
            {
                // Starts at the first tile of TopRow and stops once a cell starts below the client
                // area; a cell cut by the bottom edge is still drawn.
                for (int i = _TopRow * TotalCols; i < _Items.Length; i++)
                {
                    int row = i / TotalCols - _TopRow;
                    Rectangle cell = new Rectangle((i % TotalCols) * CellSize, row * CellSize, CellSize, CellSize);
                    if (cell.Top > ClientSize.Height)
                        break;

                    // The fill goes down before the image so the tile stays visible on it.
                    if (i == _SelectedIndex)
                        e.Graphics.FillRectangle(selection, cell);

                    Bitmap bmp = GetImage(_Items[i].Index);
                    if (bmp != null && bmp.Width > 0 && bmp.Height > 0)
                    {
                        // Fits the image into 44 x 44 and never enlarges it: an 88 x 44 bitmap
                        // gets min(1, 44/88, 44/44) = 0.5, is drawn 44 x 22, and sits 1 and 12
                        // pixels into the cell.
                        float scale = Math.Min(1f, Math.Min((CellSize - 2f) / bmp.Width, (CellSize - 2f) / bmp.Height));
                        Size size = new Size((int)(bmp.Width * scale), (int)(bmp.Height * scale));
                        e.Graphics.DrawImage(bmp, new Rectangle(cell.X + (CellSize - size.Width) / 2, cell.Y + (CellSize - size.Height) / 2, size.Width, size.Height));
                    }

                    // DrawRectangle covers width + 1 pixels, so CellSize - 1 keeps the outline
                    // inside its 46-pixel cell.
                    e.Graphics.DrawRectangle(i == _SelectedIndex ? border : grid, cell.X, cell.Y, CellSize - 1, CellSize - 1);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            int index = IndexAt(e.Location);
            // Events fire only when the tile under the mouse changes, and the leave for the old
            // tile comes before the hover for the new one.
            if (index == _HoverIndex)
                return;

            if (_HoverIndex >= 0 && ArtLeave != null)
                ArtLeave(this, new HoverArtEventArgs(_Items[_HoverIndex]));

            _HoverIndex = index;

            if (index >= 0 && ArtHover != null)
                ArtHover(this, new HoverArtEventArgs(_Items[index]));
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Reports the last hovered tile as left, then forgets it so that coming back to the
            // same tile raises ArtHover again.
            if (_HoverIndex >= 0 && ArtLeave != null)
                ArtLeave(this, new HoverArtEventArgs(_Items[_HoverIndex]));

            _HoverIndex = -1;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            int index = IndexAt(e.Location);
            // A press on empty space leaves the selection unchanged.
            if (index >= 0)
                SelectedIndex = index;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            // The event carries no data; handlers find the tile through SelectedIndex, which the
            // mouse-down of this double-click has already set.
            if (IndexAt(e.Location) >= 0 && ArtDoubleClick != null)
                ArtDoubleClick(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The viewer owns the cached bitmaps; null entries from failed loads are skipped.
                foreach (Bitmap bmp in _Images.Values)
                {
                    if (bmp != null)
                        bmp.Dispose();
                }

                _Images.Clear();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
