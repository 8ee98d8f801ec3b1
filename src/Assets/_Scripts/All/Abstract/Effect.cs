/*
 * Names two effect kinds, Standart and Sortie, numbered 0 and 1.
 */
namespace Assets._Scripts.All.Abstract
{
  public enum Effect
  {
    Standart,
    Sortie
  }
}
