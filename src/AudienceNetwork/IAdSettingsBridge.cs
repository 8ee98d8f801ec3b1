/*
 * Internal contract for ad settings calls, including the child-directed flag and the bidder token.
 */
namespace AudienceNetwork
{
    internal interface IAdSettingsBridge
    {
        void AddTestDevice(string deviceID);
        void SetUrlPrefix(string urlPrefix);
        void SetIsChildDirected(bool childDirected);
        string GetBidderToken();
    }
}
