/*
 * Keeps a 256-slot table of altitude entries indexed by byte ID and saves it to an XML file in the
 * system directory. It also exports the same colours as a swatch file (.aco) and a colour-table
 * file (.act). Load first calls CheckAltitudes, which writes a default file only when none exists.
 * It then deserialises the file, resets every slot of Core.AltitudeCollection to a black
 * placeholder with Z 256, and copies each loaded entry in by its ID. SavePS builds RGBText entries
 * from the palette size and the table and hands them to SaveACO, where Z 256 marks a slot to leave
 * out of the swatch file.
 */
using System.IO;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Imaging;
using X.Framework.IO;

namespace X.Projects.GWP.Transitions
{
    [XmlRoot("Altitudes")]
    public class AltitudeCollection
    {
        /// <summary>
        /// StartZ to EndZ spans 240 values (-112 to 127). CheckAltitudes gives them IDs 16 to 255,
        /// so the range exactly fills the byte IDs above 15.
        /// </summary>
        public const int StartZ = -112;
        public const int EndZ = 127;

        /// <summary>
        /// Indexed by altitude ID; the indexer and the XML Altitudes property both read and write
        /// this array directly.
        /// </summary>
        Altitude[] _Altitudes;
        string _Filename;

        public AltitudeCollection()
        {
            _Altitudes = new Altitude[256];

            _Filename = Path.Combine(Manager.GetDirectoryPath(GManagerGroup.System), "Altitudes.xml");
        }


        void CheckAltitudes(string p, Parse parse)
        {
            // Default IDs start at 16: z = -112 gets ID 16 and z = 127 gets ID 255, each coloured
            // grey with R = G = B = ID.
            int ID = 16;

            if (File.Exists(p) == false)
            {
                if (parse != null)
                    parse.SendMessage("Creating Default Altitudes...");

                _Altitudes = new Altitude[256];

                // Every slot first gets a black placeholder with Z 256, the value SaveACO skips,
                // so IDs 0 to 15 stay placeholders.
                for (int i = 0; i < 256; i++)
                    Core.AltitudeCollection[(byte)i] = new Altitude((byte)i, 256, Color.FromArgb(0, 0, 0));

                for (int z = StartZ; z <= EndZ; z++, ID++)
                    Core.AltitudeCollection[(byte)ID] = new Altitude((byte)ID, (short)z, Color.FromArgb(ID, ID, ID));


                Manager.XmlSerialize<AltitudeCollection>(p, Core.AltitudeCollection);
            }

           
        }

        public void Load(Parse p)
        {
            string file = Path.Combine(Manager.GetDirectoryPath(GManagerGroup.System), "Altitudes.xml");
    
            CheckAltitudes(file, p);

            AltitudeCollection altitudes = Manager.XmlDeserialize<AltitudeCollection>(file);

            // The reset comes before the overlay so that slots absent from the file end up as
            // placeholders rather than keeping earlier entries.
            for (int i = 0; i < 256; i++)
                Core.AltitudeCollection[(byte)i] = new Altitude((byte)i, 256, Color.FromArgb(0, 0, 0));

            // p is used here without a null check, so Load needs a non-null Parse.
            p.SendMessage("Loading Altitudes...");

            // Entries are placed by their own ID, not their position in the file; if two share an
            // ID, the later one wins.
            for (int i = 0; i < altitudes.Altitudes.Length; i++)
                Core.AltitudeCollection[altitudes.Altitudes[i].ID] = altitudes.Altitudes[i];
        }

        public void SavePS()
        {
            System.Collections.Generic.List<RGBText> aco_text = new System.Collections.Generic.List<RGBText>();

            Core.Client.Write("Saving Altitude.aco & Altitude.act ...");


            ColorPalette palette = GetPalette();

            // An 8-bit indexed palette has 256 entries, so the list gets one placeholder per
            // possible ID before real altitudes overwrite their own slot.
            for (int i = 0; i < palette.Entries.Length; i++)
                aco_text.Add(RGBText.Set(Color.Black, "", 256));

            foreach (Altitude a in _Altitudes)
                aco_text[a.ID] = RGBText.Set(a.Color, "Altitude", a.Z);

            SaveACO("Altitude", aco_text, RGBType.Terraform);
            
            Core.Client.WriteLine("Done...");
        }

        public void SaveACO(string name, System.Collections.Generic.List<RGBText> list, RGBType t)
        {
            int count = list.Count;

            FileStream aco_stream = new FileStream(Path.Combine(Manager.GetDirectoryPath(GManagerGroup.Photoshop), name + ".aco"), FileMode.Create);
            BinaryWriter aco_writer = new BinaryWriter(aco_stream);

            FileStream act_stream = new FileStream(Path.Combine(Manager.GetDirectoryPath(GManagerGroup.Photoshop), name + ".act"), FileMode.Create);
            BinaryWriter act_writer = new BinaryWriter(act_stream);

            int length = 0;

            // length counts only non-placeholder entries; it goes into both section headers and
            // must match the number of entries each section loop writes.
            for (int i = 0; i < count; ++i)
            {
                if (list[i].Altitude != 256)
                    length++;
            }

            /* version */
            byte write = 0;
            // Each section header is a 16-bit big-endian version followed by a 16-bit big-endian
            // count.
            aco_writer.Write(write);

            write = 1;
            aco_writer.Write(write);

            // High byte then low byte: a length of 240 is written as 0x00, 0xF0.
            write = (byte)(length >> 8);
            aco_writer.Write(write);
            write = (byte)length;
            aco_writer.Write(write);


            for (int i = 0; i < count; ++i)
            {
                if (list[i].Altitude != 256)
                    list[i].SaveACO(aco_writer);
            }

            /* version */
            write = 0;
            aco_writer.Write(write);

            // The second section repeats the same entries through SaveACOText with the given
            // RGBType.
            write = 2;
            aco_writer.Write(write);

            write = (byte)(length >> 8);
            aco_writer.Write(write);
            write = (byte)length;
            aco_writer.Write(write);

            for (int i = 0; i < count; ++i)
            {
                if (list[i].Altitude != 256)
                    list[i].SaveACOText(aco_writer, t);
            }

            aco_writer.Close();
            aco_stream.Close();

            int q = 0;

            // Unlike the swatch file, the colour table keeps placeholders, so list position equals
            // palette index. After this loop q equals count, and the next loop pads with black up
            // to 256 entries, or adds none if count is 256 or more.
            for (int i = 0; i < count; ++i, q++)
                list[i].SaveACT(act_writer);

            for (int i = q; i < 256; ++i)
                RGBText.Set(Color.Black, "", 0).SaveACT(act_writer);

            act_writer.Close();
            act_stream.Close();
        }

        [XmlIgnore()]
        public Altitude this[byte index]
        {
            get { return _Altitudes[index]; }
            set { _Altitudes[index] = value; }
        }

        [XmlArray()]
        [XmlArrayItem("Altitude")]
        public Altitude[] Altitudes
        {
            get { return _Altitudes; }
            set { _Altitudes = value; }
        }


        public ColorPalette GetPalette()
        {
            // The bitmap exists only to obtain a 256-entry ColorPalette and is disposed once the
            // entries are set.
            Bitmap bmp = new Bitmap(2, 2, PixelFormat.Format8bppIndexed);

            ColorPalette p = bmp.Palette;

            byte count = 0;

            // The counter is a byte, so it cannot reach 256: the loop ends when it wraps from 255
            // back to 0, after the last entry is set.
            do
            {
                // Any exception while reading a slot, such as an empty (null) slot, leaves black
                // at that index.
                try
                {
                    p.Entries[count] = _Altitudes[count].Color;
                }
                catch
                {
                    p.Entries[count] = Color.Black;
                }

                count++;

            } while (count != 0);
            
            bmp.Dispose();
            return p;
        }

    }
}
