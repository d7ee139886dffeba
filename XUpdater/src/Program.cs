/*
 * Restarts an application after applying its patches. Main takes a process name and a project
 * name. It stops running processes of that name, then reads DataPath and ExePath from the registry
 * subkey SOFTWARE\<project>, looking under LocalMachine first and CurrentUser second. Each
 * *~idx.patch index in the patch folder lists files to delete or to rebuild from a payload file.
 * All files in that folder are then removed and ExePath is started. GRegKey supplies the registry
 * access, caches one instance for the process, and reads or creates a random UID as a side effect
 * of GetKey.
 */
using System.Diagnostics;
using System.IO;
using System;

namespace X.Updater
{
    /// <summary>Xupdater updater override</summary>
    public class Program
    {
        /// <summary>The primary application for the Xupdater, which looks for patch files and runs them!</summary>
        /// <param name="args">The parameters that the executable was created with</param>
        public static void Main(string[] args)
        {
            // Exactly two arguments are expected: the name of the process to stop and the project
            // name that selects the registry subkey. Any other count waits for Enter and exits.
            if (args.Length != 2)
            {
                Console.WriteLine("Invalid Argument Length. Please run the general program not the Updater.exe");
                Console.ReadLine();
                return;
            }

            try
            {
                string processName = args[0];
                string registry = args[1];
                // GetKey caches its instance, so this first call fixes the project name used by
                // every later registry lookup.
                GRegKey key = GRegKey.GetKey(registry);

                try
                {
                    // Every matching process is killed. Failures for a single process and for the
                    // whole lookup are swallowed so the update still goes ahead.
                    Process[] processes = Process.GetProcessesByName(processName);

                    foreach (Process process in processes)
                    {
                        Console.WriteLine("Waiting for {0} to exit...", process.ProcessName);
                        try
                        {
                            process.Kill();
                        }
                        catch
                        { }
                    }
                }
                catch
                { }

                // Let the process die.
                System.Threading.Thread.Sleep(1000);

                Console.WriteLine("Unpacking {0} Patches...", processName);
                
                // Look for patches
                string patchFolder = Path.Combine(GetKey<string>("DataPath", key), "~_Core\\~_Patches");
                // If DataPath is missing, GetKey returns null and Path.Combine above throws, which
                // ends in the outer catch rather than in this else branch.
                if (Directory.Exists(patchFolder))
                {
                    foreach (string indexFile in Directory.GetFiles(patchFolder, "*~idx.patch"))
                    {
                        FileStream patchIndexFile = File.OpenRead(indexFile);
                        BinaryReader fileIndex = new BinaryReader(patchIndexFile);

                        // Index layout: an Int32 entry count, then for each entry a flag byte.
                        // When bit 0x01 is set, a length-prefixed path string follows; otherwise
                        // an Int64 checksum, the path string and an Int32 byte count follow.
                        int entryCount = fileIndex.ReadInt32();
                        // If a file has both old and new entries in the patch file use the latest patch version.
                        for (int i = 0; i < entryCount; i++)
                        {
                            byte attributes = fileIndex.ReadByte();
                            if ((attributes & 0x01) != 0) // delete entry
                            {
                                string name = fileIndex.ReadString();
                                if (File.Exists(name))
                                {
                                    // Deletion paths are used as written, so a relative path
                                    // resolves against the current directory.
                                    File.Delete(name);
                                }
                            }
                            else
                            {
                                long checksum = fileIndex.ReadInt64();
                                string name = fileIndex.ReadString();
                                int length = fileIndex.ReadInt32();
                                // An entry's bytes come from "<checksum>.patch" in the same
                                // folder, read from its start. For example, checksum 1234 with
                                // length 500 copies the first 500 bytes of 1234.patch to name.
                                using (FileStream patchFileStream = File.OpenRead(Path.Combine(patchFolder, checksum + ".patch")))
                                {
                                    BinaryReader patchReader = new BinaryReader(patchFileStream);
                                    // ReadBytes returns fewer than length bytes when the payload
                                    // is shorter. MoveFile writes whatever came back and writes
                                    // nothing for an empty array.
                                    MoveFile(patchReader.ReadBytes(length), name);
                                    patchReader.Close();
                                }
                            }
                        }

                        fileIndex.Close();
                        patchIndexFile.Close();
                    }
                }
                else
                {
                    Console.WriteLine("Error no Patch Directory Found...");
                    Console.ReadLine();
                }

                // Delete patches
                if (Directory.Exists(patchFolder))
                {
                    // This removes index and payload files alike, so a second run finds nothing to
                    // apply. Subfolders are left in place.
                    foreach (string f in Directory.GetFiles(patchFolder))
                    {
                        if (File.Exists(f))
                        {
                            File.Delete(f);
                        }
                    }
                }

                Console.WriteLine("Done.");
                Console.WriteLine();

                // A missing ExePath gives null here, so Process.Start throws into the outer catch.
                Process.Start(GetKey<string>("ExePath", key));
            }
            catch (Exception ex)
            {
                // Waiting for Enter keeps the console open so the error can be read.
                Console.WriteLine(ex.ToString());
                Console.ReadLine();
            }
        }

        /// <summary>
        /// Tries LocalMachine, then CurrentUser, and converts with Convert.ChangeType. A missing
        /// value, a failed read or a failed conversion all return default(T), which is null for
        /// string.
        /// </summary>
        private static T GetKey<T>(string key, GRegKey reg)
        {
            try
            {
                object value = reg.GetRegString(Microsoft.Win32.Registry.LocalMachine, key);
                if (value == null)
                {
                    value = reg.GetRegString(Microsoft.Win32.Registry.CurrentUser, key);
                }

                if (value != null)
                {
                    return (T)Convert.ChangeType(value, typeof(T));
                }
            }
            catch { }

            return default(T);
        }

        // Build a file from a patch.
        private static void MoveFile(byte[] data, string destination)
        {
            // Returning before the delete means an empty payload leaves any existing destination
            // file untouched.
            if (data.Length == 0)
            {
                return;
            }

            if (File.Exists(destination))
            {
                File.Delete(destination);
            }

            string path = Path.GetDirectoryName(destination);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

                FileStream outStream = null;
                Console.WriteLine("Processing: " + Path.GetFileName(destination) + " ... ");
                using (MemoryStream dataStream = new MemoryStream(data, 0, data.Length))
                {
                try
                {
                    // The destination was deleted above, so OpenOrCreate starts a new file and the
                    // copy leaves it exactly data.Length bytes long.
                    outStream = new FileStream(destination, FileMode.OpenOrCreate);

                    byte[] buffer = new byte[4096];
                    int read_count = 0;
                    while (read_count < dataStream.Length)
                    {
                        // Copies in chunks of at most 4096 bytes. For example, 10000 bytes are
                        // written as 4096, 4096 and 1808.
                        int size = (int)Math.Min(buffer.Length, (dataStream.Length - dataStream.Position));
                        dataStream.Read(buffer, 0, size);
                        outStream.Write(buffer, 0, size);
                        read_count += size;
                    }
                }
                finally
                {
                    dataStream.Close();
                    outStream.Close();
                }
            }
        }
    }

	/// <summary>Registry access for the application's settings and unique user id.</summary>
	public class GRegKey
	{
		/// <summary>The UserID stored in the registry.</summary>
		public int UserID
		{
			get
			{
				return m_UserID;
			}
		}

        internal string Project;
		internal int m_UserID = 0;
		/// <summary>
		/// The single instance shared by the whole process. Its Project comes from the first GetKey
		/// call, and later arguments are ignored.
		/// </summary>
		private static GRegKey _CacheKey;

        /// <summary>Open an existing UID from the registry</summary>
        public static GRegKey GetKey(string project)
        {
            if (_CacheKey != null)
                return _CacheKey;

            //cache key being returned
            _CacheKey = new GRegKey();
            _CacheKey.Project = project;
            //now find or create a unique ID
            int id = 0;
            try
            {
                // First try Local Machine
                object val = _CacheKey.GetRegString(Microsoft.Win32.Registry.LocalMachine, "UID");
                if (val == null)
                {
                    // Then try user
                    val = _CacheKey.GetRegString(Microsoft.Win32.Registry.CurrentUser, "UID");
                }

                if(val != null)
                    id = Convert.ToInt32(val);
            }
            catch
            {
                //it's not been created before
                id = 0;
            }
            // A UserID of 0 means no stored value was found or it could not be read. The new value
            // is written under LocalMachine, then under CurrentUser if that fails. If both writes
            // fail, the UserID stays 0.
            if (id == 0)
            {
                //create a new value
                try
                {
                    Random r = new Random();
                    //pick a random id below 2147483646
                    id = r.Next(0, Int32.MaxValue - 1);
                    if (!_CacheKey.SetRegString(Microsoft.Win32.Registry.LocalMachine, "UID", String.Format("{0}", id)))
                    {
                        // Try current user
                        if (!_CacheKey.SetRegString(Microsoft.Win32.Registry.CurrentUser, "UID", String.Format("{0}", id)))
                        {
                            id = 0;
                        }
                    }
                }
                catch
                {
                    id = 0;
                }
            }
            _CacheKey.m_UserID = id;
            return _CacheKey;
        }


        /// <summary>Converts the UserID to a string.</summary>
		public override string ToString()
		{
			return m_UserID.ToString();
		}

        /// <summary>Read registry strings</summary>
        /// <param name="hkey">registry key</param>
        /// <param name="vname">value name</param>
		public object GetRegString(Microsoft.Win32.RegistryKey hkey, string vname)
		{
			if (hkey == null)
				return null;
			Microsoft.Win32.RegistryKey rKey;
			try 
			{
				// The subkey is opened read-only and created when it is absent. A missing value, a
				// missing key or any error returns null.
				rKey = hkey.OpenSubKey("SOFTWARE\\" + Project);
				if (rKey == null) 
				{
					rKey = hkey.CreateSubKey ("SOFTWARE\\" + Project);
					if (rKey == null) 
					{
						return null;
					}
				}
				object value = rKey.GetValue (vname);
				rKey.Close ();
				if (value == null)
				{
					return null;
				}
				hkey.Close ();
				return value;
			}
			catch 
			{
				hkey.Close ();
				return null;
			}
		}

        /// <summary>Set registry strings</summary>
        /// <param name="hkey">registry key</param>
        /// <param name="vname">value name</param>
		public bool SetRegString(Microsoft.Win32.RegistryKey hkey, string vname, string value)
		{
			if (hkey == null) 
				return false;
			if (vname == null || value == null)
			{
				hkey.Close ();
				return false;
			}
			Microsoft.Win32.RegistryKey rKey;
			try 
			{
				rKey = hkey.OpenSubKey("SOFTWARE\\" + Project, true);
				if (rKey == null) 
				{
					rKey = hkey.CreateSubKey ("SOFTWARE\\" + Project);
				}
				rKey.SetValue (vname, value);
				rKey.Close ();
				hkey.Close ();
				return true;
			}
			catch 
			{
				// Any failed write under a hive other than CurrentUser is retried once under
				// CurrentUser, so a LocalMachine write that is refused lands in the user hive
				// instead.
				if (Microsoft.Win32.Registry.CurrentUser != hkey)
				{
					hkey.Close ();
					return SetRegString (Microsoft.Win32.Registry.CurrentUser, vname, value);
				}
				return false;
			}
		}
    }
}
