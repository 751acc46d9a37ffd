// Stand-in for the Pi-bridge link (a separate device that is not rebuilt here). The shipped settings
// turn the bridge off (bridge=FALSE); when it is turned on, this stand-in reports once that the
// bridge is not connected, so Main's bridge status panel shows the disconnected state.
using System.Threading;

namespace Obbetro.Forms
{
    internal class ZionBridge
    {
        private static ZionBridge _instance;

        internal event BoolEventHandler PiBridgeConnectionSts;

        internal static ZionBridge GetInstance(Main main)
        {
            if (_instance == null)
            {
                _instance = new ZionBridge();
                ThreadPool.QueueUserWorkItem(state => _instance.PiBridgeConnectionSts?.Invoke(false));
            }
            return _instance;
        }
    }
}
