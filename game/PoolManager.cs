/*
 * Lays out a row of level tiles. Each new tile is a random prefab placed SpawnDistance further
 * along x than the last, and once the count passes ExistingTileLimit the oldest is destroyed. A
 * TileIndex divisible by 3 gives a propane tile. The other tiles come from the one-, two- or
 * three-obstacle sets, according to a difficulty that ChangeDifficulty raises. Awake registers the
 * static instance, hides AreaLiberated in levels without an armory and spawns the first tile.
 * SpecifyNewTile adds each further one.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoolManager : MonoBehaviour
{
    [Header("Menu Variables")]
    public GameObject AreaLiberated;
    public GameObject UITopBar;
    public bool levelContainsArmory;

    [Header("Spawning Tile Variables")]
    [Tooltip("How much padding between tiles do you want")]
    public float SpawnDistance;
    [Tooltip("This is to make sure that the tile don't exceed this limit")]
    public int ExistingTileLimit;
    /// <summary>
    /// Values divisible by 3 pick a propane tile. The value grows by one per spawned tile.
    /// </summary>
    [Tooltip("This will decide if it's an obstacle tile or a propane tile")]
    public int TileIndex;
    [Tooltip("This will only hold tiles with one type of obstacle")]
    public GameObject[] OneObstacleTiles;
    [Tooltip("This will only hold tiles with two types of obstacle")]
    public GameObject[] TwoObstacleTiles;
    [Tooltip("This will only hold tiles with three types of obstacle")]
    public GameObject[] ThreeObstacleTiles;
    [Tooltip("This will only hold tiles with propane tanks")]
    public GameObject[] PropaneTiles;
    [Tooltip("This is will hold the existing tiles")]
    public List<GameObject> ExistingTiles = new List<GameObject>();
    /// <summary>
    /// The first spawned tile is placed relative to this one's position. Each new tile then takes
    /// its place.
    /// </summary>
    [Tooltip("Put the default tile in the this first")]
    public GameObject LastExistingTile;

    private enum BossDifficulty
    {
        Easy,
        Medium,
        Hard
    }

    /// <summary>
    /// Starts at Easy, the enum's default value.
    /// </summary>
    private BossDifficulty bossDifficulty;

    public static PoolManager SelfPoolManager;

    private void Awake()
    {
        SelfPoolManager = this;
        InvisibleAreaLiberated();
        SpecifyNewTile();
    }

    void OnDestroy()
    {
        // Clearing the static reference stops it pointing at a destroyed manager.
        SelfPoolManager = null;
    }

    private void InvisibleAreaLiberated()
    {
        if (!levelContainsArmory)
        {
            AreaLiberated.SetActive(false);
        }
    }

    #region Difficulty

    public void ChangeDifficulty()  //change the difficulty of the boss if the boss is ready to spawn
    {
        // Easy becomes Medium and any other value becomes Hard, so repeated calls stop at Hard.
        if (bossDifficulty == BossDifficulty.Easy)
        {
            bossDifficulty = BossDifficulty.Medium;
        }
        else
        {
            bossDifficulty = BossDifficulty.Hard;
        }
    }
    #endregion

    #region Tile Handler

    //spawn a tile
    public void SpecifyNewTile()
    {
        //This is random variable to hold the maximum of tiles
        var MaximumRandom = Random.Range(0, 51);
        //some tiles has fixed amount of existing tries, so it wont have a new "fancy spawn". This is just a rule
        if ((TileIndex % 3) != 0)
        {
            // With TileIndex 4, 4 % 3 is 1, so an obstacle tile is chosen. MaximumRandom runs from
            // 0 to 50, and 25 of those 51 values exceed 25 and take the easier set. On Medium, a
            // one-obstacle tile therefore comes about half the time. The index then becomes 5, and
            // at 6 a propane tile follows.
            switch (bossDifficulty)
            {
                case BossDifficulty.Easy:
                    CreateNewTile(OneObstacleTiles[Random.Range(0, OneObstacleTiles.Length)]);
                    break;
                case BossDifficulty.Medium:
                    if (MaximumRandom > 25)
                    {
                        CreateNewTile(OneObstacleTiles[Random.Range(0, OneObstacleTiles.Length)]);
                    }
                    else
                    {
                        CreateNewTile(TwoObstacleTiles[Random.Range(0, TwoObstacleTiles.Length)]);
                    }
                    break;
                case BossDifficulty.Hard:
                    if (MaximumRandom > 25)
                    {
                        CreateNewTile(TwoObstacleTiles[Random.Range(0, TwoObstacleTiles.Length)]);
                    }
                    else
                    {
                        CreateNewTile(ThreeObstacleTiles[Random.Range(0, ThreeObstacleTiles.Length)]);
                    }
                    break;
                default:
                    break;
            }
        }
        else
        {
            CreateNewTile(PropaneTiles[Random.Range(0, PropaneTiles.Length)]);
        }

    }

    private void CreateNewTile(GameObject NewTile)
    {
        // Picking the same object as the last tile rolls again. TileIndex is not advanced on this
        // path, so the same tile category is chosen again.
        if (LastExistingTile == NewTile)
        {
            SpecifyNewTile();
            return;
        }
        else
        {
            var SpawnedTile = (GameObject)Instantiate(NewTile, new Vector3(LastExistingTile.transform.position.x + SpawnDistance, LastExistingTile.transform.position.y,
        LastExistingTile.transform.position.z), Quaternion.identity);
            ExistingTiles.Add(SpawnedTile);
            LastExistingTile = SpawnedTile;
            CheckNumberOfExistingTiles();
            TileIndex += 1;
        }
    }
    #endregion

    #region utilities
    private void CheckNumberOfExistingTiles()
    {
        // This removes at most one tile per call. It runs after every addition, so with a limit of
        // 5 the sixth tile removes the first.
        if (ExistingTiles.Count > ExistingTileLimit)
        {
            var oldestTile = ExistingTiles[0];
            ExistingTiles.Remove(oldestTile);
            Destroy(oldestTile);
        }
    }


    public void BossIsDefeated()
    {
    }

    private float AllPurposeTimer(float Timer)
    {
        return Timer;
    }
    #endregion
}
