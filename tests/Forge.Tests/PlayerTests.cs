/*
 * Checks the player's controls and the materials' lifetimes. The tests cover stepping between
 * stands, pausing with P, and materials ageing away unless a stand works on them. They also cover
 * what stands and hands show as that life fades, and whether each material type and sound has a
 * file in Resources.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest {
    [Fact]
    public void ArrowsMoveOneStandAMoveAndStopAtTheEnds() {
        // At the furnace a left press leaves the index at 0.
        Press(KeyCode.LeftArrow);
        Assert.Equal(0, Legs.standIndex);
        Host.Frame(1 / 30f, KeyCode.RightArrow);
        Host.Frame(1 / 30f, KeyCode.RightArrow); // held on while the move lasts
        Assert.Equal(1, Legs.standIndex);
        // Waits for the move to end before the next presses.
        Run(0.2f);
        // From stand 1, three right presses reach 2, then 3, and the third one does nothing, so x
        // is the counter's 6.
        for (int i = 0; i < 3; i++) Press(KeyCode.RightArrow);
        Assert.Equal(3, Legs.standIndex);
        Assert.Equal(6, player.transform.position.x);
        Press(KeyCode.LeftArrow);
        Assert.Equal(2, Legs.standIndex);
    }

    [Fact]
    public void PStopsTimeMovesAndActsUntilPressedAgain() {
        // Lights the furnace, then pauses.
        Press(KeyCode.Space);
        Press(KeyCode.P);
        Run(15); // past the furnace's 2 s and the first customer's 10 s
        Press(KeyCode.RightArrow);
        Assert.Equal(0, Legs.standIndex);
        // While paused, the iron has not melted and no customer has come.
        Assert.Equal(ForgeMaterial.TYPE.RAW_IRON, Game.Stands[0].materialsIn[0].materialType);
        Assert.Empty(Game.clients);
        Press(KeyCode.P);
        // After 2 s unpaused the furnace is done, but Space while paused takes nothing; once
        // unpaused, Space picks up the iron.
        Run(2);
        Press(KeyCode.P);
        Press(KeyCode.Space);
        Assert.Null(Hands.materialWSlocie);
        Press(KeyCode.P);
        Press(KeyCode.Space);
        Assert.Equal(ForgeMaterial.TYPE.IRON, Hands.materialWSlocie.materialType);
    }

    [Fact]
    public void AMaterialAgesAndVanishesButNotWhileAStandWorksOnIt() {
        Iron();
        Run(25);
        // Iron held for 25 s vanishes from the hands.
        Assert.Null(Hands.materialWSlocie);
        Forge(2, 0);
        Press(KeyCode.Space); // the first of a katana's two hits
        StandBase anvil = Game.Stands[1];
        float life = anvil.materialsIn[0].GetHP();
        Run(1.5f);
        // The material's HP stays the same for 1.5 s of the hit.
        Assert.Equal(life, anvil.materialsIn[0].GetHP());
        // Once the hit has ended, ageing resumes and the anvil empties.
        Run(25);
        Assert.Empty(anvil.materialsIn);
    }

    [Fact]
    public void StandsAndThePlayerShowWhatTheyHoldFadingWithItsLife() {
        Animator animator = player.GetComponent<Animator>();
        GameObject anvil = Game.Stands[1].gameObject;
        Iron();
        Assert.Null(Game.Stands[0].GetComponentInChildren<Renderer>());
        Assert.NotNull(player.GetComponentInChildren<Renderer>());
        // The expected states follow the player's actions: 0 while holding iron, 3 after laying it
        // on the anvil, 2 after the hit.
        Assert.Equal(0, animator.GetInteger("state"));
        GoTo(1);
        Press(KeyCode.Space);
        Assert.Null(player.GetComponentInChildren<Renderer>());
        Assert.NotNull(anvil.GetComponentInChildren<Renderer>());
        Assert.Equal(3, animator.GetInteger("state"));
        Press(KeyCode.Space);
        Assert.Equal(2, animator.GetInteger("state"));
        Run(12.5f); // half of the blade's 25 s
        Assert.InRange(anvil.GetComponentInChildren<Renderer>().material.color.a, 0.6f, 0.7f);
        // Space picks up the blade, so the anvil shows nothing.
        Press(KeyCode.Space);
        Assert.Null(anvil.GetComponentInChildren<Renderer>());
    }

    [Fact]
    public void EveryMaterialShownAndEverySoundPlayedIsInTheResources() {
        // Each TYPE except NONE needs a .prefab named after it in Assets/Resources beside the
        // build, since only that extension loads as a GameObject.
        foreach (ForgeMaterial.TYPE type in Enum.GetValues<ForgeMaterial.TYPE>())
            if (type != ForgeMaterial.TYPE.NONE) Assert.IsType<GameObject>(Resources.Load(type.ToString(), typeof(GameObject)));
        // Any file with a sound's name and an extension other than .prefab loads as an AudioClip.
        foreach (string sound in new[] { SoundController.ogienZPieca, SoundController.kucie, SoundController.ostrzenie, SoundController.ruch,
                SoundController.bladZleWkladam, SoundController.dobrzeWkladam, SoundController.tuptaNinja, SoundController.ginieNinja })
            Assert.IsType<AudioClip>(Resources.Load(sound));
    }
}
