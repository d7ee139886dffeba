/*
 * Turns a project's Terrain.bmp and Altitude.bmp into map, staidx and statics files, and can also
 * create those two bitmaps for a new project. CreateProject renders the terrain and altitude maps
 * into 8-bit indexed bitmaps under Projects/<MapName>/<MapID>, and Compile later reads them back
 * from that same folder. Compile converts each pixel to a terrain or altitude id and picks a tile
 * per cell from the transition table using the cell's eight neighbours. It writes the cells in 8x8
 * blocks under Maps. Statics chosen by the transitions are collected per block during the pass and
 * written only after the whole map pass ends without an exception.
 */
using System;
using System.IO;
using X.Framework;
using System.Drawing;
using System.Drawing.Imaging;
using X.Framework.IO;
using X.Framework.Ultima;
using X.Projects.GWP.Renders;
using X.Framework.Drawing;
using X.Projects.GWP.Transitions;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace X.Projects.GWP
{
    public class Compiler
    {
        private static Dictionary<Transition, Terrain> _GetCorrectTerrain;

        public void InitializeCompiler()
        {
            // Replaces the static dictionary with an empty one; being static, it is shared by
            // every Compiler instance.
            _GetCorrectTerrain = new Dictionary<Transition, Terrain>();
        }
        public void Compile(ThreadProgressBar[] progressbars, MapInfo m)
        {
            // Cells are grouped into 8x8 blocks throughout this method, so blockwidth and
            // blockheight are expected to count those blocks along each axis.
            short width = (short)m.MapSize.Width, height = (short)m.MapSize.Height, blockwidth = (short)m.MapBlockSize.Width, blockheight = (short)m.MapBlockSize.Height;
            int mXhalf = width / 2, mYhalf = height / 2;
            Rectangle r = new Rectangle(0, 0, width, height);
            Core.Client.WriteLine();
            Core.Client.WriteLine("Genesis is now preparing to compile the map.  Please understand Genesis will Compile the map and create the required map files for your world.  Also a notice is that Genesis may compile longer depending on your machine's performance. It is recommended that you have at least 256mb of RAM for the compile to be successfully quick.");
            Core.Client.WriteLine();
            Stopwatch sw = new Stopwatch();
            Stopwatch swm = new Stopwatch();
            sw.Start();
            swm.Start();
            // Caches the blocks of the current 8-column strip, keyed by linear block index, until
            // the strip is flushed to the map file.
            Dictionary<int, MapBlock> mBlock = new Dictionary<int, MapBlock>();
            // One list of statics per block, sized one larger than the block count on each axis;
            // only the first blockwidth by blockheight lists are written out.
            List<StaticCell>[,] _Statics = new List<StaticCell>[blockwidth + 1, blockheight + 1];
            #region Prepare Statics
            Core.Client.WriteLine("Preparing Statics...");
            progressbars[0].Initialize(blockheight);
            int cellIndex = 0, blockIndex = 0, xInBlock = 0, yInBlock = 0, xBlock = 0, yBlock = 0;
            for (int i = 0; i <= blockwidth; i++)
            {
                progressbars[0].PerformProgress(i);
                for (int z = 0; z <= blockheight; z++)
                    _Statics[i, z] = new List<StaticCell>();
            }
            progressbars[0].Initialize(blockheight);
            Core.Client.WriteLine(Utility.CompletedTimeStamp(swm));
            swm.Restart();
            #endregion
            Core.Client.FindForm<MapCompile>().CompileText("Compile Progress");
            Core.Client.WriteLine("Compiling Map...");
            #region Compile Terrain/Altitude
            int left, right, bottom, top;
            byte id_cur;
            RoughEdge re = Core.RoughEdges;
            // Output goes to Maps/<MapName>\<MapID>, while the source bitmaps are read from
            // Projects/<MapName>/<MapID>.
            string map_path = Path.Combine(Manager.GetDirectoryPath(GManagerGroup.Maps), m.MapName + @"\" + m.MapID);
            Manager.EnsureDirectory(map_path);
            cellIndex = 0; blockIndex = 0; xInBlock = 0; yInBlock = 0; xBlock = 0; yBlock = 0;
            left = 0; right = 0; bottom = 0; top = 0;
            // Per-cell tables indexed [x, y]: terrain id from Terrain.bmp and altitude id from
            // Altitude.bmp.
            byte[,] Terrain_IDs = new byte[width, height];
            byte[,] Terrain_Alt_IDs = new byte[width, height];
            Core.Client.WriteLine("Building Terra and Terraform Tables...");
            progressbars[1].Initialize(1);
            #region Build Terrain/Altitude Id Tables
            string terra_path = Path.Combine(Path.Combine(Path.Combine(Manager.GetDirectoryPath(GManagerGroup.Projects), m.MapName), m.MapID.ToString()), "Terrain.bmp");
            string altitude_path = Path.Combine(Path.Combine(Path.Combine(Manager.GetDirectoryPath(GManagerGroup.Projects), m.MapName), m.MapID.ToString()), "Altitude.bmp");
            // Both bitmaps must exist. Otherwise Compile says so and returns before any map file is
            // written.
            if (!File.Exists(terra_path) || !File.Exists(altitude_path))
            {
                Core.Client.WriteLine(" -- The project's Terrain.bmp or Altitude.bmp is missing, so nothing was compiled.");
                return;
            }
            TerraCompile terra = new TerraCompile(width, height);
            terra.MapInfo = m;
            terra.Image = new Bitmap(terra_path);
            terra.Image.Palette = Core.TerrainCollection.GetPalette();
            // Locking as 8bppIndexed gives one palette-index byte per pixel; those bytes become
            // the ids later used to index TerrainCollection and AltitudeCollection.
            BitmapData t_Data = terra.Image.LockBits(r, ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);
            terra.DoRenderProgress(progressbars[0], m, t_Data.Scan0, t_Data.Stride);
            // Array.Copy treats the two-dimensional table as flat and row-major, so Terrain_IDs[x,
            // y] receives flat element x * height + y of Pixels.
            Array.Copy(terra.Pixels, 0, Terrain_IDs, 0, terra.Pixels.Length);
            terra.Image.UnlockBits(t_Data);
            terra.Dispose();
            TerraformCompile terraform = new TerraformCompile(width, height);
            terraform.MapInfo = m;
            terraform.Image = new Bitmap(altitude_path);
            terraform.Image.Palette = Core.AltitudeCollection.GetPalette();
            BitmapData a_Data = terraform.Image.LockBits(r, ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);
            terraform.DoRenderProgress(progressbars[0], m, a_Data.Scan0, a_Data.Stride);
            Array.Copy(terraform.Pixels, 0, Terrain_Alt_IDs, 0, terraform.Pixels.Length);
            terraform.Image.UnlockBits(a_Data);
            terraform.Dispose();
            #endregion
            progressbars[0].Initialize(blockwidth );
            progressbars[1].Initialize(1);
            short _lastalt;
            _lastalt = 0;
            Core.Client.WriteLine();
            Core.Client.WriteLine("Writing Map MUL File...");
            MapCell cell;
            // OpenOrCreate does not truncate an existing file; its length is reset on the next
            // lines, and each block's Write is handed its index along with the stream.
            FileStream mul = new FileStream(Path.Combine(map_path, string.Format("map{0}.mul", m.MapID)), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            Core.Client.WriteLine(Path.Combine(map_path, string.Format("map{0}.mul", m.MapID)));
            mul.SetLength(width * height * 3);// 3 bytes for tiles
            MapBlock block = new MapBlock();
            bool _error = false;
            // Columns are the outer loop, so one 8-column strip of blocks is finished before the
            // next begins. Example: xC = 13, yC = 21 gives xInBlock 5, xBlock 1, yInBlock 5,
            // yBlock 2, cellIndex 5*8+5 = 45 and blockIndex blockheight + 2.
            for (short xC = 0; xC < width; xC++)
            {
                xInBlock = xC % 8;
                xBlock = xC / 8;
                if (xInBlock == 0)
                    progressbars[0].PerformProgress(xBlock);
                _lastalt = 0;
                // Horizontal neighbours wrap: column 0 sees column width-1 on its left and the
                // last column sees column 0 on its right.
                if (xC == 0)
                    left = width - 1;
                else
                    left = xC - 1;
                if (xC == width - 1)
                    right = 0;
                else
                    right = xC + 1;
                for (short yC = 0; yC < height; yC++)
                {
                    _lastalt = 0;
                    yInBlock = yC % 8;
                    yBlock = yC / 8;
                    cellIndex = ((yInBlock * 8) + xInBlock) % 64;
                    blockIndex = xBlock * blockheight + yBlock ;
                    // The row below wraps from 0 to height-1, while on the last row the row above
                    // stays height-1 instead of wrapping.
                    if (yC == 0)
                        bottom = height - 1;
                    else
                        bottom = yC - 1;
                    if (yC == height - 1)
                        top = height-1;
                    else
                        top = yC +1;
                    // Logged once, when the pass reaches the map's centre cell.
                    if (xC == mXhalf && yC == mYhalf)
                        Core.Client.WriteLine("Are we there yet??");
                    // On the first row of each block the block is fetched from mBlock if an
                    // earlier column of this strip stored it, otherwise a new one is started; on a
                    // strip's first column every block is new because the cache was cleared.
                    if (yInBlock == 0)
                    {
                        if (!mBlock.ContainsKey(blockIndex))
                            block = new MapBlock();
                        else block = mBlock[blockIndex];
                    }
                    id_cur = Terrain_IDs[xC, yC];
                    // The key is built from the 3x3 neighbourhood in fixed order: row y-1 left to
                    // right, then the cell's own row, then row y+1, all using the indices chosen
                    // above.
                    HashKey key = HashKey.SetHash(new byte[] { Terrain_IDs[left, bottom], Terrain_IDs[xC, bottom], Terrain_IDs[right, bottom], Terrain_IDs[left, yC], id_cur, Terrain_IDs[right, yC], Terrain_IDs[left, top], Terrain_IDs[xC, top], Terrain_IDs[right, top] });
                    cell = block.Cells[cellIndex];
                    // The altitude from Altitude.bmp is set first; a chosen tile may then change
                    // it through ChangeAltID with the tile's Z.
                    cell.SetAltID(Core.AltitudeCollection[Terrain_Alt_IDs[xC,yC]].Z);
                    try
                    {
                        // Lookup order: exact neighbourhood transition, then a transition keyed by
                        // nine copies of the cell's own terrain id, then the terrain's own tile;
                        // only the two transition branches add statics.
                        if (Core.TransitionCollection.Transitions.ContainsKey(key.FullKey))
                        {
                            Transition transition = Core.TransitionCollection[key.FullKey];
                            Tile tile = transition.RandomMapTile();
                            // _lastalt holds the altitude before any tile Z is applied; it is
                            // passed to RandomStaticTile and shown in the error log.
                            _lastalt = cell.Altitude;
                            // RandomMapTile may return null, in which case the cell keeps its tile
                            // and altitude but statics are still chosen.
                            if (tile != null)
                            {
                                cell.ChangeTile((short)tile.ID);
                                cell.ChangeAltID(tile.Z);
                            }
                            transition.RandomStaticTile(id_cur, xC, yC, _lastalt, _Statics);
                        }
                        else
                        {
                            // TerrainCollection is indexed by the same id byte read from the
                            // bitmap.
                            Terrain terrain = Core.TerrainCollection[id_cur];
                            byte[] set = new byte[] { terrain.ID, terrain.ID, terrain.ID, terrain.ID, terrain.ID, terrain.ID, terrain.ID, terrain.ID, terrain.ID };
                            key = HashKey.SetHash(set);
                            if (Core.TransitionCollection.Transitions.ContainsKey(key.FullKey))
                            {
                                Transition transition = Core.TransitionCollection[key.FullKey];
                                Tile tile = transition.RandomMapTile();
                                _lastalt = cell.Altitude;
                                if (tile != null)
                                {
                                    cell.ChangeTile((short)tile.ID);
                                    cell.ChangeAltID(tile.Z);
                                }
                                transition.RandomStaticTile(id_cur, xC, yC, _lastalt, _Statics);
                            }
                            else
                            {
                                // With no transition at all, the terrain's own tile id and Z are
                                // used and no statics are added for this cell.
                                cell.ChangeTile((short)terrain.Tile.ID);
                                cell.ChangeAltID(terrain.Tile.Z);
                            }
                        }
                    }
                    catch (Exception ex){
                        // Any exception ends the compile: the cell and key are logged, the inner
                        // loop breaks, and _error then stops the outer loop before the current
                        // strip is flushed.
                        Core.Client.WriteLine("Location: X:{0}, Y:{1}, Z:{2} Key:{3}", xC, yC, _lastalt, key.FullKey);
                        Core.Client.WriteLine(ex.ToString());
                        _error = true;
                        break;
                    }
                    // Rough-edge checks run after the tile choice, comparing this cell's terrain
                    // id with the tile ids at (x-1, y-1), (x-1, y) and (x, y-1); each result is
                    // applied through ChangeAltID in that order.
                    cell.ChangeAltID(re.Check(id_cur, Core.TerrainCollection[Terrain_IDs[left, bottom]].Tile.ID, Edges.Corner));
                    cell.ChangeAltID(re.Check(id_cur, Core.TerrainCollection[Terrain_IDs[left, yC]].Tile.ID, Edges.Left));
                    cell.ChangeAltID(re.Check(id_cur, Core.TerrainCollection[Terrain_IDs[xC, bottom]].Tile.ID, Edges.Top));
                    block.Cells[cellIndex] = cell;
                    // A block is stored in mBlock once its last row is filled; later columns of
                    // the same strip fetch it again at yInBlock 0.
                    if (yInBlock == 7)
                    {
                        if (!mBlock.ContainsKey(blockIndex))
                            mBlock[blockIndex] = block;
                    }
                }
                if (_error) {
                    break;
                }
                // After a strip's eighth column every cached block is written with its index and
                // the cache is emptied, so only one strip of blocks is held at a time.
                if (xInBlock == 7)
                {
                    progressbars[1].Initialize(blockwidth);
                    int i = 0;
                    foreach (KeyValuePair<int, MapBlock> kv in mBlock)
                    {
                        progressbars[1].PerformProgress(i);
                        kv.Value.Write(kv.Key, mul);
                        i++;
                    }
                    mBlock.Clear();
                }
            }
            #endregion
            #region if (!_Error)
            // On error the map file is closed and the compile form is closed; no statics files are
            // created.
            if (_error){
                mul.Close();
                // Invoke runs Close on the thread that owns the MapCompile form.
                Core.Client.FindForm<MapCompile>().Invoke((MethodInvoker)delegate
                {
                    Core.Client.FindForm<MapCompile>().Close();
                });
            }
            else{
                FileStream sta, staidx;
                StaticIdx staticidx;
                StaticCell[] scells;
                string _Time;
                Core.Client.WriteLine(Utility.CompletedTimeStamp(swm));
                swm.Restart();
                Core.Client.WriteLine();
                Core.Client.WriteLine("Loading the Static Import Tiles... --> "+ DateTime.Now.ToString());
                // ImportTiles.Process receives the per-block static lists and the output folder
                // before the lists are written.
                ImportTiles.Process(_Statics, map_path);
                Core.Client.WriteLine();
                Core.Client.WriteLine("Writing Static MUL Files...");
                staidx = new FileStream(Path.Combine(map_path, string.Format("staidx{0}.mul", m.MapID)), FileMode.Create);
                Core.Client.WriteLine(Path.Combine(map_path, string.Format("staidx{0}.mul", m.MapID)));
                sta = new FileStream(Path.Combine(map_path, string.Format("statics{0}.mul", m.MapID)), FileMode.Create);
                Core.Client.WriteLine(Path.Combine(map_path, string.Format("statics{0}.mul", m.MapID)));
                progressbars[0].Initialize(blockwidth);
                xInBlock = 0;
                yInBlock = 0;
                progressbars[1].Initialize(1);
                progressbars[1].PerformProgress(1);
                // Index entries are written with block x outer and y inner, the same order as
                // blockIndex = xBlock * blockheight + yBlock used for the map file.
                for (int i = 0; i < blockwidth; i++)
                {
                    progressbars[0].PerformProgress(i);
                    for (int z = 0; z < blockheight; z++)
                    {
                        staticidx = new StaticIdx();
                        // Start is this block's offset in the statics file; Length is seven bytes
                        // per static, so 3 statics give 21, and an empty block is marked with
                        // Start -1.
                        staticidx.Start = (int)sta.Position;
                        scells = _Statics[i, z].ToArray();
                        StaticCell.Write(sta, scells);
                        staticidx.Length = scells.Length * 7;
                        if (staticidx.Length == 0)
                            staticidx.Start = -1;
                        staticidx.Write(staidx);
                    }
                }
                Core.Client.WriteLine("Cleaning Data...");
                Array.Clear(Terrain_IDs, 0, Terrain_IDs.Length);
                Array.Clear(Terrain_Alt_IDs, 0, Terrain_Alt_IDs.Length);
                // Clearing _Statics drops its list references before the streams are closed.
                Array.Clear(_Statics, 0, _Statics.Length);
                mul.Close();
                staidx.Close();
                sta.Close();
                Core.Client.WriteLine(Utility.CompletedTimeStamp(swm));

                progressbars[0].Initialize(1);
                progressbars[0].PerformProgress(1);
                progressbars[1].Initialize(1);
                progressbars[1].PerformProgress(1);
                _Time = Utility.CompletedTimeStamp(sw);
                Core.Client.RefreshNotify(500, string.Format("Your Project {0} has been completed, it took {1}", m.MapName, _Time), Framework.Central.Project.ShortName + " - Map Compile Message", ToolTipIcon.Info);
                Core.Client.WriteLine("The overall compile time was completed in " + _Time);
            }
            #endregion
        }
        /// <summary>
        /// Draws the file's image onto a new 24bpp RGB bitmap and disposes the loaded original. The
        /// returned bitmap therefore has a fixed pixel format and no longer holds the file that
        /// Image.FromFile opened.
        /// </summary>
        private Bitmap SafeLoadImage(string path)
        {
            Bitmap raw = (Bitmap)Image.FromFile(path);
            int width = raw.Width, height = raw.Height;
            Bitmap dst = new Bitmap(width, height, PixelFormat.Format24bppRgb);

            Graphics g = Graphics.FromImage(dst);
            g.DrawImage(raw, 0, 0, width, height);
            g.Dispose();
            raw.Dispose();
            return dst;
        }
        /// <summary>
        /// Sets MapInfo on the given maps, then replaces the caller's references with Terra and
        /// Terraform wrappers. Each is rendered into an 8bpp indexed bitmap with its palette and
        /// saved as Terrain.bmp or Altitude.bmp in the folder Compile reads. Both wrappers are
        /// disposed before returning, so the caller's variables end up pointing at disposed
        /// objects.
        /// </summary>
        public void CreateProject(ThreadProgressBar[] progressbars, MapInfo m, ref Map terra, ref Map terraform, bool keyColor)
        {
            terra.MapInfo = m;
            terra = new Terra(terra);
            terraform.MapInfo = m;
            terraform = new Terraform(terraform);
            string projectPath = Path.Combine(Manager.GetDirectoryPath(GManagerGroup.Projects), m.MapName);
            string mapPath = Path.Combine(projectPath, m.MapID.ToString());
            Manager.EnsureDirectory(mapPath);
            #region TerraBMP
            int width = m.Width;
            terra.Image = new Bitmap(width, m.Height, PixelFormat.Format8bppIndexed);
            terra.Image.Palette = Core.TerrainCollection.GetPalette();
            Rectangle r = new Rectangle(0, 0, width, m.Height);
            BitmapData d = terra.Image.LockBits(r, ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);
            Stopwatch sw = new Stopwatch();
            sw.Start();
            Core.Client.Write("Rendering Terrain Map...");
            // Rendering writes into the locked scanlines, which are unlocked before the bitmap is
            // saved.
            terra.DoRenderProgress(progressbars[0], m, d.Scan0, d.Stride);
            terra.Image.UnlockBits(d);
            Core.Client.WriteLine(Utility.CompletedTimeStamp(sw));
            Core.Client.WriteLine();
            Core.Client.WriteLine("Saving Terrain.bmp ...");
            terra.Image.Save(Path.Combine(mapPath, "Terrain.bmp"), ImageFormat.Bmp);
            terra.Image.Dispose();
            #endregion
            terraform.Image = new Bitmap(width, m.MapSize.Height, PixelFormat.Format8bppIndexed);
            terraform.Image.Palette = Core.AltitudeCollection.GetPalette();
            d = terraform.Image.LockBits(r, ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);
            sw.Restart();
            Core.Client.Write("Rendering Altitude Map...");
            terraform.DoRenderProgress(progressbars[0], m, d.Scan0, d.Stride);
            terraform.Image.UnlockBits(d);
            Core.Client.WriteLine(Utility.CompletedTimeStamp(sw));
            Core.Client.WriteLine();
            Core.Client.WriteLine("Saving Altitude.bmp ...");
            terraform.Image.Save(Path.Combine(mapPath, "Altitude.bmp"), ImageFormat.Bmp);
            terraform.Image.Dispose();
            terra.Dispose();
            terraform.Dispose();
            progressbars[0].Clear();
        }

        public void PrepAltitude(ThreadProgressBar[] progressbars, string p)
        {
        }
    }
}
