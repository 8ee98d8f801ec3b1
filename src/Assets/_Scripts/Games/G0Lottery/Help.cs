/*
 * Declares a help component whose only method, _PlayHelp, returns null.
 */
using System.Collections;
using UnityEngine;

namespace Assets._Scripts.Games.G0Lottery
{
    class Help : MonoBehaviour
    {
        private IEnumerator _PlayHelp()
        {
            return null;
        }
    }
}
