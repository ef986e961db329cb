/*
 * Generates a dungeon TileMap. The grid starts all solid (true), rectangular rooms are carved open
 * with the first centred on the fixed start cell, and PathFindDungeonDigger paths between room
 * centres are opened as roads. After decoration and tile building, Create rolls exit positions
 * around settings.toNextLevel.position until one is in bounds, open, distinct from the start and
 * reachable through PathFindBool. It then places decorations, the exit tile and enemies and packs
 * the map. The grid is fixed before the exit loop, so only the exit roll changes between passes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DungeonGenerator
{
    struct Room
    {
        /// <summary>
        /// The centre uses integer halves: x 4 and w 7 give a centre x of 7.
        /// </summary>
        public Vector2 center;
        public int x;
        public int y;
        public int w;
        public int h;
    }

    public static TileMap Create(DungeonSettings settings, int level)
    {
        Vector2 playerStartPosition = new Vector2(7, 6);
        GameEngine.desiredMainActorPosition = new Vector3(playerStartPosition.x, playerStartPosition.y, 0);

        TileMap map = new TileMap(settings.width, settings.height);

        bool[,] geometry;
        List<Vector2> roomCenters;
        Vector2 toNextLevelPosition = Vector2.zero;

        CreateRooms(out geometry, out roomCenters, settings, playerStartPosition);
        CreateRoads(ref geometry, ref roomCenters);

        var flatGeometry = CreateMiscellaneousFlat(ref geometry, ref settings);

        // BuildGeometry can run before the exit is chosen because, unlike the cave, the grid does
        // not change in the loop below.
        ProcedularGenerator.BuildGeometry(ref map, geometry, settings);

        while (true)
        {
            toNextLevelPosition = RandomizePosition(settings.toNextLevel.position, settings.toNextLevel.allowedRadius);

            bool outOfBounds = toNextLevelPosition.x < 0 || toNextLevelPosition.x >= settings.width || toNextLevelPosition.y < 0 || toNextLevelPosition.y >= settings.height;
            if (outOfBounds)
                continue;

            if (playerStartPosition == toNextLevelPosition)
                continue;

            if (geometry[(int)playerStartPosition.x, (int)playerStartPosition.y])
                continue;

            if (geometry[(int)toNextLevelPosition.x, (int)toNextLevelPosition.y])
                continue;

            PathFindBool.InitializeGrid(geometry);
            Path path = PathFindBool.FindPath(playerStartPosition, toNextLevelPosition);
            if (!path.isGoalWalkable)
                continue;

            break;
        }

        ApplyMiscellaneous(ref map, ref flatGeometry, ref settings);
        ApplyExitTile(ref map, toNextLevelPosition, settings);
        // Unlike the cave version, ApplyEnemies does not exclude the exit cell and places no boss.
        ApplyEnemies(ref geometry, playerStartPosition, settings);

        map.Pack();
        return map;
    }

    static void ApplyMiscellaneous(ref TileMap map, ref bool[,] flats, ref DungeonSettings settings)
    {
        for (int x = 0; x < flats.GetLength(0); x++)
        {
            for (int y = 0; y < flats.GetLength(1); y++)
            {
                if (flats[x, y])
                {
                    map.PlaceMiscellaneousAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.miscellaneous_flat), 2), x, y);
                }
            }
        }
    }

    static bool[,] CreateMiscellaneousFlat(ref bool[,] map, ref DungeonSettings settings)
    {
        bool[,] flats = new bool[map.GetLength(0), map.GetLength(1)];
        for (int x = 0; x < flats.GetLength(0); x++)
        {
            for (int y = 0; y < flats.GetLength(1); y++)
            {
                // Same test as the cave: a chance of 10 accepts rolls 0 to 9, which is 10%.
                flats[x, y] = !map[x, y] && settings.miscellaneousFlatChance > UnityEngine.Random.Range(0, 100);
            }
        }
        return flats;
    }

    static bool[,] CreateRooms(out bool[,] geometry, out List<Vector2> roomCenters, DungeonSettings settings, Vector2 startPosition)
    {
        // Everything starts solid; only rooms and roads are opened.
        geometry = new bool[settings.width, settings.height];
        for (int x = 0; x < settings.width; x++)
        {
            for (int y = 0; y < settings.height; y++)
            {
                geometry[x, y] = true;
            }
        }
        roomCenters = new List<Vector2>();
        // Passing the start cell centres the first room on it, so the player starts on open floor
        // unless clamping shifts the room.
        Room playerStartRoom = GetRandomRoom(settings, (int)startPosition.x, (int)startPosition.y);
        roomCenters.Add(playerStartRoom.center);
        for (int x = 0; x < playerStartRoom.w; x++)
        {
            for (int y = 0; y < playerStartRoom.h; y++)
            {
                geometry[playerStartRoom.x + x, playerStartRoom.y + y] = false;
            }
        }
        // The +1 makes the maximum inclusive; the start room counts toward the total, hence
        // roomsCount - 1 more rooms.
        int roomsCount = UnityEngine.Random.Range((int)settings.minMaxRoomCount.x, (int)settings.minMaxRoomCount.y + 1);
        for (int i = 0; i < roomsCount - 1; i++)
        {
            Room room = GetRandomRoom(settings);
            // A room whose centre repeats is discarded and i-- retries, so the count is of
            // distinct centres; overlapping rooms are still allowed.
            if (roomCenters.Contains(room.center))
            {
                i--;
            }
            else
            {
                roomCenters.Add(room.center);
                for (int x = 0; x < room.w; x++)
                {
                    for (int y = 0; y < room.h; y++)
                    {
                        geometry[room.x + x, room.y + y] = false;
                    }
                }
            }
        }
        return geometry;
    }

    static void CreateRoads(ref bool[,] geometry, ref List<Vector2> centers)
    {
        // Every ordered pair is tried, so each pair of rooms is searched in both directions.
        for (int i = 0; i < centers.Count; i++)
        {
            for (int j = 0; j < centers.Count; j++)
            {
                if (i == j)
                    continue;

                // The digger grid is rebuilt from the current geometry before each search, so
                // roads dug for earlier pairs are seen by later ones.
                PathFindDungeonDigger.InitializeGrid(geometry);
                Path path = PathFindDungeonDigger.FindPath(centers[i], centers[j]);
                // Pairs whose path cost does not exceed GetDistance() are skipped; otherwise
                // GetDistance() successive GetNextPoint() cells are opened.
                if (path.cost <= path.GetDistance())
                    continue;

                int distance = path.GetDistance();
                for (int x = 0; x < distance; x++)
                {
                    Vector2 point = path.GetNextPoint();
                    geometry[(int)point.x, (int)point.y] = false;
                }
            }
        }
    }

    static Room GetRandomRoom(DungeonSettings settings, int x = -1, int y = -1)
    {
        Room room;
        // The +1 makes the maximum width and height inclusive.
        room.w = UnityEngine.Random.Range((int)settings.minMaxRoomWidth.x, (int)settings.minMaxRoomWidth.y + 1);
        room.h = UnityEngine.Random.Range((int)settings.minMaxRoomHeight.x, (int)settings.minMaxRoomHeight.y + 1);

        // An x of -1 means no anchor was given, so the room is placed at random.
        if (x == -1)
        {
            // With width 40 and w 8, x is rolled from 1 to 33, since the max 40 - 4 - 2 = 34 is
            // excluded.
            room.x = UnityEngine.Random.Range(1, settings.width - room.w / 2 - 2);
            room.y = UnityEngine.Random.Range(1, settings.height - room.h / 2 - 2);
        }
        else
        {
            room.x = x - room.w / 2;
            room.y = y - room.h / 2;
        }

        // Continuing that example, x 33 gives 33 + 8 >= 40, so x becomes 40 - 8 - 2 = 30 and the
        // room ends at column 37.
        if (room.x + room.w >= settings.width)
        {
            room.x = settings.width - room.w - 2;
        }
        if (room.y + room.h >= settings.height)
        {
            room.y = settings.height - room.h - 2;
        }

        room.center = new Vector2(room.x + room.w / 2, room.y + room.h / 2);
        return room;
    }

    static void ApplyEnemies(ref bool[,] map, Vector2 startPosition, DungeonSettings settings)
    {
        // The max is exclusive as in the cave: minMaxEnemyCount (2, 5) gives 2 to 4 enemies.
        int amount = UnityEngine.Random.Range((int)settings.minMaxEnemyCount.x, (int)settings.minMaxEnemyCount.y);
        int count = 0;

        // The walkability grid is set up once from the finished layout, before any enemy is
        // placed.
        PathFindBool.InitializeGrid(map);
        while (count < amount)
        {
            // The last row and column are never rolled, since the integer max is exclusive.
            Vector2 position = new Vector2(UnityEngine.Random.Range(0, map.GetLength(0) - 1), UnityEngine.Random.Range(0, map.GetLength(1) - 1));
            if (map[(int)position.x, (int)position.y] || position == startPosition)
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
    }

    static void ApplyExitTile(ref TileMap map, Vector2 exitTilePosition, DungeonSettings settings)
    {
        // Clearing both layers lets the exit replace any wall or decoration on that cell.
        map.RemoveGeometryAt((int)exitTilePosition.x, (int)exitTilePosition.y);
        map.RemoveMiscellaneousAt((int)exitTilePosition.x, (int)exitTilePosition.y);

        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.nexts), 
            0), (int)exitTilePosition.x, (int)exitTilePosition.y);

        // SetToNext takes the cave's ToNextLevel type, so the dungeon values are copied into one.
        CaveSettings.ToNextLevel toNextLevel = new CaveSettings.ToNextLevel();
        toNextLevel.position = exitTilePosition;
        toNextLevel.nextLevelIndex = settings.toNextLevel.nextLevelIndex;

        map.SetToNext(toNextLevel);
    }

    static Vector2 RandomizePosition(Vector2 position, int radius)
    {
        // Offsets run from -radius to radius - 1: position (30, 20) with radius 3 gives x 27 to
        // 32. Radius 0 returns the position itself, as Range returns min when min equals max.
        float x = position.x + UnityEngine.Random.Range(-radius, radius);
        float y = position.y + UnityEngine.Random.Range(-radius, radius);
        return new Vector2(x, y);
    }
}
