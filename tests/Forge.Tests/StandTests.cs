/*
 * Drives each stand through the player's keys. The furnace lights, melts laid iron and refuses new
 * material while lit. The anvil turns irons and hits into blades, within its limits. The
 * grindstone sharpens blunt blades by turns and refuses others. The anvil and grindstone also
 * accept new material once a half-worked one has vanished.
 */
using UnityEngine;
using Xunit;

public class StandTests : SceneTest {
    [Fact]
    public void SpaceLightsTheFurnaceAndPicksUpItsIron() {
        // A lit furnace holds RAW_IRON; after 2.1 s it has become IRON.
        Press(KeyCode.Space);
        Assert.Equal(ForgeMaterial.TYPE.RAW_IRON, Game.Stands[0].materialsIn[0].materialType);
        Run(2.1f);
        Press(KeyCode.Space);
        Assert.Equal(ForgeMaterial.TYPE.IRON, Hands.materialWSlocie.materialType);
    }

    [Fact]
    public void AMaterialMeltsInAnEmptyFurnaceAndALitOneRefusesIt() {
        Forge(1, 1);
        Iron();
        // Laying iron in the empty furnace melts it back to RAW_IRON.
        Press(KeyCode.Space);
        Assert.Null(Hands.materialWSlocie);
        Assert.Equal(ForgeMaterial.TYPE.RAW_IRON, Game.Stands[0].materialsIn[0].materialType);
        GoTo(1);
        Press(KeyCode.Space);
        GoTo(0);
        // The lit furnace refuses the blunt shuriken, which stays in the hands.
        Press(KeyCode.Space);
        Assert.Equal(ForgeMaterial.TYPE.SHIRUKEN_BLUNT, Hands.materialWSlocie.materialType);
        Assert.Equal(ForgeMaterial.TYPE.RAW_IRON, Game.Stands[0].materialsIn[0].materialType);
    }

    [Theory]
    [InlineData(1, 1, ForgeMaterial.TYPE.SHIRUKEN_BLUNT)]
    [InlineData(2, 2, ForgeMaterial.TYPE.KATANA_BLUNT)]
    [InlineData(3, 2, ForgeMaterial.TYPE.NAGINATA_BLUNT)]
    [InlineData(4, 3, ForgeMaterial.TYPE.NODASHI_BLUNT)]
    public void IronsAndHitsOnTheAnvilMakeABladeThatItDoesNotTakeBack(int irons, int hits, ForgeMaterial.TYPE blade) {
        // Holds back the last hit, so the anvil has no blade yet.
        Forge(irons, hits - 1);
        Assert.Null(Game.Stands[1].materialOut);
        Press(KeyCode.Space);
        // During the hit a left press is ignored, so the player stays at the anvil.
        Press(KeyCode.LeftArrow);
        Assert.Equal(1, Legs.standIndex);
        Run(2);
        Press(KeyCode.Space);
        Assert.Equal(blade, Hands.materialWSlocie.materialType);
        // The anvil refuses the finished blade back.
        Press(KeyCode.Space);
        Assert.Equal(blade, Hands.materialWSlocie.materialType);
    }

    [Theory]
    [InlineData(4, 0)]
    [InlineData(2, 1)]
    public void TheAnvilRefusesAFifthIronAndAnIronAfterAHit(int irons, int hits) {
        // Either four irons fill the anvil or a hit has begun; either way the iron stays in the
        // hands and the count is unchanged.
        Forge(irons, hits);
        Iron();
        GoTo(1);
        Press(KeyCode.Space);
        Assert.Equal(ForgeMaterial.TYPE.IRON, Hands.materialWSlocie.materialType);
        Assert.Equal(irons, Game.Stands[1].materialsIn.Count);
    }

    [Theory]
    [InlineData(1, 1, 1, ForgeMaterial.TYPE.SHURIKEN)]
    [InlineData(2, 2, 2, ForgeMaterial.TYPE.KATANA)]
    public void TheGrindstoneSharpensABladeAndRefusesWhatIsNotBlunt(int irons, int hits, int turns, ForgeMaterial.TYPE weapon) {
        Forge(irons, hits);
        Press(KeyCode.Space);
        GoTo(2);
        Press(KeyCode.Space);
        Assert.NotNull(Game.Stands[2].GetComponentInChildren<Renderer>());
        // Every turn but the last leaves no output.
        for (int i = 1; i < turns; i++) {
            Press(KeyCode.Space);
            Run(1);
        }
        Assert.Null(Game.Stands[2].materialOut);
        Press(KeyCode.Space);
        Run(1);
        Press(KeyCode.Space);
        Assert.Equal(weapon, Hands.materialWSlocie.materialType);
        Assert.Null(Game.Stands[2].GetComponentInChildren<Renderer>());
        // The grindstone refuses an already sharp weapon.
        Press(KeyCode.Space);
        Assert.Equal(weapon, Hands.materialWSlocie.materialType);
    }

    [Fact]
    public void TheAnvilAndTheGrindstoneTakeNewMaterialWhenAHalfWorkedOneVanished() {
        // Two irons and one hit are left to vanish, then a katana blade gets one turn and is left
        // to vanish too.
        Forge(2, 1);
        Run(25);
        Forge(2, 2);
        Press(KeyCode.Space);
        GoTo(2);
        Press(KeyCode.Space);
        Press(KeyCode.Space);
        Run(25);
        Forge(1, 1);
        Press(KeyCode.Space);
        GoTo(2);
        Press(KeyCode.Space);
        Press(KeyCode.Space);
        Run(1);
        // After both have vanished, the grindstone still sharpens a new shuriken in one turn.
        Assert.Equal(ForgeMaterial.TYPE.SHURIKEN, Game.Stands[2].materialOut.materialType);
    }
}
