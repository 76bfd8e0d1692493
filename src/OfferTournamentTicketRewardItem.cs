/*
 * Pairs a string tournament rank with an integer amount, each tagged with its JSON key.
 */
using OCFramework;

public class OfferTournamentTicketRewardItem
{
  [JsonSerializable("TournamentRank", null)]
  public string TournamentRank { get; set; }

  [JsonSerializable("Amount", null)]
  public int Amount { get; set; }
}
