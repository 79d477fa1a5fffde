/*
 * Abstract base for a per-family device library: subclasses supply the data channel, data point
 * list, device explorer and master and member forms for a product ID and firmware version. Callers
 * reach these through the explicit IMelveNixLibrary members, which turn an exception into null,
 * Invalid or a no-op. The static Load methods find the highest-numbered library assembly for a
 * family in a directory, instantiate the first class in it that implements IMelveNixLibrary and
 * has a public parameterless constructor, and return it. A library manager, once set, is kept in a
 * field and used by the Manager methods to ask it for forms of other products.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using LORRIRIA.Modbus;
using System.Windows.Forms;


namespace LORRIRIA.MelveNix
{
    /// <summary>
    /// MelveNixLibrary implements a library of device profiles and supports
    /// the runtime construction of a data channel, data point list and user
    /// interface based upon the device attributes obtained via a detect operation.
    /// </summary>
    public abstract class MelveNixLibrary : IMelveNixLibrary
    {
        #region Constructor and Destructor

        /// <summary>
        /// MelveNixLibrary
        /// </summary>
        public MelveNixLibrary(MelveNixProductFamily productFamily)
        {
            // Fixed at construction with no setter, so a library reports one family for its whole
            // life.
            m_productFamily = productFamily;
        }

        #endregion

        #region Explicit IMelveNixLibrary

        /// <summary>
        /// Each explicit member below wraps the matching public member in a catch-all, so callers
        /// through the interface see failures as null, Invalid or an ignored call rather than an
        /// exception.
        /// </summary>
        void IMelveNixLibrary.Close()
        {
            try
            {
                Close();
            }
            catch
            {
            }
        }

        MelveNixDataChannel IMelveNixLibrary.CreateDataChannel(MelveNixProductID productID, string firmwareVersion)
        {
            try
            {
                return CreateDataChannel(productID, firmwareVersion);
            }
            catch
            {
                // The exception is discarded, so a null result cannot tell a failed build from a
                // subclass that returned null.
                return null;
            }
        }

        MelveNixDataPointInfoList IMelveNixLibrary.CreateDataPointList(MelveNixProductID productID, string firmwareVersion)
        {
            // Unlike the other explicit members, this one has no try/catch, so an exception from
            // the subclass reaches the caller.
            return CreateDataPointList(productID, firmwareVersion);
        }

        IMelveNixDeviceExplorer IMelveNixLibrary.CreateDeviceExplorer(MelveNixProductID productID, string firmwareVersion)
        {
            try
            {
                return CreateDeviceExplorer(productID, firmwareVersion);
            }
            catch
            {
                return null;
            }
        }

        IMelveNixForm IMelveNixLibrary.CreateMasterForm(MelveNixProductID productID, string firmwareVersion)
        {
            try
            {
                return CreateMasterForm(productID, firmwareVersion);
            }
            catch
            {
                return null;
            }
        }

        IMelveNixForm IMelveNixLibrary.CreateMemberForm(byte member, MelveNixProductID productID, string firmwareVersion)
        {
            try
            {
                return CreateMemberForm(member, productID, firmwareVersion);
            }
            catch
            {
                return null;
            }
        }

        IMelveNixLibraryManager IMelveNixLibrary.GetLibraryManager()
        {
            try
            {
                return GetILibraryManager();
            }
            catch
            {
                return null;
            }
        }

        MelveNixProductFamily IMelveNixLibrary.GetProductFamily()
        {
            try
            {
                return GetProductFamily();
            }
            catch
            {
                return MelveNixProductFamily.Invalid;
            }
        }

        void IMelveNixLibrary.SetLibraryManager(IMelveNixLibraryManager imanager)
        {
            try
            {
                SetIMelveNixLibraryManager(imanager);
            }
            catch
            {
            }
        }

        #endregion 

        #region Virtual Methods

        /// <summary>
        /// Subclasses implement these five factories; the productID and firmwareVersion arguments
        /// let one library serve several products of its family.
        /// </summary>
        public abstract MelveNixDataChannel CreateDataChannel(MelveNixProductID productID, string firmwareVersion);

        public abstract MelveNixDataPointInfoList CreateDataPointList(MelveNixProductID productID,
                                                                     string firmwareVersion);

        public abstract IMelveNixDeviceExplorer CreateDeviceExplorer(MelveNixProductID productID, string firmwareVersion);

        public abstract IMelveNixForm CreateMasterForm(MelveNixProductID productID, string firmwareVersion);

        public abstract IMelveNixForm CreateMemberForm(byte member, MelveNixProductID productID, string firmwareVersion);

        /// <summary>
        /// Does nothing by default; the manager calls Close when a library is dropped by
        /// CloseLibrary or Clear.
        /// </summary>
        public virtual void Close()
        {
        }

        #endregion

        #region Public Methods

        public IMelveNixLibraryManager GetILibraryManager()
        {
            return m_imanager;
        }

        public MelveNixProductFamily GetProductFamily()
        {
            return m_productFamily;
        }

        /// <summary>
        /// MelveNixLibraryManager.LoadLibrary calls this right after loading, which is what makes
        /// the Manager methods below return forms.
        /// </summary>
        public void SetIMelveNixLibraryManager(IMelveNixLibraryManager imanager)
        {
            m_imanager = imanager;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Returns this object typed as the interface, giving access to the exception-swallowing
        /// explicit members.
        /// </summary>
        public IMelveNixLibrary IMelveNixDeviceLibrary
        {
            get { return this; }
        }

        public MelveNixProductFamily ProductFamily
        {
            get { return GetProductFamily(); }
        }

        #endregion

        #region Manager Methods

        /// <summary>
        /// Goes through the manager rather than this library's own factory, so a library can obtain
        /// a form for a product of another family; the manager loads that family's library on
        /// demand. Returns null when no manager has been set.
        /// </summary>
        public IMelveNixForm ManagerCreateMasterForm(MelveNixProductID productID, string firmwareVersion)
        {
            IMelveNixForm masterForm = null;
            IMelveNixLibraryManager imanager = GetILibraryManager();
            if (null != imanager)
            {
                masterForm = imanager.CreateMasterForm(productID, firmwareVersion);
            }
            return masterForm;
        }

        /// <summary>
        /// Same routing as ManagerCreateMasterForm, for a member form.
        /// </summary>
        public IMelveNixForm ManagerCreateMemberForm(byte member, MelveNixProductID productID, string firmwareVersion)
        {
            IMelveNixForm memberForm = null;
            IMelveNixLibraryManager imanager = GetILibraryManager();
            if (null != imanager)
            {
                memberForm = imanager.CreateMemberForm(member, productID, firmwareVersion);
            }
            return memberForm;
        }

        #endregion

        private static class Constants
        {
            /// <summary>
            /// {0} is the family name and {1} a three-digit version, so family X with version 7
            /// gives LORRIRIA.MelveNix.X.007.dll.
            /// </summary>
            public static string LibraryFileNameTemplate = "LORRIRIA.MelveNix.{0}.{1}.dll";
        }

        #region Static Public Methods

        /// <summary>
        /// Returns the full path of the family's highest-numbered library file in directory, or an
        /// empty string when none is found.
        /// </summary>
        private static string GetLatestAssemblyPath(string directory, MelveNixProductFamily family)
        {
            // The three '?' wildcards match exactly three characters, so only files with a
            // three-character last segment are listed, e.g. "LORRIRIA.MelveNix.<family>.007.dll".
            string pattern = string.Format(Constants.LibraryFileNameTemplate, family.ToString (), "???");
            string[] files = System.IO.Directory.GetFiles (directory, pattern);
            char[] period = new char[] {'.'};
            uint number, topNumber = ((uint) 0);
            string path, versionPath = "";
            string [] substrings;
            foreach (string file in files)
            {
                path = Path.GetFileNameWithoutExtension(file);
                substrings = path.Split(period);
                // Only the last dot-separated segment is parsed; for files ending .007, .012 and
                // .abc this yields 7 and 12, skips .abc, and leaves topNumber at 12.
                if (uint.TryParse(substrings[substrings.Length -  1], out number))
                    if (number > topNumber)
                        topNumber = number;
            }

            // Now construct the name and path to the assembly location.

            if (topNumber == ((uint) 0))
            {
                // Zero doubles as "nothing found", so a file numbered 000 is treated the same as
                // an empty directory.
                return "";
            }
            else
            {
                // The name is rebuilt with the 000 format, padding to three digits, so 12 becomes
                // 012 and matches the file listed above.
                path = string.Format(Constants.LibraryFileNameTemplate, family.ToString (), topNumber.ToString ("000"));
                return Path.Combine(directory, path);
            }
        }

        /// <summary>
        /// Creates a concrete instance of an already installed MelveNixDeviceLibrary assembly.
        /// The library selected is the latest version found for the specified family.
        /// </summary>
        /// <param name="directory">Directory where all assemblies are located.</param>
        /// <param name="product">String representation of MelveNixProductID.</param>
        /// <returns>IMelveNixDeviceLibrary or null if the assembly is not found.</returns>
        public static IMelveNixLibrary Load(string directory, string product)
        {
            // The product string is resolved to an ID and then to its family, so any product of a
            // family loads the same library.
            MelveNixProductID productID = MelveNixTool.GetProductID(product);
            return Load(directory, MelveNixTool.GetProductFamily(productID));
        }

        /// <summary>
        /// Creates a concrete instance of an already installed MelveNixDeviceLibrary  assembly.
        /// The library selected is the latest version found for the specified family.
        /// </summary>
        /// <param name="directory">Directory where all assemblies are located.</param>
        /// <param name="family">MelveNixProductFamily.</param>
        /// <returns>IMelveNixDeviceLibrary or null if the assembly for that product is not found.</returns>
        public static IMelveNixLibrary Load(string directory, MelveNixProductFamily family)
        {
            IMelveNixLibrary deviceLibrary = null;
            try
            {
                // An empty path from GetLatestAssemblyPath makes Assembly.LoadFile throw, which
                // ends in the message box below and a null result.
                string filePath = GetLatestAssemblyPath (directory, family);
                Assembly assy = Assembly.LoadFile(filePath);
                Type identType = typeof(IMelveNixLibrary);
                // Types are tried in the order GetTypes returns them and the first match wins, so
                // an assembly with several qualifying classes yields just one of them.
                foreach (Type classType in assy.GetTypes())
                {
                    if (false == classType.IsClass) continue;
                    // Interface is matched by full name, so a type implementing IMelveNixLibrary is
                    // accepted by name as well as by identity.
                    if (null == classType.GetInterface(identType.FullName)) continue;
                    // Only a public parameterless constructor is looked up; classes without one
                    // are skipped.
                    ConstructorInfo ctor = classType.GetConstructor(Type.EmptyTypes);
                    if (null == ctor) continue;
                    object info = ctor.Invoke(Type.EmptyTypes);
                    if (null == info) continue;
                    deviceLibrary = info as IMelveNixLibrary;
                    if (null == deviceLibrary) continue;
                    return deviceLibrary;
                }
            }
            catch (System.Exception exception)
            {
                // Any failure, such as a missing file or a constructor that throws, is reported in
                // a modal message box naming the directory and family, and null is returned.
                StringBuilder builder = new StringBuilder();
                builder.AppendFormat("Directory: {0}\n", directory);
                builder.AppendFormat("Family: {0}\n", family.ToString());
                builder.AppendLine();
                builder.Append(exception.Message);
                MessageBox.Show(builder.ToString(), "MelveNixLibrary.Load");
                deviceLibrary = null;
            }
            return deviceLibrary;
        }

        #endregion

        #region Private Data Members

        private MelveNixProductFamily m_productFamily = MelveNixProductFamily.Invalid;

        /// <summary>
        /// Null until SetIMelveNixLibraryManager is called, and while null the Manager methods
        /// return null.
        /// </summary>
        private IMelveNixLibraryManager m_imanager = null;

        #endregion
    }
}
