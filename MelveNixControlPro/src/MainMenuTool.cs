/*
 * Turns a menu item name into its MainMenuItemID value and returns Invalid when the name cannot be
 * parsed, so callers get no exception.
 */
namespace MelveNixControlPro
{
  ///////////////////////////////////////////////////////////////
  // Main form tools
  ///////////////////////////////////////////////////////////////
  public static class MainMenuTool
  {
    public static MainMenuItemID ParseMainMenuItemID(string name)
    {
      try
      {
        // Enum.Parse here is case-sensitive and also accepts a numeric string such as "3", even
        // one that matches no declared member. A null, empty or unknown name throws and lands in
        // the catch below.
        return (MainMenuItemID)System.Enum.Parse(typeof(MainMenuItemID), name);
      }
      catch
      {
        return MainMenuItemID.Invalid;
      }
      ///////////////////////////////////////////////////////////////
      // End of function
      ///////////////////////////////////////////////////////////////
    }
    ///////////////////////////////////////////////////////////////
    // End of class
    ///////////////////////////////////////////////////////////////
  }
  ///////////////////////////////////////////////////////////////
  // End of namespace
  ///////////////////////////////////////////////////////////////
}
