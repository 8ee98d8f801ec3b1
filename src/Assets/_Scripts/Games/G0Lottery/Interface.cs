/*
 * Declares an empty Interface component in the G0Lottery namespace, separate from the match
 * scene's Interface.
 */
using Assets._Scripts.All.Abstract;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Button = Assets._Scripts.All.Abstract.Button;

namespace Assets._Scripts.Games.G0Lottery
{
    class Interface : MonoBehaviour
    {
    }
}
