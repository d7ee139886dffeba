/*
 * An altitude entry pairs an id byte with a height Z and a display colour, serialised to XML as
 * the attributes ID, Z, R, G and B. It can draw itself as a coloured swatch with its label, either
 * as an owner-drawn list item or in a side bar.
 */
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;

namespace X.Projects.GWP.Transitions
{
    public class Altitude : IRGB
    {
        #region Fields

        private short _Z;
        private RGB _RGB;
        private byte _ID;
        #endregion
        #region Ctors

        /// <summary>
        /// Default entry: id 0, height 0, black.
        /// </summary>
        public Altitude()
        {
            _ID = 0;
            _Z = 0;
            _RGB = RGB.Set(0, 0, 0);
        }
        public Altitude(byte id, short z, Color color)
        {
            _ID = id;
            _Z = z;
            _RGB = RGB.Set(color);
        }
        #endregion
        #region Methods
        /// <summary>
        /// Label used by both drawing methods: the id as two hex digits in brackets, then Z; id 10
        /// with Z -5 gives "[0A] -5".
        /// </summary>
        public override string ToString()
        {
            return string.Format("[{0:X2}] {1}", _ID, _Z);
        }
        #endregion
        #region Properties
        /// <summary>
        /// Color itself is not serialised; its channels are written through the R, G and B
        /// attributes below, which read and write the same _RGB.
        /// </summary>
        [XmlIgnore]
        public Color Color
        {
            get { return _RGB.ToColor(); }
            set { _RGB = RGB.Set(value); }
        }
        [XmlAttribute]
        public short Z
        {
            get { return _Z; }
            set { _Z = value; }
        }
        [XmlAttribute]
        public byte ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        #endregion
        #region GraphicList
        /// <summary>
        /// Draws a 16x10 outlined box with the colour filled one pixel inside, the label 20 pixels
        /// right of the item's left edge, and the focus rectangle; the brushes and pen created here
        /// are disposed at the end.
        /// </summary>
        public void DrawGraphicList(DrawItemEventArgs e)
        {
            SolidBrush color = new SolidBrush(Color);
            SolidBrush forecolor = new SolidBrush(e.ForeColor);
            Pen forepen = new Pen(Color.Black);

            e.DrawBackground();
            e.Graphics.DrawRectangle(forepen, new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 1, 16, 10));
            e.Graphics.FillRectangle(color, new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 15, 9));
            e.Graphics.DrawString(ToString(), e.Font, forecolor, e.Bounds.X + 20, e.Bounds.Y);
            e.DrawFocusRectangle();
            forepen.Dispose();
            color.Dispose();
            forecolor.Dispose();
        }

        /// <summary>
        /// Draws a size-by-size swatch at (x, y) with a black outline and the label in 10-point
        /// Courier, placed size + 4 pixels to the right.
        /// </summary>
        public void DrawColorSideBar(Graphics g, int x, int y, int size)
        {
            Font font = new Font("Courier", 10);
            SolidBrush color = new SolidBrush(Color);
            SolidBrush forecolor = new SolidBrush(Color.Black);
            Pen forepen = new Pen(Color.Black);
            g.DrawRectangle(forepen, new Rectangle(x + 1, y + 1, size, size));
            g.FillRectangle(color, new Rectangle(x + 2, y + 2, size - 1, size - 1));
            g.DrawString(ToString(), font, forecolor, x + (size + 4), y);
            font.Dispose();
            forepen.Dispose();
            color.Dispose();
            forecolor.Dispose();
        }
        #endregion
        [XmlAttribute("R")]
        public byte Red { get { return _RGB.Red; } set { _RGB.Red = value; } }
        [XmlAttribute("G")]
        public byte Green { get { return _RGB.Green; } set { _RGB.Green = value; } }
        [XmlAttribute("B")]
        public byte Blue { get { return _RGB.Blue; } set { _RGB.Blue = value; } }
    }
}
