/*
 * Fills the attached Text with the localised prompt each time the object is enabled, using the
 * component cached in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RateMePlugin
{
    [RequireComponent(typeof(Text))]
    public class TextScript : MonoBehaviour
    {
        Text txt = null;

        public void Awake()
        {
            txt = GetComponent<Text>();
        }

        public void OnEnable()
        {
            txt.text = RateMeModule.GetLocalisedText();
        }
    }
}
