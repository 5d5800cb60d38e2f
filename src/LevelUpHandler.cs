/*
 * Runs the level-up popup. When the object is enabled, it looks up the unlock list for
 * GameConstants.CurrentXPLevel, builds a preview model or name for each unlocked entry, and counts
 * the xp, coins and cash amounts up on screen before showing the Collect button.
 * ClaimLevelUpRewards is triggered from that button. It adds coins and cash to GameConstants,
 * advances the per-category unlock counters, records panel positions and starts ShowParticleAnims,
 * which flies each amount to its HUD element and refreshes the HUD text. Three seconds later the
 * popup is closed through a message to the main camera. ResetObjects undoes the animation from the
 * positions recorded during the claim and destroys the preview models, so it depends on a claim
 * having run since the last enable.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using System.Collections.Generic;
using System;
/// <summary>
/// OnEnable publishes this instance through the static LevelUpRef and recreates every per-opening
/// list, so the component's state covers one opening of the popup at a time.
/// </summary>
public class LevelUpHandler : MonoBehaviour {
    /// <summary>
    /// Slots 0..3 are alternative layouts, one per unlock count from 1 to 4, and OnEnable leaves
    /// exactly one active. Slots 4..6 hold tk2dTextMesh amounts for xp, coins and cash. Slots 7..9
    /// pair with them and fly to the XP bar, coin and cash HUD in ShowParticleAnims. The array
    /// needs at least ten entries.
    /// </summary>
    public GameObject[] UnlockedItemPanal;
    public tk2dTextMesh[] UnlockedItemNames;
    /// <summary>
    /// Every string here is matched by exact string comparison in ClaimLevelUpRewards and in the
    /// switch of LevelRewardIcons, so renaming an entry requires the same change in both places or
    /// that name stops advancing its counter and building its preview.
    /// </summary>
    public static string[] UnlockablesItemsCatagories = new string[] {"Drink","TB_Chair","Room","Barcounter","GamingMachine" //Table Chair set,Room,Bar counter
                                                                ,"DJSet","DJSpeakers","StreamingSofa","StreamingTv"
                                                                ,"PrivateStage","VIPFountain","VIPStripFloor","VIPCust"
                                                                ,"PrivateBigTable","VIPSofa","Decorative","Waiter","DJ","Coins","OrderCapacity"
                                                                ,"Bartender", "Dancer", "Bouncer" };

    /// <summary>
    /// Each L_n array lists, by position in UnlockablesItemsCatagories, what level n unlocks.
    /// LevelUnlockables is zero-based, so L_1 ({"Waiter","Dancer"}) is the list used when
    /// CurrentXPLevel is 0.
    /// </summary>
    public static string[] L_1 = new string[] {UnlockablesItemsCatagories[16],UnlockablesItemsCatagories[20]};
    public static string[] L_2 = new string[] { UnlockablesItemsCatagories[15] };
    public static string[] L_3 = new string[] { UnlockablesItemsCatagories[17], UnlockablesItemsCatagories[5] };
    public static string[] L_4 = new string[] { UnlockablesItemsCatagories[6] }; 
    public static string[] L_5 = new string[] { UnlockablesItemsCatagories[15] };
    public static string[] L_6 = new string[] { UnlockablesItemsCatagories[0] };
    public static string[] L_7 = new string[] { UnlockablesItemsCatagories[1], UnlockablesItemsCatagories[21] };
    
    public static string[] L_8 = new string[] { UnlockablesItemsCatagories[0], UnlockablesItemsCatagories[17] };
    public static string[] L_9 = new string[] { UnlockablesItemsCatagories[15], UnlockablesItemsCatagories[16], UnlockablesItemsCatagories[22] };
    public static string[] L_10 = new string[] { UnlockablesItemsCatagories[2], UnlockablesItemsCatagories[3], UnlockablesItemsCatagories[0] };
    public static string[] L_11 = new string[] { UnlockablesItemsCatagories[4], UnlockablesItemsCatagories[6] };
    public static string[] L_12 = new string[] { UnlockablesItemsCatagories[5], UnlockablesItemsCatagories[1], UnlockablesItemsCatagories[19] };
    public static string[] L_13 = new string[] { UnlockablesItemsCatagories[0], UnlockablesItemsCatagories[15], UnlockablesItemsCatagories[17] };
    public static string[] L_14 = new string[] { UnlockablesItemsCatagories[2], UnlockablesItemsCatagories[8], UnlockablesItemsCatagories[3], UnlockablesItemsCatagories[16] };
    public static string[] L_15 = new string[] { UnlockablesItemsCatagories[7], UnlockablesItemsCatagories[20], UnlockablesItemsCatagories[21] };
    public static string[] L_16 = new string[] { UnlockablesItemsCatagories[1], UnlockablesItemsCatagories[0], UnlockablesItemsCatagories[15] };
    public static string[] L_17 = new string[] { UnlockablesItemsCatagories[5], UnlockablesItemsCatagories[4], UnlockablesItemsCatagories[0], UnlockablesItemsCatagories[21] };
    public static string[] L_18 = new string[] { UnlockablesItemsCatagories[2], UnlockablesItemsCatagories[9], UnlockablesItemsCatagories[17] };
    public static string[] L_19 = new string[] { UnlockablesItemsCatagories[3], UnlockablesItemsCatagories[0], UnlockablesItemsCatagories[6], UnlockablesItemsCatagories[15] };
    public static string[] L_20 = new string[] { UnlockablesItemsCatagories[2], UnlockablesItemsCatagories[1], UnlockablesItemsCatagories[7], UnlockablesItemsCatagories[12] };
    public static string[] L_21 = new string[] { UnlockablesItemsCatagories[14], UnlockablesItemsCatagories[5], UnlockablesItemsCatagories[8], UnlockablesItemsCatagories[13] };
    public static string[] L_22 = new string[] { UnlockablesItemsCatagories[10], UnlockablesItemsCatagories[4], UnlockablesItemsCatagories[0], UnlockablesItemsCatagories[15] };
    public static string[] L_23 = new string[] { UnlockablesItemsCatagories[3], UnlockablesItemsCatagories[9], UnlockablesItemsCatagories[12]};
    public static string[] L_24 = new string[] { UnlockablesItemsCatagories[1], UnlockablesItemsCatagories[5], UnlockablesItemsCatagories[7], UnlockablesItemsCatagories[0],UnlockablesItemsCatagories[15] };
    public static string[] L_25 = new string[] { UnlockablesItemsCatagories[11], UnlockablesItemsCatagories[0], UnlockablesItemsCatagories[19], UnlockablesItemsCatagories[20], UnlockablesItemsCatagories[16] };
    public static string[] L_26 = new string[] { UnlockablesItemsCatagories[14], UnlockablesItemsCatagories[12],UnlockablesItemsCatagories[4]};
    public static string[] L_27 = new string[] { UnlockablesItemsCatagories[10], UnlockablesItemsCatagories[7], UnlockablesItemsCatagories[13], UnlockablesItemsCatagories[0],UnlockablesItemsCatagories[21] };
    public static string[] L_28 = new string[] { UnlockablesItemsCatagories[3], UnlockablesItemsCatagories[7],UnlockablesItemsCatagories[9],UnlockablesItemsCatagories[6],UnlockablesItemsCatagories[16]  };
    public static string[] L_29 = new string[] { UnlockablesItemsCatagories[1], UnlockablesItemsCatagories[5], UnlockablesItemsCatagories[4], UnlockablesItemsCatagories[0],UnlockablesItemsCatagories[15]  };
    public static string[] L_30 = new string[] { UnlockablesItemsCatagories[14], UnlockablesItemsCatagories[11], UnlockablesItemsCatagories[12],UnlockablesItemsCatagories[21],UnlockablesItemsCatagories[0] };
    public static string[] L_31 = new string[] { UnlockablesItemsCatagories[7], UnlockablesItemsCatagories[15], UnlockablesItemsCatagories[22]};
    public static string[] L_32 = new string[] { UnlockablesItemsCatagories[10], UnlockablesItemsCatagories[4], UnlockablesItemsCatagories[0], UnlockablesItemsCatagories[15],UnlockablesItemsCatagories[20]};
    public static string[] L_33 = new string[] { UnlockablesItemsCatagories[1], UnlockablesItemsCatagories[5], UnlockablesItemsCatagories[3], UnlockablesItemsCatagories[9],UnlockablesItemsCatagories[21] };
    public static string[] L_34 = new string[] { UnlockablesItemsCatagories[16], UnlockablesItemsCatagories[8], UnlockablesItemsCatagories[13], UnlockablesItemsCatagories[12],UnlockablesItemsCatagories[17]};
    public static string[] L_35 = new string[] { UnlockablesItemsCatagories[14], UnlockablesItemsCatagories[7], UnlockablesItemsCatagories[0], UnlockablesItemsCatagories[15]  };
    public static string[] L_36 = new string[] { UnlockablesItemsCatagories[1], UnlockablesItemsCatagories[5], UnlockablesItemsCatagories[16], UnlockablesItemsCatagories[4],UnlockablesItemsCatagories[0]  };
    public static string[] L_37 = new string[] { UnlockablesItemsCatagories[11], UnlockablesItemsCatagories[12], UnlockablesItemsCatagories[0], UnlockablesItemsCatagories[15]  };
    public static string[] L_38 = new string[] { UnlockablesItemsCatagories[3], UnlockablesItemsCatagories[10], UnlockablesItemsCatagories[7], UnlockablesItemsCatagories[17]};
    public static string[] L_39 = new string[] { UnlockablesItemsCatagories[1], UnlockablesItemsCatagories[5], UnlockablesItemsCatagories[4], UnlockablesItemsCatagories[0],UnlockablesItemsCatagories[6] };
    public static string[] L_40 = new string[] { UnlockablesItemsCatagories[8], UnlockablesItemsCatagories[9], UnlockablesItemsCatagories[19], UnlockablesItemsCatagories[15],UnlockablesItemsCatagories[20]  };
    public static string[] L_41 = new string[] { UnlockablesItemsCatagories[14], UnlockablesItemsCatagories[7], UnlockablesItemsCatagories[12], UnlockablesItemsCatagories[21], UnlockablesItemsCatagories[0]  };
    public static string[] L_42 = new string[] { UnlockablesItemsCatagories[5], UnlockablesItemsCatagories[1], UnlockablesItemsCatagories[13], UnlockablesItemsCatagories[21], UnlockablesItemsCatagories[0]  };
    public static string[] L_43 = new string[] { UnlockablesItemsCatagories[11], UnlockablesItemsCatagories[4], UnlockablesItemsCatagories[0], UnlockablesItemsCatagories[15]  };
    public static string[] L_44 = new string[] { UnlockablesItemsCatagories[10], UnlockablesItemsCatagories[1], UnlockablesItemsCatagories[3], UnlockablesItemsCatagories[0] };
    public static string[] L_45 = new string[] { UnlockablesItemsCatagories[14], UnlockablesItemsCatagories[7], UnlockablesItemsCatagories[12], UnlockablesItemsCatagories[16],UnlockablesItemsCatagories[0]  };
    public static string[] L_46 = new string[] { UnlockablesItemsCatagories[8], UnlockablesItemsCatagories[1], UnlockablesItemsCatagories[0],UnlockablesItemsCatagories[7]};
    public static string[] L_47 = new string[] { UnlockablesItemsCatagories[0], UnlockablesItemsCatagories[15], UnlockablesItemsCatagories[6]  };
    public static string[] L_48 = new string[] { UnlockablesItemsCatagories[4], UnlockablesItemsCatagories[1], UnlockablesItemsCatagories[13], UnlockablesItemsCatagories[16], UnlockablesItemsCatagories[0]  };
    /// <summary>
    /// Drink appears twice in this list. Claiming this level runs the Drink branch twice and
    /// advances DrinkUnlockedIndex by two.
    /// </summary>
    public static string[] L_49 = new string[] { UnlockablesItemsCatagories[3], UnlockablesItemsCatagories[11], UnlockablesItemsCatagories[7], UnlockablesItemsCatagories[0],UnlockablesItemsCatagories[0]  };
    /// <summary>
    /// Drink appears twice here as well, so two previews read the same DrinkUnlockedIndex before
    /// the claim advances it by two.
    /// </summary>
    public static string[] L_50 = new string[] { UnlockablesItemsCatagories[0], UnlockablesItemsCatagories[0], UnlockablesItemsCatagories[1], UnlockablesItemsCatagories[21], UnlockablesItemsCatagories[15]  };
    
    /// <summary>
    /// The list index is GameConstants.CurrentXPLevel itself, and the 50 entries cover levels 0
    /// through 49. The length of the selected array decides which layout panel and which AllPopups
    /// entry OnEnable uses.
    /// </summary>
    public static List<string[]> LevelUnlockables = new List<string[]>{L_1,L_2,L_3,L_4,L_5,L_6,L_7,L_8,L_9,L_10,L_11,L_12,L_13,L_14,L_15,L_16,L_17
                                                              ,L_18,L_19,L_20,L_21,L_22,L_23,L_24,L_25,L_26,L_27,L_28,L_29,L_30,L_31,L_32
                                                              ,L_33,L_34,L_35,L_36,L_37,L_38,L_39,L_40,L_41,L_42,L_43,L_44,L_45,L_46,L_47
                                                              ,L_48,L_49,L_50};
    
    //*****************************************************************************************************\\
    //*****************************************************************************************************\\

    public static int[,] PrimaryRewardValues = new int[11, 3] { {3,1,100},//{xp,coins,cash}
                                                                {5,2,120},
                                                                {8,2,150},
                                                                {10,3,150},
                                                                {12,3,150},
                                                                {12,3,180},
                                                                {15,3,200},
                                                                {15,5,220},
                                                                {15,5,250},
                                                                {18,5,250},
                                                                {20,7,300}
                                                              };

    
    //*****************************************************************************************************\\
    //*****************************************************************************************************\\

    public int TempUnlockablePanalIndex;
    /// <summary>
    /// Local positions of the active popup's slots in
    /// Gameplay.Ref.AllPopups[TempUnlockablePanalIndex]. They are filled at claim time and restored
    /// by ResetObjects at the same index, so both loops must walk the same popup.
    /// </summary>
    List<Vector3> OriginalSecondaryPositions;
    /// <summary>
    /// Local positions of UnlockedItemPanal[4..9] in that order, so element 0 belongs to panel 4.
    /// ResetObjects reads entry i-4 for panel i and needs all six entries present.
    /// </summary>
    List<Vector3> OriginalPrimaryPositions;
    /// <summary>
    /// Static handle to the component, assigned on each OnEnable, so other code can reach the popup
    /// without a scene lookup.
    /// </summary>
    public static LevelUpHandler LevelUpRef;
    /// <summary>
    /// Preview models spawned by LevelRewardIcons. ResetObjects destroys them, so any new preview
    /// case must add its object here or it stays in the popup.
    /// </summary>
    List<GameObject> TempInstantiated;
    public ParticleSystem RewardEffect;
    /// <summary>
    /// Indices 0, 1 and 2 are the trails for the xp, coins and cash flights. Each plays while its
    /// panel moves and stops when that panel's tween completes.
    /// </summary>
    public ParticleSystem[] TrailAnims;
    /// <summary>
    /// Hidden while ShowIncrementingText counts, shown again when the count ends, and hidden once
    /// more by ClaimLevelUpRewards.
    /// </summary>
    public tk2dButton CollectBtn;

    /// <summary>
    /// Start runs once per component lifetime, unlike OnEnable, so the endless pulse on the Collect
    /// button is created a single time rather than on every opening of the popup.
    /// </summary>
    void Start()
    {
        // Loops(-1) with Restart repeats forever. The button grows to 1.1 over 0.3 s and snaps
        // back to its starting scale each cycle.
        TweenParms tweparms = new TweenParms().Prop("localScale", new Vector3(1.1f,1.1f,1.1f)).Loops(-1,LoopType.Restart);
        HOTween.To(CollectBtn.transform,0.3f,tweparms);
    }

    void OnEnable () 
    {
        // Fresh lists each time the popup opens, discarding positions and preview objects left
        // from an earlier opening.
        OriginalSecondaryPositions = new List<Vector3>();
        OriginalPrimaryPositions = new List<Vector3>();
        TempInstantiated = new List<GameObject>();

        LevelUpRef = GetComponent<LevelUpHandler>();

        // The number of names unlocked at this level picks the layout. A count of n activates
        // panel n-1 and uses AllPopups[n+5]. For example, level 0 has two names, so it shows panel
        // 1 and uses popup 7.
        if (LevelUnlockables[GameConstants.CurrentXPLevel].Length == 1)
        {
            UnlockedItemPanal[0].SetActive(true);
            UnlockedItemPanal[1].SetActive(false);
            UnlockedItemPanal[2].SetActive(false);
            UnlockedItemPanal[3].SetActive(false);
            // Kept so ClaimLevelUpRewards and ResetObjects address the same AllPopups entry that
            // LevelRewardIcons filled.
            TempUnlockablePanalIndex = 6;
            LevelRewardIcons(6);
        }
        else if (LevelUnlockables[GameConstants.CurrentXPLevel].Length == 2)
        {
            UnlockedItemPanal[0].SetActive(false);
            UnlockedItemPanal[1].SetActive(true);
            UnlockedItemPanal[2].SetActive(false);
            UnlockedItemPanal[3].SetActive(false);
            TempUnlockablePanalIndex = 7;
            LevelRewardIcons(7);
        }
        else if (LevelUnlockables[GameConstants.CurrentXPLevel].Length == 3)
        {
            UnlockedItemPanal[0].SetActive(false);
            UnlockedItemPanal[1].SetActive(false);
            UnlockedItemPanal[2].SetActive(true);
            UnlockedItemPanal[3].SetActive(false);
            TempUnlockablePanalIndex = 8;
            LevelRewardIcons(8);
        }
        else if (LevelUnlockables[GameConstants.CurrentXPLevel].Length == 4)
        {
            UnlockedItemPanal[0].SetActive(false);
            UnlockedItemPanal[1].SetActive(false);
            UnlockedItemPanal[2].SetActive(false);
            UnlockedItemPanal[3].SetActive(true);
            TempUnlockablePanalIndex = 9;
            LevelRewardIcons(9);
        }

        // Levels map to rows of PrimaryRewardValues in bands that are not all the same width.
        // Levels 30–36 span seven levels, 37–39 span three, and 45 stands alone. For example,
        // level 12 falls in the 10–14 band, so the row read is 2 and the counted targets are {8,
        // 2, 150}.
        if (GameConstants.CurrentXPLevel >= 0 && GameConstants.CurrentXPLevel <= 4)
        {
            // Copies one row of the 2D table into an int[] because the coroutine reads its targets
            // as TargetAmount[0..2] in xp, coins, cash order.
            int[] targetNo = new int[3]{PrimaryRewardValues[0,0],PrimaryRewardValues[0,1],PrimaryRewardValues[0,2]};
            // The Collect button only reappears when this coroutine finishes all three counts.
            StartCoroutine("ShowIncrementingText",targetNo);
        }
        else if (GameConstants.CurrentXPLevel >= 5 && GameConstants.CurrentXPLevel <= 9)
        {
            int[] targetNo = new int[3]{PrimaryRewardValues[1,0],PrimaryRewardValues[1,1],PrimaryRewardValues[1,2]};
            StartCoroutine("ShowIncrementingText",targetNo);
        }
        else if (GameConstants.CurrentXPLevel >= 10 && GameConstants.CurrentXPLevel <= 14)
        {
            int[] targetNo = new int[3]{PrimaryRewardValues[2,0],PrimaryRewardValues[2,1],PrimaryRewardValues[2,2]};
            StartCoroutine("ShowIncrementingText",targetNo);
        }
        else if (GameConstants.CurrentXPLevel >= 15 && GameConstants.CurrentXPLevel <= 19)
        {
            int[] targetNo = new int[3]{PrimaryRewardValues[3,0],PrimaryRewardValues[3,1],PrimaryRewardValues[3,2]};
            StartCoroutine("ShowIncrementingText",targetNo);
        }
        else if (GameConstants.CurrentXPLevel >= 20 && GameConstants.CurrentXPLevel <= 24)
        {
            int[] targetNo = new int[3]{PrimaryRewardValues[4,0],PrimaryRewardValues[4,1],PrimaryRewardValues[4,2]};
            StartCoroutine("ShowIncrementingText",targetNo);
        }
        else if (GameConstants.CurrentXPLevel >= 25 && GameConstants.CurrentXPLevel <= 29)
        {
            int[] targetNo = new int[3] { PrimaryRewardValues[5, 0], PrimaryRewardValues[5, 1], PrimaryRewardValues[5, 2] };
            StartCoroutine("ShowIncrementingText", targetNo);
        }
        else if (GameConstants.CurrentXPLevel >= 30 && GameConstants.CurrentXPLevel <= 36)
        {
            int[] targetNo = new int[3] { PrimaryRewardValues[6, 0], PrimaryRewardValues[6, 1], PrimaryRewardValues[6, 2] };
            StartCoroutine("ShowIncrementingText", targetNo);
        }
        else if (GameConstants.CurrentXPLevel >= 37 && GameConstants.CurrentXPLevel <= 39)
        {
            int[] targetNo = new int[3] { PrimaryRewardValues[7, 0], PrimaryRewardValues[7, 1], PrimaryRewardValues[7, 2] };
            StartCoroutine("ShowIncrementingText", targetNo);
        }
        else if (GameConstants.CurrentXPLevel >= 40 && GameConstants.CurrentXPLevel <= 44)
        {
            int[] targetNo = new int[3] { PrimaryRewardValues[8, 0], PrimaryRewardValues[8, 1], PrimaryRewardValues[8, 2] };
            StartCoroutine("ShowIncrementingText", targetNo);
        }

        else if (GameConstants.CurrentXPLevel == 45)
        {
            int[] targetNo = new int[3] { PrimaryRewardValues[9, 0], PrimaryRewardValues[9, 1], PrimaryRewardValues[9, 2] };
            StartCoroutine("ShowIncrementingText", targetNo);
        }
        else if (GameConstants.CurrentXPLevel >= 46 && GameConstants.CurrentXPLevel <= 50)
        {
            int[] targetNo = new int[3] { PrimaryRewardValues[10, 0], PrimaryRewardValues[10, 1], PrimaryRewardValues[10, 2] };
            StartCoroutine("ShowIncrementingText", targetNo);
        }
    }
    /// <summary>
    /// Grants the coins and cash of the current band, then plays the flight animations, advances
    /// the unlock counters and records the positions that ResetObjects restores. The xp column is
    /// not added here; ShowParticleAnims adds a fixed 3 to CurrentXP when the xp panel arrives.
    /// </summary>
    public void ClaimLevelUpRewards()
    {
        Gameplay.Ref.PlayThisAudio(Gameplay.Ref.AudClips[(int)AUDIO.UIBUTTON]);
        // Uses the same bands as OnEnable, so the amounts granted equal the ones counted on
        // screen. For example, level 45 uses row 9 and adds 5 coins and 250 cash.
        if (GameConstants.CurrentXPLevel >= 0 && GameConstants.CurrentXPLevel <= 4)
        {
            GameConstants.TotalCoins += PrimaryRewardValues[0, 1];
            GameConstants.TotalCash += PrimaryRewardValues[0, 2];
        }
        else if (GameConstants.CurrentXPLevel >= 5 && GameConstants.CurrentXPLevel <= 9)
        {
            GameConstants.TotalCoins += PrimaryRewardValues[1, 1];
            GameConstants.TotalCash += PrimaryRewardValues[1, 2];
        }
        else if (GameConstants.CurrentXPLevel >= 10 && GameConstants.CurrentXPLevel <= 14)
        {
            GameConstants.TotalCoins += PrimaryRewardValues[2, 1];
            GameConstants.TotalCash += PrimaryRewardValues[2, 2];
        }
        else if (GameConstants.CurrentXPLevel >= 15 && GameConstants.CurrentXPLevel <= 19)
        {
            GameConstants.TotalCoins += PrimaryRewardValues[3, 1];
            GameConstants.TotalCash += PrimaryRewardValues[3, 2];
        }
        else if (GameConstants.CurrentXPLevel >= 20 && GameConstants.CurrentXPLevel <= 24)
        {
            GameConstants.TotalCoins += PrimaryRewardValues[4, 1];
            GameConstants.TotalCash += PrimaryRewardValues[4, 2];
        }
        else if (GameConstants.CurrentXPLevel >= 25 && GameConstants.CurrentXPLevel <= 29)
        {
            GameConstants.TotalCoins += PrimaryRewardValues[5, 1];
            GameConstants.TotalCash += PrimaryRewardValues[5, 2];
        }
        else if (GameConstants.CurrentXPLevel >= 30 && GameConstants.CurrentXPLevel <= 36)
        {
            GameConstants.TotalCoins += PrimaryRewardValues[6, 1];
            GameConstants.TotalCash += PrimaryRewardValues[6, 2];
        }
        else if (GameConstants.CurrentXPLevel >= 37 && GameConstants.CurrentXPLevel <= 39)
        {
            GameConstants.TotalCoins += PrimaryRewardValues[7, 1];
            GameConstants.TotalCash += PrimaryRewardValues[7, 2];
        }
        else if (GameConstants.CurrentXPLevel >= 40 && GameConstants.CurrentXPLevel <= 44)
        {
            GameConstants.TotalCoins += PrimaryRewardValues[8, 1];
            GameConstants.TotalCash += PrimaryRewardValues[8, 2];
        }
        else if (GameConstants.CurrentXPLevel == 45)
        {
            GameConstants.TotalCoins += PrimaryRewardValues[9, 1];
            GameConstants.TotalCash += PrimaryRewardValues[9, 2];
        }
        else if (GameConstants.CurrentXPLevel >= 46 && GameConstants.CurrentXPLevel <= 50)
        {
            GameConstants.TotalCoins += PrimaryRewardValues[10, 1];
            GameConstants.TotalCash += PrimaryRewardValues[10, 2];
        }
        // StartCoroutine runs ShowParticleAnims at once up to its first yield, so the xp flight
        // and its companion tweens are created before the following lines run. The HUD coin and
        // cash labels are only rewritten in later tween callbacks, from the totals already raised
        // above.
        StartCoroutine("ShowParticleAnims");
     

        // Hiding the button prevents a second claim while the flights play and before the popup
        // closes.
        CollectBtn.gameObject.SetActive(false);
        Gameplay.Ref.PlayThisAudio(Gameplay.Ref.AudClips[(int)AUDIO.CASH_SOUND]);
        // The three flights start at 0, 0.7 and 1.4 s and each lasts 0.7 s, so the last one ends
        // at about 2.1 s, before this 3 s close.
        Invoke("AfterCollectionBonus", 3f);

        // Records panels 4..9 in ascending order, matching the i-4 lookup in ResetObjects.
        for (int i = 4; i <= 9; i++)
        {
            OriginalPrimaryPositions.Add(UnlockedItemPanal[i].transform.localPosition);
        }

        // Advances one counter per listed name. Previews were built in OnEnable from the values
        // before this increment. For example, a TB_ChairUnlockedIndex of 2 loaded Table_3 for the
        // preview and becomes 3 here. A name with no matching branch changes nothing.
        for (int i = 0; i < LevelUnlockables[GameConstants.CurrentXPLevel].Length; i++)
        {
            if (LevelUnlockables[GameConstants.CurrentXPLevel][i] == "Drink")
            {
                
                GameConstants.DrinkUnlockedIndex++;
            }
            else if (LevelUnlockables[GameConstants.CurrentXPLevel][i] == "TB_Chair")
            {
                GameConstants.TB_ChairUnlockedIndex++;
            }
            else if (LevelUnlockables[GameConstants.CurrentXPLevel][i] == "Room")
            {
                GameConstants.RoomUnlockedIndex++;
            }
            else if (LevelUnlockables[GameConstants.CurrentXPLevel][i] == "Barcounter")
            {
                GameConstants.BarcounterUnlockedIndex++;
            }
            else if (LevelUnlockables[GameConstants.CurrentXPLevel][i] == "GamingMachine")
            {
                GameConstants.GamingMachineUnlockedIndex++;
            }
            else if (LevelUnlockables[GameConstants.CurrentXPLevel][i] == "DJSet")
            {
                GameConstants.DJSetUnlockedIndex++;
            }
            else if (LevelUnlockables[GameConstants.CurrentXPLevel][i] == "DJSpeakers")
            {
                GameConstants.DJSpeakersUnlockedIndex++;
            }
            else if (LevelUnlockables[GameConstants.CurrentXPLevel][i] == "StreamingSofa")
            {
                GameConstants.StreamingSofaUnlockedIndex++;
            }
            else if (LevelUnlockables[GameConstants.CurrentXPLevel][i] == "StreamingTv")
            {
                GameConstants.StreamingTVUnlockedIndex++;
            }
            else if (LevelUnlockables[GameConstants.CurrentXPLevel][i] == "PrivateStage")
            {
                GameConstants.PrivateStageUnlockedIndex++;
            }
            else if (LevelUnlockables[GameConstants.CurrentXPLevel][i] == "VIPFountain")
            {
                GameConstants.VIPFountainUnlockedIndex++;
            }
            else if (LevelUnlockables[GameConstants.CurrentXPLevel][i] == "VIPStripFloor")
            {
                GameConstants.VIPStripFloorUnlockedIndex++;
            }
            else if (LevelUnlockables[GameConstants.CurrentXPLevel][i] == "VIPCust")
            {
                // This category advances VIPUnlockIndex, whose name does not follow the
                // <Category>UnlockedIndex pattern used by the other branches.
                GameConstants.VIPUnlockIndex++;
            }
            else if (LevelUnlockables[GameConstants.CurrentXPLevel][i] == "PrivateBigTable")
            {
                GameConstants.PrivateBigTableUnlockedIndex++;
            }
            else if (LevelUnlockables[GameConstants.CurrentXPLevel][i] == "VIPSofa")
            {
                GameConstants.VIPSofaUnlockedIndex++;
            }
            else if (LevelUnlockables[GameConstants.CurrentXPLevel][i] == "Decorative")
            {
                GameConstants.DecorativeUnlockedIndex++;
            }
            else if (LevelUnlockables[GameConstants.CurrentXPLevel][i] == "Waiter")
            {
                GameConstants.WaiterUnlockedIndex++;
            }
            else if (LevelUnlockables[GameConstants.CurrentXPLevel][i] == "DJ")
            {
                GameConstants.DJUnlockedIndex++;
            }
            else if (LevelUnlockables[GameConstants.CurrentXPLevel][i] == "OrderCapacity")
            {
                GameConstants.OrderCapacityUnlockedIndex++;
            }
            else if (LevelUnlockables[GameConstants.CurrentXPLevel][i] == "Bartender")
            {
                GameConstants.BartenderUnlockedIndex++;
            }
            else if (LevelUnlockables[GameConstants.CurrentXPLevel][i] == "Dancer")
            {
                GameConstants.DancerUnlockedIndex++;
            }
            else if (LevelUnlockables[GameConstants.CurrentXPLevel][i] == "Bouncer")
            {
                GameConstants.BouncerUnlockedIndex++;
            }
        }

        // Saves the slot positions of the popup chosen in OnEnable so ResetObjects can put each
        // slot back after the animation.
        for (int i = 0; i < Gameplay.Ref.AllPopups[TempUnlockablePanalIndex].Popups.Length; i++)
        {
            OriginalSecondaryPositions.Add(Gameplay.Ref.AllPopups[TempUnlockablePanalIndex].Popups[i].transform.localPosition);
        }
    }

   
    /// <summary>
    /// Three stages run 0.7 s apart for xp, coins and cash. Each stage moves the amount text with a
    /// trail and a scale pulse, sends the paired icon panel to the HUD, and pulses the HUD target.
    /// The HUD values are written only when each amount panel's flight completes.
    /// </summary>
    IEnumerator ShowParticleAnims()
    {
        // Targets in xp, coins, cash order: the XP bar's parent, then the coin and cash labels.
        Transform[] PrimaryTargetObjects = new Transform[3]{Gameplay.Ref.hudItems.XPBar.transform.parent,Gameplay.Ref.hudItems.CoinsText.transform,Gameplay.Ref.hudItems.CashText.transform};

        // The xp amount moves to a fixed local point rather than to a HUD transform, unlike the
        // coin and cash amounts below.
        HOTween.To(UnlockedItemPanal[4].transform, 0.7f, new TweenParms().Prop("localPosition", new Vector3(-0.64f, 0.57f, -0.06f)).OnStart(() =>
        {
            TrailAnims[0].Play();
        }).OnComplete(() =>
        {
            TrailAnims[0].Stop();
            UnlockedItemPanal[4].SetActive(false);
            Gameplay.Ref.PlayThisAudio(Gameplay.Ref.AudClips[(int)AUDIO.RUM_SHAKE_POUR_SOUND]);
            // On arrival the XP bar gets 30 units wider and its height is set to 50. CurrentXP
            // rises by 3 and the label shows "current/target" for this level. For example, a bar
            // 200 wide with CurrentXP 10 becomes 230 wide and reads 13/ followed by
            // TargetXPLevel[level].
            float WidthVal = Gameplay.Ref.hudItems.XPBar.dimensions.x;
            Gameplay.Ref.hudItems.XPBar.dimensions = new Vector2(WidthVal + 30, 50);
            GameConstants.CurrentXP += 3; Gameplay.Ref.hudItems.CurrentXP.text = GameConstants.CurrentXP.ToString()+"/"+GameConstants.TargetXPLevel[GameConstants.CurrentXPLevel];
            
        }));
        // Two linear 0.4 s growths to scale 5 take 0.8 s, so the pulse outlasts the 0.7 s flight
        // by 0.1 s.
        HOTween.To(UnlockedItemPanal[4].transform, 0.4f, new TweenParms().Prop("localScale", new Vector3(5, 5, 5)).Ease(EaseType.Linear).Loops(2, LoopType.Restart));
        // Panel 7 flies to the world position of the XP bar's parent and is hidden on arrival.
        HOTween.To(UnlockedItemPanal[7].transform, 0.7f, new TweenParms().Prop("position", PrimaryTargetObjects[0].position).OnComplete(() =>
        {
            UnlockedItemPanal[7].SetActive(false);
        }));
        // Six 0.2 s restarts make the HUD target pulse for 1.2 s.
        HOTween.To(PrimaryTargetObjects[0], 0.2f, new TweenParms().Prop("localScale", new Vector3(1.05f, 1.05f, 0.15f)).Loops(6, LoopType.Restart));
       
        // Waiting one flight length staggers the stages, so each flight starts when the previous
        // one lands.
        yield return new WaitForSeconds(0.7f);


        HOTween.To(UnlockedItemPanal[5].transform, 0.7f, new TweenParms().Prop("position", PrimaryTargetObjects[1].position).OnStart(() =>
        {  
            TrailAnims[1].Play();
        }).OnComplete(() =>
        {
            TrailAnims[1].Stop();
            UnlockedItemPanal[5].SetActive(false);
            // TotalCoins was already raised in ClaimLevelUpRewards, so the label jumps to the
            // final value when the coin amount lands.
            Gameplay.Ref.CoinsText.text = GameConstants.TotalCoins.ToString();
            Gameplay.Ref.PlayThisAudio(Gameplay.Ref.AudClips[(int)AUDIO.RUM_SHAKE_POUR_SOUND]);
            
        }));
        HOTween.To(UnlockedItemPanal[5].transform, 0.4f, new TweenParms().Prop("localScale", new Vector3(5, 5, 5)).Ease(EaseType.Linear).Loops(2, LoopType.Restart));
        // Panel 8 aims at the parent of the coin label, not at the label itself. Panel 9 does the
        // same for the cash label.
        HOTween.To(UnlockedItemPanal[8].transform, 0.7f, new TweenParms().Prop("position", PrimaryTargetObjects[1].parent.position).OnComplete(() =>
        {
            UnlockedItemPanal[8].SetActive(false);
        }));
        HOTween.To(PrimaryTargetObjects[1], 0.2f, new TweenParms().Prop("localScale", new Vector3(1.05f, 1.05f, 0.15f)).Loops(6, LoopType.Restart));
       

        yield return new WaitForSeconds(0.7f);

        HOTween.To(UnlockedItemPanal[6].transform, 0.7f, new TweenParms().Prop("position", PrimaryTargetObjects[2].position).OnStart(() =>
        {
            TrailAnims[2].Play();
        }).OnComplete(() =>
        {
            TrailAnims[2].Stop();
            UnlockedItemPanal[6].SetActive(false);
            // As with coins, the label shows the cash total already updated during the claim.
            Gameplay.Ref.CashText.text = GameConstants.TotalCash.ToString();
            Gameplay.Ref.PlayThisAudio(Gameplay.Ref.AudClips[(int)AUDIO.RUM_SHAKE_POUR_SOUND]);
        }));

        HOTween.To(UnlockedItemPanal[6].transform, 0.4f, new TweenParms().Prop("localScale", new Vector3(5, 5, 5)).Ease(EaseType.Linear).Loops(2, LoopType.Restart));
        HOTween.To(UnlockedItemPanal[9].transform, 0.7f, new TweenParms().Prop("position", PrimaryTargetObjects[2].parent.position).OnComplete(() =>
        {
            UnlockedItemPanal[9].SetActive(false);
        }));
        HOTween.To(PrimaryTargetObjects[2], 0.2f, new TweenParms().Prop("localScale", new Vector3(1.05f, 1.05f, 0.15f)).Loops(6, LoopType.Restart)); 
    }

    /// <summary>
    /// Closes the popup by invoking ButtonActions("CloseLevelUpPopup") on components of the main
    /// camera. SendMessage's default options report an error when no component there has that
    /// method.
    /// </summary>
    void AfterCollectionBonus () 
    {
        UnityEngine.Camera.main.SendMessage("ButtonActions", "CloseLevelUpPopup");
    }

    /// <summary>
    /// Fills each slot of AllPopups[Index] with the name and, for most categories, a small 3D
    /// preview of the next item in the slot's category. Prefab paths use the current unlock counter
    /// plus one, because the counters are only advanced later, in ClaimLevelUpRewards.
    /// </summary>
    void LevelRewardIcons(int Index)
    {
        // The loop bound is the popup's slot count, but slot i reads the level's i-th name. A
        // popup with more slots than the level has names would index past the array.
        for (int i = 0; i < Gameplay.Ref.AllPopups[Index].Popups.Length; i++)
        {
            // Each slot needs children named RewardIcon and UnlockedItemName. Transform.Find
            // returns null for a missing child, and the GetComponent call would then throw.
            tk2dSprite RewardIconSprite = Gameplay.Ref.AllPopups[Index].Popups[i].transform.Find("RewardIcon").GetComponent<tk2dSprite>();
            tk2dTextMesh RewardNameText = Gameplay.Ref.AllPopups[Index].Popups[i].transform.Find("UnlockedItemName").GetComponent<tk2dTextMesh>();
            switch (LevelUnlockables[GameConstants.CurrentXPLevel][i])
            {
                // Drinks index ServeItems.Drinks with the counter directly, without the +1 used
                // for prefab paths. The sprite is assigned but then hidden, so only the name text
                // shows the drink.
                case "Drink" :
                    RewardIconSprite.SetSprite(ServeItems.Drinks[GameConstants.DrinkUnlockedIndex]);
                    RewardIconSprite.gameObject.SetActive(false);
                    RewardNameText.text = ServeItems.Drinks[GameConstants.DrinkUnlockedIndex];
                    break;
                case "TB_Chair" :
                    // The path is built from the counter plus one. For example, a
                    // TB_ChairUnlockedIndex of 0 loads UpgradeIconPrefabs/Tables/Table_1. The
                    // spawn position is replaced by the localPosition set after reparenting.
                    GameObject Table_Chair = (GameObject)Instantiate(Resources.Load("UpgradeIconPrefabs/Tables/Table_" + (GameConstants.TB_ChairUnlockedIndex+1)), RewardIconSprite.transform.position, Quaternion.Euler(0f, 0f, 0f));
                    RewardIconSprite.gameObject.SetActive(false);
                    // Assigning transform.parent keeps the world pose, so the localScale and
                    // localPosition lines that follow are what place the model inside the slot.
                    Table_Chair.transform.parent = RewardIconSprite.transform.parent;
                    Table_Chair.transform.Rotate(new Vector3(0,180,0));
                    Table_Chair.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
                    Table_Chair.transform.localPosition = new Vector3(0,-0.05f,-0.1f);
                    // Assumes the prefab has at least two children. Only that child's own layer
                    // changes to 5, not the layers of its descendants.
                    Table_Chair.transform.GetChild(1).gameObject.layer = 5;
                    TempInstantiated.Add(Table_Chair);
                    RewardNameText.text = "Table Chair Set";
                    break;
                // Rooms get no model. The sprite is hidden and the name text keeps whatever it
                // already held.
                case "Room" :
                    RewardIconSprite.gameObject.SetActive(false);
                    break;
                case "Barcounter" :
                    GameObject Barcounter = (GameObject)Instantiate(Resources.Load("UpgradeIconPrefabs/Bar/Bar_Counter_" + (GameConstants.BarcounterUnlockedIndex+1)), RewardIconSprite.transform.position, Quaternion.Euler(0f, 0f, 0f));
                    RewardIconSprite.gameObject.SetActive(false);
                    Barcounter.transform.parent = RewardIconSprite.transform.parent;
                    Barcounter.transform.Rotate(new Vector3(0,180,0));
                    Barcounter.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
                    Barcounter.transform.localPosition = new Vector3(0,-0.05f,-0.1f);
                    Barcounter.transform.GetChild(1).gameObject.layer = 5;
                    TempInstantiated.Add(Barcounter);
                    RewardNameText.text = "Bar Counter";
                    break;
                case "GamingMachine" :
                    GameObject GamingMachine = (GameObject)Instantiate(Resources.Load("UpgradeIconPrefabs/Arcade/Gaming_" + (GameConstants.GamingMachineUnlockedIndex+1)), RewardIconSprite.transform.position, Quaternion.Euler(0f, 0f, 0f));
                    RewardIconSprite.gameObject.SetActive(false);
                    GamingMachine.transform.parent = RewardIconSprite.transform.parent;
                    GamingMachine.transform.Rotate(new Vector3(0,180,0));
                    GamingMachine.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
                    GamingMachine.transform.localPosition = new Vector3(0,-0.05f,-0.1f);
                    GamingMachine.transform.GetChild(1).gameObject.layer = 5;
                    TempInstantiated.Add(GamingMachine);
                    RewardNameText.text = "Gaming Machine";
                    break;
                case "DJSet" :
                    GameObject DJSet = (GameObject)Instantiate(Resources.Load("UpgradeIconPrefabs/DJTable/DJ_Table_" + (GameConstants.DJSetUnlockedIndex+1)), RewardIconSprite.transform.position, Quaternion.Euler(0f, 0f, 0f));
                    RewardIconSprite.gameObject.SetActive(false);
                    DJSet.transform.parent = RewardIconSprite.transform.parent;
                    // DJ tables turn -90 degrees instead of 180, sit at y 0.03, and skip the layer
                    // change.
                    DJSet.transform.Rotate(new Vector3(0,-90,0));
                    DJSet.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
                    DJSet.transform.localPosition = new Vector3(0,0.03f,-0.1f);
                    TempInstantiated.Add(DJSet);
                    RewardNameText.text = "DJ Set";
                    break;
                case "DJSpeakers" :
                    // No underscore precedes the number here. A counter of 0 loads
                    // UpgradeIconPrefabs/DJTable/DJ_Speakers1.
                    GameObject DJSpeakers = (GameObject)Instantiate(Resources.Load("UpgradeIconPrefabs/DJTable/DJ_Speakers" + (GameConstants.DJSpeakersUnlockedIndex+1)), RewardIconSprite.transform.position, Quaternion.Euler(0f, 0f, 0f));
                    RewardIconSprite.gameObject.SetActive(false);
                    DJSpeakers.transform.parent = RewardIconSprite.transform.parent;
                    DJSpeakers.transform.Rotate(new Vector3(0,-90,0));
                    DJSpeakers.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
                    DJSpeakers.transform.localPosition = new Vector3(0,-0.05f,-0.1f);
                    TempInstantiated.Add(DJSpeakers);
                    RewardNameText.text = "DJ Speakers";
                    break;
                case "StreamingSofa" :
                    GameObject StreamingSofa = (GameObject)Instantiate(Resources.Load("UpgradeIconPrefabs/StreamingRoom/StreamingRoom_Sofa_" + (GameConstants.StreamingSofaUnlockedIndex+1)), RewardIconSprite.transform.position, Quaternion.Euler(0f, 0f, 0f));
                    RewardIconSprite.gameObject.SetActive(false);
                    StreamingSofa.transform.parent = RewardIconSprite.transform.parent;
                    StreamingSofa.transform.Rotate(new Vector3(0,180,0));
                    StreamingSofa.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
                    StreamingSofa.transform.localPosition = new Vector3(0,-0.05f,-0.1f);
                    StreamingSofa.transform.GetChild(1).gameObject.layer = 5;
                    TempInstantiated.Add(StreamingSofa);
                    RewardNameText.text = "Streaming Sofa";
                    break;
                // StreamingTv, VIPFountain, VIPCust and OrderCapacity get no preview. The sprite
                // stays active with its previous image and the name text is not touched.
                case "StreamingTv" :
                    break;
                case "PrivateStage" :
                    GameObject PrivateStage = (GameObject)Instantiate(Resources.Load("UpgradeIconPrefabs/Private_Party/Private_Part_stage_" + (GameConstants.PrivateStageUnlockedIndex+1)), RewardIconSprite.transform.position, Quaternion.Euler(0f, 0f, 0f));
                    RewardIconSprite.gameObject.SetActive(false);
                    PrivateStage.transform.parent = RewardIconSprite.transform.parent;
                    PrivateStage.transform.Rotate(new Vector3(0,180,0));
                    PrivateStage.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
                    PrivateStage.transform.localPosition = new Vector3(0,-0.05f,-0.1f);
                    PrivateStage.transform.GetChild(1).gameObject.layer = 5;
                    TempInstantiated.Add(PrivateStage);
                    RewardNameText.text = "Private Stage";

                    break;
                case "VIPFountain" :
                    break;
                case "VIPStripFloor" :
                    GameObject VIPStripFloor = (GameObject)Instantiate(Resources.Load("UpgradeIconPrefabs/VIP/Vip_Strip_Floor_" + (GameConstants.VIPStripFloorUnlockedIndex+1)), RewardIconSprite.transform.position, Quaternion.Euler(0f, 0f, 0f));
                    RewardIconSprite.gameObject.SetActive(false);
                    VIPStripFloor.transform.parent = RewardIconSprite.transform.parent;
                    VIPStripFloor.transform.Rotate(new Vector3(0,180,0));
                    VIPStripFloor.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
                    VIPStripFloor.transform.localPosition = new Vector3(0,-0.05f,-0.1f);
                    VIPStripFloor.transform.GetChild(1).gameObject.layer = 5;
                    TempInstantiated.Add(VIPStripFloor);
                    RewardNameText.text = "VIP Strip Floor";
                    break;
                case "VIPCust" :
                    break;
                case "PrivateBigTable" :
                    GameObject PrivateBigTable = (GameObject)Instantiate(Resources.Load("UpgradeIconPrefabs/Private_Party/Private_Party_BigTable_" + (GameConstants.PrivateBigTableUnlockedIndex+1)), RewardIconSprite.transform.position, Quaternion.Euler(0f, 0f, 0f));
                    RewardIconSprite.gameObject.SetActive(false);
                    PrivateBigTable.transform.parent = RewardIconSprite.transform.parent;
                    PrivateBigTable.transform.Rotate(new Vector3(0,180,0));
                    PrivateBigTable.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
                    PrivateBigTable.transform.localPosition = new Vector3(0,-0.05f,-0.1f);
                    PrivateBigTable.transform.GetChild(1).gameObject.layer = 5;
                    TempInstantiated.Add(PrivateBigTable);
                    RewardNameText.text = "Private Big Table";
                    break;
                case "VIPSofa" :
                    GameObject VIPSofa = (GameObject)Instantiate(Resources.Load("UpgradeIconPrefabs/VIP/Vip_Room_Sofa_" + (GameConstants.VIPSofaUnlockedIndex+1)), RewardIconSprite.transform.position, Quaternion.Euler(0f, 0f, 0f));
                    RewardIconSprite.gameObject.SetActive(false);
                    VIPSofa.transform.parent = RewardIconSprite.transform.parent;
                    VIPSofa.transform.Rotate(new Vector3(0,180,0));
                    VIPSofa.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
                    VIPSofa.transform.localPosition = new Vector3(0,-0.05f,-0.1f);
                    VIPSofa.transform.GetChild(1).gameObject.layer = 5;
                    TempInstantiated.Add(VIPSofa);
                    RewardNameText.text = "VIP Sofa";
                    break;
                case "Decorative" :
                    GameObject Decorative = (GameObject)Instantiate(Resources.Load("UpgradeIconPrefabs/Decoratives/Decoratives_" + (GameConstants.DecorativeUnlockedIndex+1)), RewardIconSprite.transform.position, Quaternion.Euler(0f, 0f, 0f));
                    RewardIconSprite.gameObject.SetActive(false);
                    Decorative.transform.parent = RewardIconSprite.transform.parent;
                    Decorative.transform.Rotate(new Vector3(0,180,0));
                    Decorative.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
                    // Decoratives sit at y +0.05, above the -0.05 used by most previews, and skip
                    // the layer change.
                    Decorative.transform.localPosition = new Vector3(0,0.05f,-0.1f);
                    TempInstantiated.Add(Decorative);
                    RewardNameText.text = "Decorative";
                    break;
                case "Waiter" :
                
                    // Counters below 9 are padded to two digits. A counter of 0 loads Waiter_01
                    // and a counter of 9 loads Waiter_10. The DJ and Bartender cases build their
                    // paths the same way.
                    GameObject WaiterUpgrade = (GameObject)Instantiate(Resources.Load("UpgradeIconPrefabs/Staff/Waiters/Waiter_" + ((GameConstants.WaiterUnlockedIndex < 9) ? "0" : string.Empty) + (GameConstants.WaiterUnlockedIndex+1)), RewardIconSprite.transform.position, Quaternion.Euler(0f, 0f, 0f));
                    RewardIconSprite.gameObject.SetActive(false);
                    WaiterUpgrade.transform.parent = RewardIconSprite.transform.parent;
                    WaiterUpgrade.transform.Rotate(new Vector3(0,180,0));
                    WaiterUpgrade.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
                    WaiterUpgrade.transform.localPosition = new Vector3(0,-0.05f,-0.1f);
                    TempInstantiated.Add(WaiterUpgrade);
                    RewardNameText.text = "Waiter";
                    break;
                case "DJ" :
                    GameObject DJUpgrade = (GameObject)Instantiate(Resources.Load("UpgradeIconPrefabs/Staff/DJs/DJ_" + ((GameConstants.DJUnlockedIndex < 9) ? "0" : string.Empty) + (GameConstants.DJUnlockedIndex+1)), RewardIconSprite.transform.position, Quaternion.Euler(0f, 0f, 0f));
                    RewardIconSprite.gameObject.SetActive(false);
                    DJUpgrade.transform.parent = RewardIconSprite.transform.parent;
                    DJUpgrade.transform.Rotate(new Vector3(0,180,0));
                    DJUpgrade.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
                    DJUpgrade.transform.localPosition = new Vector3(0,-0.05f,-0.1f);
                    TempInstantiated.Add(DJUpgrade);
                    RewardNameText.text = "DJ";
                    break;
                case "OrderCapacity" :
                    break;
                case "Bartender" :
                   
                    GameObject BartenderUpgrade = (GameObject)Instantiate(Resources.Load("UpgradeIconPrefabs/Staff/Bartenders/Bartender_" + ((GameConstants.BartenderUnlockedIndex < 9) ? "0" : string.Empty) + (GameConstants.BartenderUnlockedIndex+1)), RewardIconSprite.transform.position, Quaternion.Euler(0f, 0f, 0f));
                    RewardIconSprite.gameObject.SetActive(false);
                    BartenderUpgrade.transform.parent = RewardIconSprite.transform.parent;
                    BartenderUpgrade.transform.Rotate(new Vector3(0,180,0));
                    BartenderUpgrade.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
                    BartenderUpgrade.transform.localPosition = new Vector3(0,-0.05f,-0.1f);
                    TempInstantiated.Add(BartenderUpgrade);
                    RewardNameText.text = "Bartender";
                    break;
                case "Dancer":
                    // Dancers load from Staff/Dancers, outside UpgradeIconPrefabs. The preview's
                    // Pathfinding.PathScript is disabled, so the prefab must carry that component
                    // or GetComponent returns null and the access throws.
                    GameObject DancerUpgrade = (GameObject)Instantiate(Resources.Load("Staff/Dancers/Dancer_" + (GameConstants.DancerUnlockedIndex+1)), RewardIconSprite.transform.position, Quaternion.Euler(0f, 0f, 0f));
                    RewardIconSprite.gameObject.SetActive(false);
                    DancerUpgrade.transform.parent = RewardIconSprite.transform.parent;
                    DancerUpgrade.transform.Rotate(new Vector3(0, 180, 0));
                    DancerUpgrade.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                    DancerUpgrade.transform.localPosition = new Vector3(0, -0.05f, -0.1f);
                    DancerUpgrade.transform.GetChild(1).gameObject.layer = 5;
                    DancerUpgrade.GetComponent<Pathfinding.PathScript>().enabled = false;
                    TempInstantiated.Add(DancerUpgrade);
                    RewardNameText.text = "Dancer";
                    break;
                case "Bouncer":
                    // Bouncer paths have no zero padding. A counter of 0 loads Bouncer_1 and a
                    // counter of 9 loads Bouncer_10.
                    GameObject Bouncer = (GameObject)Instantiate(Resources.Load("UpgradeIconPrefabs/Staff/Bouncers/Bouncer_" + (GameConstants.BouncerUnlockedIndex + 1)), RewardIconSprite.transform.position, Quaternion.Euler(0f, 0f, 0f));
                    RewardIconSprite.gameObject.SetActive(false);
                    Bouncer.transform.parent = RewardIconSprite.transform.parent;
                    Bouncer.transform.Rotate(new Vector3(0, 180, 0));
                    Bouncer.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                    Bouncer.transform.localPosition = new Vector3(0, -0.05f, -0.1f);
                    Bouncer.transform.GetChild(1).gameObject.layer = 5;
                    Bouncer.GetComponent<Pathfinding.PathScript>().enabled = false;
                    TempInstantiated.Add(Bouncer);
                    RewardNameText.text = "Bouncer";
                    break;
            }
        }


    }


    /// <summary>
    /// Counts the three rewards up in turn, one second after the popup opens. TextPanalIndex walks
    /// the text slots 4..6, RewardIndex walks the row as xp, coins, cash, and PrimaryPanalIndex
    /// walks the icon slots 7..9.
    /// </summary>
    IEnumerator ShowIncrementingText(int[] TargetAmount)
    {
        int TextPanalIndex = 4, RewardIndex = 0,PrimaryPanalIndex = 7;
        yield return new WaitForSeconds(1);
        while (TextPanalIndex <= 6)
        {
            int TempAmount = 0;
            // The icon's scale is captured before counting so it can be put back after
            // HOTween.Kill stops whatever tween is scaling it.
            Vector3 PrimaryPanalScale = UnlockedItemPanal[PrimaryPanalIndex].transform.localScale;
            float TimeStep = 0.2f;
            // Amounts of 10 or more are shown through a lerp that starts at 20% and steps 2% every
            // 0.02 s, then snap to the amount. Smaller amounts tick up by one every 0.5 s; for
            // example, 3 shows +0..+3 over four ticks, or 2 s.
            if (TargetAmount[RewardIndex] >= 10)
            {
                TimeStep = 0.2f;
                // The loop runs at most target+1 times, which caps how far TimeStep climbs. For
                // target 10 it runs 11 steps with TimeStep from 0.2 to 0.4, showing +2 to +4, and
                // the snap after the loop then sets +10. For target 150 the cap does not bind.
                for (int i = 0; i <= TargetAmount[RewardIndex]; i++)
                {
                    yield return new WaitForSeconds(0.02f);
                    float LerpedValue = Mathf.Lerp(0,TargetAmount[RewardIndex], TimeStep);
                    TimeStep += 0.02f;
                    UnlockedItemPanal[TextPanalIndex].transform.GetComponent<tk2dTextMesh>().text = "+"+((int)LerpedValue).ToString();
                    // Mathf.Lerp clamps t to 0..1, so this equality can hold only once TimeStep
                    // reaches 1. For 150 that takes about 40 steps, or 0.8 s.
                    if (LerpedValue == TargetAmount[RewardIndex])
                    {
                        break;
                    }
                }
                // Whether the loop broke early or hit its cap, the label ends on the exact target.
                UnlockedItemPanal[TextPanalIndex].transform.GetComponent<tk2dTextMesh>().text = "+" + TargetAmount[RewardIndex];
            }
            else
            {
                while (TempAmount <= TargetAmount[RewardIndex])
                {
                    yield return new WaitForSeconds(0.5f);
                    UnlockedItemPanal[TextPanalIndex].transform.GetComponent<tk2dTextMesh>().text = "+" + TempAmount;
                    TempAmount++;
                }
            }
            // Stops any tweens on this icon panel before restoring the saved scale, so an ongoing
            // scale tween cannot overwrite it.
            HOTween.Kill(UnlockedItemPanal[PrimaryPanalIndex].transform);
            UnlockedItemPanal[PrimaryPanalIndex].transform.localScale = PrimaryPanalScale;
            TextPanalIndex++;
            RewardIndex++;
            PrimaryPanalIndex++;
        }

        // Reaching here means all three amounts finished counting, which is the only point where
        // the coroutine shows the Collect button.
        CollectBtn.gameObject.SetActive(true);
    }
    /// <summary>
    /// Returns the popup to its pre-animation layout for the next opening. It needs
    /// ClaimLevelUpRewards to have run since the last OnEnable, because the position lists are only
    /// filled there and are empty after OnEnable.
    /// </summary>
    public void ResetObjects() 
    {
        for (int i = 4; i <= 9; i++)
        {
            UnlockedItemPanal[i].SetActive(true);
            // The list was filled from panel 4 upward, so panel i's position sits at index i-4.
            UnlockedItemPanal[i].transform.localPosition = OriginalPrimaryPositions[i-4];
            UnlockedItemPanal[i].transform.localScale = new Vector3(1,1,1);
        }
        // The amount labels restart at +0 so the next count begins from zero on screen.
        UnlockedItemPanal[4].GetComponent<tk2dTextMesh>().text = "+0";
        UnlockedItemPanal[5].GetComponent<tk2dTextMesh>().text = "+0";
        UnlockedItemPanal[6].GetComponent<tk2dTextMesh>().text = "+0";
        
        for (int i = 0; i < Gameplay.Ref.AllPopups[TempUnlockablePanalIndex].Popups.Length; i++)
        {
            Gameplay.Ref.AllPopups[TempUnlockablePanalIndex].Popups[i].transform.localPosition = OriginalSecondaryPositions[i];
            RewardEffect.gameObject.SetActive(false);
            Gameplay.Ref.AllPopups[TempUnlockablePanalIndex].Popups[i].transform.localScale = new Vector3(1, 1, 1);
        }
        // Destroys every preview built by LevelRewardIcons. Clearing the lists afterwards keeps
        // them from carrying entries into the next claim.
        for (int i = 0; i < TempInstantiated.Count; i++)
        {
            Destroy(TempInstantiated[i]);
        }
        TempInstantiated.Clear();
        OriginalPrimaryPositions.Clear();
        OriginalSecondaryPositions.Clear();
    }

}
