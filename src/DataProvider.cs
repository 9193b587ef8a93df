/*
 * Builds the fixed item catalogues as lists of BaseItem, with one static method per category. Each
 * call constructs a new ArrayList of new BaseItem objects, so a caller may change or reorder its
 * list without affecting any other caller. Every entry passes a string id counting up from "1", a
 * slash-separated path string, an entry name, false and 0. The make-up, dress and accessory lists
 * add a sixth numeric argument, while the character, spa clothes, hair, crown and background lists
 * leave it out. GameManager.SetData calls each of these methods once and stores the results in its
 * fields.
 */
using System.Collections;

/// <summary>
/// The class has no fields, so its methods share no state and can be called in any order. ArrayList
/// stores entries as object, so readers must cast each element back to BaseItem.
/// </summary>
public class DataProvider
{
    /// <summary>
    /// Three entries, one per character path from "SpaView/Character1" to "SpaView/Character3", all
    /// with the name "cloth". The id matches the number in the path, so id "2" pairs with
    /// "SpaView/Character2".
    /// </summary>
    public static ArrayList GetCharacterClothesDataList()
    {
        ArrayList itemDataList = new ArrayList
        {
            new BaseItem("1", "SpaView/Character1", "cloth", false, 0),
            new BaseItem("2", "SpaView/Character2", "cloth", false, 0),
            new BaseItem("3", "SpaView/Character3", "cloth", false, 0)
        };
        return itemDataList;
    }

    /// <summary>
    /// Uses the same three character paths as the clothes list, but with the name "hair". Entry i
    /// here and entry i there share a path and differ only by name.
    /// </summary>
    public static ArrayList GetCharacterHairDataList()
    {
        ArrayList itemDataList = new ArrayList
        {
            new BaseItem("1", "SpaView/Character1", "hair", false, 0),
            new BaseItem("2", "SpaView/Character2", "hair", false, 0),
            new BaseItem("3", "SpaView/Character3", "hair", false, 0)
        };
        return itemDataList;
    }

    /// <summary>
    /// A third list over the same character paths, with the name "hair_wet". All three character
    /// lists keep the same order, so index 0 of each points at Character1.
    /// </summary>
    public static ArrayList GetCharacterWetHairDataList()
    {
        ArrayList itemDataList = new ArrayList
        {
            new BaseItem("1", "SpaView/Character1", "hair_wet", false, 0),
            new BaseItem("2", "SpaView/Character2", "hair_wet", false, 0),
            new BaseItem("3", "SpaView/Character3", "hair_wet", false, 0)
        };
        return itemDataList;
    }

    /// <summary>
    /// Six entries that share the single path "SpaView/Clothes" and differ only by name, "cloth_1"
    /// to "cloth_6". Unlike the character lists, the number is in the name rather than the path.
    /// </summary>
    public static ArrayList GetSpaViewClothesDataList()
    {
        ArrayList itemDataList = new ArrayList
        {
            new BaseItem("1", "SpaView/Clothes", "cloth_1", false, 0),
            new BaseItem("2", "SpaView/Clothes", "cloth_2", false, 0),
            new BaseItem("3", "SpaView/Clothes", "cloth_3", false, 0),
            new BaseItem("4", "SpaView/Clothes", "cloth_4", false, 0),
            new BaseItem("5", "SpaView/Clothes", "cloth_5", false, 0),
            new BaseItem("6", "SpaView/Clothes", "cloth_6", false, 0)
        };
        return itemDataList;
    }

    /// <summary>
    /// Ten entries with the sixth argument filled. The values are a shuffle of 10 to 100 in steps
    /// of 10, each used once: cheekshade_7 gets 100 and cheekshade_10 gets 10. List order therefore
    /// does not follow that value.
    /// </summary>
    public static ArrayList GetCheekShadeDataList()
    {
        ArrayList itemDataList = new ArrayList
        {
            new BaseItem("1", "MakeUpView/CheekShade", "cheekshade_1", false, 0, 20),
            new BaseItem("2", "MakeUpView/CheekShade", "cheekshade_2", false, 0, 30),
            new BaseItem("3", "MakeUpView/CheekShade", "cheekshade_3", false, 0, 50),
            new BaseItem("4", "MakeUpView/CheekShade", "cheekshade_4", false, 0, 60),
            new BaseItem("5", "MakeUpView/CheekShade", "cheekshade_5", false, 0, 40),
            new BaseItem("6", "MakeUpView/CheekShade", "cheekshade_6", false, 0, 70),
            new BaseItem("7", "MakeUpView/CheekShade", "cheekshade_7", false, 0, 100),
            new BaseItem("8", "MakeUpView/CheekShade", "cheekshade_8", false, 0, 80),
            new BaseItem("9", "MakeUpView/CheekShade", "cheekshade_9", false, 0, 90),
            new BaseItem("10", "MakeUpView/CheekShade", "cheekshade_10", false, 0, 10)
        };
        return itemDataList;
    }

    /// <summary>
    /// Ten entries, again using each of 10 to 100 exactly once. eyeshade_1 takes 10 and eyeshade_4
    /// takes 100, and the rest are in no sorted order.
    /// </summary>
    public static ArrayList GetEyeShadeDataList()
    {
        ArrayList itemDataList = new ArrayList
        {
            new BaseItem("1", "MakeUpView/EyeShade", "eyeshade_1", false, 0, 10),
            new BaseItem("2", "MakeUpView/EyeShade", "eyeshade_2", false, 0, 90),
            new BaseItem("3", "MakeUpView/EyeShade", "eyeshade_3", false, 0, 80),
            new BaseItem("4", "MakeUpView/EyeShade", "eyeshade_4", false, 0, 100),
            new BaseItem("5", "MakeUpView/EyeShade", "eyeshade_5", false, 0, 70),
            new BaseItem("6", "MakeUpView/EyeShade", "eyeshade_6", false, 0, 40),
            new BaseItem("7", "MakeUpView/EyeShade", "eyeshade_7", false, 0, 60),
            new BaseItem("8", "MakeUpView/EyeShade", "eyeshade_8", false, 0, 50),
            new BaseItem("9", "MakeUpView/EyeShade", "eyeshade_9", false, 0, 30),
            new BaseItem("10", "MakeUpView/EyeShade", "eyeshade_10", false, 0, 20)
        };
        return itemDataList;
    }

    /// <summary>
    /// Fifteen entries whose sixth argument repeats. 50 appears for eyelens_1 and eyelens_7, 70 for
    /// eyelens_3, 10 and 14, 80 for 11 and 15, and 90 for 5 and 12. That value cannot identify an
    /// entry; use the id or name instead.
    /// </summary>
    public static ArrayList GetEyeLensDataList()
    {
        ArrayList itemDataList = new ArrayList
        {
            new BaseItem("1", "MakeUpView/EyeLens", "eyelens_1", false, 0, 50),
            new BaseItem("2", "MakeUpView/EyeLens", "eyelens_2", false, 0, 10),
            new BaseItem("3", "MakeUpView/EyeLens", "eyelens_3", false, 0, 70),
            new BaseItem("4", "MakeUpView/EyeLens", "eyelens_4", false, 0, 20),
            new BaseItem("5", "MakeUpView/EyeLens", "eyelens_5", false, 0, 90),
            new BaseItem("6", "MakeUpView/EyeLens", "eyelens_6", false, 0, 30),
            new BaseItem("7", "MakeUpView/EyeLens", "eyelens_7", false, 0, 50),
            new BaseItem("8", "MakeUpView/EyeLens", "eyelens_8", false, 0, 40),
            new BaseItem("9", "MakeUpView/EyeLens", "eyelens_9", false, 0, 60),
            new BaseItem("10", "MakeUpView/EyeLens", "eyelens_10", false, 0, 70),
            new BaseItem("11", "MakeUpView/EyeLens", "eyelens_11", false, 0, 80),
            new BaseItem("12", "MakeUpView/EyeLens", "eyelens_12", false, 0, 90),
            new BaseItem("13", "MakeUpView/EyeLens", "eyelens_13", false, 0, 100),
            new BaseItem("14", "MakeUpView/EyeLens", "eyelens_14", false, 0, 70),
            new BaseItem("15", "MakeUpView/EyeLens", "eyelens_15", false, 0, 80)
        };
        return itemDataList;
    }

    /// <summary>
    /// Fifteen entries. The sixth argument goes 10, 20, 30 for the first three and jumps to 70 at
    /// eyelash_4. From eyelash_8 it climbs by tens from 30, ending at 100 on eyelash_15.
    /// </summary>
    public static ArrayList GetEyeLashDataList()
    {
        ArrayList itemDataList = new ArrayList
        {
            new BaseItem("1", "MakeUpView/EyeLash", "eyelash_1", false, 0, 10),
            new BaseItem("2", "MakeUpView/EyeLash", "eyelash_2", false, 0, 20),
            new BaseItem("3", "MakeUpView/EyeLash", "eyelash_3", false, 0, 30),
            new BaseItem("4", "MakeUpView/EyeLash", "eyelash_4", false, 0, 70),
            new BaseItem("5", "MakeUpView/EyeLash", "eyelash_5", false, 0, 50),
            new BaseItem("6", "MakeUpView/EyeLash", "eyelash_6", false, 0, 60),
            new BaseItem("7", "MakeUpView/EyeLash", "eyelash_7", false, 0, 70),
            new BaseItem("8", "MakeUpView/EyeLash", "eyelash_8", false, 0, 30),
            new BaseItem("9", "MakeUpView/EyeLash", "eyelash_9", false, 0, 40),
            new BaseItem("10", "MakeUpView/EyeLash", "eyelash_10", false, 0, 50),
            new BaseItem("11", "MakeUpView/EyeLash", "eyelash_11", false, 0, 60),
            new BaseItem("12", "MakeUpView/EyeLash", "eyelash_12", false, 0, 70),
            new BaseItem("13", "MakeUpView/EyeLash", "eyelash_13", false, 0, 80),
            new BaseItem("14", "MakeUpView/EyeLash", "eyelash_14", false, 0, 90),
            new BaseItem("15", "MakeUpView/EyeLash", "eyelash_15", false, 0, 100)
        };
        return itemDataList;
    }

    /// <summary>
    /// Sixteen entries, and the only list here whose sixth argument leaves multiples of ten.
    /// earring_11 to earring_16 carry 85, 75, 65, 95, 45 and 55, while the first ten each take a
    /// different one of 10 to 100.
    /// </summary>
    public static ArrayList GetEarRingDataList()
    {
        ArrayList itemDataList = new ArrayList
        {
            new BaseItem("1", "MakeUpView/EarRing", "earring_1", false, 0, 50),
            new BaseItem("2", "MakeUpView/EarRing", "earring_2", false, 0, 100),
            new BaseItem("3", "MakeUpView/EarRing", "earring_3", false, 0, 20),
            new BaseItem("4", "MakeUpView/EarRing", "earring_4", false, 0, 40),
            new BaseItem("5", "MakeUpView/EarRing", "earring_5", false, 0, 60),
            new BaseItem("6", "MakeUpView/EarRing", "earring_6", false, 0, 30),
            new BaseItem("7", "MakeUpView/EarRing", "earring_7", false, 0, 80),
            new BaseItem("8", "MakeUpView/EarRing", "earring_8", false, 0, 70),
            new BaseItem("9", "MakeUpView/EarRing", "earring_9", false, 0, 10),
            new BaseItem("10", "MakeUpView/EarRing", "earring_10", false, 0, 90),
            new BaseItem("11", "MakeUpView/EarRing", "earring_11", false, 0, 85),
            new BaseItem("12", "MakeUpView/EarRing", "earring_12", false, 0, 75),
            new BaseItem("13", "MakeUpView/EarRing", "earring_13", false, 0, 65),
            new BaseItem("14", "MakeUpView/EarRing", "earring_14", false, 0, 95),
            new BaseItem("15", "MakeUpView/EarRing", "earring_15", false, 0, 45),
            new BaseItem("16", "MakeUpView/EarRing", "earring_16", false, 0, 55)
        };
        return itemDataList;
    }

    /// <summary>
    /// Seventeen entries whose sixth argument climbs from 10 at lips_1 to 100 at lips_10, then
    /// falls back by tens to 30 at lips_17. Each value from 30 to 90 occurs twice, for example 90
    /// on lips_9 and lips_11.
    /// </summary>
    public static ArrayList GetLipsDataList()
    {
        ArrayList itemDataList = new ArrayList
        {
            new BaseItem("1", "MakeUpView/Lips", "lips_1", false, 0, 10),
            new BaseItem("2", "MakeUpView/Lips", "lips_2", false, 0, 20),
            new BaseItem("3", "MakeUpView/Lips", "lips_3", false, 0, 30),
            new BaseItem("4", "MakeUpView/Lips", "lips_4", false, 0, 40),
            new BaseItem("5", "MakeUpView/Lips", "lips_5", false, 0, 50),
            new BaseItem("6", "MakeUpView/Lips", "lips_6", false, 0, 60),
            new BaseItem("7", "MakeUpView/Lips", "lips_7", false, 0, 70),
            new BaseItem("8", "MakeUpView/Lips", "lips_8", false, 0, 80),
            new BaseItem("9", "MakeUpView/Lips", "lips_9", false, 0, 90),
            new BaseItem("10", "MakeUpView/Lips", "lips_10", false, 0, 100),
            new BaseItem("11", "MakeUpView/Lips", "lips_11", false, 0, 90),
            new BaseItem("12", "MakeUpView/Lips", "lips_12", false, 0, 80),
            new BaseItem("13", "MakeUpView/Lips", "lips_13", false, 0, 70),
            new BaseItem("14", "MakeUpView/Lips", "lips_14", false, 0, 60),
            new BaseItem("15", "MakeUpView/Lips", "lips_15", false, 0, 50),
            new BaseItem("16", "MakeUpView/Lips", "lips_16", false, 0, 40),
            new BaseItem("17", "MakeUpView/Lips", "lips_17", false, 0, 30)
        };
        return itemDataList;
    }

    /// <summary>
    /// Twelve entries under "MakeUpView/Hair" with no sixth argument. This list is separate from
    /// the three character hair lists, which use per-character paths under SpaView.
    /// </summary>
    public static ArrayList GetHairDataList()
    {
        ArrayList itemDataList = new ArrayList
        {
            new BaseItem("1", "MakeUpView/Hair", "hair_1", false, 0),
            new BaseItem("2", "MakeUpView/Hair", "hair_2", false, 0),
            new BaseItem("3", "MakeUpView/Hair", "hair_3", false, 0),
            new BaseItem("4", "MakeUpView/Hair", "hair_4", false, 0),
            new BaseItem("5", "MakeUpView/Hair", "hair_5", false, 0),
            new BaseItem("6", "MakeUpView/Hair", "hair_6", false, 0),
            new BaseItem("7", "MakeUpView/Hair", "hair_7", false, 0),
            new BaseItem("8", "MakeUpView/Hair", "hair_8", false, 0),
            new BaseItem("9", "MakeUpView/Hair", "hair_9", false, 0),
            new BaseItem("10", "MakeUpView/Hair", "hair_10", false, 0),
            new BaseItem("11", "MakeUpView/Hair", "hair_11", false, 0),
            new BaseItem("12", "MakeUpView/Hair", "hair_12", false, 0)
        };
        return itemDataList;
    }

    /// <summary>
    /// Nine entries under "MakeUpView/Crown". The names crown_1 to crown_9 also appear in the
    /// dress-up crown list, so only the path tells the two apart.
    /// </summary>
    public static ArrayList GetCrownMakeUpDataList()
    {
        ArrayList itemDataList = new ArrayList
        {
            new BaseItem("1", "MakeUpView/Crown", "crown_1", false, 0),
            new BaseItem("2", "MakeUpView/Crown", "crown_2", false, 0),
            new BaseItem("3", "MakeUpView/Crown", "crown_3", false, 0),
            new BaseItem("4", "MakeUpView/Crown", "crown_4", false, 0),
            new BaseItem("5", "MakeUpView/Crown", "crown_5", false, 0),
            new BaseItem("6", "MakeUpView/Crown", "crown_6", false, 0),
            new BaseItem("7", "MakeUpView/Crown", "crown_7", false, 0),
            new BaseItem("8", "MakeUpView/Crown", "crown_8", false, 0),
            new BaseItem("9", "MakeUpView/Crown", "crown_9", false, 0)
        };
        return itemDataList;
    }

    /// <summary>
    /// Fourteen entries under "DressUpView/Crown". The first nine names match the make-up crown
    /// list; crown_10 to crown_14 exist only here.
    /// </summary>
    public static ArrayList GetCrownDressUpDataList()
    {
        ArrayList itemDataList = new ArrayList
        {
            new BaseItem("1", "DressUpView/Crown", "crown_1", false, 0),
            new BaseItem("2", "DressUpView/Crown", "crown_2", false, 0),
            new BaseItem("3", "DressUpView/Crown", "crown_3", false, 0),
            new BaseItem("4", "DressUpView/Crown", "crown_4", false, 0),
            new BaseItem("5", "DressUpView/Crown", "crown_5", false, 0),
            new BaseItem("6", "DressUpView/Crown", "crown_6", false, 0),
            new BaseItem("7", "DressUpView/Crown", "crown_7", false, 0),
            new BaseItem("8", "DressUpView/Crown", "crown_8", false, 0),
            new BaseItem("9", "DressUpView/Crown", "crown_9", false, 0),
            new BaseItem("10", "DressUpView/Crown", "crown_10", false, 0),
            new BaseItem("11", "DressUpView/Crown", "crown_11", false, 0),
            new BaseItem("12", "DressUpView/Crown", "crown_12", false, 0),
            new BaseItem("13", "DressUpView/Crown", "crown_13", false, 0),
            new BaseItem("14", "DressUpView/Crown", "crown_14", false, 0)
        };
        return itemDataList;
    }

    /// <summary>
    /// Six entries under "DressUpView/Backgrounds", named background_1 to background_6, with no
    /// sixth argument.
    /// </summary>
    public static ArrayList GetBackgroundsDataList()
    {
        ArrayList itemDataList = new ArrayList
        {
            new BaseItem("1", "DressUpView/Backgrounds", "background_1", false, 0),
            new BaseItem("2", "DressUpView/Backgrounds", "background_2", false, 0),
            new BaseItem("3", "DressUpView/Backgrounds", "background_3", false, 0),
            new BaseItem("4", "DressUpView/Backgrounds", "background_4", false, 0),
            new BaseItem("5", "DressUpView/Backgrounds", "background_5", false, 0),
            new BaseItem("6", "DressUpView/Backgrounds", "background_6", false, 0)
        };
        return itemDataList;
    }

    /// <summary>
    /// Twenty entries. The sixth argument runs 10, 30, 50, 70, 90 twice over dress_1 to dress_10,
    /// then 20, 40, 60, 80, 100 twice over dress_11 to dress_20. Each of the ten values is
    /// therefore shared by exactly two dresses.
    /// </summary>
    public static ArrayList GetDressesDataList()
    {
        ArrayList itemDataList = new ArrayList
        {
            new BaseItem("1", "DressUpView/Dress", "dress_1", false, 0, 10),
            new BaseItem("2", "DressUpView/Dress", "dress_2", false, 0, 30),
            new BaseItem("3", "DressUpView/Dress", "dress_3", false, 0, 50),
            new BaseItem("4", "DressUpView/Dress", "dress_4", false, 0, 70),
            new BaseItem("5", "DressUpView/Dress", "dress_5", false, 0, 90),
            new BaseItem("6", "DressUpView/Dress", "dress_6", false, 0, 10),
            new BaseItem("7", "DressUpView/Dress", "dress_7", false, 0, 30),
            new BaseItem("8", "DressUpView/Dress", "dress_8", false, 0, 50),
            new BaseItem("9", "DressUpView/Dress", "dress_9", false, 0, 70),
            new BaseItem("10", "DressUpView/Dress", "dress_10", false, 0, 90),
            new BaseItem("11", "DressUpView/Dress", "dress_11", false, 0, 20),
            new BaseItem("12", "DressUpView/Dress", "dress_12", false, 0, 40),
            new BaseItem("13", "DressUpView/Dress", "dress_13", false, 0, 60),
            new BaseItem("14", "DressUpView/Dress", "dress_14", false, 0, 80),
            new BaseItem("15", "DressUpView/Dress", "dress_15", false, 0, 100),
            new BaseItem("16", "DressUpView/Dress", "dress_16", false, 0, 20),
            new BaseItem("17", "DressUpView/Dress", "dress_17", false, 0, 40),
            new BaseItem("18", "DressUpView/Dress", "dress_18", false, 0, 60),
            new BaseItem("19", "DressUpView/Dress", "dress_19", false, 0, 80),
            new BaseItem("20", "DressUpView/Dress", "dress_20", false, 0, 100)
        };
        return itemDataList;
    }

    /// <summary>
    /// Thirteen entries. necklace_1 to necklace_5 take 20, 40, 60, 80 and 100, and necklace_6 to
    /// necklace_10 take 10 to 90 in steps of 20. necklace_11 to necklace_13 restart at 10, 30 and
    /// 50, repeating the values of necklace_6 to necklace_8.
    /// </summary>
    public static ArrayList GetNecklacesDataList()
    {
        ArrayList itemDataList = new ArrayList
        {
            new BaseItem("1", "DressUpView/Necklace", "necklace_1", false, 0, 20),
            new BaseItem("2", "DressUpView/Necklace", "necklace_2", false, 0, 40),
            new BaseItem("3", "DressUpView/Necklace", "necklace_3", false, 0, 60),
            new BaseItem("4", "DressUpView/Necklace", "necklace_4", false, 0, 80),
            new BaseItem("5", "DressUpView/Necklace", "necklace_5", false, 0, 100),
            new BaseItem("6", "DressUpView/Necklace", "necklace_6", false, 0, 10),
            new BaseItem("7", "DressUpView/Necklace", "necklace_7", false, 0, 30),
            new BaseItem("8", "DressUpView/Necklace", "necklace_8", false, 0, 50),
            new BaseItem("9", "DressUpView/Necklace", "necklace_9", false, 0, 70),
            new BaseItem("10", "DressUpView/Necklace", "necklace_10", false, 0, 90),
            new BaseItem("11", "DressUpView/Necklace", "necklace_11", false, 0, 10),
            new BaseItem("12", "DressUpView/Necklace", "necklace_12", false, 0, 30),
            new BaseItem("13", "DressUpView/Necklace", "necklace_13", false, 0, 50)
        };
        return itemDataList;
    }

    /// <summary>
    /// Eleven entries whose sixth argument rises by 10 from 10 at shoes_1 to 100 at shoes_10.
    /// shoes_11 wraps back to 10, matching shoes_1.
    /// </summary>
    public static ArrayList GetShoesDataList()
    {
        ArrayList itemDataList = new ArrayList
        {
            new BaseItem("1", "DressUpView/Shoes", "shoes_1", false, 0, 10),
            new BaseItem("2", "DressUpView/Shoes", "shoes_2", false, 0, 20),
            new BaseItem("3", "DressUpView/Shoes", "shoes_3", false, 0, 30),
            new BaseItem("4", "DressUpView/Shoes", "shoes_4", false, 0, 40),
            new BaseItem("5", "DressUpView/Shoes", "shoes_5", false, 0, 50),
            new BaseItem("6", "DressUpView/Shoes", "shoes_6", false, 0, 60),
            new BaseItem("7", "DressUpView/Shoes", "shoes_7", false, 0, 70),
            new BaseItem("8", "DressUpView/Shoes", "shoes_8", false, 0, 80),
            new BaseItem("9", "DressUpView/Shoes", "shoes_9", false, 0, 90),
            new BaseItem("10", "DressUpView/Shoes", "shoes_10", false, 0, 100),
            new BaseItem("11", "DressUpView/Shoes", "shoes_11", false, 0, 10)
        };
        return itemDataList;
    }

    /// <summary>
    /// Fourteen entries under "DressUpView/Bags" whose names use the singular "bag_N". The sixth
    /// argument falls by tens from 100 at bag_1 to 10 at bag_10, then climbs back to 50 at bag_14.
    /// </summary>
    public static ArrayList GetBagsDataList()
    {
        ArrayList itemDataList = new ArrayList
        {
            new BaseItem("1", "DressUpView/Bags", "bag_1", false, 0, 100),
            new BaseItem("2", "DressUpView/Bags", "bag_2", false, 0, 90),
            new BaseItem("3", "DressUpView/Bags", "bag_3", false, 0, 80),
            new BaseItem("4", "DressUpView/Bags", "bag_4", false, 0, 70),
            new BaseItem("5", "DressUpView/Bags", "bag_5", false, 0, 60),
            new BaseItem("6", "DressUpView/Bags", "bag_6", false, 0, 50),
            new BaseItem("7", "DressUpView/Bags", "bag_7", false, 0, 40),
            new BaseItem("8", "DressUpView/Bags", "bag_8", false, 0, 30),
            new BaseItem("9", "DressUpView/Bags", "bag_9", false, 0, 20),
            new BaseItem("10", "DressUpView/Bags", "bag_10", false, 0, 10),
            new BaseItem("11", "DressUpView/Bags", "bag_11", false, 0, 20),
            new BaseItem("12", "DressUpView/Bags", "bag_12", false, 0, 30),
            new BaseItem("13", "DressUpView/Bags", "bag_13", false, 0, 40),
            new BaseItem("14", "DressUpView/Bags", "bag_14", false, 0, 50)
        };
        return itemDataList;
    }

    /// <summary>
    /// Fifteen entries whose sixth argument falls from 50 at bracelet_1 to 10 at bracelet_5. It
    /// then rises by tens to 100 at bracelet_14, and bracelet_15 drops back to 10.
    /// </summary>
    public static ArrayList GetBraceletDataList()
    {
        ArrayList itemDataList = new ArrayList
        {
            new BaseItem("1", "DressUpView/Bracelet", "bracelet_1", false, 0, 50),
            new BaseItem("2", "DressUpView/Bracelet", "bracelet_2", false, 0, 40),
            new BaseItem("3", "DressUpView/Bracelet", "bracelet_3", false, 0, 30),
            new BaseItem("4", "DressUpView/Bracelet", "bracelet_4", false, 0, 20),
            new BaseItem("5", "DressUpView/Bracelet", "bracelet_5", false, 0, 10),
            new BaseItem("6", "DressUpView/Bracelet", "bracelet_6", false, 0, 20),
            new BaseItem("7", "DressUpView/Bracelet", "bracelet_7", false, 0, 30),
            new BaseItem("8", "DressUpView/Bracelet", "bracelet_8", false, 0, 40),
            new BaseItem("9", "DressUpView/Bracelet", "bracelet_9", false, 0, 50),
            new BaseItem("10", "DressUpView/Bracelet", "bracelet_10", false, 0, 60),
            new BaseItem("11", "DressUpView/Bracelet", "bracelet_11", false, 0, 70),
            new BaseItem("12", "DressUpView/Bracelet", "bracelet_12", false, 0, 80),
            new BaseItem("13", "DressUpView/Bracelet", "bracelet_13", false, 0, 90),
            new BaseItem("14", "DressUpView/Bracelet", "bracelet_14", false, 0, 100),
            new BaseItem("15", "DressUpView/Bracelet", "bracelet_15", false, 0, 10)
        };
        return itemDataList;
    }
}
