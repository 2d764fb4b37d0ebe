/*
 * Builds the forge scene and plays it in the terminal at about thirty frames a second. Main turns
 * the keys pressed since its last pass into KeyCodes and runs one Host frame of 1/30 s with them
 * held. It then prints the player's stand, what the player holds, and the saved and killed counts
 * whenever that line changes. BuildScene first resets Host and creates the GameController, the
 * stands, the player and the spawner that these frames drive.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: builds what Unity's scene would hold, then plays it in the terminal
/// </summary>
public static class Program {
    public static void Main() {
        GameObject player = BuildScene();
        string status = null;
        while (true) {
            // A fresh list on each pass means a key counts as held for just one frame, so
            // Input.GetKeyUp sees it let go on the next frame.
            List<KeyCode> keys = new List<KeyCode>();
            // Drains every pending press so several keys can share one frame; keys the switch does
            // not list are dropped.
            while (Console.KeyAvailable) {
                switch (Console.ReadKey(true).Key) {
                    case ConsoleKey.LeftArrow: keys.Add(KeyCode.LeftArrow); break;
                    case ConsoleKey.RightArrow: keys.Add(KeyCode.RightArrow); break;
                    case ConsoleKey.Spacebar: keys.Add(KeyCode.Space); break;
                    case ConsoleKey.P: keys.Add(KeyCode.P); break;
                    case ConsoleKey.L: keys.Add(KeyCode.L); break;
                }
            }
            // Game time advances 1/30 s per pass however long the pass really took.
            Host.Frame(1 / 30f, keys.ToArray());
            ForgeMaterial held = player.GetComponent<CharacterMaterialController>().materialWSlocie;
            string now = "stand: " + GameController.Instance.Stands[player.GetComponent<CharacterMoveController>().standIndex].GetType().Name
                + " | holds: " + (held == null ? "nothing" : held.materialType.ToString())
                + " | saved: " + GameController.Instance.ocaleniNinja + " | killed: " + GameController.Instance.zabiciNinja;
            // status starts null, so the first line always prints; after that only a changed line
            // prints.
            if (now != status) Console.WriteLine(status = now);
            Thread.Sleep(33);
        }
    }

    /// <summary>
    /// Builds the scene: the stands along x, the player at the furnace, the customers' spawner; returns the player
    /// </summary>
    public static GameObject BuildScene() {
        // Clearing the scene, the input and timeScale lets each call start from nothing, as every
        // test's new scene does.
        Host.NewScene();
        new GameObject().AddComponent<Constants>();
        new GameObject().AddComponent<ForgeMaterialsController>();
        GameController game = new GameObject().AddComponent<GameController>();
        // The stands sit 2 apart at x 0, 2, 4 and 6, in the order GameController.Stands lists
        // them, so standIndex 3 is the ladder at x 6.
        game.standFurnace = Stand<Furnace, FurnaceAnimationController>(0);
        game.standAnvil = Stand<Anvil, AnvilAnimationController>(2);
        game.standGrindStone = Stand<GrindStone, GrindStoneAnimationController>(4);
        game.standCustomerLadder = Stand<CustomerLadder, CustomerLadderAnimationController>(6);

        GameObject player = new GameObject();
        player.transform.position = game.standFurnace.transform.position + Constants.characterStandOffset;
        player.AddComponent<CharacterMoveController>();
        player.AddComponent<CharacterMaterialController>();
        player.AddComponent<Animator>();
        player.AddComponent<CharacterAnimationController>();

        // The customers' points all lie on z 2: they appear at x 3, queue from x 5, are served at
        // x 6 level with the ladder, and have their destination at x 9.
        ClientSpawner spawner = new GameObject().AddComponent<ClientSpawner>();
        spawner.firstDelay = 3;
        spawner.ladder = game.standCustomerLadder;
        spawner.spawnPoint = Point(3, 2);
        spawner.queueStart = Point(5, 2);
        spawner.counter = Point(6, 2);
        spawner.destination = Point(9, 2);
        // The client template is kept out of the scene, so its ClientController never runs until
        // Instantiate clones it in.
        spawner.client = Host.Prefab();
        spawner.client.AddComponent<ClientController>().speed = 3;
        return player;
    }

    /// <summary>
    /// Puts a stand's controller and its animation script on one new object at (x, 0, 0) and
    /// returns the controller for GameController's fields.
    /// </summary>
    static T Stand<T, TAnimation>(float x) where T : StandBase, new() where TAnimation : MonoBehaviour, new() {
        GameObject stand = Point(x, 0).gameObject;
        T controller = stand.AddComponent<T>();
        stand.AddComponent<TAnimation>();
        return controller;
    }

    /// <summary>
    /// An empty object at (x, 0, z): the stands stand at z 0, the customers walk at z 2
    /// </summary>
    static Transform Point(float x, float z) {
        Transform point = new GameObject().transform;
        point.position = new Vector3(x, 0, z);
        return point;
    }
}
