// Stands in for the Audience Network SDK's utility bridge contract (AudienceNetwork.Utility.IAdUtilityBridge), which the game's AdUtilityBridge (src/AudienceNetwork) implements.
namespace AudienceNetwork.Utility
{
	internal interface IAdUtilityBridge
	{
		double DeviceWidth();
		double DeviceHeight();
		double Width();
		double Height();
		double Convert(double deviceSize);
		void Prepare();
	}
}
