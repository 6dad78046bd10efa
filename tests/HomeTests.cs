/*
 * Drives the home scene through typed commands and checks visible texts, printed sound and music
 * lines, and saved DataGame values. Each test seeds saved data through Start's callback. The three
 * inventory keys fill the apple, bread and cheese counters in that order, and DATA_GOLD shows as
 * PetPoint. Panels are checked after a 0.6 second wait for them to close.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeTests : GameTest
{
    [Fact]
    public void HomeOpensWithTheOwnedPetWalkingUnderItsHpBar()
    {
        Assert.Contains("music MX_GameMenu 1", Start(() => DataGame.setI("Keyinventorycollectitem1", 3)));
        Assert.Equal(new[] { "0", "0", "3", "0" }, new[] { "PetPoint", "FoodApple", "FoodBread", "FoodCheese" }.Select(TextOf));
        Assert.Equal(1, Count("Pet("));
        GameObject pet = Find("Pet(Clone)");
        Vector3 before = pet.transform.position;
        // Polls once a second, for up to 60 seconds, until the pet has walked; the HP bar must
        // then sit at the pet's position.
        for (int i = 0; i < 60 && pet.transform.position.Equals(before); i++) Run("wait 1");
        Assert.NotEqual(before, pet.transform.position);
        Assert.Equal(pet.transform.position, Find("BarHP(Clone)").transform.position);
    }

    /// <summary>
    /// Presses at 60, 40, leaves the slot while pressed and releases at x, y; the default 320, 240
    /// lands the food within 0.1 of the world origin, as the second test checks.
    /// </summary>
    string DropFood(string slot, float x = 320, float y = 240) => Run("move 60 40", "down", "send " + slot + " OnPointerExit", $"move {x} {y}", "up");

    [Fact]
    public void DroppedFoodIsEatenAndAFullPetEarnsPoints()
    {
        Start(() => DataGame.setI("Keyinventorycollectitem0", 2));
        GameObject pet = Find("Pet(Clone)");
        for (int meal = 1; meal <= 2; meal++)
        {
            Assert.Contains("sound FX_FoodToGround 1", DropFood("FoodApple"));
            // Two apples count down: 1 after the first meal, 0 after the second.
            Assert.Equal((2 - meal).ToString(), TextOf("FoodApple"));
            GameObject food = Engine.Objects.Last(o => o.name == "Food(Clone)");
            Assert.True(food.activeSelf);
            Assert.True(food.transform.position.sqrMagnitude < 0.01f);
            // Setting the pet 0.5 above the food is close enough for it to eat within one 0.02
            // second wait.
            pet.transform.position = food.transform.position + new Vector3(0, 0.5f, 0);
            Assert.Contains("sound FX_FoodToPlayer 1", Run("wait 0.02"));
            Assert.False(food.activeSelf);
            // Each meal adds 0.5 to the HP bar; the second fills it to 1, and the full pet earns
            // 100 points, saved as gold.
            Assert.Equal(0.5f * meal, BarHPControl.instance.GetBarHPValue(pet.GetInstanceID()));
        }
        Assert.Equal("100", TextOf("PetPoint"));
        Assert.Equal(100, DataGame.getI("DATA_GOLD"));
    }

    [Fact]
    public void AnEmptySlotGivesNothingAndFoodReleasedOffTheYardIsLost()
    {
        Start(() => { DataGame.setI("Keyinventorycollectitem2", 1); DataGame.setI("Keyinventorycollectitem1", 1); });
        // The apple slot is empty, so the drag plays no drop sound.
        Assert.DoesNotContain("FX_FoodToGround", DropFood("FoodApple"));
        Assert.Equal("0", TextOf("FoodApple"));
        // Only a pressed pointer takes food, and one drag takes from one slot.
        Run("move 320 240", "send FoodBread OnPointerExit", "down", "up");
        // The cheese slot is left first and gives its one item; leaving bread too in the same drag
        // takes nothing from it, and releasing at 320, 470, off the yard, leaves no food.
        Assert.DoesNotContain("FX_FoodToGround", Run("move 60 40", "down", "send FoodCheese OnPointerExit", "send FoodBread OnPointerExit", "move 320 470", "up"));
        Assert.Equal("1", TextOf("FoodBread"));
        Assert.Equal(0, DataGame.getI("Keyinventorycollectitem2"));
        Assert.Equal(0, Count("Food("));
    }

    [Fact]
    public void TheShopSellsAPetForPetPoints()
    {
        Start(() => DataGame.setI("DATA_GOLD", 250));
        Run("send PanelMain ButtonShop");
        Assert.Equal("200", TextOf("ShopPet1"));
        Run("send ShopPet1 OnPointerClick");
        Assert.Equal("Do you want have pet Pet 1 with 200 pet point", TextOf("YesNoText"));
        Run("send PanelYesNo ButtonNo", "wait 0.6");
        Assert.False(Shown("PanelYesNo"));
        // With 250 points, buying ShopPet12 fails with a message and the error sound.
        Assert.Contains("sound FX_SoundNotifiUnComplete 1", Run("send ShopPet12 OnPointerClick", "send PanelYesNo ButtonYes"));
        Assert.Equal("Not enough pet point!", TextOf("MessageText"));
        Run("wait 0.6");
        Assert.False(Shown("PanelMessage"));
        Assert.Equal("250", TextOf("PetPoint"));
        Run("send ShopPet1 OnPointerClick", "send PanelYesNo ButtonYes");
        Assert.Equal("50", TextOf("PetPoint"));
        // The new pet joins the starting pet with id 0, and each gets its own bar.
        Assert.Equal(new[] { 0, 1 }, DataGame.getInventoryPet().Select(p => p.id));
        Assert.Equal(2, Count("Pet("));
        Assert.Equal(2, Count("BarHP("));
        Run("send PanelMain ButtonShop", "wait 0.6");
        Assert.False(Shown("PanelShopPet"));
    }

    [Fact]
    public void OptionsSaveTheMusicVolumeForTheNextMusic()
    {
        Start();
        Run("send PanelOption Show");
        Assert.Equal(1, Find("OptionMusic").GetComponent<Slider>().value);
        Run("set OptionMusic value 0.4", "send PanelOption ChangeValueMusic", "send PanelOption ButtonOk", "wait 0.6");
        Assert.False(Shown("PanelOption"));
        // The saved 0.4 volume is applied to the next track started.
        Assert.Contains("music MX_GamePlay 0.4", Run("send PanelMain ButtonPlay", "wait 0.1"));
    }

    [Fact]
    public void TheLeaderboardPrintsTheBestReportedScore()
    {
        Start();
        Plugin.GameServiceController.instance.ReportScore(7, "");
        // Only checks that a positive best is printed, not that it equals 7.
        Assert.Matches(@"leaderboard 0: best [1-9]\d*", Run("send PanelMain ButtonLeaderboard"));
    }

    [Fact]
    public void PlayLoadsGamePlayBehindTheLoadingPanel()
    {
        Start();
        Run("send PanelMain ButtonPlay");
        Assert.True(Shown("PanelLoading"));
        Assert.Contains("music MX_GamePlay 1", Run("wait 0.1"));
        Assert.False(Shown("PanelLoading"));
        Assert.DoesNotContain(Engine.Objects, o => o.name == "PanelMain");
        Assert.Single(Runners());
    }

    [Fact]
    public void DialogsRunTheirActionsAndCloseThemselves()
    {
        Start();
        LoadingControl loading = LoadingControl.instance;
        int yes = 0, ok = 0;
        loading.ShowYesNo(() => yes++, "Sure?");
        // No runs nothing; only the later Yes runs the action.
        Run("send PanelYesNo ButtonNo", "wait 0.6");
        loading.ShowYesNo(() => yes++, "Sure?");
        Run("send PanelYesNo ButtonYes", "wait 0.6");
        Assert.Equal(1, yes);
        Assert.False(Shown("PanelYesNo"));
        loading.ShowMsg("Hello");
        // The message enables the raycaster while shown and disables it again once hidden.
        Assert.True(loading.graphicRaycaster.enabled);
        Run("wait 0.6");
        Assert.False(Shown("PanelMessage"));
        Assert.False(loading.graphicRaycaster.enabled);
        PanelConfigOk panelOk = Find("PanelOk").GetComponent<PanelConfigOk>();
        panelOk.ShowPanelOk(() => ok++, "Done", new Color(1, 0, 0));
        Assert.Equal("Done", TextOf("OkText"));
        Assert.Equal(1, Find("OkText").GetComponent<Text>().color.r);
        Run("send PanelOk ButtonOK", "wait 0.6");
        // A null action only closes the panel, so ok stays at 1.
        panelOk.ShowPanelOk(null, "Again", new Color(0, 1, 0));
        Run("send PanelOk ButtonOK", "wait 0.6");
        Assert.Equal(1, ok);
        Assert.False(Shown("PanelOk"));
        Run("send PanelMain ButtonPlay", "wait 0.1", "send PanelVictory Show");
        Assert.True(Shown("PanelVictory"));
        Run("send PanelVictory Hide", "wait 0.6");
        Assert.False(Shown("PanelVictory"));
    }
}
