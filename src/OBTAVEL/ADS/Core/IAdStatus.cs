/*
 * What the service panel reads about one provider in an ad manager's queue: its state, readiness,
 * identifier, mediation name and last error; a tap toggles its ignore mode.
 */
namespace OBTAVEL.ADS.Core
{
    public interface IAdStatus
    {
        AdStatus status { get; }

        bool IsReady();
        string GetIdentifier();
        string GetMediationName();
        string GetError();

        void ToggleIgnoreMode();
    }
}
