namespace MelveNixControlPro
{
    /// <summary>
    /// The info lines NetworkExplorer shows under a device node, in the order they are listed.
    /// </summary>
    public enum DeviceInfoSubInfoItemType
    {
        Address,
        Vendor,
        Product,
        Version
    }
}
