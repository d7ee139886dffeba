/*
 * Two small colour structs hold 8-bit red, green and blue values. RGBText adds a name and an
 * altitude, and writes itself into Adobe swatch (.aco) and colour table (.act) files, which
 * TerrainCollection.SaveACO builds entry by entry. RGB is the plain triple. It serializes to XML
 * as R, G and B attributes, reads and writes three raw bytes, and copies itself to or from a pixel
 * buffer in blue-green-red byte order. Both convert to an opaque System.Drawing.Color.
 */
using System;
using System.IO;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace X.Projects.GWP
{
	public struct RGBText : IRGB
	{
		private string x_Name;
		private short x_Altitude;
		private byte x_Red;
		private byte x_Green;
		private byte x_Blue;
		public byte Red 
		{
			get
			{
				return x_Red;
			}
			set
			{
				x_Red = value;
			}
		}
		public byte Green 
		{
			get
			{
				return x_Green;
			}
			set
			{
				x_Green = value;
			}
		}
		public byte Blue 
		{
			get
			{
				return x_Blue;
			}
			set
			{
				x_Blue = value;
			}
		}
		public string Name 
		{
			get
			{
				return x_Name;
			}
			set
			{
				x_Name = value;
			}
		}
		public short Altitude 
		{
			get
			{
				return x_Altitude;
			}
			set
			{
				x_Altitude = value;
			}
		}
		
		internal RGBText(byte r, byte g, byte b, string name, short z)
		{
			x_Red = r;
			x_Green = g;
			x_Blue = b;
			x_Name = name;
			x_Altitude = z;
		}
		public static RGBText Set(System.Drawing.Color color, string name, short z)
		{
			return Set(color.R, color.G, color.B, name, z);
		}
		public static RGBText Set(byte r, byte g, byte b, string name, short z)
		{
			return new RGBText(r, g, b, name, z);
		}
		/// <summary>
		/// Writes one version 2 swatch record. It starts with the same 10-byte colour block as
		/// SaveACO, then writes the name as a 4-byte length, UTF-16 big-endian text and a 2-byte
		/// terminator. For Terraform it writes the altitude label in place of the name.
		/// </summary>
		public void SaveACOText(BinaryWriter aco, RGBType t)
		{
			byte z = 0;
            // Colour space 0 (RGB) comes first as a big-endian 16-bit word. Each channel is then
            // written twice, so a byte v becomes the 16-bit value v*257; for example 0xFF becomes
            // 0xFFFF. The last word is unused for RGB and stays zero.
            aco.Write(z);
            aco.Write(z);
            aco.Write(x_Red);
            aco.Write(x_Red);
            aco.Write(x_Green);
            aco.Write(x_Green);
            aco.Write(x_Blue);
            aco.Write(x_Blue);
            aco.Write(z);
            aco.Write(z);
            // These two zeros together with the next two bytes form a 4-byte big-endian length;
            // only its low two bytes are ever set.
            aco.Write(z);
            aco.Write(z);

            byte[] buff;
            // This encoding is big-endian UTF-16. GetBytes emits no byte-order mark, so only the
            // characters reach the file.
            System.Text.UnicodeEncoding unicode = new System.Text.UnicodeEncoding(true, true);
            string synname = this.ToAcoText();

            switch (t)
            {
            	case RGBType.Terra:
            	case RGBType.Gamma: synname = this.ToAcoText();
            		break;
            	case RGBType.Terraform: synname = this.ToAltitudeAcoText();
            		break;
            }

            buff = unicode.GetBytes(synname);

            // The length counts UTF-16 code units plus one for the terminator written at the end.
            // For example, "Sand" gives 8 bytes, which is 4 units, so total is 5.
            int total = buff.Length / 2 + 1;

            aco.Write((byte)(total >> 8));
            aco.Write((byte)total);
            for (int i = 0; i < buff.Length; i++)
            {
                aco.Write(buff[i]);
            }
            aco.Write(z);
            aco.Write(z);
		}
		/// <summary>
		/// Writes only the 10-byte version 1 record, with the same layout as the start of
		/// SaveACOText.
		/// </summary>
		public void SaveACO(BinaryWriter aco)
		{
			byte z = 0;
            aco.Write(z);
            aco.Write(z);
            aco.Write(x_Red);
            aco.Write(x_Red);
            aco.Write(x_Green);
            aco.Write(x_Green);
            aco.Write(x_Blue);
            aco.Write(x_Blue);
            aco.Write(z);
            aco.Write(z);
		}
		/// <summary>
		/// Writes three bytes per entry, so 256 calls make a 768-byte colour table.
		/// </summary>
		internal void SaveACT(BinaryWriter act)
		{
			act.Write(x_Red);
			act.Write(x_Green);
			act.Write(x_Blue);
		}
		/// <summary>
		/// The altitude prefix is left out when the altitude equals 256, the value SavePS passes.
		/// Name Sand with colour 10,20,30 gives "Sand (10,20,30)"; with altitude 5 it gives "[5]
		/// Sand (10,20,30)".
		/// </summary>
		public override string ToString()
		{
			return string.Format("{4}{3}({0},{1},{2})", x_Red, x_Green, x_Blue,
			                    (x_Name == "")?"":x_Name + " ",
			                    (x_Altitude == 256)?"":"[" + x_Altitude + "] ");
		}
		public string ToAltitudeAcoText()
		{
			return string.Format("[{0}] Altitude", x_Altitude);
		}
		public string ToAcoText()
		{
			return x_Name;
		}
		public System.Drawing.Color ToColor()
		{
			return System.Drawing.Color.FromArgb(x_Red, x_Green, x_Blue);
		}
	}

	[Serializable]
	public struct RGB
	{
		private byte x_Red;
		private byte x_Green;
		private byte x_Blue;
		[XmlAttribute("R")]
		public byte Red 
		{
			get
			{
				return x_Red;
			}
			set
			{
				x_Red = value;
			}
		}
		[XmlAttribute("G")]
		public byte Green 
		{
			get
			{
				return x_Green;
			}
			set
			{
				x_Green = value;
			}
		}
		[XmlAttribute("B")]
		public byte Blue 
		{
			get
			{
				return x_Blue;
			}
			set
			{
				x_Blue = value;
			}
		}
		
		internal RGB(byte r, byte g, byte b)
		{
			x_Red = r;
			x_Green = g;
			x_Blue = b;
		}
		public static RGB Set(System.Drawing.Color color)
		{
			return Set(color.R, color.G, color.B);
		}
		public static RGB Set(byte r, byte g, byte b)
		{
			return new RGB(r, g, b);
		}
		public override string ToString()
		{
			return string.Format("({0},{1},{2})", x_Red, x_Green, x_Blue);
		}
		public System.Drawing.Color ToColor()
		{
			return System.Drawing.Color.FromArgb(x_Red, x_Green, x_Blue);
		}
		
		// Standard Binary
		public static RGB Read(BinaryReader bin)
		{
			// Reads exactly three bytes in R, G, B order, the same order Write uses.
			byte r, g, b; 
			r = bin.ReadByte(); 
			g = bin.ReadByte(); 
			b = bin.ReadByte();
			return RGB.Set(r, g, b);
		}
		public void Write(BinaryWriter bin)
		{
			bin.Write(x_Red); 
			bin.Write(x_Green); 
			bin.Write(x_Blue);
		}
		
		// Image Handling
		public unsafe void ToPixel(ref byte* pixel, int x, int y, int stride)
		{
			// x is a byte offset within the row, not a pixel index, so callers must scale it by
			// bytes per pixel themselves. Blue sits at the lowest address and red two bytes above
			// it, the order GDI+ uses for 24- and 32-bit bitmaps.
			pixel[x+2 + (y * stride)] = x_Red;
			pixel[x+1 + (y * stride)] = x_Green;
			pixel[x + (y * stride)] = x_Blue;
		}
		public static unsafe RGB FromPixel(byte* pixel, int x, int y, int stride)
		{
			// Reads back the three bytes ToPixel writes and maps them to red, green and blue.
			return new RGB(pixel[x+2 + (y*stride)], pixel[x+1 + (y*stride)], pixel[x+(y*stride)]);
		}
	}
}
