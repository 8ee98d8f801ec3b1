using UnityEngine;

namespace Assets._Scripts.All.Abstract
{
    /// <summary>
    /// Base of the match's controllers: the shared game state, the object holding the scene's
    /// references, and the set-up steps, all run in Awake so the others can read the controller in Start.
    /// </summary>
    public abstract class GameController : MonoBehaviour
    {
        public static GameState _state;
        public GameObject _Interface;

        protected void Awake()
        {
            GameInitor();
            SelectebleInit();
            ButtonInitor();
            PlaginInitor();
            GameStart();
        }

        protected abstract void GameInitor();
        protected abstract void SelectebleInit();
        protected abstract void ButtonInitor();
        protected abstract void PlaginInitor();
        protected abstract void GameStart();
    }
}
