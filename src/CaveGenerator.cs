/*
 * Generates a cave level as a TileMap. Cellular-automaton smoothing turns random noise into a bool
 * grid in which true means solid. Create keeps regenerating the grid, the decoration mask and the
 * exit position until the exit is in bounds, differs from the fixed start cell, both cells are
 * open and a path joins them. The accepted grid is then turned into tiles, decorated, given an
 * exit tile and populated with enemies and possibly a boss, then packed. ApplyEnemies searches
 * PathFindBool without initializing it again, relying on the grid set up from the accepted
 * geometry in the loop's last pass.
 */
using System;
using UnityEngine;

public class CaveGenerator
{
    public static TileMap Create(CaveSettings settings, int level)
    {
        // The start cell is fixed at (7,6); rather than moving it, layouts where it is solid are
        // rejected below.
        Vector2 playerStartPosition = new Vector2(7, 6);
        GameEngine.desiredMainActorPosition = new Vector3(playerStartPosition.x, playerStartPosition.y, 0);

        TileMap map = new TileMap(settings.width, settings.height);

        bool[,] geometry;
        bool[,] flatGeometry;
        Vector2 toNextLevelPosition = Vector2.zero;
        // Every rejection regenerates the whole layout, not just the exit position, so each pass
        // is a fresh grid.
        while (true)
        {
            geometry = CreateGeometry(settings);
            flatGeometry = CreateMiscellaneousFlat(ref geometry, ref settings);
            toNextLevelPosition = RandomizePosition(settings.width, settings.height);

            // RandomizePosition can return values outside a small map: with height 10 the y roll
            // is -5 to 4.
            bool outOfBounds = toNextLevelPosition.x < 0 || toNextLevelPosition.x >= settings.width || toNextLevelPosition.y < 0 || toNextLevelPosition.y >= settings.height;
            if (outOfBounds)
            {
                continue;
            }

            if (playerStartPosition == toNextLevelPosition)
            {
                continue;
            }

            if (geometry[(int)playerStartPosition.x, (int)playerStartPosition.y] == true)
            {
                continue;
            }

            if (geometry[(int)toNextLevelPosition.x, (int)toNextLevelPosition.y] == true)
            {
                continue;
            }

            // Pathfinding runs only after the cheap checks pass, so it only searches layouts where
            // both cells are already open.
            PathFindBool.InitializeGrid(geometry);
            Path path = PathFindBool.FindPath(playerStartPosition, toNextLevelPosition);

            if (!path.isGoalWalkable)
                continue;

            break;
        }

        // ApplyExitTile runs after decoration so it can clear any decoration placed on the exit
        // cell.
        ProcedularGenerator.BuildGeometry(ref map, geometry, settings);
        ApplyMiscellaneous(ref map, ref flatGeometry, ref settings);
        ApplyExitTile(ref map, toNextLevelPosition, settings);
        // ApplyEnemies marks occupied cells true in geometry itself, so it runs after
        // BuildGeometry has turned that grid into tiles.
        ApplyEnemies(ref geometry, playerStartPosition, toNextLevelPosition, settings, level);

        map.Pack();
        return map;
    }

    static void ApplyMiscellaneous(ref TileMap map, ref bool[,] flats, ref CaveSettings settings)
    {
        for (int x = 0; x < flats.GetLength(0); x++)
        {
            for (int y = 0; y < flats.GetLength(1); y++)
            {
                if (flats[x,y])
                {
                    // One random miscellaneous_flat name is placed per marked cell; GetRandom
                    // throws if that list is empty.
                    map.PlaceMiscellaneousAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.miscellaneous_flat), 2), x, y);
                }
            }
        }
    }

    static bool[,] CreateMiscellaneousFlat(ref bool[,] map, ref CaveSettings settings)
    {
        bool[,] flats = new bool[map.GetLength(0), map.GetLength(1)];
        for (int x = 0; x < flats.GetLength(0); x++)
        {
            for (int y = 0; y < flats.GetLength(1); y++)
            {
                // Random.Range(0, 100) gives 0 to 99, so a chance of 10 matches 10 values, which
                // is 10%.
                flats[x, y] = !map[x, y] && UnityEngine.Random.Range(0, 100) < settings.miscellaneousFlatChance;
            }
        }
        return flats;
    }

    static void ApplyEnemies(ref bool[,] map, Vector2 startPosition, Vector2 endPosition, CaveSettings settings, int level)
    {
        // Integer Random.Range excludes the max: minMaxEnemyCount (3, 6) gives 3 to 5 enemies.
        int amount = UnityEngine.Random.Range((int)settings.minMaxEnemyCount.x, (int)settings.minMaxEnemyCount.y);
        int count = 0;

        while (count < amount)
        {
            // The rolls run to length - 1 exclusive, so the last row and column are never chosen.
            Vector2 position = new Vector2(UnityEngine.Random.Range(0, map.GetLength(0) - 1), UnityEngine.Random.Range(0, map.GetLength(1) - 1));
            // Rejects solid cells, the start and the exit, and cells taken by earlier enemies,
            // which are marked true below.
            if (map[(int)position.x, (int)position.y] || position == startPosition || position == endPosition)
                continue;

            Path path = PathFindBool.FindPath(startPosition, position);
            if (!path.isGoalWalkable)
                continue;

            Bestiary.ActorInfo enemyInfo = settings.bestiary.GetRandomActor();
            // Every entry has run out of spawns, so no more enemies are placed.
            if (enemyInfo == null)
                break;
            enemyInfo.position = position;
            GameEngine.spawner.SpawnActor(enemyInfo, false);

            map[(int)position.x, (int)position.y] = true;
            count++;
        }

        if (settings.bestiary.bossList.Count > 0 && settings.bestiary.bossList[0].m_count > 0)
        {
            // Only the first boss in the list is spawned, while it has spawns left, and it stands
            // on the exit tile. A copy is placed, so the bestiary's entry takes no position.
            settings.bestiary.bossList[0].m_count--;
            Bestiary.ActorInfo bossInfo = settings.bestiary.Copy(settings.bestiary.bossList[0]);
            bossInfo.position = endPosition;
            GameEngine.spawner.SpawnActor(bossInfo, false);
            map[(int)endPosition.x, (int)endPosition.y] = true;
        }
    }

    static void ApplyExitTile(ref TileMap map, Vector2 exitTilePosition, CaveSettings settings)
    {
        // Both layers are cleared first, so the exit replaces any wall or decoration already on
        // that cell.
        map.RemoveGeometryAt((int)exitTilePosition.x, (int)exitTilePosition.y);
        map.RemoveMiscellaneousAt((int)exitTilePosition.x, (int)exitTilePosition.y);

        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.nexts), 0), (int)exitTilePosition.x, (int)exitTilePosition.y);

        // The exit record carries this map's exit cell and the settings' nextLevelIndex.
        CaveSettings.ToNextLevel toNextLevel = new CaveSettings.ToNextLevel();
        toNextLevel.position = exitTilePosition;
        toNextLevel.nextLevelIndex = settings.toNextLevel.nextLevelIndex;

        map.SetToNext(toNextLevel);
    }

    static bool[,] CreateGeometry(CaveSettings settings)
    {
        bool[,] geometry = new bool[settings.width, settings.height];
        Initialize(ref geometry, settings.initChanceToStartSolid);

        for (int i = 0; i < settings.stepAmount; i++)
        {
            // Each step returns a new grid, so the loop replaces geometry; stepAmount 0 leaves the
            // raw noise.
            geometry = PerformSimulationStep(geometry, settings.neighboursToDie, settings.neighboursToRevive);
        }

        return geometry;
    }

    static void Initialize(ref bool[,] map, float initChanceToStartSolid)
    {
        for (int x = 0; x < map.GetLength(0); x++)
        {
            for (int y = 0; y < map.GetLength(1); y++)
            {
                // Each cell is solid with probability initChanceToStartSolid; 0.45 makes about 45%
                // of cells solid.
                bool solid = UnityEngine.Random.Range(0f, 1f) < initChanceToStartSolid;
                map[x, y] = solid;
            }
        }
    }

    static bool[,] PerformSimulationStep(bool[,] oldMap, int neighboursToDie, int neighboursToRevive)
    {
        // Results go into a fresh array, so every cell is judged on the previous step only, not on
        // cells already updated.
        bool[,] newMap = new bool[oldMap.GetLength(0), oldMap.GetLength(1)];
        for (int x = 0; x < newMap.GetLength(0); x++)
        {
            for (int y = 0; y < newMap.GetLength(1); y++)
            {
                int solidNeighbours = CountSolidNeighbours(oldMap, x, y);

                // With both thresholds at 4, a solid cell with 3 solid neighbours opens, and an
                // open cell needs 5 to become solid.
                if (oldMap[x, y])
                {
                    newMap[x, y] = solidNeighbours >= neighboursToDie;
                }
                else
                {
                    newMap[x, y] = solidNeighbours > neighboursToRevive;
                }
            }
        }
        return newMap;
    }

    static int CountSolidNeighbours(bool[,] map, int x, int y)
    {
        int count = 0;
        for (int i = -1; i < 2; i++)
        {
            for (int j = -1; j < 2; j++)
            {
                int neighbour_x = x + i;
                int neighbour_y = y + j;
                if (i == 0 && j == 0)
                {
                    continue;
                }

                else if (neighbour_x < 0 || neighbour_y < 0 || neighbour_x >= map.GetLength(0) || neighbour_y >= map.GetLength(1))
                {
                    // Off-map neighbours count as solid, so border cells keep high counts and the
                    // edge tends to stay wall; a corner already has 5.
                    count = count + 1;
                }

                else if (map[neighbour_x, neighbour_y])
                {
                    count = count + 1;
                }
            }
        }
        return count;
    }

    static Vector2 RandomizePosition(int width, int height)
    {
        // Integer ranges exclude the max: width 40 and height 30 give x 5 to 34 and y 15 to 24,
        // toward the high-y side of the map.
        float x = UnityEngine.Random.Range(5, width - 5);
        float y = UnityEngine.Random.Range(height - 15, height - 5);
        return new Vector2(x, y);
    }
}
