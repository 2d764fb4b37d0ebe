using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CustomerTests : SceneTest {
    [Fact]
    public void TheFirstWaveBringsItsThreeOrdersAndTheNextWaveItsOwnFromTheFirst() {
        List<ClientController> comers = new List<ClientController>();
        for (int frame = 0; frame < 45 * 30; frame++) {
            Host.Frame(1 / 30f);
            comers.AddRange(Game.clients.Except(comers));
        }
        Assert.Equal(new[] { ForgeMaterial.TYPE.SHURIKEN, ForgeMaterial.TYPE.KATANA, ForgeMaterial.TYPE.NAGINATA, ForgeMaterial.TYPE.SHURIKEN, ForgeMaterial.TYPE.KATANA },
            comers.Select(comer => comer.order.orderedWeapon));
    }

    [Fact]
    public void AfterACustomerGaveUpTheWeaponGoesToTheNextOne() {
        Run(23);
        Assert.Equal(1, Game.zabiciNinja);
        Press(KeyCode.L);
        Run(3);
        Assert.Equal(1, Game.ocaleniNinja);
        Assert.Equal(1, Game.zabiciNinja);
    }
}
