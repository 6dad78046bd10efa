/*
 * Checks DataGame's saved-data helpers against empty saves: an unsaved count reads 0, an unsaved
 * music volume reads 1, and the pet list starts with pet 0 and appends each new pet with 0 hp.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DataGameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from cleared saves.
    /// </summary>
    public DataGameTests() => PlayerPrefs.DeleteAll();

    [Fact]
    public void UnsavedCountReadsZeroAndUnsavedVolumeReadsOne()
    {
        Assert.Equal(0, DataGame.getI("Keyinventorycollectitem0"));
        Assert.Equal(1, DataGame.getF("DATA_MUSIC"));
        DataGame.setF("DATA_MUSIC", 0.4f);
        Assert.Equal(0.4f, DataGame.getF("DATA_MUSIC"));
    }

    [Fact]
    public void NewPlayerOwnsPetZeroAndAddedPetsAreAppendedWithNoHp()
    {
        Assert.Equal(new[] { 0 }, DataGame.getInventoryPet().Select(p => p.id));
        DataGame.AddInventoryPet(4);
        DataGame.AddInventoryPet(1);
        var pets = DataGame.getInventoryPet();
        Assert.Equal(new[] { 0, 4, 1 }, pets.Select(p => p.id));
        Assert.All(pets, p => Assert.Equal(0, p.hp));
    }
}
