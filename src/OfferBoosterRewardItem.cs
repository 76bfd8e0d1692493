/*
 * Pairs a string booster type with an integer amount, each tagged with its JSON key.
 */
using OCFramework;

public class OfferBoosterRewardItem
{
  [JsonSerializable("BoosterType", null)]
  public string BoosterType { get; set; }

  [JsonSerializable("Amount", null)]
  public int Amount { get; set; }
}
