using System.Collections.Generic;
using System.IO;

namespace LORRIRIA.MelveNix
{
  /// <summary>
  /// Loads one library per product family the first time it is needed, and hands itself to each
  /// library so that libraries can create forms through other families.
  /// </summary>
  public class MelveNixLibraryManager: IMelveNixLibraryManager
  {
    private               string                              m_directory    = string.Empty;
    private               LibraryList                         m_libraries   = new LibraryList ();

    private class LibraryList: SortedList<MelveNixProductFamily, IMelveNixLibrary>
    {
      public LibraryList ()
        : base (10)
      {
      }
    }

    public                              MelveNixLibraryManager   (string directory)
    {
      // store the directory for later use
      m_directory                 = directory;
    }

    /// <summary>
    /// Uses the working directory at the moment of construction; a later change of the working
    /// directory has no effect.
    /// </summary>
    public                              MelveNixLibraryManager   ()
      : this  (Directory.GetCurrentDirectory ())
    {
    }

    #region IMelveNixLibraryManager members.

    IMelveNixDeviceExplorer IMelveNixLibraryManager.CreateDeviceExplorer (MelveNixProductID productID, string firmwareVersion)
    {
      return this.CreateDeviceExplorer (productID, firmwareVersion);
    }

    IMelveNixForm IMelveNixLibraryManager.CreateMasterForm (MelveNixProductID productID, string firmwareVersion)
    {
      return this.CreateMasterForm (productID, firmwareVersion);
    }

    IMelveNixForm IMelveNixLibraryManager.CreateMemberForm (byte member, MelveNixProductID productID, string firmwareVersion)
    {
      return this.CreateMemberForm (member, productID, firmwareVersion);
    }

    #endregion
    #region IMelveNixLibraryManager reflected members.

    /// <summary>
    /// A family whose load fails is tried again on every call, so the directory is scanned each
    /// time.
    /// </summary>
    public                IMelveNixDeviceExplorer          CreateDeviceExplorer              (MelveNixProductID productID, string firmwareVersion)
    {
      // get the product family that corresponds to the specified product ID
      MelveNixProductFamily                        family          = MelveNixTool.GetProductFamily (productID);

      // if the specified product library isn't loaded then load it
      if  (!m_libraries.ContainsKey (family))                                 LoadLibrary (family);

      // if it couldn't be loaded then bail out
      if  (!m_libraries.ContainsKey (family))                                 return null;

      // locate the appropriate library
      IMelveNixLibrary                             library         = m_libraries[family];

      // create the device explorer using the appropriate library
      IMelveNixDeviceExplorer                      idevice         = library.CreateDeviceExplorer (productID, firmwareVersion);

      // return the object
      return idevice;
    }

    public                IMelveNixForm                    CreateMasterForm                  (MelveNixProductID productID, string firmwareVersion)
    {
      // get the product family that corresponds to the specified product ID
      MelveNixProductFamily                        family          = MelveNixTool.GetProductFamily (productID);

      // if the specified product library isn't loaded then load it
      if  (!m_libraries.ContainsKey (family))                                 LoadLibrary (family);

      // if it couldn't be loaded then bail out
      if  (!m_libraries.ContainsKey (family))                                 return null;

      // locate the appropriate library
      IMelveNixLibrary                             library         = m_libraries[family];

      // create the master form using the appropriate library
      IMelveNixForm                                iform           = library.CreateMasterForm (productID, firmwareVersion);

      // return the object
      return iform;
    }

    public                IMelveNixForm                    CreateMemberForm                  (byte member, MelveNixProductID productID, string firmwareVersion)
    {
      // get the product family that corresponds to the specified product ID
      MelveNixProductFamily                        family          = MelveNixTool.GetProductFamily (productID);

      // if the specified product library isn't loaded then load it
      if  (!m_libraries.ContainsKey (family))                                 LoadLibrary (family);

      // if it couldn't be loaded then bail out
      if  (!m_libraries.ContainsKey (family))                                 return null;

      // locate the appropriate library
      IMelveNixLibrary                             library         = m_libraries[family];

      // create the member form using the appropriate library
      IMelveNixForm                                iform           = library.CreateMemberForm (member, productID, firmwareVersion);

      // return the object
      return iform;
    }

    #endregion
    #region IMelveNixLibraryManager non-reflected members.

    public                bool                            LoadLibrary                       (MelveNixProductFamily family)
    {
      return                          LoadLibrary (m_directory, family);
    }

    /// <summary>
    /// Add throws if the family is already loaded, so a direct call for a loaded family fails after
    /// a second assembly load. The callers in this class check ContainsKey first.
    /// </summary>
    public                bool                            LoadLibrary                       (string directory, MelveNixProductFamily family)
    {
      IMelveNixLibrary                             library     = MelveNixLibrary.Load (directory, family);
      if  (library != null)
      {
        // The manager is set before the library is stored, so the library can already make calls
        // back through it.
        library.SetLibraryManager (this);
        m_libraries.Add (family, library);
      }

      return library != null;
    }

    /// <summary>
    /// The library is closed before it is removed. The assembly itself stays loaded in the
    /// application domain.
    /// </summary>
    public                void                            CloseLibrary                      (MelveNixProductFamily family)
    {
      // if the there is no library for the specified family then return
      if  (!m_libraries.ContainsKey (family))                                 return;

      // locate the specified library
      IMelveNixLibrary                             library         = m_libraries[family];

      // inform the library that it is closing
      library.Close ();

      // remove the library from the collection
      m_libraries.Remove (family);
    }
    #endregion
    #region IMelveNixLibraryManager non-reflected properties.

    /// <summary>
    /// Affects only libraries loaded after the change. Libraries already loaded are kept.
    /// </summary>
    public                string                          DefaultDirectory                  {
                                                                                        set {m_directory = value;}
                                                                                        get {return m_directory;}
                                                                                      }


    public                IMelveNixLibrary                     this[MelveNixProductFamily family]   {get
    {
      // if the there is no library for the specified family then try and load one
      if  (!m_libraries.ContainsKey (family))                                 LoadLibrary (family);
      if  (!m_libraries.ContainsKey (family))                                 return null;

      return m_libraries[family];
    }}
    #endregion
    #region IMelveNixLibraryManager cleanup methods.

    public                void                            Clear                             ()
    {
      // Each library is removed before it is closed, so if Close calls Clear again, that call sees
      // only the remaining libraries and the loop ends. A foreach here would throw if the
      // collection changed during the loop.
      while  (m_libraries.Count > 0)
      {
        // locate the first library
        MelveNixProductFamily                          family        = m_libraries.Keys[0];
        IMelveNixLibrary                               library       = m_libraries[family];

        // remove the library from the list
        m_libraries.Remove (family);

        // close the library, this may call this method again
        library.Close ();
      }
    }
    #endregion
  }
}
