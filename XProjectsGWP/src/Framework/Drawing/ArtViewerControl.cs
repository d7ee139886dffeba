/*
 * Pairs an ArtViewer that fills the control with a vertical scroll bar on its right, and the bar's
 * value becomes the viewer's TopRow. The bar's range is set from the viewer's row count when the
 * viewer resizes and after the art type is set. The colour and art type properties pass straight
 * through to the viewer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace X.Framework.Drawing
{
    /// <summary>
    /// An ArtViewer with the scroll bar that moves it row by row.
    /// </summary>
    public class ArtViewerControl : UserControl
    {
        #region Fields
        private ArtViewer _ArtViewer;
        private VScrollBar _VScrollBar;
        #endregion

        #region Constructors
        public ArtViewerControl()
        {
            _ArtViewer = new ArtViewer();
            _ArtViewer.Dock = DockStyle.Fill;
            _ArtViewer.Resize += new EventHandler(ArtViewer_Resize);

            _VScrollBar = new VScrollBar();
            _VScrollBar.Dock = DockStyle.Right;
            _VScrollBar.Scroll += new ScrollEventHandler(_VScrollBar_Scroll);

            // The Fill control is added before the Right one, so docking gives the scroll bar its
            // edge first and the viewer takes the rest.
            Controls.Add(_ArtViewer);
            Controls.Add(_VScrollBar);
        }
        #endregion

        #region Properties
        public ArtViewer ArtViewer
        {
            get { return _ArtViewer; }
        }

        public VScrollBar ScrollBar
        {
            get { return _VScrollBar; }
        }

        public int TotalCols
        {
            get { return _ArtViewer.TotalCols; }
        }

        public ArtType ArtType
        {
            get { return _ArtViewer.ArtType; }
            set
            {
                _ArtViewer.ArtType = value;
                // A new item list changes the row count without any resize, so the range is set
                // again here.
                ArtViewer_Resize(this, EventArgs.Empty);
            }
        }

        public Color GridColor
        {
            get { return _ArtViewer.GridColor; }
            set { _ArtViewer.GridColor = value; }
        }

        public Color SelectionBackColor
        {
            get { return _ArtViewer.SelectionBackColor; }
            set { _ArtViewer.SelectionBackColor = value; }
        }

        public Color SelectionColorBorder
        {
            get { return _ArtViewer.SelectionColorBorder; }
            set { _ArtViewer.SelectionColorBorder = value; }
        }
        #endregion

        #region Events
        /// <summary>
        /// Shows the rows from the scroll bar's value down.
        /// </summary>
        public void _VScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            _ArtViewer.TopRow = _VScrollBar.Value;
        }

        private void ArtViewer_Resize(object sender, EventArgs e)
        {
            _VScrollBar.Minimum = 0;
            // With LargeChange 1 the bar can reach Maximum itself: 13 rows give Maximum 12 and
            // values 0 to 12, the last of which puts the final row at the top. An empty list gives
            // 0.
            _VScrollBar.LargeChange = 1;
            _VScrollBar.Maximum = Math.Max(0, _ArtViewer.TotalRows - 1);
        }
        #endregion
    }
}
