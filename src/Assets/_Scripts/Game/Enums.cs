/*
 * Enums for the hoax type, player-or-computer logic and player activity state.
 */
namespace Assets._Scripts.Game
{
  public enum HoaxType
  {
    Infinity,
    Noninfinity,
    Nan
  }

  public enum Logic
  {
    Player,
    Computer,
    Human
  }

  public enum PlayerState
  {
    Active,
    NonActive
  }
}
