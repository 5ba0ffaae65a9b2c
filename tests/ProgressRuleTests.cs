using Xunit;

/// <summary>The rules that saved progress rests on: how a pref merges with the cloud copy.</summary>
public class ProgressRuleTests : GameTest
{
	[Fact]
	public void APrefMergesWithTheCloudCopyByItsMergeType()
	{
		new Runner();
		PrefInt greater = new PrefInt("t_greater", Pref.MergeType.Greater, 0);
		greater.SetValue(5);
		greater.Merge(3L);
		Assert.Equal(5, greater.content);
		greater.Merge(9L);
		Assert.Equal(9, greater.content);

		PrefInt lower = new PrefInt("t_lower", Pref.MergeType.Lower, 0);
		lower.SetValue(5);
		lower.Merge(3L);
		Assert.Equal(3, lower.content);

		// A local setting keeps the device's value once it has one, and takes the cloud's otherwise.
		PrefInt local = new PrefInt("t_local", Pref.MergeType.Local, 0);
		local.Merge(2L);
		Assert.Equal(2, local.content);
		local.SetValue(4);
		local.Merge(7L);
		Assert.Equal(4, local.content);

		// A counter adds what this device gained on top of the cloud's total, and counts it once.
		PrefInt counter = new PrefInt("t_counter", Pref.MergeType.Incremental, 0);
		counter.SetValue(7);
		counter.Merge(50L);
		Assert.Equal(57, counter.content);
		counter.Uploaded();
		counter.SetValue(counter.content + 3);
		counter.Merge(57L);
		Assert.Equal(60, counter.content);

		// An unlock stays unlocked whichever side has it.
		PrefBool unlock = new PrefBool("t_unlock", Pref.MergeType.Greater, false);
		unlock.Merge(true);
		Assert.True(unlock.content);
		unlock.Merge(false);
		Assert.True(unlock.content);
	}

	[Fact]
	public void AStoredListKeepsWhatIsAddedAndRemovedForTheNextStart()
	{
		new Runner();
		PrefIntIncrementalUniqueList list = new PrefIntIncrementalUniqueList("t_list", Pref.MergeType.Greater);
		list.AddUnique(4, false);
		list.AddUnique(5, false);
		list.AddUnique(6, false);
		list.Remove(4);
		list.AddUnique(7, false);
		PrefIntIncrementalUniqueList read = new PrefIntIncrementalUniqueList("t_list", Pref.MergeType.Greater);
		Assert.Equal(new[] { 5, 6, 7 }, read.prefs.ConvertAll(p => p.content));
	}
}
