/*
 * Byte-backed IDs for main menu entries; each member takes the value after the previous one, in
 * declaration order.
 */
using System.Windows.Forms;
using LORRIRIA;
using LORRIRIA.Controls;
using LORRIRIA.MelveNix;
using LORRIRIA.Modbus;
using LORRIRIA.SerialPort;

namespace MelveNixControlPro
{
    // Add new ones to end of list.
    public enum MainMenuItemID : byte
    {
        // Items must start with 1 because 0 may mean unused.
        Invalid = 0,

        // from boiler networking
        BoilerMenu,
        /// <summary>
        /// The values are implicit: BoilerMenu is 1, so this is 2. Inserting a member here would
        /// shift every later ID by one.
        /// </summary>
        BoilerMonitor,
        BoilerConfig,
        BoilerDownloadLog,

        NetworkMenu,
        NetworkConnect,
        NetworkDisconnect,
        NetworkOptions,

        DebugMenu,
        DebugTest,
        DeviceWebSite,

        EditMenu,
        EditCopy,
        EditCut,
        EditPaste,
        EditUndo,
        EditRedo,

        Exit,

        FileMenu,
        FileNew,
        FileOpen,
        FileClose,
        FileSave,
        FileSaveAs,
        FileExit,

        HelpMenu,
        HelpAbout,

        PinExplorerToolbar,

        ToolsMenu,
        ToolsLogViewer,
        ToolsOptions,

        ViewMenu,

        WindowMenu,
        WindowTile,
        WindowCascade,
        WindowArrangeAll,
        /// <summary>
        /// Last member, with value 37, well within the byte range of 0 to 255.
        /// </summary>
        WindowCloseAll,
    }


}
