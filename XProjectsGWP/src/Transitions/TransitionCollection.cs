/*
 * Loads transition definitions from XML files into a dictionary keyed by each transition's hex
 * hash string. MassLoad deserializes every file found under the transitions directory and can
 * report progress through a Parse object. For each transition whose static-set file exists, it
 * builds RandomStatics groups from that file's enabled imports. HashKey holds the byte sequence
 * behind those keys, writing it as uppercase two-digit hex and parsing such text back. An
 * exception while loading a file ends work on that file but not the whole load.
 */
using System;
using System.Collections.Generic;

using System.IO;

using X.Framework.Tiles;
using X.Framework.Ultima;
using X.Framework.IO;
using X.Projects.GWP.Transitions;

namespace X.Projects.GWP.Transitions
{
    public class TransitionCollection
    {
        #region Data Members
        /// <summary>
        /// A later transition with the same FullKey replaces the earlier one.
        /// </summary>
        private Dictionary<string, Transition> _Transitions;
        #endregion
        #region Constructor
        public TransitionCollection()
        {
            _Transitions = new Dictionary<string, Transition>();
        }
        #endregion
        #region Methods
        /// <summary>
        /// When p is null no progress messages are sent. Existing entries are cleared first, so
        /// each call replaces the contents rather than merging.
        /// </summary>
        public void MassLoad(Parse p)
        {
            // Subdirectories are searched too, so nested XML files are included.
            string[] transitionFiles =
                Directory.GetFiles(Manager.GetDirectoryPath(GManagerGroup.Transitions), "*.xml", SearchOption.AllDirectories);

            _Transitions.Clear();

            if (p != null)
                p.SendMessage("Loading Transitions...");

            for (int i = 0; i < transitionFiles.Length; i++)
            {
                // Transitions already stored from earlier in a failing file stay in the
                // dictionary.
                try
                {
                    Transitions transitions = Manager.XmlDeserialize<Transitions>(transitionFiles[i]);

                    if (p != null)
                        p.SendMessage("Loading Transition: "
                            + transitions.Description + "...");

                    for (int j = 0; j < transitions.TranstionList.Length; j++)
                    {
                        Transition t = transitions.TranstionList[j];

                        Statics staticStream = new Statics();

                        // A null StaticSetFile combines to the statics directory itself, which
                        // File.Exists rejects, so that transition is stored without new random
                        // statics.
                        string staticFile = Path.Combine(Manager.GetDirectoryPath(GManagerGroup.Statics), t.StaticSetFile ?? "");

                        if (File.Exists(staticFile))
                        {

                            staticStream.Load(staticFile);

                            // RandomStatics is replaced only when the static file exists.
                            t.RandomStatics = new RandomStatics(0);

                            foreach (StaticImport import in staticStream.Imports)
                            {
                                if (import.Disabled)
                                    continue;

                                // Each enabled import overwrites Chance, so the last one wins;
                                // imports with chances 10 then 30 leave 30.
                                t.RandomStatics.Chance = import.Chance;

                                foreach (StaticObject stc in import.Data.Statics)
                                {
                                    RandomStaticCollection rc = new RandomStaticCollection();

                                    // Loop repeats the object's tiles. For example, Loop 3 with 2
                                    // tiles adds 6 entries, while a Loop of zero or less still
                                    // adds an empty collection.
                                    for (int i2 = 0; i2 < stc.Loop; i2++)
                                    {
                                        foreach (StaticTile geo in stc.StaticObjects)
                                        {
                                            // ID and Hue are narrowed to short by casts.
                                            rc.Add(new RandomStatic((short)geo.ID, geo.X, geo.Y, geo.Z, (short)geo.Hue));
                                        }
                                    }

                                    t.RandomStatics.AddStatic(rc);
                                }
                            }
                        }

                        _Transitions[transitions.TranstionList[j].HashKey.FullKey] = t;
                    }
                }
                catch
                {
                }
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Returns the live dictionary, so callers' changes alter this collection.
        /// </summary>
        public Dictionary<string, Transition> Transitions
        {
            get
            {
                return _Transitions;
            }
        }
        #endregion
        #region Indexing
        /// <summary>
        /// Get throws KeyNotFoundException for a missing key; set adds or replaces.
        /// </summary>
        public Transition this[string key]
        {
            get
            {
                return _Transitions[key];
            }
            set
            {
                _Transitions[key] = value;
            }
        }
        #endregion
    }

    public class HashKey 
    {
        #region Data Members
        private List<byte> _Hash;
        #endregion
        #region Properties
        public string FullKey
        {
            get
            {
                // Bytes 0x0A and 0xFF give "0AFF"; an empty hash gives "".
                string hashKey = "";

                for (int i = 0; i < _Hash.Count; i++)
                    hashKey += _Hash[i].ToString("X2");

                return hashKey;
            }
        }
        public string SingleKey
        {
            get
            {
                // Only lengths one and nine yield a byte, the sole one or the middle one at index
                // 4; any other length gives "".
                if (_Hash.Count == 1)
                    return _Hash[0].ToString("X2");

                if (_Hash.Count == 9)
                    return _Hash[4].ToString("X2");

                return "";
            }
        }
        #endregion
        #region Constructors
        internal HashKey()
        {
            _Hash = new List<byte>();
        }
        /// <summary>
        /// The list copies the array, so later changes to that array don't reach the key.
        /// </summary>
        internal HashKey(byte[] hash)
        {
            _Hash = new List<byte>(hash);
        }
        #endregion
        #region Indexing
        public byte this[int index]
        {
            get
            {
                return _Hash[index];
            }
        }
        #endregion
        #region Methods
        public static HashKey SetHash(params byte[] hash)
        {
            return new HashKey(hash);
        }
        public static HashKey ToHash(string hash)
        {
            try
            {
                // Null or empty text gives a key with no bytes.
                if (hash == null || hash.Length == 0)
                    return new HashKey();

                // An odd-length string drops its last character, so "ABC" gives the single byte
                // 0xAB.
                byte[] hashKey = new byte[hash.Length / 2];

                // Each character pair is parsed as base 16, so "1F" becomes 31.
                for (int i = 0; i < hash.Length / 2; i++) 
                    hashKey[i] = Convert.ToByte(Convert.ToInt32(hash[2 * i].ToString() + hash[2 * i + 1].ToString(), 16));

                return new HashKey(hashKey);
            }
            catch
            {
                // Any parse failure, such as a non-hex character, surfaces as InvalidCastException
                // carrying the input text.
                throw new InvalidCastException("Invalid Hash " + hash);
            }
        }
        /// <summary>
        /// Since this returns FullKey, ToHash of the result gives back the same bytes.
        /// </summary>
        public override string ToString()
        {
            return this.FullKey;
        }
        #endregion
    }


}
