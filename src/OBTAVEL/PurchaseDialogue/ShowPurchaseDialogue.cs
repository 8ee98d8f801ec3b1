/*
 * Button that opens a PurchaseDialogueUI when clicked.
 */
namespace OBTAVEL.PurchaseDialogue
{
    public class ShowPurchaseDialogue : ButtonClickHandler
    {
        public PurchaseDialogueUI dialogue;

        protected override void Awake()
        {
            base.Awake();

            // With no dialogue assigned, Awake takes one found in the scene; if none exists,
            // clicks do nothing.
            if(dialogue == null)
            {
                dialogue = FindObjectOfType<PurchaseDialogueUI>();
            }
        }

        protected override void OnButtonClick()
        {
            if(dialogue != null)
            {
                dialogue.OpenDialogue();
            }
        }
    }
}
