/*
 * Checks that starting scene 0 with no saved prefs writes a default save under the key inv.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests
{
    [Fact]
    public void StartOnEmptyPrefsWritesTheDefaultSave()
    {
        Game.Start(0);

        Assert.True(PlayerPrefs.HasKey("inv"));
        save saved = JsonUtility.FromJson<save>(PlayerPrefs.GetString("inv"));
        Assert.Equal(JsonUtility.ToJson(new save()), JsonUtility.ToJson(saved));
        Assert.True(saved.rate);
        Assert.Equal(CaseOpen.size, saved.ids.Length);
    }
}
