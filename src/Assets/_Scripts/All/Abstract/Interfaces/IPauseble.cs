/*
 * Declares the pause/restore and select/unselect contracts for the objects that implement them.
 */
using UnityEngine;

namespace Assets._Scripts.All.Abstract.Interfaces
{
  public interface IPauseble
  {
    void Pause();
    void Restore();
  }

  public interface ISelectable
  {
    void Select();
    void UnSelect();
  }
}
