// Stand-in for the iMSDK adapter's location service: this machine has no location device, so a
// location request fails.
using Apollo;
using Tencent.iMSDK;

namespace iMSDKAdapter
{
    public class IMSDKLocationService : IiMSDKLocationService
    {
        public event GetLocationHandle GetLocationEvent;

        public bool Initialize(IMSDKLocationInitInfo initInfo)
        {
            return initInfo != null;
        }

        public void GetLocation()
        {
            IMSDKNative.Post(() => { if (GetLocationEvent != null) GetLocationEvent(ApolloResult.Failure, null); });
        }
    }
}
