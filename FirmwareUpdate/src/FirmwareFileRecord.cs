/*
 * Abstract base from which each firmware record type must report a file size.
 */
namespace FirmwareUpdate
{
				public abstract class FirmwareFileRecord
				{
								public FirmwareFileRecord()
								{
								}

								public abstract long FileSize { get; }
				}
}
