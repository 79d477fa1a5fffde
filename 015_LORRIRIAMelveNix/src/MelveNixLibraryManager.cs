/*
 * Keeps one loaded library per product family, loading each lazily from a directory the first time
 * a product of that family is asked for an explorer or form, or the indexer is read. Each loaded
 * library is handed this manager through SetLibraryManager, so it can route form requests for
 * other products back here. Failed loads are not remembered, so each later request for that family
 * tries loading again. CloseLibrary and Clear close libraries and drop them from the list.
 */
using System.Collections.Generic;
using System.IO;
using LORRIRIA.Modbus;
using System.Windows.Forms;


namespace LORRIRIA.MelveNix
{
    public class MelveNixLibraryManager : IMelveNixLibraryManager
    {
        #region Constructor and Destructor

        /// <summary>
        /// MelveNixLibraryManager
        /// </summary>
        public MelveNixLibraryManager(string directory)
        {
            m_directory = directory;
        }

        /// <summary>
        /// The current directory is read once, here; later changes to it do not move
        /// DefaultDirectory.
        /// </summary>
        public MelveNixLibraryManager () : this (Directory.GetCurrentDirectory ())
        {
        }

        #endregion

        #region Explicit IMelveNixLibraryManager

        /// <summary>
        /// The explicit interface members forward unchanged to the public methods, so both paths
        /// share the same lazy loading.
        /// </summary>
        IMelveNixDeviceExplorer IMelveNixLibraryManager.CreateDeviceExplorer (MelveNixProductID productID, string firmwareVersion)
        {
            return CreateDeviceExplorer(productID, firmwareVersion);
        }

        IMelveNixForm IMelveNixLibraryManager.CreateMasterForm (MelveNixProductID productID, string firmwareVersion)
        {
            return CreateMasterForm(productID, firmwareVersion);
        }

        IMelveNixForm IMelveNixLibraryManager.CreateMemberForm (byte member, MelveNixProductID productID, string firmwareVersion)
        {
            return CreateMemberForm(member, productID, firmwareVersion);
        }

        #endregion

        #region Public Methods

        public IMelveNixDeviceExplorer CreateDeviceExplorer(MelveNixProductID productID, string firmwareVersion)
        {
            MelveNixProductFamily productFamily = MelveNixTool.GetProductFamily (productID);
            // If the family is absent one load is attempted; if it is still absent the load failed
            // and null is returned instead of indexing, which would throw.
            if (false == m_libraries.ContainsKey (productFamily)) LoadLibrary (productFamily);
            if (false == m_libraries.ContainsKey (productFamily)) return null;
            IMelveNixLibrary deviceLibrary = m_libraries[productFamily];
            return deviceLibrary.CreateDeviceExplorer (productID, firmwareVersion);
        }

        public IMelveNixForm CreateMasterForm (MelveNixProductID productID, string firmwareVersion)
        {
            MelveNixProductFamily productFamily = MelveNixTool.GetProductFamily(productID);
            if (false == m_libraries.ContainsKey(productFamily)) LoadLibrary(productFamily);
            if (false == m_libraries.ContainsKey(productFamily)) return null;
            IMelveNixLibrary deviceLibrary = m_libraries[productFamily];
            return deviceLibrary.CreateMasterForm (productID, firmwareVersion);
        }

        public IMelveNixForm CreateMemberForm (byte member, MelveNixProductID productID, string firmwareVersion)
        {
            MelveNixProductFamily productFamily = MelveNixTool.GetProductFamily(productID);
            if (false == m_libraries.ContainsKey(productFamily)) LoadLibrary(productFamily);
            if (false == m_libraries.ContainsKey(productFamily)) return null;
            IMelveNixLibrary deviceLibrary = m_libraries[productFamily];
            return deviceLibrary.CreateMemberForm (member, productID, firmwareVersion);
        }

        public bool LoadLibrary(MelveNixProductFamily family)
        {
            return LoadLibrary (m_directory, family);
        }

        /// <summary>
        /// SetLibraryManager runs before the library is stored, so it is already linked to this
        /// manager when any caller reaches it. SortedList.Add throws ArgumentException for a family
        /// already present, so call this only for a family not yet loaded.
        /// </summary>
        public bool LoadLibrary (string directory, MelveNixProductFamily family)
        {
            IMelveNixLibrary deviceLibrary = MelveNixLibrary.Load(directory, family);
            if (null != deviceLibrary)
            {
                deviceLibrary.SetLibraryManager (this);
                m_libraries.Add (family, deviceLibrary);
            }
            return (null != deviceLibrary);
        }

        /// <summary>
        /// Close runs before removal; for libraries derived from MelveNixLibrary the explicit Close
        /// swallows exceptions, so the entry is removed even when their Close fails.
        /// </summary>
        public void CloseLibrary (MelveNixProductFamily family)
        {
            if (false == m_libraries.ContainsKey (family)) return;
            IMelveNixLibrary deviceLibrary = m_libraries[family];
            deviceLibrary.Close();
            m_libraries.Remove (family);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Changing the directory affects only later loads; libraries already held stay as they
        /// are.
        /// </summary>
        public string DefaultDirectory
        {
            get { return m_directory; }
            set { m_directory = value; }
        }

        /// <summary>
        /// Reading the indexer can load an assembly, and yields null when no library is found for
        /// the family.
        /// </summary>
        public IMelveNixLibrary this[MelveNixProductFamily family]
        {
            get
            {
                if (false == m_libraries.ContainsKey(family)) LoadLibrary (family);
                if (false == m_libraries.ContainsKey (family)) return null;
                return m_libraries[family];
            }
        }

        public void Clear()
        {
            while (m_libraries.Count > 0)
            {
                // Keys[0] is the lowest family in sort order, so libraries close in ascending
                // family order; each is removed before Close, so one whose Close throws is already
                // out of the list.
                MelveNixProductFamily family = m_libraries.Keys[0];
                IMelveNixLibrary deviceLibrary = m_libraries[family];
                m_libraries.Remove (family);
                deviceLibrary.Close ();
            }
        }

        #endregion 

        #region Private Types

        /// <summary>
        /// A SortedList keyed by family, so Keys is ordered and lookups use binary search; 10 is
        /// only the starting capacity.
        /// </summary>
        private class LibraryList : SortedList<MelveNixProductFamily, IMelveNixLibrary>
        {
            public LibraryList () : base(10)
            {
            }
        }

        #endregion 

        #region Private Members

        private string m_directory = string.Empty;

        private LibraryList m_libraries = new LibraryList();

        #endregion 
    }
}
