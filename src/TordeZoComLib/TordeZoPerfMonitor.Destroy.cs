/*
 * Destroys and frees the monitor only when mDeletePointer marks it owned, then clears ptr so
 * repeats do nothing.
 */
namespace TordeZoComLib
{
	public partial class TordeZoPerfMonitor
	{
		private unsafe void DestroyMonitor()
		{
			if( ptr != null && mDeletePointer )
			{
				ptr->Destroy();
				CyNative.Free( ptr );
				ptr = null;
			}
		}

		private void FinalizeMonitor()
		{
			DestroyMonitor();
		}
	}
}
