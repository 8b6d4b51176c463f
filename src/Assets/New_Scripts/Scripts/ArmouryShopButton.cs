using UnityEngine.UI;
using UnityEngine;

public class ArmouryShopButton : MonoBehaviour
{
    
    public PlayerStats stats;

    public int armourNumber;
    
    //Name of the shield
    public Text armourName;
    
    //Description of the shield
    public Text description;

    //Cost of the shield
    public Text cost;

    //Image of the shield
    public Image imageDisplay;

    //Reference to the armour list
    private ArmourStats[] armours;

    public Money money;

    private int price;

    public Button shopButton;

    private ColorBlock block;

    public bool purchased;

    private static bool purchasedWood = true;
    private static bool purchasedRound;
    private static bool purchasedSpider;
    private static bool purchasedStone;
    private static bool purchasedEngraved;
    private static bool purchasedPlate;

    void Start()
    {
        stats = GameObject.Find("ShopPlayer").GetComponent<PlayerStats>();
        armours = GameObject.Find("Canvas").GetComponent<ArmourList>().armours;
        price = armours[armourNumber].cost;

        setButton();
        block = new ColorBlock();
        block = shopButton.colors;

        if (armours[armourNumber].armourName == "Wood Shield" && purchasedWood) {
            purchased = true;
        } else if (armours[armourNumber].armourName == "Round Shield" && purchasedRound) {
            purchased = true;
        } else if (armours[armourNumber].armourName == "Spider Shield" && purchasedSpider) {
            purchased = true;
        }
        if (armours[armourNumber].armourName == "Stone Shield" && purchasedStone) {
            purchased = true;
        } else if (armours[armourNumber].armourName == "Engraved Stone Shield" && purchasedEngraved) {
            purchased = true;
        } else if (armours[armourNumber].armourName == "Plate Shield" && purchasedPlate) {
            purchased = true;
        }
    }

    void Update()
    {
        if (money.getMoney() >= price || cost.text == "PURCHASED" || cost.text == "EQUIPPED")
        {
            block.pressedColor = Color.gray;
            shopButton.colors = block;
            if (cost.text == "EQUIPPED") {
                cost.color = Color.green;
            } else {
                cost.color = Color.black;
            }
        }
        else
        {
            block.pressedColor = Color.red;
            shopButton.colors = block;
        }

        if (stats.getShield().armourName == armours[armourNumber].armourName) {
            cost.text = "EQUIPPED";
        } else if (purchased) {
            cost.text = "PURCHASED";
        } else {
            cost.text = armours[armourNumber].cost.ToString();
        }
    }

    //Function that can be called after updating the shield to set all the texts
    private void setButton()
    {
        armourName.text = armours[armourNumber].armourName;
        description.text = armours[armourNumber].armourDescription;
        imageDisplay.sprite = armours[armourNumber].image;
    }

    //Buys the shield for the player and places it into the players hands
    public void OnClick()
    {
        if (money.getMoney() >= price && cost.text != "PURCHASED" && cost.text != "EQUIPPED")
        {
            //Minus coins from the players account
            money.decreaseCoins(price);
            //Change the shield held by the player
            stats.setShield(armours[armourNumber]);
            
            //Mark the shield as purchased but also change the colour so it's easier to see
            cost.color = Color.green;
            purchased = true;

            if (stats.getShield().armourName == "Wood Shield") {
                purchasedWood = true;
            } else if (stats.getShield().armourName == "Round Shield") {
                purchasedRound = true;
            } else if (stats.getShield().armourName == "Spider Shield") {
                purchasedSpider = true;
            } else if (stats.getShield().armourName == "Stone Shield") {
                purchasedStone = true;
            } else if (stats.getShield().armourName == "Engraved Stone Shield") {
                purchasedEngraved = true;
            } else if (stats.getShield().armourName == "Plate Shield") {
                purchasedPlate = true;
            }
        }
        else if (cost.text == "PURCHASED")
        {
            //Change the shield held by the player
            stats.setShield(armours[armourNumber]);
            //Change the cost text to EQUIPPED
            cost.text = "EQUIPPED";
        }
        else
        {

        }
    }

    public void HoverEnter()
    {
        description.text = 
        "Defense:\n" + armours[armourNumber].defenseBonus;
    }

    public void HoverExit()
    {
        description.text = armours[armourNumber].armourDescription;
    }
}
