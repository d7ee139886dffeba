/*
 * Holds 256 terrain slots indexed by byte ID and serialized to Terrains.xml in the system
 * directory. Load first creates a default file of empty slots if none exists. It then fills the
 * shared Core.TerrainCollection from the file, placing each terrain in the slot named by its ID.
 * SavePS and SaveACO export the colours as Photoshop swatches (.aco) and a colour table (.act),
 * and GetPalette builds a 256-entry GDI+ palette from the same slots.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using X.Framework.IO;

namespace X.Projects.GWP.Transitions
{
	[XmlRoot("Terrains")]
	public class TerrainCollection
	{
		private readonly string _Filename;
		private Terrain[] _Terrains;
		
		public TerrainCollection()
		{
			_Filename = Path.Combine(Manager.GetDirectoryPath(GManagerGroup.System), "Terrains.xml");
			_Terrains = new Terrain[256];
		}
		
		/// <summary>
		/// Fills the shared collection with 256 black "-Empty-" terrains and writes it to f, so the
		/// deserialize that follows always finds a file.
		/// </summary>
		private void CheckTerrains(string f, Parse p)
		{
			if (!File.Exists(f))
			{
				if (p != null) p.SendMessage("Creating Default Terrains...");
				
				for (int i = 0; i < 256; i++)
				{
					Core.TerrainCollection[(byte)i] = new Terrain("-Empty-", (byte)i, 0, System.Drawing.Color.FromArgb(0, 0, 0), false);
				}
				Manager.XmlSerialize<TerrainCollection>(f, Core.TerrainCollection);
			}
		}
		
		public void Load(Parse p)
		{
			string file = Path.Combine(Manager.GetDirectoryPath(GManagerGroup.System), "Terrains.xml");
			
			CheckTerrains(file, p);
			
			TerrainCollection loaded = Manager.XmlDeserialize<TerrainCollection>(file);
			
			// Every slot is reset first, so IDs missing from the file stay "-Empty-". If two
			// loaded terrains share an ID, the later one wins.
			for (int i = 0; i < 256; i++)
			{
				Core.TerrainCollection[(byte)i] = new Terrain("-Empty-", (byte)i, 0, System.Drawing.Color.FromArgb(0, 0, 0), false);
			}
			if (p != null) p.SendMessage("Loading Terrains...");
			
			for (int i = 0; i < loaded.Terrains.Length; i++)
			{
				Core.TerrainCollection[loaded.Terrains[i].ID] = loaded.Terrains[i];
			}
		}
		
		public void Populate(ListBox listb)
		{
			listb.Items.Clear();
			listb.BeginUpdate();
			foreach (Terrain g in this._Terrains)
			{
				listb.Items.Add(g);
			}
			listb.EndUpdate();
		}
		public void PopulateCombo(ComboBox listb)
		{
			listb.Items.Clear();
			listb.BeginUpdate();
			foreach (Terrain g in this._Terrains)
			{
				listb.Items.Add(g);
			}
			listb.EndUpdate();
		}

		public void SavePS()
		{
			List<RGBText> swatches = new List<RGBText>();
			
			Core.Client.Write("Saving Terrain.aco & Terrain.act ...");
			
			// The palette of an 8bpp bitmap has 256 entries. The list therefore gets one
			// placeholder per possible ID before each terrain overwrites its own slot.
			ColorPalette palette = this.GetPalette();
			for (int i = 0; i < palette.Entries.Length; i++)
			{
				swatches.Add(RGBText.Set(Color.Black, "-Empty-", 256));
			}
			foreach(Terrain t in this._Terrains)
			{
				swatches[t.ID] = RGBText.Set(t.Color, t.Name, 256);
			}
			
			SaveACO("Terrain", swatches, RGBType.Terra);
			Core.Client.WriteLine("Done...");
		}
		/// <summary>
		/// The .act file gets every list entry in order, placeholders included. The .aco file gets
		/// only entries not named "-Empty-". These are written first as a version 1 section and
		/// then as a version 2 section with names, and each section carries its own count.
		/// </summary>
		public void SaveACO(string name, List<RGBText> list, RGBType t)
		{
			int count = list.Count - 1;
			List<RGBText> cleanList = new List<RGBText>();
			for (int i = 0; i <= count; i++)
			{
				if (!list[i].Name.Equals("-Empty-"))
				{
					cleanList.Add(list[i]);
				}
			}
			
			FileStream fs = new FileStream(Path.Combine(Manager.GetDirectoryPath(GManagerGroup.Photoshop), name + ".aco"), FileMode.Create);
			BinaryWriter aco = new BinaryWriter(fs);
			
			FileStream fs2 = new FileStream(Path.Combine(Manager.GetDirectoryPath(GManagerGroup.Photoshop), name + ".act"), FileMode.Create);
			BinaryWriter writer = new BinaryWriter(fs2);
			// Slots past the end of the list keep their default zero colour and are written as
			// black.
			RGBText[] act = new RGBText[256]; 
			for (int i = 0; i <= count; i++)
			{
				act[i] = list[i];
			}
			foreach (RGBText b in act)
			{
				b.SaveACT(writer);
			}
			writer.Close(); 
			fs2.Close();
			     
			
			count = cleanList.Count;
			byte z = 0;
			
			// Header Start
			// Version 1 section: a 2-byte big-endian version, then a 2-byte big-endian count.
			aco.Write(z);
			z = 1;
			aco.Write(z);
			// The count is written as a big-endian 16-bit word; for example, 300 gives the bytes 1
			// and 44.
			z = (byte)(count >> 8);
			aco.Write(z);
			z = (byte)count;
			aco.Write(z);
			foreach (RGBText rgb in cleanList)
			{
				rgb.SaveACO(aco);
			}

			z = 0;
			aco.Write(z);
			z = 2;
			aco.Write(z);
			z = (byte)(count >> 8);
			aco.Write(z);
			z = (byte)count;
			aco.Write(z);
			foreach (RGBText rgb in cleanList)
			{
				rgb.SaveACOText(aco, t);
			}
			
			aco.Close();
			fs.Close();
		}
		[XmlIgnore]
		public Terrain this[byte index]
		{
			get
			{
				return this._Terrains[index];
			}
			set
			{
				this._Terrains[index] = value;
			}
		}
		[XmlArray, XmlArrayItem("Terrain")] 
		public Terrain[] Terrains
		{
			get
			{
				return _Terrains;
			}
			set
			{
				_Terrains = value;
			}
		}
		public ColorPalette GetPalette()
		{
			// ColorPalette has no public constructor, so an 8bpp indexed bitmap supplies one with
			// 256 entries.
			Bitmap b = new Bitmap(2,2,PixelFormat.Format8bppIndexed);
			ColorPalette pal = b.Palette;

			// The loop stops at 254 because a byte counter tested against 255 would wrap to 0 and
			// never end, so slot 255 is set after the loop. If a lookup throws, for example on a
			// null slot, the entry is left black.
			for (byte i = 0; i <= 254; i++)
			{
				try { pal.Entries[i] = this[i].Color; }
				catch { pal.Entries[i] = Color.Black; }
			}
			pal.Entries[255] = this[255].Color;
			b.Dispose();
			return pal;
		}
	}
}
