using System;
using System.IO;
using System.Reflection;

namespace LORRIRIA.MelveNix
{
  /// <summary>
  /// Derived classes implement the abstract factory members. The explicit interface members wrap
  /// them so that callers going through IMelveNixLibrary get null instead of an exception.
  /// </summary>
  public abstract class MelveNixLibrary: IMelveNixLibrary
  {
    public        abstract  MelveNixDataChannel            CreateDataChannel                 (MelveNixProductID productID,
                                                                                             string firmwareVersion);
    public        abstract  MelveNixDataPointInfoList      CreateDataPointList               (MelveNixProductID productID,
                                                                                             string firmwareVersion);
    public        abstract  IMelveNixDeviceExplorer       CreateDeviceExplorer              (MelveNixProductID productID,
                                                                                             string firmwareVersion);
    public        abstract  IMelveNixForm                 CreateMasterForm                  (MelveNixProductID productID,
                                                                                             string firmwareVersion);
    public        abstract  IMelveNixForm                 CreateMemberForm                  (byte member,
                                                                                             MelveNixProductID productID,
                                                                                             string firmwareVersion);
    /// <summary>
    /// Set once by the constructor and never changed afterwards.
    /// </summary>
    private       MelveNixProductFamily                    m_productFamily               = MelveNixProductFamily.Invalid;
    private       IMelveNixLibraryManager                    m_imanager                      = null;

    /// <summary>Creates an instance of this class the specifies the product family of this
    /// library.</summary>
    /// <param name="productFamily">The product family associated with this library.</param>
    public                          MelveNixLibrary            (MelveNixProductFamily productFamily)
    {
      m_productFamily   = productFamily;
    }

    #region IMelveNixLibrary methods.

    /// <summary>
    /// Exceptions from an override of Close are swallowed, so a manager that is closing libraries
    /// keeps going.
    /// </summary>
    void IMelveNixLibrary.Close ()
    {
      try                                 {this.Close ();}
      catch                               {}
    }

    MelveNixDataChannel IMelveNixLibrary.CreateDataChannel (MelveNixProductID productID, string firmwareVersion)
    {
      // Any exception turns into null, so callers cannot tell a failure apart from a product that
      // has no channel.
      try                                 {return this.CreateDataChannel (productID, firmwareVersion);}
      catch                               {return null;}
    }

    MelveNixDataPointInfoList IMelveNixLibrary.CreateDataPointList (MelveNixProductID productID, string firmwareVersion)
    {
      // Unlike the other members, this one is not wrapped, so exceptions from the derived class
      // reach the caller.
      return  this.CreateDataPointList (productID, firmwareVersion);
    }

    IMelveNixDeviceExplorer IMelveNixLibrary.CreateDeviceExplorer (MelveNixProductID productID, string firmwareVersion)
    {
      try                                 {return this.CreateDeviceExplorer (productID, firmwareVersion);}
      catch                               {return null;}
    }

    IMelveNixForm IMelveNixLibrary.CreateMasterForm (MelveNixProductID productID, string firmwareVersion)
    {
      try                                 {return this.CreateMasterForm (productID, firmwareVersion);}
      catch                               {return null;}
    }

    IMelveNixForm IMelveNixLibrary.CreateMemberForm (byte member, MelveNixProductID productID, string firmwareVersion)
    {
      try                                 {return this.CreateMemberForm (member, productID, firmwareVersion);}
      catch                               {return null;}
    }

    IMelveNixLibraryManager IMelveNixLibrary.GetLibraryManager () 
    {
      try                                 {return this.GetILibraryManager ();}
      catch                               {return null;}
    }

    MelveNixProductFamily IMelveNixLibrary.GetProductFamily ()
    {
      try                                 {return this.GetProductFamily ();}
      catch                               {return MelveNixProductFamily.Invalid;}
    }

    void IMelveNixLibrary.SetLibraryManager (IMelveNixLibraryManager imanager)
    {
      try                                 {this.SetIMelveNixLibraryManager (imanager);}
      catch                               {}
    }
    #endregion
    #region IMelveNixLibrary reflected methods.

    public        virtual void                            Close                             ()
    {
    }

    public                  IMelveNixLibraryManager          GetILibraryManager                ()
    {
      return m_imanager;
    }

    public                  MelveNixProductFamily             GetProductFamily                  ()
    {
      return m_productFamily;
    }

    public                  void                            SetIMelveNixLibraryManager           (IMelveNixLibraryManager imanager)
    {
      m_imanager                  = imanager;
    }

    #endregion
    #region IMelveNixLibrary properties.

    public                  IMelveNixLibrary IMelveNixDeviceLibrary         {get {return this;}}
    public                  MelveNixProductFamily ProductFamily                 {get {return this.GetProductFamily ();}}
    #endregion
    #region IMelveNixLibraryManager methods.

    /// <summary>
    /// Goes back through the manager so that a form can be created by whichever library owns the
    /// product, which may be another family. Returns null until SetLibraryManager has been called.
    /// </summary>
    public        IMelveNixForm            ManagerCreateMasterForm               (MelveNixProductID productID,
                                                                                 string firmwareVersion)
    {
      IMelveNixForm                          iform             = null;
      IMelveNixLibraryManager                  imanager            = this.GetILibraryManager ();
      if  (imanager != null)
      {
        iform                     = imanager.CreateMasterForm (productID, firmwareVersion);
      }
      return iform;
    }

    public        IMelveNixForm            ManagerCreateMemberForm               (byte member,
                                                                                 MelveNixProductID productID,
                                                                                 string firmwareVersion)
    {
      IMelveNixForm                          iform             = null;
      IMelveNixLibraryManager                  imanager          = this.GetILibraryManager ();
      if  (imanager != null)
      {
        iform                     = imanager.CreateMemberForm (member, productID, firmwareVersion);
      }
      return iform;
    }

    #endregion
    #region MelveNixLibrary methods.

    /// <summary>
    /// Returns the path of the highest three-digit release of the family in the directory, or "" if
    /// there is none. For example, files with releases 002 and 010 give 10, which is written back
    /// as "010".
    /// </summary>
    private   static  string                          GetLatestAssemblyPath         (string directory, MelveNixProductFamily family)
    {
      // create a template for the file name
      string                                      fileName        = string.Format (
                                                                  Constants.LibraryFileNameTemplate,
                                                                  family.ToString (),
                                                                  "???");

      // locate all matching file names in the specified directory
      string[]                                    files           = Directory.GetFiles (directory, fileName);

      // initialize the work variables
      char[]                                      split           = {'.'};
      // A release number of 0 cannot be told apart from having found nothing, so a file numbered
      // 000 is never chosen.
      uint                                        release;
      uint                                        maxRelease      = 0;

      // iterate over each of the matching file names and find the one with the highest version number
      string[]                                    items;
      foreach  (string file in files)
      {
        // The release is the last dot-separated part of the name without ".dll". A part that is
        // not a number is skipped.
        fileName                  = Path.GetFileNameWithoutExtension (file);
        items                     = fileName.Split (split);
        // The "???" pattern matches exactly three characters in the file name, but this parse
        // accepts any digits it is given.
        if  (!uint.TryParse (items[items.Length - 1], out release))           continue;
        if  (release > maxRelease)                                            maxRelease = release;
      }

      // if no valid files were found then return an empty string
      if  (maxRelease == 0)                                                   return "";

      // format the long file name from the file name in the directory and the specified directory
      fileName                    = string.Format (Constants.LibraryFileNameTemplate, family.ToString (), maxRelease.ToString ("000"));
      // The directory is joined with a backslash, so a directory that already ends in one gives a
      // doubled separator.
      return                        string.Format ("{0}\\{1}", directory, fileName);
    }

    /// <summary>
    /// Loads by the product's family, so every product in a family shares one library.
    /// </summary>
    public  static  IMelveNixLibrary                     Load                          (string directory, string product)
    {
      MelveNixProductID                            productID       = MelveNixTool.GetProductID   (product);
      return Load (directory, MelveNixTool.GetProductFamily (productID));
    }

    /// <summary>
    /// Returns the first public-constructible class in the newest assembly that implements
    /// IMelveNixLibrary, or null. All failures, including an empty path or types that cannot be
    /// loaded, are swallowed into null.
    /// </summary>
    public  static  IMelveNixLibrary                     Load                          (string directory, MelveNixProductFamily family)
    {
      // the return value prepares for failure
      IMelveNixLibrary                             imanager          = null;

      // construct the fully qualified file name
      try
      {
        // construct the fully qualified file name
        string                                    longFileName      = GetLatestAssemblyPath (directory, family);

        // load the file into an assembly
        Assembly                                  devAssembly       = System.Reflection.Assembly.LoadFile (longFileName);
        
        // find the type for this interface and iterate through the types of the assembly to find
        // the implementation of the type
        Type                                      thisType          = typeof (IMelveNixLibrary);
        // Type order in the assembly decides which class wins when more than one qualifies.
        // Classes that are skipped are still constructed if they pass the checks above, so
        // constructors run as a side effect.
        foreach  (Type t in devAssembly.GetTypes ())
        {
          // if the current type is a class then see if it can be converted to one of the specified types
          if  (!t.IsClass)                                                    continue;

          // if the type doesn't implement this interface then try the next one
          if  (t.GetInterface (thisType.FullName) == null)                    continue;

          // if the type doesn't have a parameterless constructor then try the next type
          ConstructorInfo                         ctor              = t.GetConstructor (Type.EmptyTypes);
          // Only public parameterless constructors are found, because GetConstructor(Type[]) looks
          // at public members only.
          if  (ctor == null)                                                  continue;

          // invoke the constructor with no parameters
          Object                                  obj               = ctor.Invoke (Type.EmptyTypes);
          if  (obj == null)                                                   continue;

          // if the object created doesn't support the desired interface then try the next one
          imanager                    = obj as IMelveNixLibrary;
          if  (imanager == null)                                              continue;

          // if we get here then we found the correct type so return it
          return imanager;
        }
      }
      catch
      {
        imanager      = null;
      }

      // return the object if instantiated or null
      return imanager;
    }
    #endregion

    #region MelveNixLibrary constants.
    /// <summary>
    /// {0} is the family name and {1} is the three-digit release.
    /// </summary>
    private static class Constants
    {
      public static string LibraryFileNameTemplate = "LORRIRIA.MelveNix.{0}.{1}.dll";
    }
    #endregion
  }
}
