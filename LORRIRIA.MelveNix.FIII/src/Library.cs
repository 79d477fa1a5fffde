namespace LORRIRIA.MelveNix.FIII
{
    /// <summary>
    /// The FIII family's library. 016 holds only the FIII master form, built on the KNSX tabs, so the
    /// data channel, device explorer and member forms are the KNSX library's.
    /// </summary>
    class Library : KNSX.Library
    {
        public Library() : base(MelveNixProductFamily.FIII) { }

        public override IMelveNixForm CreateMasterForm(MelveNixProductID productID, string firmwareVersion)
        {
            return new MasterForm(this, productID, firmwareVersion);
        }
    }
}
