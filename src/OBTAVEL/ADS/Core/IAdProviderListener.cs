/*
 * Receives the init result, an agent factory and a message, plus log lines.
 */
namespace OBTAVEL.ADS.Core
{
    public interface IAdProviderListener
    {
        void OnInitialized(bool success, IAdAgentFactory factory, string message);

        void Log(string message);
        void LogError(string message);
    }
}
