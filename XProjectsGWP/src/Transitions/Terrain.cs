/*
 * Describes one terrain type: a byte transition ID, a name, a land tile, an RGB drawing colour and
 * a random flag. XML serialisation goes through the attribute properties Name, ID, TileID, R, G, B
 * and Random. Color and Tile are ignored and rebuilt from those attributes, with TileID going
 * through Tile.AddTile just as the full constructor does. The class can also draw itself as a
 * colour swatch with text, both for owner-drawn list items and for a side bar.
 */
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace X.Projects.GWP.Transitions
{
    public class Terrain : IRGB
    {
        Tile _Tile;
        string _Name;
        byte _Transition;
        RGB _RGB;
        bool _Random;

        /// <summary>
        /// XmlSerializer needs a parameterless constructor; the fields are then filled through the
        /// attribute setters.
        /// </summary>
        public Terrain()
        {
        }

        public Terrain(string name, byte id, ushort tileid, Color color, bool random)
        {
            _Name = name;
            _Tile = Tile.AddTile(tileid);
            _RGB = RGB.Set(color);
            _Transition = id;
            _Random = random;
        }

        public System.Drawing.Bitmap TileImage()
        {
            // Wraps the land art for the tile's ID in a new Bitmap, which the caller then owns and
            // must dispose.
            return new Bitmap(X.Framework.Ultima.Origin.Art.GetLand(_Tile.ID));
        }

        public override string ToString()
        {
            // Puts the ID in brackets before the name, e.g. ID 5 and name Grass become "[5]
            // Grass".
            return string.Format("[{0}] {1}",_Transition.ToString(), _Name);
        }

        [Category("Color"),
        Description("This is the drawing color for this tile type.")]
        [XmlIgnore()]
        public Color Color
        {
            get { return _RGB.ToColor(); }
            set { _RGB = RGB.Set(value); }
        }

        [Category("Key")]
        public HashKey Hash
        {
            get
            {
                // The key is just the ID byte, so two terrains with the same ID get the same hash
                // whatever their name or tile.
                byte[] key = { _Transition };
                return HashKey.SetHash(key);
            }
        }

        [Category("Tile"),
        Description("Default Terrain tile.")]
        [XmlIgnore()]
        public Tile Tile
        {
            get { return _Tile; }
            set { _Tile = value; }
        }

        public string Hex
        {
            // X2 pads to at least two upper-case hex digits: tile 0x3 gives "03", tile 0x1A4 gives
            // "1A4".
            get { return string.Format("{0:X2}", _Tile.ID); }
        }

        [XmlAttribute()]
        [Category("Tile Name"),
        Description("This is the name of the tile.")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [XmlAttribute()]
        [Category("Key")]
        public byte ID
        {
            get { return _Transition; }
            set { _Transition = value; }
        }

        [XmlAttribute()]
        public ushort TileID
        {
            get { return _Tile.ID; }
            // Setting TileID resolves the tile through Tile.AddTile, which is how a deserialised
            // terrain gets its Tile back.
            set { _Tile = Tile.AddTile(value); }
        }

        [XmlAttribute("R")]
        public byte Red
        {
            get { return _RGB.Red; }
            set { _RGB.Red = value; }
        }

        [XmlAttribute("G")]
        public byte Green
        {
            get { return _RGB.Green; }
            set { _RGB.Green = value; }
        }

        [XmlAttribute("B")]
        public byte Blue
        {
            get { return _RGB.Blue; }
            set { _RGB.Blue = value; }
        }

        [XmlAttribute()]
        public bool Random
        {
            get { return _Random; }
            set { _Random = value; }
        }

        public void DrawGraphicList(System.Windows.Forms.DrawItemEventArgs e)
        {
            SolidBrush sb = new SolidBrush(Color);
            SolidBrush wb = new SolidBrush(e.ForeColor);
            Pen p = new Pen(Color.Black);
            e.DrawBackground();

            // The outline covers pixels 1 to 17 across and 1 to 11 down. The 15x9 fill at offset 2
            // covers exactly its interior, and the text starts at 20, clear of the swatch.
            e.Graphics.DrawRectangle(p, new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 1, 16, 10));
            e.Graphics.FillRectangle(sb, new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 15, 9));
            e.Graphics.DrawString(this.ToString(), e.Font, wb, e.Bounds.X + 20, e.Bounds.Y);
            e.DrawFocusRectangle();
            p.Dispose();
            sb.Dispose();
            wb.Dispose();
        }

        public void DrawColorSideBar(Graphics g, int x, int y, int size)
        {
            Font f = new Font("Arial", 10f);
            SolidBrush sb = new SolidBrush(Color);
            SolidBrush bb = new SolidBrush(Color.Black);
            Pen p = new Pen(Color.Black);
            
            // Same layout with a square swatch: the size-1 fill at offset 2 sits just inside the
            // outline, and the name starts 4 pixels past the swatch.
            g.DrawRectangle(p, new Rectangle(x + 1, y + 1, size, size));
            g.FillRectangle(sb, new Rectangle(x + 2, y + 2, size - 1, size - 1));
            g.DrawString(_Name, f, bb, x + (size + 4f), y);

            f.Dispose();
            p.Dispose();
            sb.Dispose();
            bb.Dispose();
        }
    }
}
