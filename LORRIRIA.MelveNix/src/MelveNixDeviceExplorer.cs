/*
 * Base user control for a device-specific explorer. It records which library, product and firmware
 * version it serves, and holds the context the host supplies through IMelveNixDeviceExplorer: form
 * container, data channel, display units list and program settings. Each setter stores its value
 * and then calls a matching empty virtual hook, so subclasses react by overriding those hooks
 * rather than the setters. The units list is the only context object whose events the control
 * subscribes to; its Changed event is forwarded to OnDisplayUnitsChanged and detached when the
 * list is replaced or the control is disposed. OpenMasterForm and OpenMemberForm either activate a
 * form already in the container or create one, hand it the same context and add it.
 */
namespace LORRIRIA.MelveNix
{
    #region Using Directives

    using System;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    #endregion Using Directives

    public class MelveNixDeviceExplorer : System.Windows.Forms.UserControl,
      IMelveNixDeviceExplorer
    {
        #region MelveNixDeviceExplorer Data Members
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set only by the parameterised constructor; the parameterless one leaves it null and the
        /// product ID Invalid.
        /// </summary>
        private MelveNixLibrary m_library = null;
        private MelveNixProductID m_productID = MelveNixProductID.Invalid;
        /// <summary>
        /// Built from the firmware version string passed to the constructor.
        /// </summary>
        private MelveNixFirmwareVersion m_firmwareVersion;
        private IMelveNixFormContainer m_iformContainer = null;
        private MelveNixDataChannel m_dataChannel = null;
        private MelveNixUnitsList m_displayUnitsList = null;
        private ProgramSettings m_programSettings = null;
        #endregion MelveNixDeviceExplorer Data Members

        #region MelveNixDeviceExplorer Methods, Public Constructors, Create
        /// <summary>
        /// Parameterless constructor: library, product ID and firmware version keep their field
        /// defaults.
        /// </summary>
        public MelveNixDeviceExplorer()
        {
        }

        public MelveNixDeviceExplorer(
          MelveNixLibrary library,
          MelveNixProductID productID,
          String firmwareVersion)
        {
            Debug.Assert(library != null);
            m_library = library;
            m_productID = productID;
            m_firmwareVersion = new MelveNixFirmwareVersion(firmwareVersion);
        }
        #endregion MelveNixDeviceExplorer Methods, Public Constructors, Create

        #region MelveNixDeviceExplorer Methods, Implementation of IMelveNixDeviceExplorer
        /// <summary>
        /// Explicit interface members forward to the public methods, so overrides of the virtual
        /// GetMenu, GetTitle and GetWebSiteURL are also what callers see through the interface.
        /// </summary>
        Control IMelveNixDeviceExplorer.GetControl()
        {
            // The control itself is the UI the host embeds.
            return this;
        }
        IMelveNixLibrary IMelveNixDeviceExplorer.GetLibrary()
        {
            return GetLibrary();
        }
        ToolStripMenuItem IMelveNixDeviceExplorer.GetMenu()
        {
            return GetMenu();
        }
        MelveNixProductID IMelveNixDeviceExplorer.GetProductID()
        {
            return GetProductID();
        }
        String IMelveNixDeviceExplorer.GetTitle()
        {
            return GetTitle();
        }
        String IMelveNixDeviceExplorer.GetWebSiteURL()
        {
            return GetWebSiteURL();
        }
        IMelveNixFormContainer IMelveNixDeviceExplorer.GetFormContainer()
        {
            return GetFormContainer();
        }
        void IMelveNixDeviceExplorer.SetFormContainer(IMelveNixFormContainer icontainer)
        {
            SetFormContainer(icontainer);
        }
        MelveNixDataChannel IMelveNixDeviceExplorer.GetDataChannel()
        {
            return GetDataChannel();
        }
        void IMelveNixDeviceExplorer.SetDataChannel(MelveNixDataChannel channel)
        {
            SetDataChannel(channel);
        }
        MelveNixUnitsList IMelveNixDeviceExplorer.GetDisplayUnitsList()
        {
            return GetDisplayUnitsList();
        }
        void IMelveNixDeviceExplorer.SetDisplayUnitsList(MelveNixUnitsList list)
        {
            SetDisplayUnitsList(list);
        }
        ProgramSettings IMelveNixDeviceExplorer.GetProgramSettings()
        {
            return GetProgramSettings();
        }
        void IMelveNixDeviceExplorer.SetProgramSettings(ProgramSettings settings)
        {
            SetProgramSettings(settings);
        }
        #endregion MelveNixDeviceExplorer Methods, Implementation of IMelveNixDeviceExplorer

        #region MelveNixDeviceExplorer Methods, Event Handlers for classes that *USE* MelveNixDeviceExplorer
        /// <summary>
        /// Repackages the event arguments into the virtual OnDisplayUnitsChanged hook, so
        /// subclasses need not touch the list's event.
        /// </summary>
        private void OnDisplayUnitsList_Changed(
          object sender, MelveNixUnitsList.ChangedEventArgs e
        )
        {
            OnDisplayUnitsChanged(e.UnitsCategory, e.Units);
        }
        #endregion MelveNixDeviceExplorer Methods, Event Handlers for classes that *USE* MelveNixDeviceExplorer

        #region MelveNixDeviceExplorer Methods, Overrides
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            // Detaching keeps a units list that outlives this control from holding a reference to
            // it and calling into it after disposal.
            if (disposing && m_displayUnitsList != null) {
                m_displayUnitsList.Changed -= OnDisplayUnitsList_Changed;
            }

            base.Dispose(disposing);
        }
        #endregion MelveNixDeviceExplorer Methods, Overrides

        #region MelveNixDeviceExplorer Methods, Virtual
        /// <summary>
        /// These hooks are called after the matching setter has stored its value, so overrides can
        /// read the new value through the getters or properties.
        /// </summary>
        protected virtual void OnFormContainerChanged()
        {
        }

        protected virtual void OnDataChannelChanged()
        {
        }

        protected virtual void OnDisplayUnitsListChanged()
        {
        }

        protected virtual void OnProgramSettingsChanged()
        {
        }

        /// <summary>
        /// Receives the category and units from each Changed event of the current units list.
        /// </summary>
        protected virtual void OnDisplayUnitsChanged(
          UnitsCategory category, Units units
        )
        {
        }
        #endregion MelveNixDeviceExplorer Methods, Virtual

        #region MelveNixDeviceExplorer Methods, Public
        public IMelveNixLibrary GetLibrary()
        {
            return m_library;
        }

        /// <summary>
        /// The default menu is a new empty item, created afresh on each call.
        /// </summary>
        virtual public ToolStripMenuItem GetMenu()
        {
            return new ToolStripMenuItem();
        }

        public MelveNixProductID GetProductID()
        {
            return m_productID;
        }

        /// <summary>
        /// Subclasses override these; the base returns empty strings.
        /// </summary>
        virtual public String GetTitle()
        {
            return String.Empty;
        }

        virtual public String GetWebSiteURL()
        {
            return String.Empty;
        }

        public IMelveNixFormContainer GetFormContainer()
        {
            return m_iformContainer;
        }

        /// <summary>
        /// Stores the value without comparing it to the old one, so the hook runs on every call,
        /// even for the same or a null container.
        /// </summary>
        public void SetFormContainer(IMelveNixFormContainer icontainer)
        {
            m_iformContainer = icontainer;
            OnFormContainerChanged();
        }

        public MelveNixDataChannel GetDataChannel()
        {
            return m_dataChannel;
        }

        public void SetDataChannel(MelveNixDataChannel channel)
        {
            m_dataChannel = channel;
            OnDataChannelChanged();
        }

        public MelveNixUnitsList GetDisplayUnitsList()
        {
            return m_displayUnitsList;
        }

        /// <summary>
        /// Unsubscribes from the old list before subscribing to the new one, so setting the same
        /// list twice still leaves exactly one handler; null is allowed and only drops the
        /// subscription.
        /// </summary>
        public void SetDisplayUnitsList(MelveNixUnitsList list)
        {
            if (m_displayUnitsList != null) {
                m_displayUnitsList.Changed -= OnDisplayUnitsList_Changed;
            }
            m_displayUnitsList = list;
            if (m_displayUnitsList != null) {
                m_displayUnitsList.Changed += OnDisplayUnitsList_Changed;
            }
            OnDisplayUnitsListChanged();
        }

        public ProgramSettings GetProgramSettings()
        {
            return m_programSettings;
        }

        public void SetProgramSettings(ProgramSettings settings)
        {
            m_programSettings = settings;
            OnProgramSettingsChanged();
        }
        #endregion MelveNixDeviceExplorer Methods, Public

        #region MelveNixDeviceExplorer Methods, Protected
        /// <summary>
        /// Returns null when no form container has been set or the container finds no match.
        /// </summary>
        protected IMelveNixForm FindForm(
          MelveNixProductID productID, Int32 formID
        )
        {
            IMelveNixForm iform = null;
            IMelveNixFormContainer icontainer = FormContainer;
            if (icontainer != null) {
                iform = icontainer.FindForm(productID, formID);
            }
            return iform;
        }

        /// <summary>
        /// When the container already holds a form for this product and form ID, that form is
        /// brought to the front instead of creating a second one; without a form container nothing
        /// happens.
        /// </summary>
        protected void OpenMasterForm(
          MelveNixProductID productID, Int32 formID, String firmwareVersion
        )
        {
            IMelveNixFormContainer icontainer = FormContainer;
            if (icontainer != null) {
                IMelveNixForm iform = icontainer.FindForm(productID, formID);
                if (iform != null) {
                    Form form = iform.GetForm();
                    form.Activate();
                }
                else {
                    // Creation may return null, in which case nothing is added; otherwise the new
                    // form receives the data channel, units list, container and settings before
                    // AddForm, so it has its context when the container takes it.
                    iform = MelveNixLibrary.ManagerCreateMasterForm(
                      productID, firmwareVersion);
                    if (iform != null) {
                        iform.SetDataChannel(DataChannel);
                        iform.SetDisplayUnitsList(DisplayUnitsList);
                        iform.SetFormContainer(FormContainer);
                        iform.SetProgramSettings(ProgramSettings);
                        icontainer.AddForm(iform);
                    }
                }
            }
        }

        protected void OpenMemberForm(
          MelveNixProductID productID, Int32 formID, Byte member,
          String firmwareVersion
        )
        {
            IMelveNixFormContainer icontainer = FormContainer;
            if (icontainer != null) {
                IMelveNixForm iform = icontainer.FindForm(productID, formID);
                if (iform != null) {
                    Form form = iform.GetForm();
                    form.Activate();
                }
                else {
                    // Same flow as OpenMasterForm, but the form is created for the given member
                    // byte.
                    iform = MelveNixLibrary.CreateMemberForm(
                      member, productID, firmwareVersion);
                    if (iform != null) {
                        iform.SetDataChannel(DataChannel);
                        iform.SetDisplayUnitsList(DisplayUnitsList);
                        iform.SetFormContainer(FormContainer);
                        iform.SetProgramSettings(ProgramSettings);
                        icontainer.AddForm(iform);
                    }
                }
            }
        }
        #endregion MelveNixDeviceExplorer Methods, Protected

        #region MelveNixDeviceExplorer Properties
        /// <summary>
        /// These properties read through the Get methods, so they reflect the latest setter calls.
        /// </summary>
        public MelveNixDataChannel DataChannel
        {
            get { return GetDataChannel(); }
        }

        /// <summary>
        /// Returns the concrete library field, unlike GetLibrary, which exposes it as
        /// IMelveNixLibrary.
        /// </summary>
        public MelveNixLibrary MelveNixLibrary
        {
            get { return m_library; }
        }

        /// <summary>
        /// Gives callers the interface view of this control, through which the explicitly
        /// implemented members are reachable.
        /// </summary>
        public IMelveNixDeviceExplorer IMelveNixDeviceExplorer
        {
            get { return this; }
        }

        public MelveNixFirmwareVersion FirmwareVersion
        {
            get { return m_firmwareVersion; }
        }

        public IMelveNixFormContainer FormContainer
        {
            get { return GetFormContainer(); }
        }

        public MelveNixProductID ProductID
        {
            get { return GetProductID(); }
        }

        public MelveNixUnitsList DisplayUnitsList
        {
            get { return GetDisplayUnitsList(); }
        }

        public ProgramSettings ProgramSettings
        {
            get { return GetProgramSettings(); }
        }
        #endregion MelveNixDeviceExplorer Properties

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MelveNixDeviceExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MelveNixDeviceExplorer";
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code
    }
}
