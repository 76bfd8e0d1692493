using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LorbeTo;
using UnityEngine;
using VelviNia.FeatureManager.Analytics;
using VelviNia.FeatureManager.DataClasses;
using Xunit;

// The scene, the clock, the fibers and the managers are static, as in the engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DataTests
{
    [Fact]
    public void UserSettingsAreReadUnderTheirShortKeys()
    {
        var json = "{\"le\":{},\"bo\":{\"inv\":{\"Hammer\":3},\"att\":{\"Shuffle\":1}},\"li\":4,\"co\":250," +
            "\"lu\":true,\"ft\":false,\"fi\":true,\"pu\":true,\"Lives\":9}";

        var settings = OCFramework.JsonSerializer.Deserialize<LegacyPrivateUserSettings>(json);

        Assert.NotNull(settings.LevelDatabaseState);
        Assert.Equal(4, settings.Lives);
        Assert.Equal(250, settings.Coins);
        Assert.True(settings.LikeUsFreeBeeConsumed);
        Assert.False(settings.FollowUsFreeBeeConsumedTwitter);
        Assert.True(settings.FollowFreeBeeConsumedInstagram);
        Assert.True(settings.IsPayingUser);
        Assert.Equal(3, settings.BoostManagerState.Inventory["Hammer"]);
        Assert.Equal(1, settings.BoostManagerState.NeedAttention["Shuffle"]);
    }

    [Fact]
    public void OfferRewardIsReadFromTheOffersResource()
    {
        var offers = OCFramework.JsonSerializer.Deserialize<List<SpecialOfferConfig>>(Resources.Load<TextAsset>("SpecialOffers").text);
        var reward = offers[0].Reward;

        Assert.Equal(500, reward.Coins);
        Assert.Equal(new[] { "Hammer:2", "Shuffle:1" }, reward.Boosters.Select(b => b.BoosterType + ":" + b.Amount));
        Assert.Equal("Gold", reward.TournamentTickets.Single().TournamentRank);
        Assert.Equal(1, reward.TournamentTickets.Single().Amount);
        Assert.Equal(10, reward.Stars);
        Assert.Equal(30, reward.UnlimitedLives);
    }

    [Fact]
    public void RewardedVideoIdentifiersAreTheConstantValuesInOrder()
    {
        Assert.Equal(new[] { "OutOfLives", "OutOfMoves", "Shop", "LevelObjective" }, RewardedVideoPlacement.GetIdentifiers());
    }

    [Fact]
    public void FeatureUnAvailableEventCarriesItsRequiredParams()
    {
        var analyticsEvent = new FeatureUnAvailableEvent(new FeatureData { Type = "tournament", Id = "t-7" }, "level too low");

        var attribute = typeof(FeatureUnAvailableEvent).GetCustomAttribute<EventAttribute>();
        var values = typeof(FeatureUnAvailableEvent).GetProperties(BindingFlags.Instance | BindingFlags.NonPublic)
            .ToDictionary(p => p.Name, p => ((RequiredParam<string>)p.GetValue(analyticsEvent)).Value);

        Assert.Equal("featureUnAvailable", attribute.Name);
        Assert.Equal("tournament", values["SubContext"]);
        Assert.Equal("t-7", values["SubContextId"]);
        Assert.Equal("level too low", values["Reason"]);
    }
}
