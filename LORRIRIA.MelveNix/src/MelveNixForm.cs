/*
 * Base form for device windows that holds the library, form ID, product ID and parsed firmware
 * version given at construction. It also holds a data channel, a display units list, a form
 * container and program settings that are set afterwards. Each setter stores its value and then
 * calls a matching empty virtual hook for derived forms. The units list is also subscribed to, so
 * its Changed events reach OnDisplayUnitsChanged. The explicit IMelveNixForm members forward to
 * the public methods and turn any exception into a fallback value or a no-op. OpenMasterForm and
 * OpenMemberForm reuse a form already in the container, or create one that shares this form's
 * channel, units list, container and settings.
 */
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using LORRIRIA.Classes;
using LORRIRIA.Controls;

namespace LORRIRIA.MelveNix
{
	public class MelveNixForm: Form, IMelveNixForm
	{
		private MelveNixLibrary m_library = null;
		private int m_formID = 0;
		private MelveNixProductID m_productID = MelveNixProductID.Invalid;
		private MelveNixFirmwareVersion m_firmwareVersion = new MelveNixFirmwareVersion();
		private IMelveNixFormContainer m_iformContainer = null;
		private MelveNixDataChannel m_dataChannel = null;
		private MelveNixUnitsList m_displayUnitsList = null;
		private ProgramSettings m_programSettings = null;

		public MelveNixForm()
		{
			// The parameterless constructor serves the Windows Forms designer; in debug builds the
			// assertion flags any runtime use, which would leave the library null and the product
			// ID Invalid.
			Debug.Assert(LicenseManager.UsageMode == LicenseUsageMode.Designtime);
		}

		public MelveNixForm(MelveNixLibrary library, int formID, MelveNixProductID productID, string firmwareVersion)
		{
			Debug.Assert(library != null);
			m_library = library;
			m_formID = formID;
			m_productID = productID;
			// The firmware string is parsed once here; FirmwareVersion and the title helpers read
			// this object from then on.
			m_firmwareVersion = new MelveNixFirmwareVersion(firmwareVersion);
		}

		#region IMelveNixForm Members

		Form IMelveNixForm.GetForm()
		{
			return this;
		}

		/// <summary>
		/// When the forwarded call throws, the interface getters return int.MinValue,
		/// MelveNixProductID.Invalid or null, so callers going through the interface must check for
		/// these values rather than catch exceptions.
		/// </summary>
		int IMelveNixForm.GetFormID()
		{
			try
			{
				return GetFormID();
			}
			catch
			{
				return int.MinValue;
			}
		}

		MelveNixProductID IMelveNixForm.GetProductID()
		{
			try
			{
				return GetProductID();
			}
			catch
			{
				return MelveNixProductID.Invalid;
			}
		}

		IMelveNixLibrary IMelveNixForm.GetLibrary()
		{
			try
			{
				return GetILibrary();
			}
			catch
			{
				return null;
			}
		}

		IMelveNixFormContainer IMelveNixForm.GetFormContainer()
		{
			try
			{
				return GetFormContainer();
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// The interface setters swallow any exception; if a derived hook throws, the field has
		/// already been assigned, yet the caller sees nothing.
		/// </summary>
		void IMelveNixForm.SetFormContainer(IMelveNixFormContainer icontainer)
		{
			try
			{
				SetFormContainer(icontainer);
			}
			catch
			{
			}
		}

		MelveNixDataChannel IMelveNixForm.GetDataChannel()
		{
			try
			{
				return GetDataChannel();
			}
			catch
			{
				return null;
			}
		}

		void IMelveNixForm.SetDataChannel(MelveNixDataChannel channel)
		{
			try
			{
				SetDataChannel(channel);
			}
			catch{}
		}

		MelveNixUnitsList IMelveNixForm.GetDisplayUnitsList()
		{
			try
			{
				return GetDisplayUnitsList();
			}
			catch
			{
				return null;
			}
		}

		void IMelveNixForm.SetDisplayUnitsList(MelveNixUnitsList list)
		{
			try
			{
				SetDisplayUnitsList(list);
			}
			catch{}
		}

		ProgramSettings IMelveNixForm.GetProgramSettings()
		{
			try
			{
				return GetProgramSettings();
			}
			catch
			{
				return null;
			}
		}

		void IMelveNixForm.SetProgramSettings(ProgramSettings settings)
		{
			try
			{
				SetProgramSettings(settings);
			}
			catch{}
		}


		#endregion

		private void OnDisplayUnitsList_Changed(object sender, MelveNixUnitsList.ChangedEventArgs e)
		{
			OnDisplayUnitsChanged(e.UnitsCategory, e.Units);
		}

		protected override void Dispose(bool disposing)
		{
			// Unsubscribing lets a units list shared with other forms drop its reference to this
			// disposed form, so no further change events reach it.
			if(disposing && m_displayUnitsList!=null)m_displayUnitsList.Changed -= OnDisplayUnitsList_Changed;
			base.Dispose(disposing);
		}

		/// <summary>
		/// The hooks below are empty here and run right after the matching setter stores its value,
		/// so an override can read the new value through the getters or properties.
		/// </summary>
		protected virtual void OnDataChannelChanged()
		{
		}

		protected virtual void OnDisplayUnitsListChanged()
		{
		}

		protected virtual void OnIFormContainerChanged()
		{
		}

		protected virtual void OnProgramSettingsChanged()
		{
		}

		protected virtual void OnDisplayUnitsChanged(UnitsCategory category, Units units)
		{
		}

		private string GetTitleVersion()
		{
			// Returns "v" followed by the version's text when it is valid, otherwise an empty
			// string; the title formats below then end with a trailing space, e.g. "Product " for
			// an invalid version.
			return FirmwareVersion.Valid ? string.Format("v{0}", FirmwareVersion) : string.Empty;
		}

		protected void UpdateTitle(string product)
		{
			Text = string.Format("{0} {1}", product, GetTitleVersion());
		}

		protected void UpdateMasterTitle(string product)
		{
			Text = string.Format("{0} (Master) {1}", product, GetTitleVersion());
		}

		protected void UpdateMemberTitle(byte member, string product)
		{
			// The member number is turned into its display name by MelveNixMember.Name.
			Text =	string.Format("{0} ({1}) {2}", product, MelveNixMember.Name(member), GetTitleVersion());
		}

		#region public methods

		public IMelveNixLibrary GetILibrary()
		{
			return m_library;
		}

		public IMelveNixFormContainer GetFormContainer()
		{
			return m_iformContainer;
		}

		public void SetFormContainer(IMelveNixFormContainer icontainer)
		{
			m_iformContainer = icontainer;
			OnIFormContainerChanged();
		}

		public int GetFormID()
		{
			return m_formID;
		}

		public MelveNixProductID GetProductID()
		{
			return m_productID;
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

		public void SetDisplayUnitsList(MelveNixUnitsList list)
		{
			// Detaching from the old list before attaching to the new one keeps exactly one
			// handler on the current list, even when the same list is set twice; passing null just
			// clears the subscription.
			if(m_displayUnitsList!=null)m_displayUnitsList.Changed -= OnDisplayUnitsList_Changed;
			m_displayUnitsList = list;
			if(m_displayUnitsList!=null)m_displayUnitsList.Changed += OnDisplayUnitsList_Changed;
			OnDisplayUnitsListChanged();
		}

		public ProgramSettings GetProgramSettings()
		{
			return m_programSettings;
		}

		public void OpenMasterForm(MelveNixProductID productID, int formID, string firmwareVersion)
		{
			// Without a container nothing is opened or activated.
			IMelveNixFormContainer container = FormContainer;
			if(container!=null)
			{
				// A form already registered under this product ID and form ID is brought to the
				// front instead of a second copy being opened.
				IMelveNixForm iForm = container.FindForm(productID, formID);
				if(iForm != null)
				{
					Form form = iForm.GetForm();
					form.Activate();
				}
				else
				{
					iForm = MelveNixLibrary.ManagerCreateMasterForm(productID, firmwareVersion);
					if(iForm!=null)
					{
						// The new form gets the same channel, units list, container and settings
						// objects as this form, so both share that state; each setter also runs
						// the new form's matching hook.
						iForm.SetDataChannel(DataChannel);
						iForm.SetDisplayUnitsList(DisplayUnitsList);
						iForm.SetFormContainer(FormContainer);
						iForm.SetProgramSettings(ProgramSettings);
					}
					container.AddForm(iForm);
				}
			}
		}

		public void OpenMemberForm(MelveNixProductID productID, int formID, byte member, string firmwareVersion)
		{
			IMelveNixFormContainer container = FormContainer;
			if(container!=null)
			{
				IMelveNixForm iForm = container.FindForm(productID, formID);
				if(iForm != null)
				{
					Form form = iForm.GetForm();
					form.Activate();
				}
				else
				{
					// Same flow as OpenMasterForm, except the library builds a member form for the
					// given member number.
					iForm = MelveNixLibrary.CreateMemberForm(member, productID, firmwareVersion);
					if(iForm!=null)
					{
						iForm.SetDataChannel(DataChannel);
						iForm.SetDisplayUnitsList(DisplayUnitsList);
						iForm.SetFormContainer(FormContainer);
						iForm.SetProgramSettings(ProgramSettings);
					}
					container.AddForm(iForm);
				}
			}
		}

		public void SetProgramSettings(ProgramSettings settings)
		{
			m_programSettings = settings;
			OnProgramSettingsChanged();
		}
		#endregion

		#region public properties

		/// <summary>
		/// These properties read through the Get methods, so a derived class sees the same value
		/// whichever path it uses.
		/// </summary>
		public MelveNixDataChannel DataChannel
		{
			get{return GetDataChannel();}
		}

		public MelveNixUnitsList DisplayUnitsList
		{
			get{return GetDisplayUnitsList();}
		}

		public int FormID
		{
			get{return m_formID;}
		}

		public IMelveNixFormContainer FormContainer
		{
			get{return GetFormContainer();}
		}

		public MelveNixProductID ProductID
		{
			get{return GetProductID();}
		}

		public MelveNixFirmwareVersion FirmwareVersion
		{
			get{return m_firmwareVersion;}
		}

		/// <summary>
		/// Exposes the explicit interface members, which return fallback values instead of
		/// throwing.
		/// </summary>
		public IMelveNixForm IMelveNixForm
		{
			get{return this;}
		}

		public MelveNixLibrary MelveNixLibrary
		{
            get{return m_library;}
		}

		public ProgramSettings ProgramSettings
		{
			get{return GetProgramSettings();}
		}

		#endregion
	}
}
