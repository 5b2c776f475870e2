/*
 * Holds the global input lock and the current level pack. The pack defaults to the first entry of
 * PlayerData.packs, and OnPack switches it by index.
 */
using UnityEngine;

public class GameManager
{
    public static bool lockInput = false;

    public static LevelsPackManager curLevelsPack = PlayerData.packs[0];

    public static void NextLevel()
    {
        curLevelsPack.NextLevel();
    }

    public static void OnPack(int number)
    {
        curLevelsPack = PlayerData.packs[number];
    }
}
