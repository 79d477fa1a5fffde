/*
 * Shows each boiler address of a multi-boiler system as an explorer item and a Device menu entry,
 * refreshed by a timer. The constructor builds one hidden submenu entry per member address and one
 * hidden explorer item and BoilerInfo per boiler address, then shows the loading label. On each
 * tick, UpdateDisplay reads every boiler's status registers from the data channel into its
 * BoilerInfo, then sets menu visibility and each explorer item's text and icon. An item becomes
 * visible once its boiler is detected, and UpdateExplorerItems never hides it again; the loading
 * label hides once any item is visible. Menu and item clicks go through OnMenuItem_Click or
 * OpenBoilerForm, which do nothing without a data channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using LORRIRIA.Controls;
using LORRIRIA.MelveNix;
using LORRIRIA;
using LORRIRIA.Modbus;
using LORRIRIA.Modbus.Packets;

namespace LORRIRIA.MelveNix.PELTARIA
{
  partial class DeviceExplorer: MelveNixDeviceExplorer,IModbusResponseHandler
  {
    #region Private Constants

    /// <summary>
    /// Milliseconds between ticks while explorer items exist; OnUpdateTimer_Tick switches to 100 ms
    /// only when m_items is empty.
    /// </summary>
    private const int     TIMER_INTERVAL    = 1000;
    
    #endregion
  
    #region Private Defines
    
    /// <summary>
    /// Members are matched by name against the designer Tag strings through ParseMenuItem, so a Tag
    /// must spell a member exactly (Enum.Parse is case-sensitive by default). Invalid is the result
    /// for any Tag that matches no member.
    /// </summary>
    private enum MenuItem
    {
      Invalid,
      Device,
      UploadLog,
      Control,
      Settings,
      Options,
      Boiler,
      Master,
      Member
    }
    
    private enum ModbusRequestType
    {
      Invalid,
      ProductIDs,
      FirmwareVersions
    }
    
    #endregion
  
    #region Private Constants
    
    // Image List Indexes
    private const byte    IMAGE_DISABLED            = 0; // MUST AGREE WITH IMAGE LIST
    /// <summary>
    /// Each value indexes m_imageList in the order its keys are set in InitializeComponent, e.g. 8
    /// is "network_error.gif", so reordering the image list changes which icon every state shows.
    /// </summary>
    private const byte    IMAGE_NORMAL              = 1; // MUST AGREE WITH IMAGE LIST
    private const byte    IMAGE_FIRING              = 2; // MUST AGREE WITH IMAGE LIST
    private const byte    IMAGE_FIRING_MELVENIX      = 3; // MUST AGREE WITH IMAGE LIST
    private const byte    IMAGE_FIRING_OVERRIDE     = 4; // MUST AGREE WITH IMAGE LIST
    private const byte    IMAGE_FIRING_STAGECTRL    = 5; // MUST AGREE WITH IMAGE LIST
    private const byte    IMAGE_WARNING             = 6; // MUST AGREE WITH IMAGE LIST
    private const byte    IMAGE_ERROR               = 7; // MUST AGREE WITH IMAGE LIST
    private const byte    IMAGE_NETWORK_ERROR       = 8; // MUST AGREE WITH IMAGE LIST
    
    #endregion
  
    #region Private Classes
    
    /// <summary>
    /// Last status read for one boiler address. Detected gates the boiler's identity: the ProductID
    /// and FirmwareVersion setters ignore writes while it is false.
    /// </summary>
    private class BoilerInfo
    {
    #region Construction
    
    public  BoilerInfo(byte boiler)
    {
      m_boiler          = boiler;
    }
    
    #endregion
    
    #region Public Properties
    
    public  byte                    Boiler            { get { return m_boiler; } }
    
    public  bool                    Alarm             { get { return m_alarm; } set { m_alarm = value; } }
    
    public  bool                    Detected
    {
      get
      {
        return m_detected;
      }
      
      // Returns early when the value is unchanged so that repeated ticks with the same state keep
      // the identity already read; only a change of Detected, either way, clears ProductID to None
      // and firmware to a default version.
      set
      {
        if (m_detected == value)
          return;
        
        m_detected          = value;
        m_productID         = MelveNixProductID.None;
        m_firmwareVersion   = new MelveNixFirmwareVersion();
      }
    }
    
    public  bool                    Failed            { get { return m_failed; } set { m_failed = value; } }
    
    public  MelveNixFirmwareVersion  FirmwareVersion
    {
      get
      {
        return m_firmwareVersion;
      }
      
      set
      {
        if (!m_detected)
          return;
          
        m_firmwareVersion   = value;
      }
    }
    
    public  bool                    Master            { get { return m_master; } set { m_master = value; } }
    
    public  MelveNixProductID        ProductID
    {
      get
      {
        return m_productID;
      }
      
      set
      {
        if (!m_detected)
          return;
          
        m_productID   = value;
      }
    }
        
    public  bool                    Running           { get { return m_running; } set { m_running = value; } }
    
    public  bool                    Valid             { get { return m_valid; } set { m_valid = value; } }
    
    #endregion
    
    #region Private Fields
    
    private byte                    m_boiler;
    private bool                    m_alarm;
    private bool                    m_detected;
    private bool                    m_failed;
    private bool                    m_master;
    private bool                    m_running;
    private bool                    m_valid;
    private MelveNixProductID        m_productID; 
    private MelveNixFirmwareVersion  m_firmwareVersion   = new MelveNixFirmwareVersion();
    
    #endregion
    }
    
    #endregion
    
    #region Private Fields
    
    /// <summary>
    /// All three lists are keyed by boiler address; m_boilerInfo and m_items hold every address
    /// from 0 to Boilers.Max, while m_memberMenuItems holds only MinMember to MaxMember. The 16 is
    /// an initial capacity, not a limit.
    /// </summary>
    private SortedList<byte,BoilerInfo>           m_boilerInfo        = new SortedList<byte,BoilerInfo>(16);
    private SortedList<byte,ToolStripMenuItem>    m_memberMenuItems   = new SortedList<byte,ToolStripMenuItem>(16);
    private SortedList<byte,DeviceExplorerItem>   m_items             = new SortedList<byte,DeviceExplorerItem>(16);
    
    #endregion
    
    #region Construction
    
    /// <summary>
    /// The lists must be filled before the timer is enabled, because each tick indexes them by
    /// every boiler address; the timer runs only when a library was supplied.
    /// </summary>
    public  DeviceExplorer(MelveNixLibrary library,MelveNixProductID productID,string firmwareVersion): base (library,productID,firmwareVersion)
    {
      InitializeComponent();
      
      m_deviceMenuItem.Text         = EnumTool.GetDescription(productID);
      m_updateTimer.Interval        = TIMER_INTERVAL;
      
      AddMemberMenus();
      AddExplorerItems();
      InitializeBoilerInfo();
      ShowLoadingLabel();

      m_updateTimer.Enabled         = MelveNixLibrary != null;
    }
    
    #endregion
    
    #region MelveNixDeviceExplorer Implementation
    
    public  override ToolStripMenuItem  GetMenu()
    {
      return m_deviceMenuItem;
    }
    
    public  override string             GetTitle()
    {
      return EnumTool.GetDescription(ProductID);
    }

    public  override string GetWebSiteURL()
    {
      return MelveNixTool.GetProductURL(ProductID);
    }

    #endregion

    #region IModbusResponseHandler Implementation
    
    void    IModbusResponseHandler.OnModbusRequestCancelled(RequestPacket request,object requestData)
    {
    }
    
    void    IModbusResponseHandler.OnModbusResponse(RequestPacket request,object requestData,ResponsePacket response)
    {
    }
    
    void    IModbusResponseHandler.OnModbusResponseError(RequestPacket request,object requestData,ModbusError error)
    {
    }
    
    void    IModbusResponseHandler.OnModbusResponseTimeout(RequestPacket request,object requestData)
    {
    }
    
    #endregion

    #region Event Handlers
    
    /// <summary>
    /// Runs on every opening and ignores boiler state: Monitor is always disabled and the other
    /// three entries always enabled.
    /// </summary>
    private void OnContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      m_contextMonitorMenuItem.Enabled        = false;
      m_contextControlMenuItem.Enabled        = true;
      m_contextSettingsMenuItem.Enabled       = true;
      m_contextUploadLogMenuItem.Enabled      = true;
    }

    /// <summary>
    /// Clicks on hidden items are ignored; ItemID is the boiler address passed to the
    /// DeviceExplorerItem constructor in AddExplorerItems.
    /// </summary>
    private void OnDeviceExplorerItem_Click(object sender,EventArgs e)
    {
    DeviceExplorerItem  item      = sender as DeviceExplorerItem;
    
      if (item == null)
        return;
      
      if (!item.Visible)
        return;
      
    byte  boiler  = (byte)item.ItemID;
    
      OpenBoilerForm(boiler);
    }
    
    /// <summary>
    /// Tag holds the boxed byte address set in AddMemberMenus, so the cast unboxes it; an item
    /// whose Tag is not a byte would throw here.
    /// </summary>
    private void OnMemberMenuItem_Click(object sender,EventArgs e)
    {
    ToolStripMenuItem   item  = sender as ToolStripMenuItem;
    byte                boiler    = (byte)item.Tag;
    
      OpenBoilerForm(boiler);
    }
    
    /// <summary>
    /// Dispatches on the clicked item's Tag string and does nothing without a data channel or for a
    /// Tag that fails to parse. Settings and Boiler parse but take no action.
    /// </summary>
    private void OnMenuItem_Click(object sender,EventArgs e)
    {
    ModbusDataChannel   dataChannel   = DataChannel;
    
      if (dataChannel == null)
        return;
      
    ToolStripMenuItem   item  = sender as ToolStripMenuItem;
    
      if (item == null)
        return;

    MenuItem            menuItem  = ParseMenuItem(item.Tag as string);
        
      switch (menuItem)
      {
        default:
          return;
          
        // The dialog uses the same port and Modbus address as this explorer's data channel and is
        // modal over the containing form.
        case MenuItem.UploadLog:
        {
        UploadLogDialog dialog    = new UploadLogDialog(ProductID,FirmwareVersion);
        
          dialog.Port               = dataChannel.Port;
          dialog.ModbusAddress      = dataChannel.ModbusAddress;
          dialog.ShowDialog(FindForm());
        }
        break;

        case MenuItem.Master:
        {
          OpenBoilerForm(Boilers.Master);
        }
        break;
        
        case MenuItem.Control:
        {
          OpenControlForm();
        }
        break;
        
        case MenuItem.Options:
        {
        OptionsDialog   dialog      = new OptionsDialog();
          
          dialog.ProgramSettings      = GetProgramSettings();

          dialog.ShowDialog(FindForm());
        }
        break;
        
        case MenuItem.Settings:
        case MenuItem.Boiler:
        break;
      }
    }

    /// <summary>
    /// Re-enables Control, Settings and Upload Log each time the Device menu drops down; Settings
    /// still stays hidden because the designer sets its Visible to false.
    /// </summary>
    private void OnMenuItem_DropDownOpening(object sender, System.EventArgs e)
    {
      var item = sender as ToolStripMenuItem;
      if (item == null) return;
      
    MenuItem           menuItem    = ParseMenuItem(item.Tag as string);
    
      switch (menuItem)
      {
        case MenuItem.Device:
        {
          m_controlMenuItem.Enabled       = true;
          m_settingsMenuItem.Enabled      = true;
          m_uploadLogMenuItem.Enabled     = true;
        }
        break;
      }
    }

    /// <summary>
    /// Cancels collapse only for root nodes (Level 0), so top-level nodes stay expanded while
    /// nested nodes collapse normally.
    /// </summary>
    private void OnTreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
    {
      e.Cancel = (e.Node.Level == 0);
    }

    private void OnUserControl_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The timer is stopped while updating and restarted in finally, so a slow UpdateDisplay never
    /// overlaps the next tick and an exception still leaves the timer running; the new interval
    /// applies from the restart.
    /// </summary>
    private void OnUpdateTimer_Tick(object sender,EventArgs e)
    {
      try
      {
      // Stop the timer while we process...
      
        m_updateTimer.Stop();
        m_updateTimer.Interval    = (m_items.Count == 0) ? 100 : TIMER_INTERVAL;
        
        if (!DesignMode)
        {
          UpdateDisplay();
        }
      }
      
      finally
      {
      // Restart the timer...
      
        m_updateTimer.Start();
      }
    }

    #endregion
    
    #region Private Methods
    
    /// <summary>
    /// Adds one hidden submenu entry per member address, reusing the designer Member icon;
    /// UpdateMenus shows an entry once its boiler is detected. Each entry's Tag is the byte address
    /// that OnMemberMenuItem_Click unboxes.
    /// </summary>
    private void  AddMemberMenus()
    {
      for (byte boiler = Boilers.MinMember;boiler <= Boilers.MaxMember;boiler++)
      {
      ToolStripMenuItem   item  = new ToolStripMenuItem();
      
        item.Image    = m_memberMenuItem.Image;
        item.Text     = string.Format(Boilers.Name(boiler));
        item.Tag      = boiler;
        
        item.Click   += OnMemberMenuItem_Click;
        
        item.Visible  = false;
        
        m_memberMenuItem.DropDownItems.Add(item);
        
        m_memberMenuItems.Add(boiler,item);
      }
    }
    
    /// <summary>
    /// Master items get no gutter; every other item gets a gutter one image wide with a middle tree
    /// line, and the item for Boilers.Max gets the Last style. Bringing each new item to the front
    /// makes WinForms dock it after the earlier ones, so items stack top to bottom in address
    /// order.
    /// </summary>
    private void  AddExplorerItems()
    {
      Size                size    = m_imageList.ImageSize;
    
      for (byte boiler = 0;boiler <= Boilers.Max;boiler++)
      {
      DeviceExplorerItem  item    = new DeviceExplorerItem(boiler);

        item.Line1                          = Boilers.Name(boiler);
        item.MouseOverBackColor             = SystemColors.ControlLight;
        item.MouseDownBackColor             = SystemColors.Control;
        item.Dock                           = DockStyle.Top;
        item.ImageList                      = m_imageList;
        item.ImageIndex                     = 0;
        
        item.Click                         += OnDeviceExplorerItem_Click;
        
        if (Boilers.IsMaster(boiler))
        {
          item.GutterWidth                  = 0;
        }
        else
        {
          item.GutterWidth                  = size.Width;
          item.GutterLineStyle              = DeviceExplorerItem.LineStyle.Middle;
          item.GutterLineSpace              = 0;
          item.GutterLineExtension          = 0;
          
          if (boiler == Boilers.Max)
          {
            item.GutterLineStyle            = DeviceExplorerItem.LineStyle.Last;
          }
        }
        
        item.Visible                        = false;
        
        m_items.Add(boiler,item);
        
        m_panel2.Controls.Add(item);
        item.BringToFront();
      }
    }

    private void HideLoadingLabel()
    {
      m_loadingLabel.Visible  = false;
    }

    /// <summary>
    /// Sending the label to the back makes it dock first, so it sits above every explorer item.
    /// </summary>
    private void ShowLoadingLabel()
    {
      m_loadingLabel.SendToBack();
      m_loadingLabel.Visible = true;
    }

    /// <summary>
    /// Enum.Parse throws for null, empty or unknown names, and each failure maps to Invalid. It
    /// also accepts numeric text, e.g. "3" gives Control.
    /// </summary>
    private MenuItem  ParseMenuItem(string item)
    {
      try
      {
        return (MenuItem)Enum.Parse(typeof(MenuItem),item);
      }
      catch
      {
        return MenuItem.Invalid;
      }
    }
    
    private void  InitializeBoilerInfo()
    {
      for(byte boiler = 0;boiler <= Boilers.Max;boiler++)
      {
        m_boilerInfo.Add(boiler,new BoilerInfo(boiler));
      }
    }
    
    /// <summary>
    /// Valid is true only when both status points are valid, yet the flags are decoded from the
    /// points even when they are not.
    /// </summary>
    private void  UpdateBoilerInfo(byte boiler)
    {
    ModbusDataChannel   dataChannel   = DataChannel;
    
      if (dataChannel == null)
        return;
      
    ModbusDataPoint   status1Point  = dataChannel[MelveNixDataPointInfoList.BoilerNStatus1(boiler)];
    ModbusDataPoint   status2Point  = dataChannel[MelveNixDataPointInfoList.BoilerNStatus2(boiler)];
    
    Bits              status1Bits   = new Bits(status1Point.AsUInt16);
    Bits              status2Bits   = new Bits(status2Point.AsUInt16);
    
    BoilerInfo        info          = m_boilerInfo[boiler];
    bool              oldDetected   = info.Detected;
    bool              dataValid     = status1Point.IsValid && status2Point.IsValid;
    
      info.Alarm                    = status2Bits[BoilerStatus2Bit.Alarm];
      // Detected must be assigned before the identity writes below, because the ProductID and
      // FirmwareVersion setters drop values while the boiler is undetected, and a change here
      // resets both.
      info.Detected                 = status1Bits[BoilerStatus1Bit.Detected];
      info.Failed                   = status2Bits[BoilerStatus2Bit.Failed];
      info.Master                   = status1Bits[BoilerStatus1Bit.Master];
      info.Running                  = status2Bits[BoilerStatus2Bit.Running];
      info.Valid                    = dataValid;

      // Only on the tick where the boiler turns from undetected to detected are the identity
      // registers refreshed, and only those the channel contains, so they are re-read for the
      // newly seen device.
      if (!oldDetected && info.Detected)
      {
      string  productIDRegister     = MelveNixDataPointInfoList.BoilerNProductID(boiler);
      string  firmwareRegister      = MelveNixDataPointInfoList.BoilerNFirmwareVersion(boiler);

        if (dataChannel.Contains(productIDRegister))
        {
          dataChannel[productIDRegister].Refresh();
        }

        if (dataChannel.Contains(firmwareRegister))
        {
          dataChannel[firmwareRegister].Refresh();
        }
      }

    ModbusDataPoint     productIDPoint            = dataChannel[MelveNixDataPointInfoList.BoilerNProductID(boiler)];
    ModbusDataPoint     firmwareVersionPoint      = dataChannel[MelveNixDataPointInfoList.BoilerNFirmwareVersion(boiler)];
      
      // Each identity value is copied only from a valid point; otherwise the previous value, or
      // the default after a detection change, is kept.
      if (productIDPoint.IsValid)
      {
        info.ProductID            = MelveNixTool.GetProductID(productIDPoint.AsUInt16);
      }

      if (firmwareVersionPoint.IsValid)
      {
        info.FirmwareVersion      = new MelveNixFirmwareVersion(firmwareVersionPoint.AsUInt16);
      }
    }
    
    /// <summary>
    /// Refreshes the info and menus of every address first, because UpdateExplorerItems then reads
    /// the info of all boilers in one pass.
    /// </summary>
    private void  UpdateDisplay()
    {
      for (byte boiler = 0;boiler <= Boilers.Max;boiler++)
      {
        UpdateBoilerInfo(boiler);
        UpdateMenus(boiler);
      }
      
      UpdateExplorerItems();
    }

    /// <summary>
    /// Master addresses open the master form. Any other address first shows the MixedSystems
    /// warning through the program settings, then opens the member form with the address passed
    /// twice.
    /// </summary>
    public  void    OpenBoilerForm(byte boiler)
    {
    ModbusDataChannel   dataChannel   = DataChannel;
    
      if (dataChannel == null)
        return;
      
      if (Boilers.IsMaster(boiler))
      {
        OpenMasterForm(ProductID,boiler,FirmwareVersion.ToString());
      }
      else
      {
        WarningMessageDialog.Show(GetProgramSettings(),WarningMessages.MixedSystems);
        OpenMemberForm(ProductID,boiler,boiler,FirmwareVersion.ToString());
      }
    }
    
    /// <summary>
    /// Reuses an open control form for this product, looked up with -1, or creates one and gives it
    /// this explorer's channel, display units, container and settings before adding it. Either way
    /// the form is activated; with no container nothing happens.
    /// </summary>
    public  void    OpenControlForm()
    {
    IMelveNixFormContainer formContainer = FormContainer;

      if (formContainer != null)
      {
      IMelveNixForm        form  = formContainer.FindForm(ProductID,-1);
      
        if (form == null)
        {
          form = new ControlForm(MelveNixLibrary,ProductID,FirmwareVersion.ToString());
          
          if (form != null)
          {
            form.SetDataChannel(DataChannel);
            form.SetDisplayUnitsList(DisplayUnitsList);
            form.SetFormContainer(FormContainer);
            form.SetProgramSettings(ProgramSettings);
            
            formContainer.AddForm(form);
          }
        }
        
        if (form != null)
        {
        Form    ownerForm = form.GetForm();
        
          ownerForm.Activate();
        }
      }
    }

    /// <summary>
    /// For the master address the Boiler entry is always hidden, and Master shows only when the
    /// boiler is detected and reports the master bit. Member entries follow Detected alone.
    /// </summary>
    private void  UpdateMenus(byte boiler)
    {
    BoilerInfo      boilerInfo      = m_boilerInfo[boiler];

      if (Boilers.IsMaster(boiler))
      {
        m_boilerMenuItem.Visible      = false;
        m_masterMenuItem.Visible      = boilerInfo.Detected & boilerInfo.Master;
      }
      else
      {
        m_memberMenuItems[boiler].Visible = boilerInfo.Detected;
      }
    }
    
    /// <summary>
    /// Counts visible items to decide whether the loading label can hide, and remembers the highest
    /// visible member address so its gutter line can end there.
    /// </summary>
    private void  UpdateExplorerItems()
    {
    int                 visibleItemCount      = 0;
    DeviceExplorerItem  lastExplorerItem      = null;
    
      for (byte boiler = 0;boiler <= Boilers.Max;boiler++)
      {
      bool                isMaster      = Boilers.IsMaster(boiler);
      bool                isMember      = Boilers.IsMember(boiler);
      DeviceExplorerItem  explorerItem  = m_items[boiler];
      BoilerInfo          boilerInfo    = m_boilerInfo[boiler];

        if (!explorerItem.Visible && boilerInfo.Detected)
        {
          explorerItem.Visible = true;
        }
        
        if (explorerItem.Visible)
        {
          // A detected boiler at the master address that does not report the master bit is
          // labelled "Boiler" rather than by its address name.
          explorerItem.Name =(isMaster && !boilerInfo.Master) ? "Boiler" : Boilers.Name(boiler);

        string  productIDName       = "";
        string  firmwareVersionName = "";
        
          productIDName = EnumTool.GetDescription(boilerInfo.ProductID);
          
          // Line2 is the product description followed by " v" and the firmware version's text.
          firmwareVersionName = string.Format(" v{0}",boilerInfo.FirmwareVersion);
          
          explorerItem.Line2 = string.Format("{0}{1}",productIDName,firmwareVersionName);
          
          // States are checked in priority order: invalid or undetected data shows the network
          // error icon, then Failed, Alarm and Running; so a boiler both failed and in alarm shows
          // Error.
          if (!boilerInfo.Valid || !boilerInfo.Detected)
          {
            explorerItem.ImageIndex       = IMAGE_NETWORK_ERROR;
            explorerItem.Line3            = "";
          }
          else if (boilerInfo.Failed)
          {
            explorerItem.ImageIndex       = IMAGE_ERROR;
            explorerItem.Line3            = "Error";
          }
          else if (boilerInfo.Alarm)
          {
            explorerItem.ImageIndex       = IMAGE_WARNING;
            explorerItem.Line3            = "Alarm";
          }
          else if (boilerInfo.Running)
          {
            explorerItem.ImageIndex       = IMAGE_FIRING;
            explorerItem.Line3            = "Running";
          }
          else
          {
            explorerItem.ImageIndex       = IMAGE_NORMAL;
            explorerItem.Line3            = "";
          }

          if (isMember)
          {
            lastExplorerItem              = explorerItem;
          }
        }
        
        if (explorerItem.Visible)
        {
          visibleItemCount++;
        }
      }
      
      // Sets the Last gutter style on the highest visible member only; styles already set on other
      // items are left as they are.
      if (lastExplorerItem != null)
      {
        lastExplorerItem.GutterLineStyle  = DeviceExplorerItem.LineStyle.Last;
      }
      
      if (visibleItemCount > 0)
      {
        HideLoadingLabel();
      }
    }
    
    #endregion
  }
}
