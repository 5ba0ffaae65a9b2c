/*
 * Maps player levels 1 to 10 to a fixed reward, as a type plus a value, and grants each level's
 * reward once. GetReward() reads the current level from MissionManagement. GiveReward checks and
 * updates the saved "lastlrwd" mark, then pays stars, feathers, piñatas or a pet according to the
 * reward's type. Rate forwards to SocialSins.
 */
using UnityEngine;

public class LevelRewardStats
{
  private bool shared;

  public void Rate()
  {
    SocialSins.instance.Rate();
  }

  public void Share()
  {
  }

  public static LevelRewardStats.LevelReward GetReward()
  {
    int level = MissionManagement.GetLevel();
    return LevelRewardStats.GetReward(level);
  }

  /// <summary>
  /// Stars, Rune and Pinata rewards use value as an amount, but Pet rewards use it as the pet index
  /// passed to PetStats. For example, level 4 gives pet 32.
  /// </summary>
  public static LevelRewardStats.LevelReward GetReward(int _level)
  {
    switch (_level)
    {
      case 1:
        return new LevelRewardStats.LevelReward()
        {
          type = LevelRewardStats.RewardType.Stars,
          value = 10000
        };
      case 2:
        return new LevelRewardStats.LevelReward()
        {
          type = LevelRewardStats.RewardType.Rune,
          value = 25
        };
      case 3:
        return new LevelRewardStats.LevelReward()
        {
          type = LevelRewardStats.RewardType.Pinata,
          value = 5
        };
      case 4:
        return new LevelRewardStats.LevelReward()
        {
          type = LevelRewardStats.RewardType.Pet,
          value = 32
        };
      case 5:
        return new LevelRewardStats.LevelReward()
        {
          type = LevelRewardStats.RewardType.Stars,
          value = 25000
        };
      case 6:
        return new LevelRewardStats.LevelReward()
        {
          type = LevelRewardStats.RewardType.Rune,
          value = 50
        };
      case 7:
        return new LevelRewardStats.LevelReward()
        {
          type = LevelRewardStats.RewardType.Stars,
          value = 50000
        };
      case 8:
        return new LevelRewardStats.LevelReward()
        {
          type = LevelRewardStats.RewardType.Pet,
          value = 37
        };
      case 9:
        return new LevelRewardStats.LevelReward()
        {
          type = LevelRewardStats.RewardType.Rune,
          value = 100
        };
      case 10:
        return new LevelRewardStats.LevelReward()
        {
          type = LevelRewardStats.RewardType.Pet,
          value = 30
        };
      // Levels outside 1 to 10, including 0 and negative levels, get a Stars reward of 0.
      default:
        return new LevelRewardStats.LevelReward()
        {
          type = LevelRewardStats.RewardType.Stars,
          value = 0
        };
    }
  }

  public static void GiveReward(int _level)
  {
    // Only a level above the saved mark pays. If lastlrwd is 3, calls for levels 2 and 3 return at
    // once, while a call for level 4 pays and moves the mark to 4. Skipping a level leaves its
    // reward unpaid.
    if (SaveCentral.GetInt("lastlrwd") >= _level)
      return;
    // The mark is written before paying.
    SaveCentral.SetInt("lastlrwd", _level, false);
    LevelRewardStats.LevelReward reward = LevelRewardStats.GetReward(_level);
    if (reward.type == LevelRewardStats.RewardType.Stars)
      Stats.AddSouls(reward.value);
    else if (reward.type == LevelRewardStats.RewardType.Rune)
    {
      // Rune rewards are credited through AddFeathers.
      Stats.AddFeathers(reward.value);
    }
    else
    {
      if (reward.type == LevelRewardStats.RewardType.Pinata)
        Stats.AddPinata(reward.value, true);
      else if (reward.type == LevelRewardStats.RewardType.Pet)
      {
        // This is read before OpenEgg runs, so it tells whether the pet was available before this
        // reward was given.
        bool isNew = !PetStats.PetAvailable(reward.value);
        // The announce fields are left set for other code to pick up.
        PetStats.announcePet = reward.value;
        PetStats.OpenEgg(reward.value);
        PetStats.announcePetNew = isNew;
      }
    }
  }

  public struct LevelReward
  {
    public LevelRewardStats.RewardType type;
    /// <summary>
    /// This is an amount for Stars, Rune and Pinata rewards and a pet index for Pet rewards.
    /// </summary>
    public int value;
  }

  public enum RewardType
  {
    Stars,
    Rune,
    Pinata,
    Pet,
  }
}
