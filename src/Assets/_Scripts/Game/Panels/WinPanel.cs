using Assets._Scripts.All;
using Assets._Scripts.All.Abstract;
using Assets._Scripts.All.CrossSetings;
using Assets._Scripts.Game.Code;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets._Scripts.Game.Panels
{
    class WinPanel : Panel
    {
        public Text Text;

        public override void ShowPanel()
        {
            Text.text = VolleyballController.Instance.Score.ToString(MenuSetings.IsSingle ? Score.Parameters.Single : Score.Parameters.Multiple);
            Feature.Invoke(1, () =>
            {
                Text.DOFade(0, 1).OnComplete(() =>
                {
                    Text.enabled = false;
                });
            });
        }
    }
}
