/*
 * Holds fixed game data as static readonly fields: 200 levels at 10 per pack, universe names, shop
 * labels, store keys and product IDs, tutorial board positions, story texts with their keys, and
 * rate-window labels. Parallel arrays are matched by index, so their entries must be added or
 * reordered together. readonly fixes only the array references; the elements themselves can still
 * be changed at runtime.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All members are static, so other code reaches them as StaticInfos.name without needing an
/// instance in the scene.
/// </summary>
public class StaticInfos : MonoBehaviour
{

    // Package Info 

    // Levels per pack
    public static readonly int packslevelsize = 10;

    // Current App Package Version
    public static readonly int Version = 1;

    // Total amount of levels
    public static readonly int totallevelcount = 200;

    // Universe Names
    public static readonly string[] universenames = { "Milky Way", "Andromeda", "Black Eye", "Sombrero ", "Whirlpool","Pinwhell","Tadpole","Cigar","Sunflower","Ursa Major","Reticulum","Willman","Boötes","Grand Spiral","Sagittarius","Messier 81","Virgo","Pegasus","Hoag's Object","Supernova","Supernova"};

    // Shop INFOS

    // Prices
    public static readonly string[] ShopNoAdsPrices = { "1.99", "3.99", "5.99", "9.99", "17.99", "1.99" };
    /// <summary>
    /// Five hint-pack labels, index-matched with the five ShopHintKeys entries below.
    /// </summary>
    public static readonly string[] ShopHintNames = { "10 Hints", "30 Hints", "100 Hints", "250 Hints", "Infinite Hints" };
    public static readonly string OneHint = "1 Hint";
    public static readonly string[] ShopHintKeys = { "hint10", "hint30", "hint100", "hint250", "hint_infinity" };
    /// <summary>
    /// Five no-ads tier names, index-matched with ShopNoadsKeys.
    /// </summary>
    public static readonly string[] ShopNoadsNames = {"Meteoroid", "Asteroid" , "Comet", "Fireball", "Sun" };
    public static readonly string[] ShopNoadsKeys = { "noads_1", "noads_2", "noads_3", "noads_4", "noads_5" };
    /// <summary>
    /// Prices are kept as display strings, not as numbers.
    /// </summary>
    public static readonly string[] ShopHintPrices = { "1.99", "3.99", "5.99", "9.99", "17.99", "1.99" };
    /// <summary>
    /// Dismiss-button texts; BackStringsHints and BackStringsNoAds each hold one entry for their
    /// shop.
    /// </summary>
    public static readonly string[] BackStrings = { "Maybe Later :(" , "No Thanks" };
    public static readonly string[] BackStringsHints = { "No, I'm on my own!" };
    public static readonly string[] BackStringsNoAds = { "No, I want to see annoying ads!" };

    /// <summary>
    /// Five non-consumable store IDs, one per no-ads tier, in the same order as ShopNoadsKeys.
    /// </summary>
    public static readonly string[] AndroidProductIDsNonConsumable = { "com.infinity.equilibrium.noads1" , "com.infinity.equilibrium.noads2", "com.infinity.equilibrium.noads3" , "com.infinity.equilibrium.noads4", "com.infinity.equilibrium.noads5" };
    /// <summary>
    /// Four consumable store IDs whose hint amounts sit at the same index in
    /// AndroidProductIDsConsumableHintAmount; for example, index 2 grants 100 hints. The infinite
    /// pack has its own ID in infinitekey.
    /// </summary>
    public static readonly string[] AndroidProductIDsConsumable = { "com.infinity.equilibrium.hints10", "com.infinity.equilibrium.hints30", "com.infinity.equilibrium.hints100" , "com.infinity.equilibrium.hints250" };
    public static readonly string infinitekey = "com.infinity.equilibrium.hintsinfinite2";
    public static readonly int[] AndroidProductIDsConsumableHintAmount = { 10, 30, 100, 250 };




    // Tutorial Positions

    public static readonly Vector3[] coretutorialpositions_1 = {new Vector3(16f, 13f, 0f), new Vector3(16f, 19f, 0f)};
    /// <summary>
    /// Start and end points for core tutorial level 2, which HintManager reads as elements 0 and 1.
    /// Level 1 uses coretutorialpositions_1 the same way, for a vertical move from y 13 to 19,
    /// while this array gives a horizontal move from x 19 to 13.
    /// </summary>
    public static readonly Vector3[] coretutorialpositions_2 = { new Vector3(19, 15, 0), new Vector3(13, 15, 0) };
    /// <summary>
    /// Four points for a third core tutorial: two vertical points followed by two horizontal ones.
    /// </summary>
    public static readonly Vector3[] coretutorialpositions_3 = { new Vector3(16f, 12f, 0f), new Vector3(16f, 18f, 0f),new Vector3(13, 15, 0),new Vector3(19, 15, 0) };

    // Story

    public static readonly string[] HistoryStrings = {
        "The year is 2032. Sunlight is fading, Earth is pitch black and the human race is languishing. Dark Ages are back for good and no one knows what happened.",
        "Three brave paladins embrace the unexpected journey of going to space in search for answers. Her names were Alpha, Beta and Gamma.",
        "The expected length for the space odyssey is one month. After that period, the crew is doomed to their fate without food and water.",
        "Reaching the space, crewmembers almost got blind. There is a giant light shape in front and they need to reflect it to shine their way.",
        "They use the spacecraft to cross through lines. The shape is immediately reflected. After a long period in darkness, there is light again!",
        "Eureka! Their mission is now clear: they need to reflect all the lights to release Earth from darkness.",
        "Shape after shape, there is no trace of life. The silence and quietness of space start to grow on Gamma. He is more and more apathetic each day.",
        "Taking half of the time to reach most of the route, the spacecraft starts to slow down. Crewmembers believe light crossing is damaging the ship.",
        "Highly depressed, Gamma starts to think about a way to put an end to his anguish. He plans to sneak out of the spacecraft.",
        "There is no time to cry Gamma’s departure. Alpha and Beta resume the quest to save the human race and… their own lives.",
        "Eventually, some of the light puzzles turn to be too difficult. The crew requests help from Earth. They called it “hint” mission.",
        "Alfa and Beta are now mastering it! They start to realize success is just around the corner and it is only a matter of time.",
        "On Earth, conditions are much degraded. The lack of energy affects all industries. Food is limited. People are demoralized. The end is near.",
        "The crew receives an ultimatum from Earth: «You have three days left. After that nothing will remain. Everything will perish».",
        "Alfa and Beta reach the highest possible speed. Engines struggle and fuel vanish like ice cream on a sunny day.",
        "Aware of the spacecraft conditions, the crew realizes it will be nearly impossible to return home.",
        "Alfa and Beta start to build a strong connection and fall in love for each other. Their love grows while their hope to return home fades.",
        "The young couple turns off the engines, trying to manage spacecraft conditions and earn time for a miracle.",
        "Stronger turbulence strikes over the spacecraft. There are only a few lights left and victory is nearer than they thought.",
        "As the light circuit is almost complete, the spacecraft reaches an unbelievable speed. “We will be home in minutes” – says Alfa.",
        "All lights are reflecting! Dark days are over! Future looks bright and shining! Equilibrium has been restored!" };

    /// <summary>
    /// Twenty-one keys, story_1 to story_21, index-matched with the 21 HistoryStrings entries.
    /// </summary>
    public static readonly string[] HistoryStringsKeys = { "story_1", "story_2", "story_3", "story_4", "story_5", "story_6", "story_7", "story_8", "story_9", "story_10", "story_11", "story_12", "story_13", "story_14", "story_15", "story_16", "story_17", "story_18", "story_19", "story_20", "story_21" };

    // Rate Window

    public static readonly string[] RateTexts = { "Rate", "Maybe Later", "No Thanks :(" };
}
