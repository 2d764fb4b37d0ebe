/*
 * Checks the built scene: the materials controller exists, the stands come in order, and the
 * player starts at the furnace.
 */
using System.Linq;
using Xunit;

public class StartTests : SceneTest {
    [Fact]
    public void TheStartBuildsASceneThatRunsWithThePlayerAtTheFurnace() {
        Assert.NotNull(ForgeMaterialsController.Instance);
        Assert.Equal(new[] { typeof(Furnace), typeof(Anvil), typeof(GrindStone), typeof(CustomerLadder) }, Game.Stands.Select(stand => stand.GetType()));
        Assert.IsType<Furnace>(Game.Stands[Legs.standIndex]);
    }
}
