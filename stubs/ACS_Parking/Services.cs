// Plain stand-ins for the host's parking service (ACS_SocketLib), which caches its tables, and for
// its local fee calculator (PakingVideo_ParkingCharge), which holds the stored rules when offline.
// Neither runs here, so there is nothing to refresh or reload.
namespace ACS_SocketLib
{
    public class Send_ServiceMessage
    {
        /// <summary>Asks the service to reload its cache of the named table.</summary>
        public void UpdateTableCacle(object TableName)
        {
        }
    }
}

namespace PakingVideo_ParkingCharge
{
    public static class JiSCost
    {
        /// <summary>Reloads the local calculator's rules.</summary>
        public static void Init()
        {
        }
    }
}
