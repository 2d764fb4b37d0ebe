using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The scene that the start builds, played the way a player plays it: frames of 1/30 s with keys held
/// </summary>
public abstract class SceneTest {
    protected readonly GameObject player = Program.BuildScene();

    protected SceneTest() { Host.Frame(1 / 30f); }

    protected GameController Game { get { return GameController.Instance; } }
    protected CharacterMaterialController Hands { get { return player.GetComponent<CharacterMaterialController>(); } }
    protected CharacterMoveController Legs { get { return player.GetComponent<CharacterMoveController>(); } }

    /// <summary>Runs frames for about this many seconds, with these keys held in each.</summary>
    protected static void Run(float seconds, params KeyCode[] keys) {
        for (int frame = 0; frame < seconds * 30; frame++) Host.Frame(1 / 30f, keys);
    }

    /// <summary>Presses a key for one frame, lets it go, and lets a move of the player end.</summary>
    protected static void Press(KeyCode key) {
        Host.Frame(1 / 30f, key);
        Run(0.3f);
    }
}
