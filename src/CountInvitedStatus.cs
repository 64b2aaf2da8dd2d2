/// <summary>
/// Plain data holder: two nested objects, each carrying a single string count1, with no logic of
/// their own.
/// </summary>
public class CountInvitedStatus
{
    public countRewardReceived countRewardReceived { get; set; }
    public countRewardNotReceived countRewardNotReceived { get; set; }
}
public class countRewardReceived
{
    public string count1 { get; set; }
}
public class countRewardNotReceived
{
    public string count1 { get; set; }
}
