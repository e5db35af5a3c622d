/*
 * Checks the game's rules by fixing expected values on chosen days: goal checks, goal choice,
 * difficulty curves, save loading, customer routes, market upgrades, day results, tutorial
 * patience and translations. The rule tests set GameData's static fields and call its methods
 * directly. The scene tests drive the game through Start, Do, Text and All, inherited from Play.
 * GameData state is static and shared, so each test sets every field a rule reads before calling
 * it. EndDay lets the result tests close a day without waiting out the clock.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Goals = GameData.LevelGoalTypes;

// The rules the jobs rest on.
public class RuleTests : Play
{
    [Fact]
    public void CheckGoalComparesTheDayWithEachTypeOfGoal()
    {
        GameManager day = new GameObject("GameManager").AddComponent<GameManager>();
        // The day's counts go on the object assigned to GameManager.Instance, which is where the
        // goal checks below must find them.
        GameManager.Instance = day;
        day.money = 99;
        day.sales = 2;
        day.angryCustomers = 1;
        day.goalDressesSold = 3;
        bool Met(Goals goal, int amount)
        {
            GameData.Goal = goal;
            GameData.GoalAmount = amount;
            return GameData.CheckGoal();
        }
        // Each pair tests a boundary. Money 99 meets a goal of 99 but not 100, so money, sales and
        // dress goals are at-least targets. One angry customer meets a goal of 1 but fails a goal
        // of 0, so that goal is an at-most limit.
        Assert.Equal((true, false), (Met(Goals.totalMoney, 99), Met(Goals.totalMoney, 100)));
        Assert.Equal((true, false), (Met(Goals.totalSales, 2), Met(Goals.totalSales, 3)));
        Assert.Equal((true, false), (Met(Goals.angryCustomers, 1), Met(Goals.angryCustomers, 0)));
        Assert.Equal((true, false), (Met(Goals.sellSpecificDresses, 3), Met(Goals.sellSpecificDresses, 4)));
    }

    [Fact]
    public void SetNewGoalTakesTheDaysGoalKeepsItOnARetryAndGoesRoundPastTheList()
    {
        (Goals, int) Next(int level)
        {
            GameData.Level = level;
            GameData.SetNewGoal();
            return (GameData.Goal, GameData.GoalAmount);
        }
        Assert.Equal((Goals.totalSales, 2), Next(2));
        Assert.Equal((Goals.angryCustomers, 0), Next(50));
        // With RetryLevel set, SetNewGoal keeps day 50's goal even though the level is now 3, and
        // it clears the flag, so a retry lasts for one day only.
        GameData.RetryLevel = true;
        Assert.Equal((Goals.angryCustomers, 0), Next(3));
        Assert.False(GameData.RetryLevel);
        // Days 51 to 57 lie past the end of the goal list, and these seven pairs fix in order what
        // SetNewGoal picks there.
        Assert.Equal(new[] {
            (Goals.totalMoney, 4500), (Goals.totalSales, 25), (Goals.totalMoney, 4800), (Goals.totalMoney, 4200),
            (Goals.totalSales, 26), (Goals.angryCustomers, 1), (Goals.totalMoney, 4500),
        }, Enumerable.Range(51, 7).Select(Next));
    }

    [Fact]
    public void PatienceArrivalsAndDayLengthFollowTheDayWithinTheirBounds()
    {
        // The rules read the static Level rather than taking the day as an argument, so Level is
        // set before each rule is invoked.
        float At(int level, System.Func<float> rule)
        {
            GameData.Level = level;
            return rule();
        }
        // The expected values fit a drop of 0.25 a day from 10: day 20 gives 10 - 19 * 0.25 =
        // 5.25, and from day 33 on it holds at the floor of 2.
        Assert.Equal(new[] { 10f, 5.25f, 2f, 2f }, new[] { 1, 20, 33, 34 }.Select(l => At(l, GameData.GetPatient)));
        // Arrival time follows the same slope from 19.75: day 60 gives 19.75 - 59 * 0.25 = 5,
        // which stays as the floor.
        Assert.Equal(new[] { 19.75f, 5f, 5f }, new[] { 1, 60, 61 }.Select(l => At(l, GameData.GetCustomerStartTime)));
        // Duration grows by 5 a day from 15: day 57 gives 15 + 56 * 5 = 295, and day 58 reaches
        // the cap of 300.
        Assert.Equal(new[] { 15f, 295f, 300f }, new[] { 1, 57, 58 }.Select(l => At(l, GameData.GetLevelDuration)));
        GameData.ExtraLevelDuration = 25f;
        // The extra time is added before the cap. Day 1 gives 15 + 25 = 40, and day 57 would give
        // 320 but stays at 300.
        Assert.Equal(new[] { 40f, 300f }, new[] { 1, 57 }.Select(l => At(l, GameData.GetLevelDuration)));
    }

    [Fact]
    public void LoadDataCapsTheShopAndKeepsTheTutorialToDayOne()
    {
        GameData.Level = 7;
        GameData.LoadData();
        Assert.Equal(7, GameData.Level);

        GameData.SaveData();
        foreach (string key in new[] { "Waiters", "Chairs", "Rooms", "BuyObjects", "Flours", "Light", "ShopDesign", "ChairDesign", "RoomDesign", "ShopLevel_Desk", "RewardLevel" })
            PlayerPrefs.SetInt(key, 20);
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetInt("TutorialStep", 3);
        GameData.LoadData();
        Assert.Equal((3, 5, 5, 12, 2, 2, 2, 1, 1, 2, 7), (GameData.Waiters, GameData.Chairs, GameData.Rooms, GameData.BuyObjects, GameData.Flours,
            GameData.Light, GameData.ShopDesign, GameData.ChairDesign, GameData.RoomDesign, GameData.ShopLevel_Desk, GameData.RewardLevel));
        // On day 1 a saved tutorial step is reset to 0.
        Assert.Equal(0, GameData.TutorialStep);

        PlayerPrefs.SetInt("Level", 2);
        PlayerPrefs.SetInt("TutorialStep", 0);
        GameData.LoadData();
        // From day 2 on, a step of 0 becomes 5, and LoadData writes it back to PlayerPrefs too.
        Assert.Equal((5, 5), (GameData.TutorialStep, PlayerPrefs.GetInt("TutorialStep")));
    }

    [Fact]
    public void RoutesStepTileByTileAroundBlockedTilesToTheirEnd()
    {
        Start("Level", 3, "Rooms", 5, "BuyObjects", 12);
        Do("click Play", "wait 0.2");
        var blocked = BoardManager.Instance.blockingPositions;
        foreach (var (from, to, exit) in new[] {
            (new Vector3(15, 11), new Vector3(8, 5), false), (new Vector3(8, 5), new Vector3(4, 7), false),
            (new Vector3(4, 7), new Vector3(12, 10), false), (new Vector3(12, 10), GameManager.Instance.exitPoint, true) })
        {
            // Only the last leg, toward exitPoint, sets the exit flag.
            var route = RouteCalculator.finalCalculator(from, to, exit);
            Assert.True(route.Last() == to, from + " to " + to + " ends at " + route.Last());
            // The route leaves out its starting tile, so the start is prepended to check the first
            // move as well.
            var steps = new[] { from }.Concat(route).ToList();
            for (int i = 1; i < steps.Count; i++)
            {
                Vector3 step = steps[i];
                // Each move is exactly one tile, horizontal or vertical (Manhattan distance 1).
                Assert.Equal(1f, Mathf.Abs(step.x - steps[i - 1].x) + Mathf.Abs(step.y - steps[i - 1].y));
                // Tiles past the edge of blockingPositions, as an exit may be, are not checked
                // against the grid.
                bool onBoard = step.x < blocked.Count && step.y < blocked[0].Count;
                // The final tile is exempt, since a route's destination may itself be marked
                // blocked.
                Assert.True(i == steps.Count - 1 || !onBoard || blocked[(int)step.x][(int)step.y] == 0, from + " to " + to + " crosses " + step);
            }
        }
    }

    [Fact]
    public void EachMarketItemUpgradesItsPartOfTheShopUpToItsMaximum()
    {
        Start("Level", 30, "Money", 100000, "ShopLevel_ChairDesign", 1, "ChairDesign", 1);
        Do("click Market");
        // Chair design starts with its button disabled, so clicking it below changes nothing and
        // costs nothing.
        Assert.Equal(("5000", "+55", false), (Text("ChairDesign_PriceText"), Text("ChairDesign_ResultText"), GameObject.Find("ChairDesign_Button").GetComponent<Button>().interactable));
        foreach (string item in new[] { "Room", "Chair", "Waiter", "Desk", "Flour", "Light", "ShopDesign", "ChairDesign", "RoomDesign" })
            Do("click " + item + "_Button");
        Assert.Equal((2, 3, 2, 1, 1, 1, 1, 1, 1), (GameData.Rooms, GameData.Chairs, GameData.Waiters, GameData.ShopLevel_Desk, GameData.Flours,
            GameData.Light, GameData.ShopDesign, GameData.ChairDesign, GameData.RoomDesign));
        // The duration bonuses add up to 180 on top of the 25 already bought.
        Assert.Equal((20, 25f + 5 + 25 + 15 + 25 + 30 + 55), (GameData.BuyObjectExtraPrice, GameData.ExtraLevelDuration));
        // Eight purchases are charged, 10750 in all, leaving 89250; the disabled chair design item
        // is the one not charged.
        Assert.Equal(100000 - 900 - 250 - 1200 - 1000 - 200 - 600 - 600 - 6000, PlayerPrefs.GetInt("Money"));
        // After one room upgrade, the room item shows the next level's price and bonus.
        Assert.Equal(("1500", "+15"), (Text("Room_PriceText"), Text("Room_ResultText")));
        // A single room design purchase reaches that item's maximum.
        Assert.False(GameObject.Find("RoomDesign_Button").GetComponent<Button>().interactable);
    }

    [Fact]
    public void AMissedGoalGivesItsHintAndARetryOfTheSameDay()
    {
        Start("Level", 2);
        Do("click Play", "wait 0.2");
        string Missed(Goals goal)
        {
            GameData.Goal = goal;
            // 1000 cannot be reached on this day, and one angry customer breaks a limit of 0, so
            // every goal type fails.
            GameData.GoalAmount = goal == Goals.angryCustomers ? 0 : 1000;
            GameManager.Instance.angryCustomers = 1;
            EndDay();
            // A failure keeps day 2, sets RetryLevel and shows the retry sprite on Next.
            Assert.Equal(("FAILED", "retry", 2, true), (Text("Result"), GameObject.Find("Next").GetComponent<Image>().sprite.name, GameData.Level, GameData.RetryLevel));
            string hint = Text("HintText");
            Do("click Next", "wait 0.1");
            // Next restarts the same day with the same goal and clears the retry flag.
            Assert.Equal(("2", goal, false), (Text("Day_text"), GameData.Goal, GameData.RetryLevel));
            return hint;
        }
        // Each goal type gives its own hint, in the order the goals are listed.
        Assert.Equal(new[] {
            "Hint: You can increase the price per dress by buying items in the shop",
            "Hint: You can help more customers when you buy items in the shop",
            "Hint: If you buy more chairs, you can help more customers",
            "Hint: You can tap a customer to silence her and then walk back to help your first customer",
        }, new[] { Goals.totalMoney, Goals.totalSales, Goals.angryCustomers, Goals.sellSpecificDresses }.Select(Missed));
    }

    [Fact]
    public void AMetGoalKeepsTheScoreAndRewardsOnlyTheRewardDays()
    {
        Start("Level", 2);
        Do("click Play", "wait 0.2");
        bool Rewarded(int money)
        {
            GameData.Goal = Goals.totalMoney;
            GameData.GoalAmount = 0;
            GameManager.Instance.money = money;
            int rewards = All("Reward(Clone)").Length;
            EndDay();
            Do("click Next", "wait 0.1");
            // A reward counts as given only if a new Reward clone appeared after the day ended.
            return All("Reward(Clone)").Length > rewards;
        }
        Assert.True(Rewarded(150));
        // Day 2 met its goal: the level advances, RewardLevel moves to 1, and BuyObjects grows to
        // 7.
        Assert.Equal((3, 1, 7), (GameData.Level, GameData.RewardLevel, GameData.BuyObjects));
        Assert.False(Rewarded(80));
        GameData.Level = 7;
        // With RewardLevel at the list's length every reward is used up, so day 7 advances without
        // raising BuyObjects.
        GameData.RewardLevel = GameData.RewardLevels.Count;
        Assert.False(Rewarded(60));
        Assert.Equal((8, 7), (GameData.Level, GameData.BuyObjects));
        Assert.Equal(new[] { 150, 80, 60 }, GameData.LevelScores);
        // Each met day adds one score and its money; 290 is 150 + 80 + 60.
        Assert.Equal((3, 150, 290), (PlayerPrefs.GetInt("TotalScores"), PlayerPrefs.GetInt("Level_score_0"), PlayerPrefs.GetInt("Money")));
    }

    // Ends the day as the last customer's leaving does, once the shop has closed.
    static void EndDay()
    {
        // levelTimer reaching levelDuration is the closed-shop state CheckLevelComplete needs. The
        // short wait gives the scene time before callers read its texts.
        GameManager.Instance.levelTimer = GameManager.Instance.levelDuration;
        GameManager.Instance.CheckLevelComplete();
        Do("wait 0.1");
    }

    [Fact]
    public void InTheTutorialACustomersPatienceNeverRunsOut()
    {
        Start();
        // The waits total 68 seconds, far beyond the day-1 patience of 10.
        Do("click Play", "wait 8", "wait 60");
        Customer customer = All("Customer(Clone)").Single().GetComponent<Customer>();
        Hearts hearts = customer.transform.Find("Hearts").GetComponent<Hearts>();
        Assert.Equal((3, 0, true), (hearts.remainingHearts, GameManager.Instance.angryCustomers, customer.isWaiting));
        // The customer is still seated at the first chair.
        Assert.True(customer.transform.position == GameManager.Instance.allChairs[0].transform.position);
    }

    [Fact]
    public void EveryTextIsThereInEveryLanguage()
    {
        string[] keys = { "bank", "chair", "closed", "daily_goal_title", "daily_goal_type_angry", "daily_goal_type_angry_zero", "daily_goal_type_dress",
            "daily_goal_type_money", "daily_goal_type_sales", "day", "market", "music", "off", "on", "pause_title", "play", "resetCleared", "resetNormal",
            "result_completed", "result_failed", "result_failed_hint_advanced", "result_failed_hint_chairs", "result_failed_hint_money",
            "result_failed_hint_sales", "result_goal_angry_negative", "result_goal_angry_positive", "result_goal_angry_positive_zero",
            "result_goal_dollar_negative", "result_goal_dollar_positive", "result_goal_dress_negative", "result_goal_dress_positive",
            "result_goal_sales_negative", "result_goal_sales_positive", "rewardDescription", "rewardTitle", "room", "settings",
            "shop_warning_ChairDesign_updated", "shop_warning_RoomDesign_updated", "shop_warning_ShopDesign_updated", "shop_warning_bought",
            "shop_warning_desk_updated", "shop_warning_flour_updated", "shop_warning_light_updated", "shop_warning_new_amount",
            "shop_warning_not_enough", "shop_warning_required", "sounds", "time", "tutorial_step_0", "tutorial_step_1", "tutorial_step_2",
            "tutorial_step_3", "tutorial_step_4", "waiter" };
        foreach (var (culture, play) in new[] { ("en-GB", "Play"), ("nl-BE", "Spelen"), ("es-MX", "Jugar"), ("pt-PT", "Jogar"), ("id-ID", "Main"), ("ar-EG", "لعب") })
        {
            // SetLanguage reads CurrentUICulture, so the culture must be set before it.
            CultureInfo.CurrentUICulture = new CultureInfo(culture);
            LanguageManager.SetLanguage();
            Assert.Equal(play, LanguageManager.GetValue("play"));
            // GetValue returns "Key not found" for a missing key, so no key may produce it in any
            // language.
            Assert.DoesNotContain(keys, key => LanguageManager.GetValue(key) == "Key not found");
        }
    }
}
