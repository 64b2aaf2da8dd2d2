/// <summary>
/// The achievements branch of the cloud save. Each property name is its stored key, so renaming
/// one leaves the old saved value unread. Only the mainAchv counters the game writes are listed.
/// </summary>
public class AchivmentData
{
    public int mainAchv1 { get; set; }
    public int mainAchv3 { get; set; }
    public int mainAchv4 { get; set; }
    public int mainAchv5 { get; set; }
    public int mainAchv7 { get; set; }
    public int mainAchv8 { get; set; }
    public int mainAchv10 { get; set; }
    public int mainAchv11 { get; set; }
    public int mainAchv12 { get; set; }
    public int mainAchv13 { get; set; }
    public int mainAchv14 { get; set; }
    public int mainAchv15 { get; set; }
    public int mainAchv16 { get; set; }
    public int mainAchv17 { get; set; }
    public int mainAchv19 { get; set; }
    public int mainAchv20 { get; set; }
    public int mainAchv21 { get; set; }
    public int mainAchv23 { get; set; }
    public int mainAchv24 { get; set; }
    public int mainAchv25 { get; set; }
    public int mainAchv26 { get; set; }
    public int mainAchv28 { get; set; }
    public int mainAchv29 { get; set; }
    public int mainAchv30 { get; set; }
    /// <summary>
    /// The game reads a missing day as 1 and indexes day - 1, so 0 (saved before the key existed)
    /// or an absent key restores as 1.
    /// </summary>
    public int dailyAchvDay
    {
        get { return day; }
        set { day = value < 1 ? 1 : value; }
    }
    public string dailyAchvTime { get; set; }
    public int dayTask1 { get; set; }
    public int dayTask2 { get; set; }
    public int dayTask3 { get; set; }

    int day = 1;
}
