using UnityEngine;

namespace OBTAVEL
{
    /// <summary>
    /// Pause button.
    /// </summary>
    [AddComponentMenu("UI/OBTAVEL/Pause Button"), DisallowMultipleComponent]
    public class PauseButton : ButtonClickHandler
    {
        /// <summary>
        /// The pause.
        /// </summary>
        public bool pause;

        /// <summary>
        /// Raises the button click event.
        /// </summary>
        protected override void OnButtonClick()
        {
            PauseManager.SetPause(pause);
        }
    }
}
