/*
 * Builds the shop screen from the per-item tables in GameData and carries out purchases made from
 * its buttons. Start finds the shared texts, then SetupShopItems shows each item as available,
 * locked or at max level, and UpdateInfo shows the player's level and money. BuyItem works out
 * which button was pressed from its name and checks the required level and the money. On success
 * it spends the money and raises that item's shop level, then saves and rebuilds the whole
 * display. Close goes back to the Main scene or the Menu scene, depending on whether a game was
 * active when the shop opened.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using Firebase.Analytics;

public class ShopManager : MonoBehaviour
{
    /// <summary>
    /// Put on the CloseIcon image when the shop is opened during an active game, so the close
    /// button reads as a return to play.
    /// </summary>
    public Sprite playIcon;
    /// <summary>
    /// Replaces an item's price icon while the player's level is below the item's required level.
    /// </summary>
    public Sprite lockIcon;
    /// <summary>
    /// Indexes 0 and 1 are the result icons shown for purchasable items, and index 2 marks a locked
    /// item's required level, so at least three sprites are needed.
    /// </summary>
    public Sprite[] resultIcons;
    /// <summary>
    /// Copied from GameData.GameActive in Start and read only by Close to choose the scene to load.
    /// </summary>
    private bool game = false;
    private Text day;
    private Text bank;
    private Text warning; 
    /// <summary>
    /// Each name is the prefix of six scene objects ("Room_Button", "Room_PriceText" and so on) and
    /// also a case in SetupShopItems. Adding an item needs both: if an object is missing,
    /// GameObject.Find returns null and the GetComponent call throws.
    /// </summary>
    private List<string> items = new List<string> { "Room", "Chair", "Waiter", "Desk", "Flour", "Light", "ShopDesign", "ChairDesign", "RoomDesign" };

    void Start()
    {
        // Only swaps the icon. When no game is active, the CloseIcon keeps whatever sprite the
        // scene gave it.
        if(GameData.GameActive) {
            game = true;
            Image icon  = GameObject.Find ("CloseIcon").GetComponent<Image> ();
        	icon.sprite = playIcon;
        }
        // These must be found before UpdateInfo runs below, because UpdateInfo writes to day and
        // bank.
        day = GameObject.Find ("Day_text").GetComponent<Text>();
        bank = GameObject.Find ("Bank_text").GetComponent<Text>();
        warning = GameObject.Find ("Warning_text").GetComponent<Text>();

        SetupShopItems();
        UpdateInfo();
        Text title = GameObject.Find ("Title").GetComponent<Text> ();
        title.text = LanguageManager.GetValue ("market");
    }

    /// <summary>
    /// Rebuilt from scratch after every purchase, so the display always follows the current
    /// GameData values. For each item it picks that item's level index and its Required, Prices and
    /// Result tables, and all three tables are read at that same index.
    /// </summary>
    void SetupShopItems() {
        foreach(string item in items) {
            // The button and text names are built from the item name, so "Desk" looks up
            // "Desk_Button", "Desk_PriceText" and so on.
            Button button = GameObject.Find(item+"_Button").GetComponent<Button>();
            Text price = GameObject.Find(item+"_PriceText").GetComponent<Text>();
            Text result = GameObject.Find(item+"_ResultText").GetComponent<Text>();
            Image priceIco = GameObject.Find(item+"_PriceIcon").GetComponent<Image>();
            Image itemIco = GameObject.Find(item+"_ItemImage").GetComponent<Image>();
            Image resultImage = GameObject.Find(item+"_ResultImage").GetComponent<Image>();
            Debug.Log(item + " : " + button + " : " + price);
            int level;
            List<int> shopRequired;
            List<int> shopPrices;
            List<int> shopResult;
            Sprite icon;
            // Every name in items has its own case, so the default only runs if items gains a name
            // with no matching case. In that case it falls back to the Room tables.
            switch(item) {
                case "Room" :
                    Debug.Log("- Room");
                    level = GameData.ShopLevel_Room;
                    shopRequired = GameData.ShopRequired_Room;
                    shopPrices = GameData.ShopPrices_Room;
                    shopResult = GameData.ShopResult_Room;
                    icon = resultIcons[0];
                    break;
                case "Chair" :
                    Debug.Log("- Chair");
                    level = GameData.ShopLevel_Chair;
                    shopRequired = GameData.ShopRequired_Chair;
                    shopPrices = GameData.ShopPrices_Chair;
                    shopResult = GameData.ShopResult_Chair;
                    // Chair and Waiter show resultIcons[1]; every other item shows resultIcons[0].
                    icon = resultIcons[1];
                    break;
                case "Waiter" :
                    Debug.Log("- Waiter");
                    level = GameData.ShopLevel_Waiter;
                    shopRequired = GameData.ShopRequired_Waiter;
                    shopPrices = GameData.ShopPrices_Waiter;
                    shopResult = GameData.ShopResult_Waiter;
                    icon = resultIcons[1];
                    break;
                case "Desk" :
                    Debug.Log("- Desk");
                    level = GameData.ShopLevel_Desk;
                    shopRequired = GameData.ShopRequired_Desk;
                    shopPrices = GameData.ShopPrices_Desk;
                    shopResult = GameData.ShopResult_Desk;
                    icon = resultIcons[0];
                    break;
                case "Flour" :
                    Debug.Log("- Flour");
                    level = GameData.ShopLevel_Flour;
                    shopRequired = GameData.ShopRequired_Flour;
                    shopPrices = GameData.ShopPrices_Flour;
                    shopResult = GameData.ShopResult_Flour;
                    icon = resultIcons[0];
                    break;
                case "Light" :
                    Debug.Log("- ShopDesign");
                    level = GameData.ShopLevel_Light;
                    shopRequired = GameData.ShopRequired_Light;
                    shopPrices = GameData.ShopPrices_Light;
                    shopResult = GameData.ShopResult_Light;
                    icon = resultIcons[0];
                    break;
                case "ShopDesign" :
                    Debug.Log("- ShopDesign");
                    level = GameData.ShopLevel_ShopDesign;
                    shopRequired = GameData.ShopRequired_ShopDesign;
                    shopPrices = GameData.ShopPrices_ShopDesign;
                    shopResult = GameData.ShopResult_ShopDesign;
                    icon = resultIcons[0];
                    break;
                case "ChairDesign" :
                    Debug.Log("- ChairDesign");
                    level = GameData.ShopLevel_ChairDesign;
                    shopRequired = GameData.ShopRequired_ChairDesign;
                    shopPrices = GameData.ShopPrices_ChairDesign;
                    shopResult = GameData.ShopResult_ChairDesign;
                    icon = resultIcons[0];
                    break;
                case "RoomDesign" :
                    Debug.Log("- roomDesign");
                    level = GameData.ShopLevel_RoomDesign;
                    shopRequired = GameData.ShopRequired_RoomDesign;
                    shopPrices = GameData.ShopPrices_RoomDesign;
                    shopResult = GameData.ShopResult_RoomDesign;
                    icon = resultIcons[0];
                    break;
                default :
                    Debug.Log("- default");
                    level = GameData.ShopLevel_Room;
                    shopRequired = GameData.ShopRequired_Room;
                    shopPrices = GameData.ShopPrices_Room;
                    shopResult = GameData.ShopResult_Room;
                    icon = resultIcons[0];
                    break;
            }
            // A shop level equal to the number of prices means every tier has been bought. For
            // example, with 3 Room prices and ShopLevel_Room at 3, the item goes to the max-level
            // branch.
            if(level < shopPrices.Count) { //level below of max level
                // The available state shows the next tier's price and its gain as "+" plus the
                // result value. For example, ShopLevel 1 with ShopResult[1] = 5 shows "+5".
                if(GameData.Level >= shopRequired[level]){
                    price.text = shopPrices[level].ToString();
                    resultImage.sprite = icon;
                    result.text = "+"+shopResult[level];
                } else { //locked item, player level is under required level
                    // Locked state: the item image is dimmed, the price is blanked and the lock
                    // icon replaces the price icon. The result text then shows the level needed,
                    // so with ShopRequired[1] = 10 and Level 8 it shows "10".
                    SetAlphaToImage(itemIco);
                    price.text = " ";
                    priceIco.sprite = lockIcon;
                    resultImage.sprite = resultIcons[2];
                    result.text = shopRequired[level].ToString();
                }
            } else { //it is max level
                // Max state: the item is dimmed and shows the last tier's price and result. The
                // button is made non-interactable, so BuyItem is not reached for this item from
                // the UI.
                SetAlphaToImage(itemIco);
                SetAlphaToImage(priceIco);
                SetAlphaToText(price);
                // level is at least the number of prices here, so level-1 is the last tier bought.
                // This only matches the list when the two are equal.
                price.text = shopPrices[level-1].ToString();
                resultImage.sprite = icon;
                result.text = "+"+shopResult[shopResult.Count-1];
                button.interactable = false;
            }
        }
    }
    /// <summary>
    /// Shows GameData.Level in the day text and GameData.Money in the bank text; called after Start
    /// and after every purchase.
    /// </summary>
    void UpdateInfo() {
        day.text = GameData.Level.ToString();
        bank.text = GameData.Money.ToString();
    }

    /// <summary>
    /// Sends a Firebase spend_virtual_currency event carrying the amount just spent.
    /// </summary>
    void LogSpend(int amount) {
        Parameter[] analitycsParams = {
            new Parameter(FirebaseAnalytics.ParameterCurrency, amount)
        };
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSpendVirtualCurrency, analitycsParams);
    }

    /// <summary>
    /// Bound to every shop button. The pressed button is found through
    /// EventSystem.current.currentSelectedGameObject, so button names must match the item+"_Button"
    /// names in the cases below.
    /// </summary>
    public void BuyItem() {
        GameObject button = EventSystem.current.currentSelectedGameObject;
        // With nothing selected, nothing is logged, saved or refreshed.
        if (button == null) return;
        // Clears the previous message, so only the result of this click is shown.
        warning.text = " ";

        // The view_item event records the button name and the player's level and money before any
        // spending happens.
        Parameter[] analitycsParams = {
            new Parameter(FirebaseAnalytics.ParameterItemName, button.name),
            new Parameter(FirebaseAnalytics.ParameterLevel, GameData.Level),
            new Parameter(FirebaseAnalytics.ParameterCurrency, GameData.Money)
        };
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventViewItem, analitycsParams);

        switch(button.name) {
            case "Room_Button" :
                // Each case has the same three outcomes: level too low, enough money, or not
                // enough money. Only the too-low-level outcome returns early, which skips the save
                // and refresh at the end.
                if(GameData.Level < GameData.ShopRequired_Room[GameData.ShopLevel_Room]) {
                    //no es suficient nivell
                    warning.text = LanguageManager.ReplaceValue(LanguageManager.GetValue("shop_warning_required"), GameData.ShopRequired_Room[GameData.ShopLevel_Room].ToString());
                    return;
                } else if(GameData.Money >= GameData.ShopPrices_Room[GameData.ShopLevel_Room]) {
                    //es pot comprar
                    GameData.Money -=  GameData.ShopPrices_Room[GameData.ShopLevel_Room];
                    LogSpend(GameData.ShopPrices_Room[GameData.ShopLevel_Room]);
                    // Room is the only item that adds its result to BuyObjectExtraPrice; the other
                    // items add theirs to ExtraLevelDuration.
                    GameData.BuyObjectExtraPrice += GameData.ShopResult_Room[GameData.ShopLevel_Room];
                    GameData.ShopLevel_Room++;
                    GameData.Rooms++;
                    // The message joins two localized strings: the item bought, then the new count
                    // of rooms.
                    warning.text = LanguageManager.ReplaceValue(LanguageManager.GetValue("shop_warning_bought"), LanguageManager.GetValue("room")) + LanguageManager.ReplaceValue(LanguageManager.GetValue("shop_warning_new_amount"), GameData.Rooms.ToString());
                } else {
                    //no es pot comprar
                    warning.text = LanguageManager.GetValue("shop_warning_not_enough");
                }
                break;
            case "Chair_Button" :
                if(GameData.Level < GameData.ShopRequired_Chair[GameData.ShopLevel_Chair]) {
                    //no es suficient nivell
                    warning.text = LanguageManager.ReplaceValue(LanguageManager.GetValue("shop_warning_required"), GameData.ShopRequired_Chair[GameData.ShopLevel_Chair].ToString());
                    return;
                } else if(GameData.Money >= GameData.ShopPrices_Chair[GameData.ShopLevel_Chair]) {
                    //es pot comprar
                    GameData.Money -=  GameData.ShopPrices_Chair[GameData.ShopLevel_Chair];
                    LogSpend(GameData.ShopPrices_Chair[GameData.ShopLevel_Chair]);
                    // Chair adds its tier result to ExtraLevelDuration and raises the chair count.
                    GameData.ExtraLevelDuration += GameData.ShopResult_Chair[GameData.ShopLevel_Chair];
                    GameData.ShopLevel_Chair++;
                    GameData.Chairs++;
                    warning.text = LanguageManager.ReplaceValue(LanguageManager.GetValue("shop_warning_bought"), LanguageManager.GetValue("chair")) + LanguageManager.ReplaceValue(LanguageManager.GetValue("shop_warning_new_amount"), GameData.Chairs.ToString());
                } else {
                    //no es pot comprar
                    warning.text = LanguageManager.GetValue("shop_warning_not_enough");
                }
                break;
            case "Waiter_Button" :
                if(GameData.Level < GameData.ShopRequired_Waiter[GameData.ShopLevel_Waiter]) {
                    //no es suficient nivell
                    warning.text = LanguageManager.ReplaceValue(LanguageManager.GetValue("shop_warning_required"), GameData.ShopRequired_Waiter[GameData.ShopLevel_Waiter].ToString());
                    return;
                } else if(GameData.Money >= GameData.ShopPrices_Waiter[GameData.ShopLevel_Waiter]) {
                    //es pot comprar
                    GameData.Money -=  GameData.ShopPrices_Waiter[GameData.ShopLevel_Waiter];
                    LogSpend(GameData.ShopPrices_Waiter[GameData.ShopLevel_Waiter]);
                    GameData.ExtraLevelDuration += GameData.ShopResult_Waiter[GameData.ShopLevel_Waiter];
                    GameData.ShopLevel_Waiter++;
                    GameData.Waiters++;
                    warning.text = LanguageManager.ReplaceValue(LanguageManager.GetValue("shop_warning_bought"), LanguageManager.GetValue("waiter")) + LanguageManager.ReplaceValue(LanguageManager.GetValue("shop_warning_new_amount"), GameData.Waiters.ToString());
                } else {
                    //no es pot comprar
                    warning.text = LanguageManager.GetValue("shop_warning_not_enough");
                }
                break;
            case "Desk_Button" :
                if(GameData.Level < GameData.ShopRequired_Desk[GameData.ShopLevel_Desk]) {
                    //no es suficient nivell
                    warning.text = LanguageManager.ReplaceValue(LanguageManager.GetValue("shop_warning_required"), GameData.ShopRequired_Desk[GameData.ShopLevel_Desk].ToString());
                    return;
                } else if(GameData.Money >= GameData.ShopPrices_Desk[GameData.ShopLevel_Desk]) {
                    //es pot comprar
                    GameData.Money -=  GameData.ShopPrices_Desk[GameData.ShopLevel_Desk];
                    LogSpend(GameData.ShopPrices_Desk[GameData.ShopLevel_Desk]);
                    // Unlike the other items, Desk raises only its shop level and no separate
                    // counter, and shows a fixed message.
                    GameData.ExtraLevelDuration += GameData.ShopResult_Desk[GameData.ShopLevel_Desk];
                    GameData.ShopLevel_Desk++;
                    warning.text = LanguageManager.GetValue("shop_warning_desk_updated");
                } else {
                    //no es pot comprar
                    warning.text = LanguageManager.GetValue("shop_warning_not_enough");
                }
                break;
            case "Flour_Button" :
                if(GameData.Level < GameData.ShopRequired_Flour[GameData.ShopLevel_Flour]) {
                    //no es suficient nivell
                    warning.text = LanguageManager.ReplaceValue(LanguageManager.GetValue("shop_warning_required"), GameData.ShopRequired_Flour[GameData.ShopLevel_Flour].ToString());
                    return;
                } else if(GameData.Money >= GameData.ShopPrices_Flour[GameData.ShopLevel_Flour]) {
                    //es pot comprar
                    GameData.Money -=  GameData.ShopPrices_Flour[GameData.ShopLevel_Flour];
                    LogSpend(GameData.ShopPrices_Flour[GameData.ShopLevel_Flour]);
                    GameData.ExtraLevelDuration += GameData.ShopResult_Flour[GameData.ShopLevel_Flour];
                    GameData.ShopLevel_Flour++;
                    GameData.Flours++;
                    warning.text = LanguageManager.GetValue("shop_warning_flour_updated");
                } else {
                    //no es pot comprar
                    warning.text = LanguageManager.GetValue("shop_warning_not_enough");
                }
                break;
            case "Light_Button" :
                if(GameData.Level < GameData.ShopRequired_Light[GameData.ShopLevel_Light]) {
                    //no es suficient nivell
                    warning.text = LanguageManager.ReplaceValue(LanguageManager.GetValue("shop_warning_required"), GameData.ShopRequired_Light[GameData.ShopLevel_Light].ToString());
                    return;
                } else if(GameData.Money >= GameData.ShopPrices_Light[GameData.ShopLevel_Light]) {
                    //es pot comprar
                    GameData.Money -=  GameData.ShopPrices_Light[GameData.ShopLevel_Light];
                    LogSpend(GameData.ShopPrices_Light[GameData.ShopLevel_Light]);
                    GameData.ExtraLevelDuration += GameData.ShopResult_Light[GameData.ShopLevel_Light];
                    GameData.ShopLevel_Light++;
                    GameData.Light++;
                    warning.text = LanguageManager.GetValue("shop_warning_light_updated");
                } else {
                    //no es pot comprar
                    warning.text = LanguageManager.GetValue("shop_warning_not_enough");
                }
                break;
            case "ShopDesign_Button" :
                if(GameData.Level < GameData.ShopRequired_ShopDesign[GameData.ShopLevel_ShopDesign]) {
                    //no es suficient nivell
                    warning.text = LanguageManager.ReplaceValue(LanguageManager.GetValue("shop_warning_required"), GameData.ShopRequired_ShopDesign[GameData.ShopLevel_ShopDesign].ToString());
                    return;
                } else if(GameData.Money >= GameData.ShopPrices_ShopDesign[GameData.ShopLevel_ShopDesign]) {
                    //es pot comprar
                    GameData.Money -=  GameData.ShopPrices_ShopDesign[GameData.ShopLevel_ShopDesign];
                    LogSpend(GameData.ShopPrices_ShopDesign[GameData.ShopLevel_ShopDesign]);
                    GameData.ExtraLevelDuration += GameData.ShopResult_ShopDesign[GameData.ShopLevel_ShopDesign];
                    GameData.ShopLevel_ShopDesign++;
                    GameData.ShopDesign++;
                    warning.text = LanguageManager.GetValue("shop_warning_ShopDesign_updated");
                } else {
                    //no es pot comprar
                    warning.text = LanguageManager.GetValue("shop_warning_not_enough");
                }
                break;
            case "ChairDesign_Button" :
                if(GameData.Level < GameData.ShopRequired_ChairDesign[GameData.ShopLevel_ChairDesign]) {
                    //no es suficient nivell
                    warning.text = LanguageManager.ReplaceValue(LanguageManager.GetValue("shop_warning_required"), GameData.ShopRequired_ChairDesign[GameData.ShopLevel_ChairDesign].ToString());
                    return;
                } else if(GameData.Money >= GameData.ShopPrices_ChairDesign[GameData.ShopLevel_ChairDesign]) {
                    //es pot comprar
                    GameData.Money -=  GameData.ShopPrices_ChairDesign[GameData.ShopLevel_ChairDesign];
                    LogSpend(GameData.ShopPrices_ChairDesign[GameData.ShopLevel_ChairDesign]);
                    GameData.ExtraLevelDuration += GameData.ShopResult_ChairDesign[GameData.ShopLevel_ChairDesign];
                    GameData.ShopLevel_ChairDesign++;
                    GameData.ChairDesign++;
                    warning.text = LanguageManager.GetValue("shop_warning_ChairDesign_updated");
                } else {
                    //no es pot comprar
                    warning.text = LanguageManager.GetValue("shop_warning_not_enough");
                }
                break;
            case "RoomDesign_Button" :
                if(GameData.Level < GameData.ShopRequired_RoomDesign[GameData.ShopLevel_RoomDesign]) {
                    //no es suficient nivell
                    warning.text = LanguageManager.ReplaceValue(LanguageManager.GetValue("shop_warning_required"), GameData.ShopRequired_RoomDesign[GameData.ShopLevel_RoomDesign].ToString());
                    return;
                } else if(GameData.Money >= GameData.ShopPrices_RoomDesign[GameData.ShopLevel_RoomDesign]) {
                    //es pot comprar
                    GameData.Money -=  GameData.ShopPrices_RoomDesign[GameData.ShopLevel_RoomDesign];
                    LogSpend(GameData.ShopPrices_RoomDesign[GameData.ShopLevel_RoomDesign]);
                    GameData.ExtraLevelDuration += GameData.ShopResult_RoomDesign[GameData.ShopLevel_RoomDesign];
                    GameData.ShopLevel_RoomDesign++;
                    GameData.RoomDesign++;
                    warning.text = LanguageManager.GetValue("shop_warning_RoomDesign_updated");
                } else {
                    //no es pot comprar
                    warning.text = LanguageManager.GetValue("shop_warning_not_enough");
                }
                break;
            default:
                // An unknown name still falls through to the save and refresh below.
                Debug.Log("WARNING: UNKNOWN SHOP ITEM");
                break;
        }
        // Runs after a purchase and also after a "not enough money" message, so the data is saved
        // on every outcome except the early level-too-low return.
        GameData.SaveData();
        // Rebuilding the items applies the new shop level, so the next tier or the max-level state
        // appears at once.
        SetupShopItems();
        UpdateInfo();
    }

    public void Close() {
        // game was set in Start from GameData.GameActive, so a shop opened during play returns to
        // Main and one opened otherwise returns to Menu.
        if(game) {
            SceneManager.LoadScene("Main");
        } else {
            SceneManager.LoadScene("Menu");
        }
        // Hides the banner after the scene load has been requested.
        AdvertisementManager.ChangeBannerVisibility(false);
    }

    /// <summary>
    /// Color is a struct, so the color is copied, its alpha set to 0.5 and written back. Changing
    /// image.color.a directly would not compile.
    /// </summary>
    void SetAlphaToImage(Image image) {
        Color auxColor = image.color;
        auxColor.a = 0.5f;
        image.color = auxColor;
    }
     
    /// <summary>
    /// Same half-alpha change as SetAlphaToImage, applied to a Text's color.
    /// </summary>
    void SetAlphaToText(Text text) {
        Color auxColor = text.color;
        auxColor.a = 0.5f;
        text.color = auxColor;
    }
}
