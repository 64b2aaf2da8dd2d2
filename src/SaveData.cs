/*
 * Holds save-game state as plain classes of auto-properties with no logic of their own: per-level
 * stars, open-animation and gift flags for levels 1 to 30, invite counters, interior boosts, and
 * product and equipment upgrades. CoreData and ProductDataHyper point to other classes from this
 * file, so a full record is a small tree whose branches are null until something assigns them.
 * Every member has a public getter and setter and nothing checks ranges, so each rule about legal
 * values lives in the code that reads and writes these objects. Level numbers appear only in
 * property names, and no member here takes a level index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// There is one star count per level, 1 through 30, and each starts 0. The property names act as the
/// JSON keys when LitJson maps this object, so renaming one leaves the old saved value unread.
/// Supporting a level 31 means adding a new property here, since nothing indexes these counts.
/// </summary>
public class StarsLevel
{
    /// <summary>
    /// The setters accept any int, including negatives or values above the game's star maximum, so
    /// any cap has to be applied by the caller before assigning.
    /// </summary>
    public int starsLevel1 { get; set; } 
    public int starsLevel2 { get; set; } 
    public int starsLevel3 { get; set; } 
    public int starsLevel4 { get; set; } 
    public int starsLevel5 { get; set; } 
    public int starsLevel6 { get; set; } 
    public int starsLevel7 { get; set; } 
    public int starsLevel8 { get; set; } 
    public int starsLevel9 { get; set; } 
    public int starsLevel10 { get; set; } 
    public int starsLevel11 { get; set; } 
    public int starsLevel12 { get; set; } 
    public int starsLevel13 { get; set; } 
    public int starsLevel14 { get; set; } 
    public int starsLevel15 { get; set; } 
    public int starsLevel16 { get; set; } 
    public int starsLevel17 { get; set; } 
    public int starsLevel18 { get; set; } 
    public int starsLevel19 { get; set; } 
    public int starsLevel20 { get; set; } 
    public int starsLevel21 { get; set; } 
    public int starsLevel22 { get; set; } 
    public int starsLevel23 { get; set; } 
    public int starsLevel24 { get; set; } 
    public int starsLevel25 { get; set; } 
    public int starsLevel26 { get; set; } 
    public int starsLevel27 { get; set; } 
    public int starsLevel28 { get; set; } 
    public int starsLevel29 { get; set; } 
    public int starsLevel30 { get; set; }  
}

/// <summary>
/// Thirty flags numbered like StarsLevel, one per level from 1 to 30, and every flag starts false
/// on construction. Because there is no indexer or array, code that works on level n has to name
/// animOpenLevel followed by that number. A level 31 would need a new property here as well as in
/// StarsLevel.
/// </summary>
public class AnimOpenLevel
{
    public bool animOpenLevel1 { get; set; }
    public bool animOpenLevel2 { get; set; }
    public bool animOpenLevel3 { get; set; }
    public bool animOpenLevel4 { get; set; }
    public bool animOpenLevel5 { get; set; }
    public bool animOpenLevel6 { get; set; }
    public bool animOpenLevel7 { get; set; }
    public bool animOpenLevel8 { get; set; }
    public bool animOpenLevel9 { get; set; }
    public bool animOpenLevel10 { get; set; }
    public bool animOpenLevel11 { get; set; }
    public bool animOpenLevel12 { get; set; }
    public bool animOpenLevel13 { get; set; }
    public bool animOpenLevel14 { get; set; }
    public bool animOpenLevel15 { get; set; }
    public bool animOpenLevel16 { get; set; }
    public bool animOpenLevel17 { get; set; }
    public bool animOpenLevel18 { get; set; }
    public bool animOpenLevel19 { get; set; }
    public bool animOpenLevel20 { get; set; }
    public bool animOpenLevel21 { get; set; }
    public bool animOpenLevel22 { get; set; }
    public bool animOpenLevel23 { get; set; }
    public bool animOpenLevel24 { get; set; }
    public bool animOpenLevel25 { get; set; }
    public bool animOpenLevel26 { get; set; }
    public bool animOpenLevel27 { get; set; }
    public bool animOpenLevel28 { get; set; }
    public bool animOpenLevel29 { get; set; }
    public bool animOpenLevel30 { get; set; }
}
/// <summary>
/// Both references start null on a new CoreData. Reading something like GiftLevelData.giftLevel5
/// before assigning a GiftLevelData instance throws a NullReferenceException, so whatever builds a
/// fresh record must create both children first.
/// </summary>
public class CoreData
{
    /// <summary>
    /// The property shares its name with its type. C# resolves GiftFinishData as the type or the
    /// member depending on context, so qualifying with this or the namespace can clear up ambiguity
    /// when editing nearby code.
    /// </summary>
    public GiftFinishData GiftFinishData { get; set; } 
	public GiftLevelData GiftLevelData { get; set; }
}

/// <summary>
/// One flag per level from 1 to 30, using the same numbering as StarsLevel and AnimOpenLevel, and
/// all false until set. Nothing ties a flag here to the star count of the same level.
/// </summary>
public class GiftFinishData
{
    public bool giftFinish1 { get; set; }
    public bool giftFinish2 { get; set; }
    public bool giftFinish3 { get; set; }
    public bool giftFinish4 { get; set; }
    public bool giftFinish5 { get; set; }
    public bool giftFinish6 { get; set; }
    public bool giftFinish7 { get; set; }
    public bool giftFinish8 { get; set; }
    public bool giftFinish9 { get; set; }
    public bool giftFinish10 { get; set; }
    public bool giftFinish11 { get; set; }
    public bool giftFinish12 { get; set; }
    public bool giftFinish13 { get; set; }
    public bool giftFinish14 { get; set; }
    public bool giftFinish15 { get; set; }
    public bool giftFinish16 { get; set; }
    public bool giftFinish17 { get; set; }
    public bool giftFinish18 { get; set; }
    public bool giftFinish19 { get; set; }
    public bool giftFinish20 { get; set; }
    public bool giftFinish21 { get; set; }
    public bool giftFinish22 { get; set; }
    public bool giftFinish23 { get; set; }
    public bool giftFinish24 { get; set; }
    public bool giftFinish25 { get; set; }
    public bool giftFinish26 { get; set; }
    public bool giftFinish27 { get; set; }
    public bool giftFinish28 { get; set; }
    public bool giftFinish29 { get; set; }
    public bool giftFinish30 { get; set; }
}

/// <summary>
/// Flags exist only for multiples of five, from 5 to 30, which gives six members in all. Level 12,
/// for example, has no entry, while levels 10 and 15 do. Adding a level 35 milestone means adding
/// giftLevel35 by hand.
/// </summary>
public class GiftLevelData
{
	public bool giftLevel5 { get; set; }
	public bool giftLevel10 { get; set; }
	public bool giftLevel15 { get; set; }
	public bool giftLevel20 { get; set; }
	public bool giftLevel25 { get; set; }
	public bool giftLevel30 { get; set; }
}

/// <summary>
/// The four counters start at 0 and inviteCode starts null, so a reader that checks for a missing
/// code has to handle null and not only an empty value.
/// </summary>
public class InviteData
{
    public int cancelInvite { get; set; }
    /// <summary>
    /// countReward and countRewardReceived are separate ints with no link between them here, so any
    /// rule that the received count stays at or below the earned count is kept by callers.
    /// </summary>
    public int countReward { get; set; }
    public int countRewardReceived { get; set; }
    public int showInvitePanelCount { get; set; }
    public string inviteCode { get; set; }
}

/// <summary>
/// The first twelve members follow one pattern per item: a plain int, an int with the suffix
/// Chorno, and a string with the suffix Remain. The Remain values are strings rather than numbers
/// or time types, so they start null and any reader has to parse them and cope with null.
/// </summary>
public class InteriorDataHyper
{
   public int abSardKon { get; set; }
   public int abSardKonChorno { get; set; }
   public string abSardKonRemain { get; set; }
   public int goldan { get; set; }
   public int goldanChorno { get; set; }
   public string goldanRemain { get; set; }
   public int kolerGazi { get; set; }
   public int kolerGaziChorno { get; set; }
   public string kolerGaziRemain { get; set; }
   public int saat { get; set; }
   public int saatChorno { get; set; }
   public string saatRemain { get; set; }
   /// <summary>
   /// These three ints stand alone and fall outside the per-item triple pattern above, and each
   /// starts at 0.
   /// </summary>
   public int addCustomer { get; set; }
   public int addTime { get; set; }
   public int addTipAmount { get; set; }
}

/// <summary>
/// Five category references, each typed by the class of the same name defined below and each null
/// until assigned. Code that walks all products has to visit each category by name, because they
/// share no base type or collection.
/// </summary>
public class ProductDataHyper
{
    public Tangholat Tangholat { get; set; } 
	public Khsokbar Khsokbar { get; set; }
	public Labaniyat Labaniyat { get; set; }
	public Protein Protein { get; set; }
	public Tajhizat Tajhizat { get; set; }
}

/// <summary>
/// Seventeen products, each stored as the triple Level, Income, Unlocked, which makes fifty-one
/// ints. Unlocked is an int, not a bool, so the type itself does not limit it to 0 and 1. The class
/// name is spelled Tangholat, while Tajhizat uses Tanagholat in its member names, so a text search
/// for one spelling misses the other.
/// </summary>
public class Tangholat
{
   public int robGojeLevel { get; set; }
   public int robGojeIncome { get; set; }
   public int robGojeUnlocked { get; set; }
   public int chipsLevel { get; set; }
   public int chipsIncome { get; set; }
   public int chipsUnlocked { get; set; }
   public int roghanLevel { get; set; }
   public int roghanIncome { get; set; }
   public int roghanUnlocked { get; set; }
   public int keykLevel { get; set; }
   public int keykIncome { get; set; }
   public int keykUnlocked { get; set; }
   public int saboonLevel { get; set; }
   public int saboonIncome { get; set; }
   public int saboonUnlocked { get; set; }
   public int macaroniLevel { get; set; }
   public int macaroniIncome { get; set; }
   public int macaroniUnlocked { get; set; }
   public int roghanZeytonLevel { get; set; }
   public int roghanZeytonIncome { get; set; }
   public int roghanZeytonUnlocked { get; set; }
   public int kolocheLevel { get; set; }
   public int kolocheIncome { get; set; }
   public int kolocheUnlocked { get; set; }
   public int adasLevel { get; set; }
   public int adasIncome { get; set; }
   public int adasUnlocked { get; set; }
   public int noshabeLevel { get; set; }
   public int noshabeIncome { get; set; }
   public int noshabeUnlocked { get; set; }
   public int pofakLevel { get; set; }
   public int pofakIncome { get; set; }
   public int pofakUnlocked { get; set; }
   public int shampooLevel { get; set; }
   public int shampooIncome { get; set; }
   public int shampooUnlocked { get; set; }
   public int sosGojeLevel { get; set; }
   public int sosGojeIncome { get; set; }
   public int sosGojeUnlocked { get; set; }
   public int lobiaLevel { get; set; }
   public int lobiaIncome { get; set; }
   public int lobiaUnlocked { get; set; }
   public int tonMahiLevel { get; set; }
   public int tonMahiIncome { get; set; }
   public int tonMahiUnlocked { get; set; }
   public int khiyarshoorLevel { get; set; }
   public int khiyarshoorIncome { get; set; }
   public int khiyarshoorUnlocked { get; set; }
   public int namakLevel { get; set; }
   public int namakIncome { get; set; }
   public int namakUnlocked { get; set; }
}

/// <summary>
/// Ten products, each stored as the same Level, Income, Unlocked triple. The class and its property
/// in ProductDataHyper are spelled Khsokbar, while Tajhizat writes Khoshkbar, so a search on either
/// spelling finds only half of the related members.
/// </summary>
public class Khsokbar
{
    public int pesteLevel { get; set; }
    public int pesteIncome { get; set; }
    public int pesteUnlocked { get; set; }
    public int badomLevel { get; set; }
    public int badomIncome { get; set; }
    public int badomUnlocked { get; set; }
    public int gerdooLevel { get; set; }
    public int gerdooIncome { get; set; }
    public int gerdooUnlocked { get; set; }
    public int fandoghLevel { get; set; }
    public int fandoghIncome { get; set; }
    public int fandoghUnlocked { get; set; }
	/// <summary>
	/// This line is indented with a tab rather than spaces, but it belongs to the same triple
	/// pattern as its neighbours.
	/// </summary>
	public int chaeeLevel { get; set; }
    public int chaeeIncome { get; set; }
    public int chaeeUnlocked { get; set; }
    public int tokhmeAftabLevel { get; set; }
    public int tokhmeAftabIncome { get; set; }
    public int tokhmeAftabUnlocked { get; set; }
    public int tokhmeJaponiLevel { get; set; }
    public int tokhmeJaponiIncome { get; set; }
    public int tokhmeJaponiUnlocked { get; set; }
    public int shokolat1Level { get; set; }
    public int shokolat1Income { get; set; }
    public int shokolat1Unlocked { get; set; }
    public int shokolat2Level { get; set; }
    public int shokolat2Income { get; set; }
    public int shokolat2Unlocked { get; set; }
    public int berenjLevel { get; set; }
    public int berenjIncome { get; set; }
    public int berenjUnlocked { get; set; }
}

/// <summary>
/// Nine products, each stored as the Level, Income, Unlocked triple, which gives twenty-seven ints
/// that all start at 0.
/// </summary>
public class Labaniyat
{
    public int khameLevel { get; set; }
    public int khameIncome { get; set; }
    public int khameUnlocked { get; set; }
    public int kareLevel { get; set; }
    public int kareIncome { get; set; }
    public int kareUnlocked { get; set; }
    public int shirLevel { get; set; }
    public int shirIncome { get; set; }
    public int shirUnlocked { get; set; }
    public int panirLevel { get; set; }
    public int panirIncome { get; set; }
    public int panirUnlocked { get; set; }
    public int doghLevel { get; set; }
    public int doghIncome { get; set; }
    public int doghUnlocked { get; set; }
    public int kashkLevel { get; set; }
    public int kashkIncome { get; set; }
    public int kashkUnlocked { get; set; }
    public int tokhmMorghLevel { get; set; }
    public int tokhmMorghIncome { get; set; }
    public int tokhmMorghUnlocked { get; set; }
    public int asalLevel { get; set; }
    public int asalIncome { get; set; }
    public int asalUnlocked { get; set; }
    public int mastLevel { get; set; }
    public int mastIncome { get; set; }
    public int mastUnlocked { get; set; }
}

/// <summary>
/// Ten products, each stored as the Level, Income, Unlocked triple. Unlocked is an int here, the
/// same as in the other product categories.
/// </summary>
public class Protein
{
    public int hotdogLevel { get; set; }
    public int hotdogIncome { get; set; }
    public int hotdogUnlocked { get; set; }
    public int panirGodaLevel { get; set; }
    public int panirGodaIncome { get; set; }
    public int panirGodaUnlocked { get; set; }
    public int koktelLevel { get; set; }
    public int koktelIncome { get; set; }
    public int koktelUnlocked { get; set; }
    public int kalbasMorghLevel { get; set; }
    public int kalbasMorghIncome { get; set; }
    public int kalbasMorghUnlocked { get; set; }
    public int kalbasGoshtLevel { get; set; }
    public int kalbasGoshtIncome { get; set; }
    public int kalbasGoshtUnlocked { get; set; }
    public int panirMozarelaLevel { get; set; }
    public int panirMozarelaIncome { get; set; }
    public int panirMozarelaUnlocked { get; set; }
    public int mahiShirLevel { get; set; }
    public int mahiShirIncome { get; set; }
    public int mahiShirUnlocked { get; set; }
    public int sosisAlmaniLevel { get; set; }
    public int sosisAlmaniIncome { get; set; }
    public int sosisAlmaniUnlocked { get; set; }
    public int mahiSalemonLevel { get; set; }
    public int mahiSalemonIncome { get; set; }
    public int mahiSalemonUnlocked { get; set; }
    public int gharchLevel { get; set; }
    public int gharchIncome { get; set; }
    public int gharchUnlocked { get; set; }
}

/// <summary>
/// Eight pieces of equipment, each stored as Level, a second value, then Unlocked. The middle
/// member changes meaning by item: Time for the dastgah entries, Count for the ghafase entries, and
/// Punch for mangane. Code therefore cannot treat this class like the product categories, whose
/// middle member is always Income.
/// </summary>
public class Tajhizat
{
    public int dastgahDokhtProteinLevel { get; set; }
    public int dastgahDokhtProteinTime { get; set; }
    public int dastgahDokhtProteinUnlocked { get; set; }
    public int dastgahDokhtTanagholatLevel { get; set; }
    public int dastgahDokhtTanagholatTime { get; set; }
    public int dastgahDokhtTanagholatUnlocked { get; set; }
    public int ghafaseProteinLevel { get; set; }
    /// <summary>
    /// Each ghafase entry carries a Count where the dastgah entries carry a Time, so code reading
    /// the middle value must choose by item name.
    /// </summary>
    public int ghafaseProteinCount { get; set; }
    public int ghafaseProteinUnlocked { get; set; }
    public int ghafaseTanagholatLevel { get; set; }
    public int ghafaseTanagholatCount { get; set; }
    public int ghafaseTanagholatUnlocked { get; set; }
    public int manganeLevel { get; set; }
    /// <summary>
    /// mangane is the one item with a Punch value, which has no equivalent anywhere else in this
    /// class.
    /// </summary>
    public int manganePunch { get; set; }
    public int manganeUnlocked { get; set; }
    public int ghafaseKhoshkbarLevel { get; set; }
    public int ghafaseKhoshkbarCount { get; set; }
    public int ghafaseKhoshkbarUnlocked { get; set; }
    public int dastgahStrechLevel { get; set; }
    public int dastgahStrechTime { get; set; }
    public int dastgahStrechUnlocked { get; set; }
    public int ghafaseLabaniatLevel { get; set; }
    public int ghafaseLabaniatCount { get; set; }
    public int ghafaseLabaniatUnlocked { get; set; }
}
