using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

// A Melvenix Form is a Windows Form with knowledge of Melvenix.
// It adds the concept of Melvenix and adds no form elements.
// References to a Melvenix Form are references to System.Windows.Forms.Form

namespace LORRIRIA.MelveNix
{
    /// <summary>
    /// A Melvenix Form is a Windows Form with knowledge of Melvenix.
    /// It adds the concept of Melvenix and adds no form elements.
    /// </summary>
    public class MelveNixForm : Form, IMelveNixForm
    {
        // The melvenix library
        private MelveNixLibrary m_library = null;
        // A numeric melvenix ID for this form, it is unique within all forms of the same form type.
        private Int32 m_formID = 0;
        // The melvenix product ID
        private MelveNixProductID m_productID = MelveNixProductID.Invalid;
        // The firmware version
        private MelveNixFirmwareVersion m_firmwareVersion = new MelveNixFirmwareVersion();
        // Container for melvenix forms
        private IMelveNixFormContainer m_iformContainer = null;
        // The active IMelvenix channel on which to communicate
        private MelveNixDataChannel m_dataChannel = null;
        // The instance of the display units list
        private MelveNixUnitsList m_displayUnitsList = null;
        // The program settings list
        private ProgramSettings m_programSettings = null;

        /// <summary>
        /// Constructor is intentionally marked private to prevent its use.
        /// </summary>
        private MelveNixForm() { InitializeComponent(); }

        /// <summary>
        /// Constructor requires library.
        /// </summary>
        public MelveNixForm(MelveNixLibrary library, Int32 formID, MelveNixProductID productID, string firmwareVersion)
            : this()
        {
            // This MelveNixForm can not be constructed if the Library is null
            System.Diagnostics.Debug.Assert(library != null);

            // This constructor exists to require the library on construction.
            m_library = library;
            // The form ID is stored as given; uniqueness within a form type is not checked here
            // and is relied on by the container's FindForm lookup.
            m_formID = formID;
            m_productID = productID;
            // The version text is parsed into a MelveNixFirmwareVersion; when it is not Valid,
            // GetTitleVersion leaves the version out of every title.
            m_firmwareVersion = new MelveNixFirmwareVersion(firmwareVersion);
        }

        #region Private Methods of IMelveNixFormInterface

        /// <summary>
        /// Get an instance of a Form interface.
        /// </summary>
        /// <returns>An instance of Form interface.</returns>
        Form IMelveNixForm.GetForm() { return this; }

        /// <summary>
        /// Gets the form ID.
        /// </summary>
        /// <returns>The form ID.</returns>
        Int32 IMelveNixForm.GetFormID() { try { return this.GetFormID(); } catch { return Int32.MinValue; } }

        /// <summary>
        /// Gets the product ID.
        /// </summary>
        /// <returns>The product ID.</returns>
        MelveNixProductID IMelveNixForm.GetProductID() { try { return this.GetProductID(); } catch { return MelveNixProductID.Invalid; } }

        /// <summary>
        /// Get the library interface of the form.
        /// </summary>
        /// <returns>An instance of the library interface; null if unsuccessful.</returns>
        IMelveNixLibrary IMelveNixForm.GetLibrary() { try { return this.GetILibrary(); } catch { return null; } }

        /// <summary>
        /// Get the form interface of this form's container.
        /// </summary>
        /// <returns>An instance of the form container; null if unsuccessful.</returns>
        IMelveNixFormContainer IMelveNixForm.GetFormContainer() { try { return this.GetFormContainer(); } catch { return null; } }

        /// <summary>
        /// Set the form container.
        /// </summary>
        /// <param name="icontainer">A form container.</param>
        void IMelveNixForm.SetFormContainer(IMelveNixFormContainer icontainer) { try { this.SetFormContainer(icontainer); } catch { } }

        /// <summary>
        /// Get the active MelveNixDataChannel.
        /// </summary>
        /// <returns>An instance of a MelveNixDataChannel.</returns>
        MelveNixDataChannel IMelveNixForm.GetDataChannel() { try { return this.GetDataChannel(); } catch { return null; } }

        /// <summary>
        /// Set the active MelveNixDataChannel.
        /// </summary>
        /// <param name="channel">The new active MelveNixDataChannel.</param>
        void IMelveNixForm.SetDataChannel(MelveNixDataChannel channel) { try { this.SetDataChannel(channel); } catch { } }

        /// <summary>
        /// Get the display units list.
        /// </summary>
        /// <returns>An instance of the display units list.</returns>
        MelveNixUnitsList IMelveNixForm.GetDisplayUnitsList() { try { return this.GetDisplayUnitsList(); } catch { return null; } }

        /// <summary>
        /// Sets the display units list.
        /// </summary>
        /// <param name="list">The new display units list.</param>
        void IMelveNixForm.SetDisplayUnitsList(MelveNixUnitsList list) { try { this.SetDisplayUnitsList(list); } catch { } }

        /// <summary>
        /// Gets the program settings list.
        /// </summary>
        /// <returns>An instance of the program settings list.</returns>
        ProgramSettings IMelveNixForm.GetProgramSettings() { try { return this.GetProgramSettings(); } catch { return null; } }

        /// <summary>
        /// Sets the program settings list.
        /// </summary>
        /// <param name="settings">The program settings list.</param>
        void IMelveNixForm.SetProgramSettings(ProgramSettings settings) { try { this.SetProgramSettings(settings); } catch { } }

        #endregion

        #region Private Eventing Methods of this Form

        // Private events are intentionally marked private so they do not cause conflicts with inheriting classes.
        // Inheriting interface elements must OVERRIDE these virtuals to perform their handling.

        /// <summary>
        /// Display units list changed event handler.
        /// </summary>
        private void OnDisplayUnitsList_Changed(object sender, MelveNixUnitsList.ChangedEventArgs e)
        {
            // Forwards each change of the shared list to the virtual hook, so derived forms react
            // to a category's new units without subscribing themselves.
            OnDisplayUnitsChanged(e.UnitsCategory, e.Units);
        }

        #endregion

        #region Protected (Virtual) Methods of this Form

        /// <summary>
        /// Virtual method called when the data channel has been changed.
        /// </summary>
        protected virtual void OnDataChannelChanged() { }

        /// <summary>
        /// Virtual method called when the display units list has been changed.
        /// </summary>
        protected virtual void OnDisplayUnitsListChanged() { }

        /// <summary>
        /// Virtual method called when the form container changes.
        /// </summary>
        protected virtual void OnIFormContainerChanged() { }

        /// <summary>
        /// Virtual method called when the program settings list changes.
        /// </summary>
        protected virtual void OnProgramSettingsChanged() { }

        /// <summary>
        /// Virtual method called when the current set of display units changes.
        /// </summary>
        /// <param name="category">The category of units.</param>
        /// <param name="units">The new units being used.</param>
        protected virtual void OnDisplayUnitsChanged(UnitsCategory category, Units units) { }

        #endregion

        #region Internal Methods of this Interface

        /// <summary>
        /// Get the firmware version as a string portion of a form title.
        /// </summary>
        /// <returns>The version portion of title.</returns>
        private string GetTitleVersion() { return this.FirmwareVersion.Valid ? string.Format("v{0}", this.FirmwareVersion) : string.Empty; }

        /// <summary>
        /// Gets the product name.
        /// </summary>
        /// <param name="defaultName">The name to use when there is no product.</param>
        protected string GetProductName(string defaultName) { if (this.ProductID == MelveNixProductID.None) return defaultName; else return EnumTool.GetDescription(this.ProductID); }

        /// <summary>
        /// Update the form title.
        /// </summary>
        /// <param name="product">The string portion identifying the product name.</param>
        protected void UpdateTitle(string product) { this.Text = string.Format("{0} {1}", product, this.GetTitleVersion()); }

        /// <summary>
        /// Updates the form title.
        /// </summary>
        /// <param name="product">The string portion identifying the product name.</param>
        protected void UpdateMasterTitle(string product) { this.Text = string.Format("{0} (Master) {1}", product, this.GetTitleVersion()); }

        /// <summary>
        /// Updates the form title.
        /// </summary>
        /// <param name="product">The string portion identifying the product name.</param>
        protected void UpdateMemberTitle(Byte member, string product) { this.Text = string.Format("{0} ({1}) {2}", product, MelveNixMember.Name(member), this.GetTitleVersion()); }

        #endregion

        #region Public Methods of this Interface

        /// <summary>
        /// Get an instance of the Library associated with this form.
        /// </summary>
        public IMelveNixLibrary GetILibrary() { return m_library; }

        /// <summary>
        /// Get the form container element of this form.
        /// </summary>
        /// <returns>An instance of the IMelveNixFormContainer; null if unsuccessful.</returns>
        public IMelveNixFormContainer GetFormContainer() { return m_iformContainer; }

        /// <summary>
        /// Set the form container element of this form.
        /// </summary>
        /// <param name="icontainer">An instance of the form container element of this form.</param>
        public void SetFormContainer(IMelveNixFormContainer icontainer)
        {
            // No equality check: setting the same container again still calls
            // OnIFormContainerChanged.
            m_iformContainer = icontainer;
            this.OnIFormContainerChanged();
        }

        /// <summary>
        /// Gets the ID of this form.
        /// </summary>
        /// <returns>The ID of this form.</returns>
        public Int32 GetFormID() { return m_formID; }

        /// <summary>
        /// Gets the product ID of this form.
        /// </summary>
        /// <returns>The product ID of this form.</returns>
        public MelveNixProductID GetProductID() { return m_productID; }

        /// <summary>
        /// Gets an instance of the active MelveNixDataChannel.
        /// </summary>
        /// <returns>An instance of the active MelveNixDataChannel; otherwise null.</returns>
        public MelveNixDataChannel GetDataChannel() { return m_dataChannel; }

        /// <summary>
        /// Set the active MelveNixDataChannel.
        /// </summary>
        /// <param name="channel">The new active MelveNixDataChannel.</param>
        public void SetDataChannel(MelveNixDataChannel channel)
        {
            // No equality check: assigning the same channel, or null, still raises
            // OnDataChannelChanged, so overrides must tolerate repeats and a null channel.
            m_dataChannel = channel;
            OnDataChannelChanged();
        }

        /// <summary>
        /// Get the display units list.
        /// </summary>
        /// <returns>An instance of the display units list.</returns>
        public MelveNixUnitsList GetDisplayUnitsList() { return m_displayUnitsList; }

        /// <summary>
        /// Sets the display units list.
        /// </summary>
        /// <param name="list">The new display units list.</param>
        public void SetDisplayUnitsList(MelveNixUnitsList list)
        {
            // Remove our event handler
            if (m_displayUnitsList != null) m_displayUnitsList.Changed -= this.OnDisplayUnitsList_Changed;

            // The handler is moved from the old list to the new one first, so this form never
            // keeps receiving Changed events from a list it no longer holds. Unlike the user
            // control, this runs even when the list is unchanged; the unsubscribe before
            // resubscribe keeps it from being attached twice.
            m_displayUnitsList = list;

            // Add our event handler
            if (m_displayUnitsList != null) m_displayUnitsList.Changed += this.OnDisplayUnitsList_Changed;

            // Raised after the new handler is attached, so an override that reads DisplayUnitsList
            // sees the new list.
            OnDisplayUnitsListChanged();
        }

        /// <summary>
        /// Gets the program settings list.
        /// </summary>
        /// <returns>An instance of the program settings list.</returns>
        public ProgramSettings GetProgramSettings() { return m_programSettings; }

        /// <summary>
        /// Method to open a master product form with the selected product ID.
        /// </summary>
        /// <param name="productID">The product ID for which to open a master form.</param>
        /// <param name="formID">The numeric form ID.</param>
        public void OpenMasterForm(MelveNixProductID productID, Int32 formID, string firmwareVersion)
        {
            // Get the melvenix form container.
            IMelveNixFormContainer iformContainer = this.FormContainer;
            // Without a container nothing is opened or created; the call silently does nothing.
            if (iformContainer != null)
            {
                // Check if that form already exists
                IMelveNixForm iform = iformContainer.FindForm(productID, formID);
                // An open form with the same product and form ID is reused and brought to front
                // instead of creating a duplicate.
                if (iform != null)
                {
                    // GetForm returns the form itself, so Activate acts on the existing window.
                    Form form = iform.GetForm();
                    form.Activate();
                }
                else
                {
                    // Create the master form
                    iform = this.MelveNixLibrary.ManagerCreateMasterForm(productID, firmwareVersion);
                    // The library may return null; the new form then gets no shared state, and
                    // null still reaches AddForm below.
                    if (iform != null)
                    {
                        // Configure the created form
                        iform.SetDataChannel(this.DataChannel);
                        // The new form shares this form's channel, units list, container and
                        // settings objects, so later changes to the shared units list reach both
                        // forms.
                        iform.SetDisplayUnitsList(this.DisplayUnitsList);
                        // Passes this form's container, which is the same one held in
                        // iformContainer, so the child is registered where AddForm will put it.
                        iform.SetFormContainer(this.FormContainer);
                        // Settings are applied last, after the channel, units list and container,
                        // so OnProgramSettingsChanged in the new form already sees them.
                        iform.SetProgramSettings(this.ProgramSettings);
                    }
                }
                // Add the child form
                iformContainer.AddForm(iform);
            }
        }

        /// <summary>
        /// Method to open a member product form with the selected product ID.
        /// </summary>
        /// <param name="productID">The product ID for which to open a member form.</param>
        /// <param name="formID">The numeric form ID.</param>
        /// <param name="member">The member number of the form to open.</param>
        public void OpenMemberForm(MelveNixProductID productID, Int32 formID, Byte member, string firmwareVersion)
        {
            // Get the form container
            IMelveNixFormContainer iformContainer = this.FormContainer;
            // As with master forms, nothing happens when there is no container.
            if (iformContainer != null)
            {

                // Check if that form already exists
                IMelveNixForm iform = iformContainer.FindForm(productID, formID);
                // The lookup uses only product and form ID, not the member number, so a form
                // opened for another member under the same IDs is reused.
                if (iform != null)
                {
                    // The found form is only activated; unlike OpenMasterForm, AddForm is not
                    // called for it again.
                    Form form = iform.GetForm();
                    form.Activate();
                }
                else
                {
                    // Create the member form
                    iform = this.MelveNixLibrary.CreateMemberForm(member, productID, firmwareVersion);
                    // A null result from CreateMemberForm skips configuration but is still passed
                    // to AddForm.
                    if (iform != null)
                    {
                        // Configure the created form
                        iform.SetDataChannel(this.DataChannel);
                        // The member form shares the same channel, units list, container and
                        // settings as this form.
                        iform.SetDisplayUnitsList(this.DisplayUnitsList);
                        iform.SetFormContainer(this.FormContainer);
                        iform.SetProgramSettings(this.ProgramSettings);
                    }
                    // Add the child form
                    iformContainer.AddForm(iform);
                }
            }
        }

        /// <summary>
        /// Sets the program settings list.
        /// </summary>
        /// <param name="settings">The program settings list.</param>
        public void SetProgramSettings(ProgramSettings settings)
        {
            // No equality check: OnProgramSettingsChanged runs on every assignment, including
            // null.
            m_programSettings = settings;
            OnProgramSettingsChanged();
        }

        #endregion

        #region Public Default Properties of this Interface

        /// <summary>
        /// Gets the current data channel.
        /// </summary>
        public MelveNixDataChannel DataChannel { get { return this.GetDataChannel(); } }

        /// <summary>
        /// Gets the current display units list.
        /// </summary>
        public MelveNixUnitsList DisplayUnitsList { get { return this.GetDisplayUnitsList(); } }

        /// <summary>
        /// Get the form ID.
        /// </summary>
        public Int32 FormID { get { return m_formID; } }

        /// <summary>
        /// Gets the current form container.
        /// </summary>
        public IMelveNixFormContainer FormContainer { get { return this.GetFormContainer(); } }

        /// <summary>
        /// Gets the current product ID.
        /// </summary>
        public MelveNixProductID ProductID { get { return this.GetProductID(); } }

        /// <summary>
        /// Gets the firmware version.
        /// </summary>
        public MelveNixFirmwareVersion FirmwareVersion { get { return m_firmwareVersion; } }

        /// <summary>
        /// Get an instance of the interface for this class.
        /// </summary>
        public IMelveNixForm IMelveNixForm { get { return this; } }

        /// <summary>
        /// Gets an instance of the library associated with this form.
        /// </summary>
        public MelveNixLibrary MelveNixLibrary { get { return m_library; } }

        /// <summary>
        /// Gets an instance of the program settings list.
        /// </summary>
        public ProgramSettings ProgramSettings { get { return this.GetProgramSettings(); } }

        #endregion

        #region Designer Generated Code(DGC)

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && m_displayUnitsList != null) m_displayUnitsList.Changed -= this.OnDisplayUnitsList_Changed;
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MelveNixForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "MelveNixForm";
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
