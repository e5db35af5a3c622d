/*
 * GameData keeps the game's progress, shop upgrade tables and tuning values in static fields
 * shared across scenes. SaveData and LoadData copy those fields to and from PlayerPrefs under
 * matching keys, and ResetData writes the starting values and reloads them. The level-based
 * getters derive patience, start time and level duration from Level. SetNewGoal must run before
 * CheckGoal: it fills Goal and GoalAmount from a fixed table or a repeating cycle, and CheckGoal
 * compares them with GameManager's running counters.
 */
using System.Collections.Generic;
using UnityEngine;


public class GameData
{
    public enum WaiterSounds
    {
        hello,
        help,
        bye
    }

    public enum CustomerSounds
    {
        pay,
        tryDress,
        getHelp,
        tryAnother
    }
    public enum LevelGoalTypes
    {
        totalMoney,
        totalSales,
        angryCustomers,
        sellSpecificDresses
    }

    /// <summary>
    /// Set to true by LoadData whether or not any saved data was found.
    /// </summary>
    public static bool initiated = false;
    public static int TutorialStep = 0;
    /// <summary>
    /// LoadData raises TutorialStep to this value once Level is above 1.
    /// </summary>
    public static int TotalTutorialSteps = 5;
    public static int Level = 1;
    public static int Money = 0;
    /// <summary>
    /// Stored as one key per index plus a TotalScores count, and rebuilt in that order on load.
    /// </summary>
    public static List<int> LevelScores = new List<int>();
    /// <summary>
    /// Indexed by Level - 1 and holds 50 entries, for levels 1 to 50. CheckGoal treats an
    /// angryCustomers amount as the most angry customers allowed, and every other amount as the
    /// least needed.
    /// </summary>
    private static List<SingleLevel> LevelGoalList = new List<SingleLevel>{ 
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 100},
        new SingleLevel { goal = LevelGoalTypes.totalSales, amount = 2},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 200},
        new SingleLevel { goal = LevelGoalTypes.angryCustomers, amount = 0},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 300},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 400},
        new SingleLevel { goal = LevelGoalTypes.totalSales, amount = 3},
        new SingleLevel { goal = LevelGoalTypes.angryCustomers, amount = 1},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 600},
        new SingleLevel { goal = LevelGoalTypes.totalSales, amount = 4},
        new SingleLevel { goal = LevelGoalTypes.angryCustomers, amount = 1},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 780},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 800},
        new SingleLevel { goal = LevelGoalTypes.totalSales, amount = 5},
        new SingleLevel { goal = LevelGoalTypes.totalSales, amount = 6},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 1400},
        new SingleLevel { goal = LevelGoalTypes.angryCustomers, amount = 1},
        new SingleLevel { goal = LevelGoalTypes.totalSales, amount = 14},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 1800},
        new SingleLevel { goal = LevelGoalTypes.totalSales, amount = 16},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 2800},
        new SingleLevel { goal = LevelGoalTypes.totalSales, amount = 17},
        new SingleLevel { goal = LevelGoalTypes.angryCustomers, amount = 2},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 2400},
        new SingleLevel { goal = LevelGoalTypes.angryCustomers, amount = 1},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 2800},
        new SingleLevel { goal = LevelGoalTypes.totalSales, amount = 18},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 2600},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 3000},
        new SingleLevel { goal = LevelGoalTypes.angryCustomers, amount = 0},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 3200},
        new SingleLevel { goal = LevelGoalTypes.totalSales, amount = 18},
        new SingleLevel { goal = LevelGoalTypes.angryCustomers, amount = 1},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 3000},
        new SingleLevel { goal = LevelGoalTypes.angryCustomers, amount = 2},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 3300},
        new SingleLevel { goal = LevelGoalTypes.totalSales, amount = 19},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 3500},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 3800},
        new SingleLevel { goal = LevelGoalTypes.angryCustomers, amount = 0},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 4200},
        new SingleLevel { goal = LevelGoalTypes.totalSales, amount = 22},
        new SingleLevel { goal = LevelGoalTypes.angryCustomers, amount = 1},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 4500},
        new SingleLevel { goal = LevelGoalTypes.angryCustomers, amount = 2},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 4300},
        new SingleLevel { goal = LevelGoalTypes.totalSales, amount = 24},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 4100},
        new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 4500},
        new SingleLevel { goal = LevelGoalTypes.angryCustomers, amount = 0}
    }; 
    public static int RewardLevel = 0;
    /// <summary>
    /// LoadData clamps RewardLevel to this list's Count, so the stored value can be at most 7.
    /// </summary>
    public static List<int> RewardLevels = new List<int> { 3, 8, 14, 27, 35, 48, 54 };

    //**current situation of shop
    public static int Waiters = 1;
    /// <summary>
    /// These counts are saved as they are, and LoadData lowers each one to its Max value if the
    /// stored number is higher.
    /// </summary>
    public static int Chairs = 2;
    public static int Rooms = 1;
    public static int BuyObjects = 6;
    /// <summary>
    /// Desk spawns one flour decoration when this is 1 or more, and a second one when it is 2 or
    /// more.
    /// </summary>
    public static int Flours = 0;
    public static int Light = 0;

    public static int ShopDesign = 0;
    public static int ChairDesign = 0;
    public static int RoomDesign = 0;

    //**maximum of each category
    public static int MaxWaiters = 3;
    public static int MaxChairs = 5;
    public static int MaxRooms = 5;
    /// <summary>
    /// Used only to clamp ShopLevel_Desk on load. Desk uses that level minus one as an index into
    /// its controller list.
    /// </summary>
    public static int MaxDesk = 2;
    public static int MaxBuyObjects = 12;
    public static int MaxFlours = 2;
    public static int MaxLight = 2;
    public static int MaxShopDesign = 2;
    public static int MaxChairDesign = 1;
    public static int MaxRoomDesign = 1;


    //** Chair Settings
    public static int ShopLevel_Chair = 0;
    /// <summary>
    /// Each upgrade group has three parallel lists of equal length, one entry per upgrade step.
    /// ChairDesign and RoomDesign have a single step.
    /// </summary>
    public static List<int> ShopRequired_Chair = new List<int> {1, 8, 20 };
    public static List<int> ShopPrices_Chair = new List<int> {250, 800, 1400 };
    public static List<int> ShopResult_Chair = new List<int> {25, 15, 10 };

    //**Flour Settings
    public static int ShopLevel_Flour = 0;
    public static List<int> ShopRequired_Flour = new List<int> { 3, 12 };
    public static List<int> ShopPrices_Flour = new List<int> { 200, 600 };
    public static List<int> ShopResult_Flour = new List<int> { 15, 10 };

    //**Waiter Settings
    public static int ShopLevel_Waiter = 0;
    public static List<int> ShopRequired_Waiter = new List<int> { 5, 15 };
    public static List<int> ShopPrices_Waiter = new List<int> { 1200, 2800 };
    public static List<int> ShopResult_Waiter = new List<int> { 5, 5 };

    //**Room Settings
    public static int ShopLevel_Room = 0;
    public static List<int> ShopRequired_Room = new List<int> { 3, 10, 23 };
    public static List<int> ShopPrices_Room = new List<int> { 900, 1500, 2600};
    public static List<int> ShopResult_Room = new List<int> { 20, 15, 10 };

    //**Light Settings
    public static int ShopLevel_Light = 0;
    public static List<int> ShopRequired_Light = new List<int> { 15, 25 };
    public static List<int> ShopPrices_Light = new List<int> { 600, 4500 };
    public static List<int> ShopResult_Light = new List<int> { 25, 50 };

    //**Desk Settings
    public static int ShopLevel_Desk = 0;
    public static List<int> ShopRequired_Desk = new List<int> { 18, 25 };
    public static List<int> ShopPrices_Desk = new List<int> { 1000, 4500 };
    public static List<int> ShopResult_Desk = new List<int> { 25, 55 };

    //**ShopDesign Settings
    public static int ShopLevel_ShopDesign = 0;
    public static List<int> ShopRequired_ShopDesign = new List<int> { 8, 25 };
    public static List<int> ShopPrices_ShopDesign = new List<int> { 600, 7500 };
    public static List<int> ShopResult_ShopDesign = new List<int> { 30, 50 };

    //**ChairDesign Settings
    public static int ShopLevel_ChairDesign = 0;
    public static List<int> ShopRequired_ChairDesign = new List<int> { 25 };
    public static List<int> ShopPrices_ChairDesign = new List<int> { 5000 };
    public static List<int> ShopResult_ChairDesign = new List<int> { 55};

    //**RoomDesign Settings
    public static int ShopLevel_RoomDesign = 0;
    public static List<int> ShopRequired_RoomDesign = new List<int> { 25 };
    public static List<int> ShopPrices_RoomDesign = new List<int> { 6000 };
    public static List<int> ShopResult_RoomDesign = new List<int> { 55 };

    //**BuyObjects
    public static List<int> BuyObjectBasePrice = new List<int> { 100, 100, 150, 150, 180, 180, 200, 200, 200, 200, 220, 250 };
    public static int BuyObjectExtraPrice = 0;

    //**Customer Settings
    private static float MaxPatient = 10f;
    private static float MinPatient = 2f;
    private static float MaxStartTime = 20f;
    private static float MinStartTime = 5f;

    //**Level Settings
    private static float MaxLevelDuration = 300f;
    private static float MinLevelDuration = 10f;
    public static float ExtraLevelDuration = 0f;
    public static bool GameActive = false; //**to avoid customers to stay in the door after finish the game
    /// <summary>
    /// When set, the next SetNewGoal call keeps the current goal instead of loading a new one.
    /// </summary>
    public static bool RetryLevel = false;

    //**Setting paramters
    public static bool SoundOn = true;
    public static bool MusicOn = true;
    public static int lastAudio = 0;

    public static LevelGoalTypes Goal;
    public static int GoalAmount;
    public static int GoalExtraVariable;
    /// <summary>
    /// The position, from 0 to 5, in the goal cycle used after the table runs out. It is not saved,
    /// so each run of the program starts the cycle at 0.
    /// </summary>
    private static int lastGoalType = 0;
    private static int ExpectedCustomers;
    public static float AspectRatio;


    /// <summary>
    /// Every key written here is read back in LoadData and reset in ResetData, so renaming one
    /// means changing all three. Booleans are stored as 1 or 0.
    /// </summary>
    public static void SaveData()
    {
        PlayerPrefs.SetInt("TutorialStep", TutorialStep);
        PlayerPrefs.SetInt("Sound", SoundOn ? 1 : 0);
        PlayerPrefs.SetInt("Music", MusicOn ? 1 : 0);
        PlayerPrefs.SetInt("Level", Level);
        PlayerPrefs.SetInt("Money", Money);
        PlayerPrefs.SetInt("RewardLevel", RewardLevel);
        PlayerPrefs.SetInt("Waiters", Waiters);
        PlayerPrefs.SetInt("Chairs", Chairs);
        PlayerPrefs.SetInt("Rooms", Rooms);
        PlayerPrefs.SetInt("BuyObjects", BuyObjects);
        PlayerPrefs.SetInt("Flours", Flours);
        PlayerPrefs.SetInt("Light", Light);
        PlayerPrefs.SetInt("ShopDesign", ShopDesign);
        PlayerPrefs.SetInt("ChairDesign", ChairDesign);
        PlayerPrefs.SetInt("RoomDesign", RoomDesign);
        PlayerPrefs.SetInt("ShopLevel_Room", ShopLevel_Room);
        PlayerPrefs.SetInt("ShopLevel_Chair", ShopLevel_Chair);
        PlayerPrefs.SetInt("ShopLevel_Waiter", ShopLevel_Waiter);
        PlayerPrefs.SetInt("ShopLevel_Desk", ShopLevel_Desk);
        PlayerPrefs.SetInt("ShopLevel_Flour", ShopLevel_Flour);
        PlayerPrefs.SetInt("ShopLevel_Light", ShopLevel_Light);
        PlayerPrefs.SetInt("ShopLevel_ShopDesign", ShopLevel_ShopDesign);
        PlayerPrefs.SetInt("ShopLevel_ChairDesign", ShopLevel_ChairDesign);
        PlayerPrefs.SetInt("ShopLevel_RoomDesign", ShopLevel_RoomDesign);
        PlayerPrefs.SetInt("BuyObject_Extra", BuyObjectExtraPrice);
        PlayerPrefs.SetFloat("LevelTime_Extra", ExtraLevelDuration);
        // Each score gets its own key, and the count is written after them so LoadData knows how
        // many to read. Keys past that count stay in PlayerPrefs but are ignored.
        for (int i = 0; i < LevelScores.Count; i++)
        {
            PlayerPrefs.SetInt("Level_score_" + i, LevelScores[i]);
        }
        PlayerPrefs.SetInt("TotalScores", LevelScores.Count);
    }
    /// <summary>
    /// Saved values are loaded only when a non-zero Level key exists. Otherwise the field
    /// initializers stay in effect, as on a first launch.
    /// </summary>
    public static void LoadData()
    {
        initiated = true;
        if(PlayerPrefs.HasKey("Level") && PlayerPrefs.GetInt("Level") != 0)
        {
            TutorialStep = PlayerPrefs.GetInt("TutorialStep");
            SoundOn = PlayerPrefs.GetInt("Sound") == 1 ? true : false;
            MusicOn = PlayerPrefs.GetInt("Music") == 1 ? true : false;
            Level = PlayerPrefs.GetInt("Level");
            Money = PlayerPrefs.GetInt("Money");
            // Each value is clamped from above only. For example, a stored Waiters value of 5
            // becomes MaxWaiters (3), while a stored 2 is kept.
            RewardLevel = PlayerPrefs.GetInt("RewardLevel") <= RewardLevels.Count ? PlayerPrefs.GetInt("RewardLevel") : RewardLevels.Count;

            Waiters = PlayerPrefs.GetInt("Waiters") <= MaxWaiters ? PlayerPrefs.GetInt("Waiters") : MaxWaiters;
            Chairs = PlayerPrefs.GetInt("Chairs") <= MaxChairs ? PlayerPrefs.GetInt("Chairs") : MaxChairs;
            Rooms = PlayerPrefs.GetInt("Rooms") <= MaxRooms ? PlayerPrefs.GetInt("Rooms") : MaxRooms;
            BuyObjects = PlayerPrefs.GetInt("BuyObjects") <= MaxBuyObjects ? PlayerPrefs.GetInt("BuyObjects") : MaxBuyObjects;
            Flours = PlayerPrefs.GetInt("Flours") <= MaxFlours ? PlayerPrefs.GetInt("Flours") : MaxFlours;
            Light = PlayerPrefs.GetInt("Light") <= MaxLight ? PlayerPrefs.GetInt("Light") : MaxLight;

            ShopDesign = PlayerPrefs.GetInt("ShopDesign") <= MaxShopDesign ? PlayerPrefs.GetInt("ShopDesign") : MaxShopDesign;
            ChairDesign = PlayerPrefs.GetInt("ChairDesign") <= MaxChairDesign ? PlayerPrefs.GetInt("ChairDesign") : MaxChairDesign;
            RoomDesign = PlayerPrefs.GetInt("RoomDesign") <= MaxRoomDesign ? PlayerPrefs.GetInt("RoomDesign") : MaxRoomDesign;

            ShopLevel_Desk = PlayerPrefs.GetInt("ShopLevel_Desk") <= MaxDesk ? PlayerPrefs.GetInt("ShopLevel_Desk") : MaxDesk;
            // These upgrade levels are loaded without any clamp.
            ShopLevel_Room = PlayerPrefs.GetInt("ShopLevel_Room");
            ShopLevel_Chair = PlayerPrefs.GetInt("ShopLevel_Chair");
            ShopLevel_Waiter = PlayerPrefs.GetInt("ShopLevel_Waiter");
            ShopLevel_Flour = PlayerPrefs.GetInt("ShopLevel_Flour");
            ShopLevel_Light = PlayerPrefs.GetInt("ShopLevel_Light");
            ShopLevel_ShopDesign = PlayerPrefs.GetInt("ShopLevel_ShopDesign");
            ShopLevel_ChairDesign = PlayerPrefs.GetInt("ShopLevel_ChairDesign");
            ShopLevel_RoomDesign = PlayerPrefs.GetInt("ShopLevel_RoomDesign");
            BuyObjectExtraPrice = PlayerPrefs.GetInt("BuyObject_Extra");
            ExtraLevelDuration = PlayerPrefs.GetFloat("LevelTime_Extra");

            // Scores are appended to the list already in memory. ResetData replaces that list with
            // an empty one before it calls LoadData.
            for(int i = 0; i<PlayerPrefs.GetInt("TotalScores"); i++)
            {
                LevelScores.Add(PlayerPrefs.GetInt("Level_score_" + i));
            }
            // Any save past level 1 marks the tutorial finished and is written back at once. On
            // level 1, a partly completed tutorial starts again from step 0.
            if (Level > 1)
            {
                TutorialStep = TotalTutorialSteps;
                SaveData();
            }
            else if(TutorialStep > 0)
            {
                TutorialStep = 0;
            }
        }
    }
    /// <summary>
    /// The values written here match the field initializers. Because Level is set to 1, which is
    /// non-zero, the final LoadData call copies them back into the fields. Old Level_score_ keys
    /// remain, but TotalScores 0 means none are read.
    /// </summary>
    public static void ResetData() //for debuging
    {
        PlayerPrefs.SetInt("TutorialStep", 0);
        PlayerPrefs.SetInt("Sound", 1);
        PlayerPrefs.SetInt("Music", 1);
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetInt("Money", 0);
        PlayerPrefs.SetInt("RewardLevel", 0);
        PlayerPrefs.SetInt("Waiters", 1);
        PlayerPrefs.SetInt("Chairs", 2);
        PlayerPrefs.SetInt("Rooms", 1);
        PlayerPrefs.SetInt("BuyObjects", 6);
        PlayerPrefs.SetInt("Flours", 0);
        PlayerPrefs.SetInt("Light", 0);
        PlayerPrefs.SetInt("ShopDesign", 0);
        PlayerPrefs.SetInt("ChairDesign", 0);
        PlayerPrefs.SetInt("RoomDesign", 0);
        PlayerPrefs.SetInt("ShopLevel_Room", 0);
        PlayerPrefs.SetInt("ShopLevel_Chair", 0);
        PlayerPrefs.SetInt("ShopLevel_Waiter", 0);
        PlayerPrefs.SetInt("ShopLevel_Desk", 0);
        PlayerPrefs.SetInt("ShopLevel_Flour", 0);
        PlayerPrefs.SetInt("ShopLevel_Light", 0);
        PlayerPrefs.SetInt("ShopLevel_ShopDesign", 0);
        PlayerPrefs.SetInt("ShopLevel_ChairDesign", 0);
        PlayerPrefs.SetInt("ShopLevel_RoomDesign", 0);
        PlayerPrefs.SetInt("BuyObject_Extra", 0);
        PlayerPrefs.SetFloat("LevelTime_Extra", 0);
        PlayerPrefs.SetInt("TotalScores", 0);
        LevelScores = new List<int>();
        LoadData();
    }

    /// <summary>
    /// Patience starts at 10 and drops by 0.25 for each level after the first, with a floor of 2.
    /// Level 1 gives 10 and level 9 gives 8. It reaches 2 at level 33 and stays there.
    /// </summary>
    public static float GetPatient()
    {
        float patient = MaxPatient - (Level - 1) * 0.25f;
        return (patient >= MinPatient ? patient : MinPatient);
    }
    /// <summary>
    /// The value is 20 minus 0.25 per level, with a floor of 5. Level 1 gives 19.75, and the floor
    /// is reached at level 60.
    /// </summary>
    public static float GetCustomerStartTime()
    {
        float patient = MaxStartTime - Level * 0.25f;
        return (patient >= MinStartTime ? patient : MinStartTime);
    }

    /// <summary>
    /// Duration is 10 + 5 × Level + ExtraLevelDuration, capped at 300. With no extra time, level 1
    /// gives 15 and level 58 reaches the 300 cap.
    /// </summary>
    public static float GetLevelDuration()
    {
        float levelDuration = MinLevelDuration + Level * 5f + ExtraLevelDuration;
        return (levelDuration < MaxLevelDuration ? levelDuration : MaxLevelDuration);
    }

    /// <summary>
    /// A retry keeps the previous Goal and GoalAmount and clears the flag, so the repeated level
    /// has the same target and lastGoalType does not advance.
    /// </summary>
    public static void SetNewGoal()
    {
        if (RetryLevel)
        {
            RetryLevel = false;
        }
        else
        {//***set levels goals

            SingleLevel nextLevel;
            // Past level 50, the goals cycle through six fixed pairs selected by lastGoalType:
            // money 4500, sales 25, money 4800, money 4200, sales 26, and angry customers 1, then
            // back to the start. Starting from 0, levels 51 to 56 get these six in order.
            if (Level > LevelGoalList.Count)
            {
                if (lastGoalType == (int)LevelGoalTypes.totalMoney)
                {
                    nextLevel = new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 4500 };
                    lastGoalType++;
                }
                else if (lastGoalType == (int)LevelGoalTypes.totalSales)
                {
                    nextLevel = new SingleLevel { goal = LevelGoalTypes.totalSales, amount = 25 };
                    lastGoalType++;
                }
                else if (lastGoalType == (int)LevelGoalTypes.angryCustomers)
                {
                    nextLevel = new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 4800 };
                    lastGoalType++;
                }
                else if (lastGoalType == 3)
                {
                    nextLevel = new SingleLevel { goal = LevelGoalTypes.totalMoney, amount = 4200 };
                    lastGoalType++;
                }
                else if (lastGoalType == 4)
                {
                    nextLevel = new SingleLevel { goal = LevelGoalTypes.totalSales, amount = 26 };
                    lastGoalType++;
                }
                else
                {
                    nextLevel = new SingleLevel { goal = LevelGoalTypes.angryCustomers, amount = 1 };
                    lastGoalType = 0;

                }
            }
            else
            {
                // Level 1 reads index 0.
                nextLevel = LevelGoalList[Level-1];
            }
            Goal = nextLevel.goal;
            GoalAmount = nextLevel.amount;
        }
    }
    static float GetRandomFloat(float min, float max)
    {
        return Random.Range(min, max);
    }
    static int GetRandomInt(int min, int max)
    {
        return Random.Range(min, max);
    }

    /// <summary>
    /// This method reads GameManager's counters for the current goal type. An angryCustomers goal
    /// of 0 holds only until the first angry customer, while money and sales goals pass once their
    /// counter reaches the amount.
    /// </summary>
    public static bool CheckGoal() // called after customer proccess complete
    {
        switch (Goal)
        {
            case LevelGoalTypes.totalMoney:
                if (GameManager.Instance.money >= GoalAmount)
                    return true;
                break;
            case LevelGoalTypes.totalSales:
                if (GameManager.Instance.sales >= GoalAmount)
                    return true;
                break;
            case LevelGoalTypes.angryCustomers:
                if (GameManager.Instance.angryCustomers <= GoalAmount)
                    return true;
                break;
            case LevelGoalTypes.sellSpecificDresses:
                if (GameManager.Instance.goalDressesSold >= GoalAmount)
                    return true;
                break;
        }
        return false; //you can't go to next level
    }
}
/// <summary>
/// SingleLevel pairs a goal type with its target amount, and SetNewGoal copies both into GameData's
/// Goal and GoalAmount.
/// </summary>
public class SingleLevel
{
    public GameData.LevelGoalTypes goal { get; set; }
    public int amount {get; set;}
}
