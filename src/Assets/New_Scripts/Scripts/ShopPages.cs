using UnityEngine.UI;
using UnityEngine;

public class ShopPages : MonoBehaviour
{
    public Text buttonText;

    private CanvasGroup axePanel;
    private CanvasGroup swordPanel;

    public string[] panelName;

    void Start()
    {
        axePanel = GameObject.Find(panelName[0]).GetComponent<CanvasGroup>();
        swordPanel = GameObject.Find(panelName[1]).GetComponent<CanvasGroup>(); 

        //axe page is shown first
        axePanel.alpha = 1;
        axePanel.interactable = true;

        swordPanel.alpha = 0;
        swordPanel.interactable = false;

        buttonText.text = "More Shields";

        swordPanel.blocksRaycasts = false;
    }

    void Update()
    {
        
    }

    //This function swaps the pages when the "Shields and More Shields" button is pressed
    public void swapPage()
    {
        if (axePanel.alpha == 1 && swordPanel.alpha == 0)
        {
            //Shows the second page
            swordPanel.alpha = 1;
            swordPanel.interactable = true;

            //Hides the axe page
            axePanel.alpha = 0;
            axePanel.interactable = false;

            //Changes the text
            buttonText.text = "Shields";

            swordPanel.blocksRaycasts = true;
        } else if (axePanel.alpha == 0 && swordPanel.alpha == 1)
        {
            axePanel.alpha = 1;
            axePanel.interactable = true;

            //Hides the second page
            swordPanel.alpha = 0;
            swordPanel.interactable = false;

            buttonText.text = "More Shields";

            swordPanel.blocksRaycasts = false;
        }
    }
}
