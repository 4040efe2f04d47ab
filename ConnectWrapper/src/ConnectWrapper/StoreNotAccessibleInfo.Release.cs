/*
 * Fills the four last-known fields (store location, store name, user name and computer) from the
 * constructor's arguments; both release methods have empty bodies here.
 */
namespace ConnectWrapper
{
    public partial class StoreNotAccessibleInfo
    {
        public StoreNotAccessibleInfo(string storeLocation, string storeName, string userName, string computer)
        {
            lastKnownStoreLocation = storeLocation;
            lastKnownStoreName = storeName;
            lastKnownUserName = userName;
            lastKnownComputer = computer;
        }

        private void ReleaseManagedResources()
        {
        }

        private void ReleaseNativeResources()
        {
        }
    }
}
