/*
 * One-byte SNVT of type SNVT_dev_c_mode whose Value reads and writes the byte held by
 * SNVTBaseUInt8 unchanged, with no range check.
 */
using System; 
using System.ComponentModel;

namespace LORRIRIA.LDV
{
  public sealed class SNVTDevCMode : SNVTBaseUInt8
  {
    internal SNVTDevCMode(
        Buffer data
        )
        : base(data)
    {
    }

    public SNVTDevCMode()
		{
		}

    public override SNVTType SNVTType
    {
        get
        {
            return SNVTType.SNVT_dev_c_mode;
        }
    }

    /// <summary>
    /// These attributes show Value in property browsers and editors, with 0 as its default.
    /// </summary>
    [SNVTCategory(SNVTCategory.Value)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [Browsable(true)]
    [DefaultValueAttribute((byte)0)]
    public byte Value
    {
        get
        {
            return BaseValue;
        }
        set
        {
            BaseValue = value;
        }
    }
	}
}
