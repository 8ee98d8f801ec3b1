using Assets._Scripts.All.Abstract;
using Assets._Scripts.Game.Panels;
using UnityEngine;
using UnityEngine.UI;

namespace Assets._Scripts.Game
{
    internal class Interface : MonoBehaviour
    {
        public DolphinsFamilyMember[] Dolphins;
        public PepasFamilyMember[] PepasFamily;
        public Ball Ball;
        public Assets._Scripts.All.Abstract.Button PauseButton;
        public PausePanel PausePanel;
        public WinPanel WinPanel;
        public Text UiScoreText;
        public Camera MainCamera;
    }
}
