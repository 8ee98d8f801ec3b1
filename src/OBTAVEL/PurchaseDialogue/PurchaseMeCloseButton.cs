/*
 * Click or Close raises the static OnPurchaseClosed event, whose empty default delegate keeps it
 * non-null.
 */
using System;

namespace OBTAVEL.PurchaseDialogue
{
    public class PurchaseMeCloseButton : ButtonClickHandler
    {
        public static event Action OnPurchaseClosed = delegate { };

        protected override void OnButtonClick()
        {
            Close();
        }

        public void Close()
        {
            OnPurchaseClosed();
        }
    }
}
