using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The scene that the start builds, played the way a player plays it: frames of 1/30 s with keys held
/// </summary>
public abstract class SceneTest {
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets a new scene.
    /// </summary>
    protected readonly GameObject player = Program.BuildScene();

    protected SceneTest() { Host.Frame(1 / 30f); }

    protected GameController Game { get { return GameController.Instance; } }
    protected CharacterMaterialController Hands { get { return player.GetComponent<CharacterMaterialController>(); } }
    protected CharacterMoveController Legs { get { return player.GetComponent<CharacterMoveController>(); } }

    /// <summary>Runs frames for about this many seconds, with no key held.</summary>
    protected static void Run(float seconds) {
        // About 30 frames a second: Run(2) runs 60 frames.
        for (int frame = 0; frame < seconds * 30; frame++) Host.Frame(1 / 30f);
    }

    /// <summary>Presses a key for one frame, lets it go, and lets a move of the player end.</summary>
    protected static void Press(KeyCode key) {
        Host.Frame(1 / 30f, key);
        // 0.3 s is longer than a move, so the next press is not swallowed by it.
        Run(0.3f);
    }

    /// <summary>Walks the player to a stand: 0 furnace, 1 anvil, 2 grindstone, 3 counter.</summary>
    protected void GoTo(int stand) {
        // Three moves are enough to cross all four stands; the loop stops as soon as the player
        // arrives.
        for (int i = 0; i < 3 && Legs.standIndex != stand; i++) Press(Legs.standIndex < stand ? KeyCode.RightArrow : KeyCode.LeftArrow);
    }

    /// <summary>Lights the furnace and picks up its iron.</summary>
    protected void Iron() {
        GoTo(0);
        Press(KeyCode.Space);
        // Waits just past the furnace's 2 s.
        Run(2.1f);
        Press(KeyCode.Space);
    }

    /// <summary>Lays irons on the anvil and hits them, each hit waited out.</summary>
    protected void Forge(int irons, int hits) {
        for (int i = 0; i < irons; i++) {
            Iron();
            GoTo(1);
            Press(KeyCode.Space);
        }
        for (int i = 0; i < hits; i++) {
            // Each hit is followed by 2 s, the time it takes.
            Press(KeyCode.Space);
            Run(2);
        }
    }
}
