using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Does the engine's part: builds the two scenes from the game's scripts, as the scenes would, and
// runs the stand-in's frame loop on the keys read from standard input.
public static class Scenes
{
    static void Main()
    {
        SceneManager.Run(Console.In, Menu, Game);
    }

    // Scene 0.
    public static void Menu()
    {
        new GameObject("Menu").AddComponent<UIManager>();
    }

    // Scene 1. Prefabs and marks (respawn points, slot positions) are inactive, so that they are
    // neither updated nor drawn.
    public static void Game()
    {
        GameObject player = Place("Player", 0, 0);
        player.tag = "Player";
        Player playerScript = player.AddComponent<Player>();
        playerScript.speed = 3;
        playerScript.lifes = new[] { Place("Life", -7, 4), Place("Life", -6, 4), Place("Life", -5, 4) };
        playerScript.pulse = Place("Pulse", 0, 0);
        playerScript.endObj = Place("End", 0, 0);

        GameObject prefab_Enemy = Place("Enemy", 4, 3, false);
        prefab_Enemy.AddComponent<Enemy>().speed = 1;
        GameObject controller = new GameObject("GameController");
        GameController gameController = controller.AddComponent<GameController>();
        gameController.player = player;
        gameController.prefab_Enemy = prefab_Enemy;
        gameController.explosion = Place("Explosion", 0, 0);
        gameController.respawn = new[] { Place("Respawn", -4, -3, false), Place("Respawn", 4, -3, false) };
        gameController.timeToEnemy = 3;
        gameController.ratio = 2;

        Secuence secuence = controller.AddComponent<Secuence>();
        secuence.options = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            secuence.options[i] = Place("Symbol" + i, 0, 0, false);
        }
        secuence.posCombination = new[] { Place("Slot", -1, -4, false), Place("Slot", 0, -4, false), Place("Slot", 1, -4, false) };
        secuence.posCells = new[] { Place("Cell", -1, 4, false), Place("Cell", 0, 4, false), Place("Cell", 1, 4, false) };
        secuence.selector = Place("Selector", -1, -4);
    }

    static GameObject Place(string name, float x, float y, bool active = true)
    {
        GameObject placed = new GameObject(name);
        placed.transform.position = new Vector3(x, y);
        placed.SetActive(active);
        return placed;
    }
}
