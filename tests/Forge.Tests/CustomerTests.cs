/*
 * Plays whole customer rounds in the scene that SceneTest builds. The rounds are forging and
 * serving a shuriken, laying a katana with L, the orders the waves bring, and a weapon passing on
 * after a customer gave up. Each test checks the saved and killed counts or the order in which
 * clients arrive.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CustomerTests : SceneTest {
    [Fact]
    public void TheCounterGivesAFinishedWeaponToTheCustomerWhoOrderedIt() {
        Forge(1, 1);
        Press(KeyCode.Space);
        GoTo(3);
        // The counter refuses a blunt blade, so it stays in the hands.
        Press(KeyCode.Space);
        Assert.Equal(ForgeMaterial.TYPE.SHIRUKEN_BLUNT, Hands.materialWSlocie.materialType);
        GoTo(2);
        // Lays the blade on the grindstone and turns it once; after a second the sharp shuriken is
        // picked up.
        Press(KeyCode.Space);
        Press(KeyCode.Space);
        Run(1);
        Press(KeyCode.Space);
        GoTo(3);
        Press(KeyCode.Space);
        Assert.Null(Hands.materialWSlocie);
        Run(5); // the first customer, who ordered a shuriken, has come, taken it and gone
        Assert.Equal(1, Game.ocaleniNinja);
        Assert.Equal(0, Game.zabiciNinja);
    }

    [Fact]
    public void LLaysAKatanaThatThePlayerCantTakeBackAndThatKillsACustomerWhoOrderedAShuriken() {
        Press(KeyCode.L);
        GoTo(3);
        // Space at the counter with empty hands does not lift the katana, so the hands stay empty.
        Press(KeyCode.Space);
        Assert.Null(Hands.materialWSlocie);
        Assert.Equal(ForgeMaterial.TYPE.KATANA, Game.standCustomerLadder.materialOut.materialType);
        Assert.NotNull(Game.standCustomerLadder.GetComponentInChildren<Renderer>());
        Run(14); // the first customer has come, taken the katana and gone
        Assert.Null(Game.standCustomerLadder.GetComponentInChildren<Renderer>());
        Assert.Equal(0, Game.ocaleniNinja);
        Assert.Equal(1, Game.zabiciNinja);
    }

    [Fact]
    public void TheFirstWaveBringsItsThreeOrdersAndTheNextWaveItsOwnFromTheFirst() {
        List<ClientController> comers = new List<ClientController>();
        // 45 s of frames; Except adds each client once, in the order it first appears.
        for (int frame = 0; frame < 45 * 30; frame++) {
            Host.Frame(1 / 30f);
            comers.AddRange(Game.clients.Except(comers));
        }
        Assert.Equal(new[] { ForgeMaterial.TYPE.SHURIKEN, ForgeMaterial.TYPE.KATANA, ForgeMaterial.TYPE.NAGINATA, ForgeMaterial.TYPE.SHURIKEN, ForgeMaterial.TYPE.KATANA },
            comers.Select(comer => comer.order.orderedWeapon));
    }

    [Fact]
    public void AfterACustomerGaveUpTheWeaponGoesToTheNextOne() {
        Run(23); // the first customer came at 10 s and gave up 10 s after reaching the queue; the second came at 17 s
        Assert.Equal(1, Game.zabiciNinja);
        // By the wave order, the second customer wants a katana, so the one L lays saves them.
        Press(KeyCode.L);
        Run(3);
        Assert.Equal(1, Game.ocaleniNinja);
        Assert.Equal(1, Game.zabiciNinja);
    }
}
