/*
 * Click or Proceed raises the static OnPurchaseProceed event, which starts as an empty delegate so
 * it is never null.
 */
using UnityEngine;
using System;

namespace OBTAVEL.PurchaseDialogue
{
    public class PurchaseMeBuyButton : ButtonClickHandler
    {
        public static event Action OnPurchaseProceed = delegate { };

        protected override void OnButtonClick()
        {
            Proceed();
        }

        public void Proceed()
        {
            OnPurchaseProceed();
        }
    }
}
