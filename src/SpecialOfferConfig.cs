public class SpecialOfferConfig
{
    [JsonSerializable("Id")]
    public string Id { get; set; }

    [JsonSerializable("DurationSeconds")]
    public int DurationSeconds { get; set; }

    [JsonSerializable("Reward")]
    public OfferEntryRewardConfig Reward { get; set; }
}
