/*
 * Plays the game end to end through the commands a player types. Some tests start the built
 * example program as a child process through RunGame, with a private prefs file, commands on
 * standard input and a LANG setting, then check its printed scene listing and standard error log.
 * The others play inside this process with Play's Start, Do, WaitFor and Serve, then read scene
 * objects, GameData, GameManager.Instance and PlayerPrefs directly. Play resets the shared static
 * game state before each test, runs tests one at a time and fails any test whose captured log
 * mentions an exception.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of the game, played from the menu.
public class JobTests : Play
{
    [Fact]
    public void TheMenuShowsTheDefaultsOrTheSavedProgressAndStartsTheAds()
    {
        // A fresh prefs path has no saved progress, so the defaults show; the listing prints a
        // Text's string in quotes after its object's name.
        string prefs = NewPrefs();
        var (screen, engineLog) = RunGame(prefs, "show");
        Assert.Contains("Day_text \"1\"", screen);
        Assert.Contains("Dollar_text \"0\"", screen);
        Assert.Contains("PlayButton_text \"Play\"", screen);
        Assert.Contains("Ads: initialized", engineLog);
        Assert.Contains("Ads: loaded video", engineLog);

        // Saved progress is one key, a tab and a value per line; a second run on this file starts
        // at day 4 with 350 dollars.
        File.WriteAllText(prefs, "Level\t4\nMoney\t350\n");
        screen = RunGame(prefs, "show").screen;
        Assert.Contains("Day_text \"4\"", screen);
        Assert.Contains("Dollar_text \"350\"", screen);
    }

    [Fact]
    public void TheMenuSpeaksTheSystemLanguageOrElseEnglish()
    {
        // RunGame sets LANG and LC_ALL for the child process; Dutch is translated, and German
        // falls back to English.
        string dutch = RunGame(NewPrefs(), "show", "nl_NL.UTF-8").screen;
        Assert.Contains("PlayButton_text \"Spelen\"", dutch);
        Assert.Contains("Day_title \"Dag\"", dutch);
        Assert.Contains("PlayButton_text \"Play\"", RunGame(NewPrefs(), "show", "de_DE.UTF-8").screen);
        string prefs = NewPrefs();
        File.WriteAllText(prefs, "Level\t3\nMoney\t1000\n");
        // Day 3 with 1000 dollars can afford the room, so its purchase message shows; only the
        // start of that message is checked.
        Assert.Contains("Warning_text \"تم شراء غرفة. ", RunGame(prefs, "click Market\nclick Room_Button\nshow", "ar_EG.UTF-8").screen);
    }

    [Fact]
    public void SettingsSwitchSoundAndMusicAndResetTheProgress()
    {
        Start("Level", 5, "Money", 900);
        Do("click Settings");
        Assert.Equal(("On", "On"), (Text("SoundButtonText"), Text("MusicButtonText")));
        Do("click SoundButton", "click MusicButton");
        Assert.Equal(("Off", "Off"), (Text("SoundButtonText"), Text("MusicButtonText")));
        Assert.False(GameData.SoundOn || GameData.MusicOn);
        Do("click ResetButton");
        Assert.Equal("Data cleared", Text("ResetButtonText"));
        // Reset puts day 1 and 0 dollars both in memory and in the saved prefs.
        Assert.Equal((1, 0, 1), (GameData.Level, GameData.Money, PlayerPrefs.GetInt("Level")));
        Do("click Close");
        Assert.Null(GameObject.Find("Settings(Clone)"));
    }

    [Fact]
    public void TheRatingPopupFillsTheStarsUpToTheChosenOneAndCloses()
    {
        Start();
        Do("click Rate", "click star3");
        Button[] stars = Enumerable.Range(1, 5).Select(i => GameObject.Find("star" + i).GetComponent<Button>()).ToArray();
        // Choosing star 3 gives stars 1 to 3 the filled override sprite and leaves stars 4 and 5
        // without one.
        Assert.Equal(new[] { "star_filled", "star_filled", "star_filled", null, null }, stars.Select(s => s.image.overrideSprite?.name));
        Assert.DoesNotContain(stars, s => s.interactable);
        // The popup must be gone 2.1 s after the choice, with no click.
        Do("wait 2.1");
        Assert.Null(GameObject.Find("Rating(Clone)"));
    }

    [Fact]
    public void MoreGamesOpensItsPageAndGoalJumpsToDay45WithAFullShop()
    {
        Start();
        Do("click MoreGames");
        // Opening the page shows only in the log that Play captures from standard error.
        Assert.Contains("OpenURL http://www.moregames.example", log.ToString());
        Do("click Goal", "click Play", "wait 0.2");
        Assert.Equal("45", Text("Day_text"));
        Assert.Equal((3, 5, 5, 12), (All("Waiter(Clone)").Length, All("Chair(Clone)").Length, All("Room(Clone)").Length, All("Dress(Clone)").Length));
    }

    [Fact]
    public void PlayCountsUpTheLoadingLoadsTheDayAndShowsAnAd()
    {
        // One process sees the whole load: 0 % at the click, 30 % after 0.02 s, and the day's goal
        // popup 0.12 s after the click.
        var (screen, engineLog) = RunGame(NewPrefs(), "click Play\nshow\nwait 0.02\nshow\nwait 0.1\nshow");
        Assert.Contains("TitleText \"Loading 0 %\"", screen);
        Assert.Contains("TitleText \"Loading 30 %\"", screen);
        Assert.Contains("Goal_title \"Daily Goal\"", screen);
        Assert.Contains("Ads: showing video", engineLog);
    }

    [Fact]
    public void ADayShowsItsGoalLaysOutTheShopOpensAfterFiveSecondsAndCloses()
    {
        Start("Level", 3, "Chairs", 3, "Flours", 2, "Light", 2, "ShopDesign", 1);
        Do("click Play", "wait 0.2");
        Assert.Equal("You must earn at least 200 Dollar this level.", Text("Goal_desription"));
        Assert.Equal((1, 3, 1, 6, 1), (All("Waiter(Clone)").Length, All("Chair(Clone)").Length, All("Room(Clone)").Length, All("Dress(Clone)").Length, All("Desk(Clone)").Length));
        Assert.Equal(new[] { "lamp_1", "lamp_1", "lamp_1" }, All("Lamp(Clone)").Select(SpriteOf));
        Assert.Equal(new[] { "plant_0", "plant_1" }, All("Plant(Clone)").Select(SpriteOf));
        Assert.Equal("floor_1", SpriteOf(All("Floor(Clone)").Single()));
        // One second in, the music plays but the shop is still shut; four seconds later it is open
        // and the goal popup is gone.
        Do("wait 1");
        Assert.Contains("AudioSource plays Music/background_", log.ToString());
        Assert.False(GameManager.Instance.shopOpen);
        Do("wait 4");
        Assert.True(GameManager.Instance.shopOpen);
        Assert.Null(GameObject.Find("Goal(Clone)"));
        RectTransform timer = (RectTransform)GameObject.Find("Timer").transform;
        Do("wait 5");
        float width = timer.sizeDelta.x;
        Do("wait 10");
        // Between 5 s and 15 s after opening, the timer bar shrinks by at least 1 and stays at
        // least 1 wide.
        Assert.InRange(timer.sizeDelta.x, 1f, width - 1f);
        Assert.Equal(" ", Text("Time_closed"));
        // Still open 15 s after opening, the shop reads Closed by 25.1 s.
        Do("wait 10.1");
        Assert.Equal("Closed", Text("Time_closed"));
        Assert.False(GameManager.Instance.shopOpen);
        WaitFor(() => GameObject.Find("Result(Clone)"), 120);
        Do("wait 0.1", "click Next", "wait 0.2");
        Assert.Equal((3, 2), (All("Lamp(Clone)").Length, All("Plant(Clone)").Length));
    }

    [Fact]
    public void ACustomerSitsDownWaitsWithHeartsAndLeavesAngryWhenTheyAreGone()
    {
        Start("Level", 4);
        Do("click Play", "wait 8");
        GameObject customer = All("Customer(Clone)").Single();
        Chair chair = GameManager.Instance.allChairs[0].GetComponent<Chair>();
        // After 8 s the only customer sits on the first chair, which is then taken.
        Assert.True(customer.transform.position == chair.transform.position);
        Assert.False(chair.available);
        Customer looks = customer.GetComponent<Customer>();
        // setAnimator chooses the look on each call, so 50 calls must yield customer_2 at least
        // once.
        Assert.Contains("customer_2", Enumerable.Range(0, 50).Select(_ => { looks.setAnimator(); return looks.GetComponent<Animator>().runtimeAnimatorController.name; }));
        Transform hearts = customer.transform.Find("Hearts");
        Assert.True(hearts.gameObject.activeInHierarchy);
        // Waits up to 45 s for the customer to turn angry or for every heart but the background to
        // hide; either way, one angry customer must follow.
        WaitFor(() => GameManager.Instance.angryCustomers == 1 || hearts.Cast<Transform>().All(h => h.name == "heartsBg" || !h.gameObject.activeInHierarchy), 45);
        Assert.Equal(1, GameManager.Instance.angryCustomers);
        Assert.Equal("1", Text("Sales_current_text"));
        Assert.True(chair.available);
        // 8.1 s later the customer is destroyed, so the object tests false.
        Do("wait 8.1");
        Assert.False(customer);
    }

    [Fact]
    public void AServedCustomerSaysWhatSheWantsPaysForHerDressAndTheWaiterGoesBack()
    {
        Start("Level", 2);
        Do("click Play", "wait 8");
        GameObject customer = All("Customer(Clone)").Single();
        GameObject bubble = customer.transform.Find("Want").gameObject;
        Waiter waiter = GameManager.Instance.allWaiters[0].GetComponent<Waiter>();
        Vector3 spot = waiter.transform.position;
        Do("tap Customer");
        // Tapping sends the waiter; within 10 s her bubble shows the dress she wants.
        WaitFor(() => bubble.activeInHierarchy, 10);
        Assert.Equal(SpriteOf(customer.GetComponent<Customer>().currentBuyObject), SpriteOf(bubble));
        Serve(() => GameManager.Instance.money > 0, 120, customer);
        BuyObject dress = customer.GetComponent<Customer>().currentBuyObject.GetComponent<BuyObject>();
        // Serving only her, the first money earned equals the base price listed under the dress's
        // unique index.
        Assert.Equal(GameData.BuyObjectBasePrice[dress.unique], GameManager.Instance.money);
        Assert.Equal("1", Text("Sales_current_text"));
        WaitFor(() => waiter.available && waiter.transform.position == spot, 20);
    }

    [Fact]
    public void TheFirstDayTeachesFiveStepsEachAfterTheOneBefore()
    {
        Start();
        List<string> steps = new List<string>();
        foreach (string command in TutorialDay.Split('\n'))
        {
            Do(command);
            // A step is recorded after each wait that leaves the tutorial popup open; the exact
            // list shows that each step comes once and in order.
            if (command.StartsWith("wait") && GameObject.Find("Tutorial(Clone)")) steps.Add(Text("Text"));
        }
        Assert.Equal(new[] {
            "Tap on the customer to direct your waiter to the customer.",
            "The customer made a choice. Tab the dress that the customer wants.",
            "If the customer wants to try the dress on, you tap on the fittingroom to help her.",
            "The customer wants to try another dress. Tab on the dress she wants to retrieve it.",
            "Tab on the desk to help the customer pay.",
        }, steps);
        Assert.Equal((5, 5), (GameData.TutorialStep, PlayerPrefs.GetInt("TutorialStep")));
    }

    [Fact]
    public void PauseStopsTheDayContinueResumesItAndMenuLeavesIt()
    {
        Start("Level", 2);
        Do("click Play", "wait 6", "click PauseButton");
        Assert.Equal("Game Pause", Text("TitleText"));
        // Paused 6 s into the day, both the level timer and the customer's position must stay
        // still for 2 s.
        float timer = GameManager.Instance.levelTimer;
        Vector3 customer = All("Customer(Clone)").Single().transform.position;
        Do("wait 2");
        Assert.Equal(timer, GameManager.Instance.levelTimer);
        Assert.True(customer == All("Customer(Clone)").Single().transform.position);
        Do("click Continue", "wait 1");
        Assert.Null(GameObject.Find("Pause(Clone)"));
        // After Continue, 1 s of waiting must advance the timer by more than 0.9.
        Assert.True(GameManager.Instance.levelTimer > timer + 0.9f);
        Do("click PauseButton", "click Menu");
        Assert.Equal("Play", Text("PlayButton_text"));
    }

    [Fact]
    public void TheDayEndsWithTheResultOfAGoalMetOrMissed()
    {
        Start();
        Do(TutorialDay.Split('\n'));
        // The tutorial day ends completed: 100 dollars from 1 of 1 customers, none angry, and a
        // bank of 100.
        Assert.Equal(("Day 1", "COMPLETED", "You earned 100 Dollar"), (Text("Result_day"), Text("Result"), Text("GoalDescriptionText")));
        Assert.Equal(("100", "1/1", "0", "100"), (Text("DollarEarned_text"), Text("CustomersServed_text"), Text("AngryCustomers_text"), Text("Bank_text")));
        Assert.Equal((2, 100), (GameData.Level, PlayerPrefs.GetInt("Money")));

        Do("click Next");
        // Log written before this point belongs to day 1, so the ad check below sees only day 2.
        int dayStart = log.ToString().Length;
        WaitFor(() => GameObject.Find("Result(Clone)"), 120);
        Do("wait 0.1");
        // Day 2 is left unplayed, so both customers leave angry and the goal of 2 is missed.
        Assert.Equal(("Day 2", "FAILED", "You did not help 2 customers"), (Text("Result_day"), Text("Result"), Text("GoalDescriptionText")));
        Assert.Equal("Hint: You can help more customers when you buy items in the shop", Text("HintText"));
        Assert.Equal(("0", "0/2", "2", "100"), (Text("DollarEarned_text"), Text("CustomersServed_text"), Text("AngryCustomers_text"), Text("Bank_text")));
        // A failed day turns Next into a retry button and keeps the level at 2.
        Assert.Equal("retry", GameObject.Find("Next").GetComponent<Image>().sprite.name);
        Assert.Equal(2, GameData.Level);
        string day = log.ToString().Substring(dayStart);
        Assert.True(day.IndexOf("Ads: loaded video") < day.LastIndexOf("Ads: showing video"));
    }

    [Fact]
    public void TheResultLeadsToTheShopToTheNextDayToARetryAndToTheMenu()
    {
        Start();
        Do(TutorialDay.Split('\n'));
        Do("click Shop");
        // Opened from the result screen, the market shows a play icon on its close button, and day
        // 2.
        Assert.Equal(("play", "2"), (GameObject.Find("CloseIcon").GetComponent<Image>().sprite.name, Text("Day_text")));
        Do("click Close", "wait 0.1");
        Assert.Equal("You must help at least 2 customers today.", Text("Goal_desription"));
        WaitFor(() => GameObject.Find("Result(Clone)"), 120);
        // Next after a failed day retries day 2 with the same goal.
        Do("wait 0.1", "click Next", "wait 0.1");
        Assert.Equal(("2", "You must help at least 2 customers today."), (Text("Day_text"), Text("Goal_desription")));
        WaitFor(() => GameObject.Find("Result(Clone)"), 120);
        Do("wait 0.1", "click Menu");
        Assert.Equal(("2", "100"), (Text("Day_text"), Text("Dollar_text")));
    }

    [Fact]
    public void ReachingDay3GivesANewDressToTheShop()
    {
        Start("Level", 2, "Waiters", 2, "Rooms", 2);
        Do("click Play", "wait 6");
        // With 2 waiters and 2 rooms, Serve answers every customer until the result screen
        // appears, within 180 s.
        Serve(() => GameObject.Find("Result(Clone)"), 180);
        Do("wait 0.1");
        Assert.Equal("COMPLETED", Text("Result"));
        Assert.Equal(("Bonus received", "dress_6"), (Text("TitleText"), GameObject.Find("DressImage").GetComponent<Image>().sprite.name));
        // Reaching day 3 adds a seventh buy object and saves reward level 1.
        Assert.Equal((3, 7, 1), (GameData.Level, GameData.BuyObjects, PlayerPrefs.GetInt("RewardLevel")));
        Do("wait 5");
        Assert.Null(GameObject.Find("Reward(Clone)"));
        Do("click Next", "wait 0.1");
        // The next day's seventh dress, at index 6, shows the new sprite.
        Assert.Equal("dress_6", SpriteOf(All("Dress(Clone)")[6]));
    }

    [Fact]
    public void TheMarketSellsWhatTheBankAndTheDayAllow()
    {
        Start("Level", 3, "Money", 1000);
        Do("click Market");
        // On day 3 with 1000 dollars the 900-dollar room is affordable, while the chair below is
        // not once 100 dollars remain.
        Assert.Equal(("3", "1000", "900", "+20"), (Text("Day_text"), Text("Bank_text"), Text("Room_PriceText"), Text("Room_ResultText")));
        Assert.Equal(("lock", "5"), (GameObject.Find("Waiter_PriceIcon").GetComponent<Image>().sprite.name, Text("Waiter_ResultText")));
        Do("click Room_Button");
        Assert.Equal("Extra room bought. You now have 2 of them in your store.", Text("Warning_text"));
        // The purchase leaves 100 dollars and 2 rooms, both in memory and saved.
        Assert.Equal(("100", 2, 2), (Text("Bank_text"), GameData.Rooms, PlayerPrefs.GetInt("Rooms")));
        Do("click Chair_Button");
        Assert.Equal("Not enough money to buy this item.", Text("Warning_text"));
        Do("click Waiter_Button");
        Assert.Equal("This item will be available when you reached Day 5.", Text("Warning_text"));
        Assert.Equal(100, GameData.Money);
        Do("click Close");
        Assert.Equal("Play", Text("PlayButton_text"));
    }

    [Fact]
    public void ProgressAndSettingsSurviveARestart()
    {
        GameData.Chairs = 3;
        // SaveData writes 3 chairs into this process's prefs file, named by Play's static
        // constructor, and that file is then copied as the child's saved progress.
        GameData.SaveData();
        string prefs = NewPrefs();
        File.Copy(System.Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS"), prefs);
        // The first run turns sound off and plays the tutorial day into that copy.
        RunGame(prefs, "click Settings\nclick SoundButton\nclick Close\n" + TutorialDay);
        string screen = RunGame(prefs, "show\nclick Settings\nshow\nclick Close\nclick Play\nwait 0.2\nshow").screen;
        Assert.Contains("Day_text \"2\"", screen);
        Assert.Contains("Dollar_text \"100\"", screen);
        Assert.Contains("SoundButtonText \"Off\"", screen);
        // Only unindented listing lines are counted, so the three chairs must be root objects of
        // the scene.
        Assert.Equal(3, screen.Split('\n').Count(line => line.StartsWith("Chair(Clone)")));
        Assert.Contains("Level_score_0\t100", File.ReadAllText(prefs));
    }
}
