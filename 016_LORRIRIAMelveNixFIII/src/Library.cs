using LORRIRIA.MelveNix.KNSX;

namespace LORRIRIA.MelveNix.FIII
{
    /// <summary>
    /// The FIII family's library. 016 holds only the FIII master form, built on the KNSX tabs, so the
    /// data channel, device explorer and member forms are the KNSX library's.
    /// </summary>
    class Library : MelveNixLibrary
    {
        public Library() : base(MelveNixProductFamily.FIII) { }

        public override MelveNixDataChannel CreateDataChannel(MelveNixProductID productID, string firmwareVersion)
        {
            return m_knsxLibrary.CreateDataChannel(productID, firmwareVersion);
        }

        public override MelveNixDataPointInfoList CreateDataPointList(MelveNixProductID productID, string firmwareVersion)
        {
            return m_knsxLibrary.CreateDataPointList(productID, firmwareVersion);
        }

        public override IMelveNixDeviceExplorer CreateDeviceExplorer(MelveNixProductID productID, string firmwareVersion)
        {
            return new DeviceExplorer(this, productID, firmwareVersion);
        }

        public override IMelveNixForm CreateMasterForm(MelveNixProductID productID, string firmwareVersion)
        {
            return new MasterForm(this, productID, firmwareVersion);
        }

        public override IMelveNixForm CreateMemberForm(byte member, MelveNixProductID productID, string firmwareVersion)
        {
            if (Boilers.IsMember(member))
                return new MemberForm(this, member, productID, firmwareVersion);
            else
                return null;
        }

        private readonly KNSX.Library m_knsxLibrary = new KNSX.Library();
    }
}
