/*
 * Groups the reward fields of one offer entry: integer coin, star and unlimited-lives values, plus
 * lists of booster and tournament-ticket items.
 */
using OCFramework;
using System.Collections.Generic;

public class OfferEntryRewardConfig
{
  [JsonSerializable("Coins", null)]
  public int Coins { get; set; }

  /// <summary>
  /// The attribute's second argument names the list's element type, where the integer properties
  /// pass null.
  /// </summary>
  [JsonSerializable("Boosters", typeof (OfferBoosterRewardItem))]
  public List<OfferBoosterRewardItem> Boosters { get; set; }

  [JsonSerializable("TournamentTickets", typeof (OfferTournamentTicketRewardItem))]
  public List<OfferTournamentTicketRewardItem> TournamentTickets { get; set; }

  [JsonSerializable("Stars", null)]
  public int Stars { get; set; }

  [JsonSerializable("UnlimitedLives", null)]
  public int UnlimitedLives { get; set; }
}
