/*
 * Declares connection callbacks for ConnState transitions with an int reason, for received bytes
 * with a size, and for Apollo results. ConnState's 0 is EmptyState.
 */
namespace Moba.Net
{
    public interface ConnEventInterface
    {
        void OnEvent_ConnStateChanged(ConnState oldState, ConnState newState, int reason);
        void OnEvent_RecvData(byte[] data, int size);
        void OnEvent_ApolloEvent(Apollo.ApolloResult ret, global::Network.ConnectorEventType _eventType);
    }

    public enum ConnState
    {
        EmptyState = 0,
        DisConnectState = 1,
        ConnectingState = 2,
        EstablishState = 3,
    }
}
