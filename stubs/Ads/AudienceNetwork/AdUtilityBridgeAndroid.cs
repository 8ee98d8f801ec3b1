// Stands in for the Audience Network SDK's Android utility bridge (AudienceNetwork.Utility.AdUtilityBridgeAndroid): with no Android device here it answers as the game's base bridge does.
namespace AudienceNetwork.Utility
{
	internal class AdUtilityBridgeAndroid : AdUtilityBridge
	{
	}
}
