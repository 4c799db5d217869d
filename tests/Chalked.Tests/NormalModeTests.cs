using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Chalked.Tests
{
    /// <summary>
    /// Normal mode and its result screen, reached in trial through the main menu's Normal tile and
    /// the difficulty screen's trial level.
    /// </summary>
    [Collection("Controller")]
    public class NormalModeTests
    {
        // A tile is 100020 / 600 = 166 units for the enemies and helpers, 166.7 for the hero.
        const float EnemyTile = 166f, HeroTile = 166.7f;

        /// <summary>Main menu, Normal tile, difficulty screen, trial level: play starts.</summary>
        static object StartNormalMode(GameRunner game, int enemies, int bombSeconds)
        {
            game.ToMainMenu();
            game.Press(Keys.Down);   // Reverse -> Normal tile
            Assert.True(game.PressUntilStateLeaves(Keys.Space));
            Assert.Equal(3, game.State);
            // Shortens play: fewer enemies and a short bomb fuse in the trial level's values.
            GameRunner.Set(game.Part("difficulty"), "NMamountOfEnemies", enemies);
            GameRunner.Set(game.Part("difficulty"), "NMenemyBombSetTime", bombSeconds);
            // A picks the trial level; stepping stops on the frame that starts play, before the
            // mode's first update.
            object difficulty = game.Part("difficulty");
            for (int i = 0; i < 20 && !GameRunner.Get<bool>(difficulty, "moveAllDown"); i++)
                game.Press(Keys.Space);
            Assert.True(game.Until(() => game.State == 4, 300), "play did not start, state " + game.State);
            return game.Part("normalMode");
        }

        static void Hold(GameRunner game, Keys key, int frames)
        {
            GamePad.TestKeys.Add(key);
            game.Frames(frames);
            GamePad.TestKeys.Remove(key);
        }

        static IList List(object owner, string field) { return GameRunner.Get<IList>(owner, field); }

        static Vector2 Tile(object character) { return GameRunner.Get<Vector2>(character, "npcTileMapPOS"); }

        static Vector2 HeroTileOf(object normalMode) { return GameRunner.Get<Vector2>(normalMode, "playerTileMapPOS"); }

        static float Chebyshev(Vector2 a, Vector2 b) { return Math.Max(Math.Abs(a.X - b.X), Math.Abs(a.Y - b.Y)); }

        /// <summary>Moves an enemy or helper onto a tile (row, column), as its own Update would.</summary>
        static void Place(object character, float row, float col)
        {
            GameRunner.Set(character, "npcPOS", new Vector3(col * EnemyTile, 0, row * EnemyTile));
            GameRunner.Set(character, "npcTileMapPOS", new Vector2(row, col));
        }

        static void PlaceHero(object normalMode, float row, float col)
        {
            GameRunner.Set(normalMode, "playerPOS", new Vector3((col + 0.5f) * HeroTile, 60, (row + 0.5f) * HeroTile));
        }

        [Fact]
        public void HeroMovesTurnsPlacesFlagsAndCatchesEnemiesUntilTheResultScreen()
        {
            using (GameRunner game = new GameRunner())
            {
                object normal = StartNormalMode(game, 2, 1);
                object world = GameRunner.Get<object>(normal, "world");
                int[,] closed = GameRunner.Get<int[,]>(world, "tileMapClosed");
                IList enemies = List(normal, "npcEnemyGroup");
                IList helpers = List(normal, "npcHelperGroup");
                List<bool> destroyed = GameRunner.Get<List<bool>>(world, "buildingsDestroyed");
                Assert.Equal(2, enemies.Count);

                // Shortens the first enemy's walk: it starts on the road just below the Bakery
                // before it has chosen a building.
                Place(enemies[0], 300, 515);

                // Right stick turns 0.1 rad a frame, from the start's 2.2 to face the hero west.
                Func<float> turn = () => GameRunner.Get<float>(normal, "playerControlROT");
                Assert.Equal(2.2f, turn());
                GamePad.TestKeys.Add(Keys.L);
                Assert.True(game.Until(() => turn() < 1.65f, 30), "the right stick did not turn the hero");
                GamePad.TestKeys.Remove(Keys.L);
                Assert.InRange(turn(), 1.45f, 1.65f);

                // Left stick runs the hero west from the road east of the Hobby Store into its wall.
                PlaceHero(normal, 205, 445);
                game.Frames(1);
                Hold(game, Keys.W, 60);
                Vector2 hero = HeroTileOf(normal);
                Assert.InRange(hero.Y, 431, 441);
                Assert.InRange(hero.X, 204, 207);
                Assert.Equal(1, closed[(int)hero.X, (int)hero.Y]);

                // Y opens the map with the arrow on the hero; the stick moves the arrow a tile a
                // frame east along the road; A places a flag there and a helper comes out to it.
                game.Press(Keys.Y);
                Assert.True(GameRunner.Get<bool>(normal, "isSettingCallInNode"));
                Assert.True(GameRunner.Get<bool>(world, "viewingMap"));
                Hold(game, Keys.D, 20);
                Vector2 flag = GameRunner.Get<Vector2>(normal, "callInArrowTilePOS");
                Assert.InRange(flag.Y, hero.Y + 15, hero.Y + 30);
                game.Press(Keys.Space);
                Assert.False(GameRunner.Get<bool>(normal, "isSettingCallInNode"));
                Assert.Single(List(normal, "listOfCallinNodesPOS"));
                Assert.Single(helpers);
                object helper = helpers[0];
                Assert.True(game.Until(() => GameRunner.Get<bool>(helper, "wait"), 600), "the helper did not come out");
                Assert.InRange(Chebyshev(Tile(helper), flag), 0, 1);
                // Every enemy steers clear of the hero and of the helper where it is now.
                foreach (object enemy in enemies)
                {
                    List<Vector2> range = GameRunner.Get<List<Vector2>>(enemy, "listOfRangePOS");
                    Assert.Equal(HeroTileOf(normal), range[0]);
                    Assert.Equal(Tile(helper), range[1]);
                }

                // An enemy 3 tiles from the helper, on the side away from the hero, is caught.
                object second = enemies[1];
                Vector2 at = Tile(helper);
                Place(second, at.X, at.Y + 3);
                game.Frames(1);
                Assert.True(GameRunner.Get<bool>(second, "isCaught"), "the helper did not catch the enemy");

                // The first enemy, started on the road below the Bakery, blows it up.
                Assert.True(game.Until(() => destroyed.Contains(true), 900), "no building was blown up");
                Assert.Equal(4, game.State);

                // An enemy 3 tiles from the hero is caught by the hero.
                object first = enemies[0];
                hero = HeroTileOf(normal);
                Place(first, hero.X + 3, hero.Y);
                game.Frames(1);
                Assert.Equal(1, GameRunner.Get<int>(first, "tagged"));

                // Caught enemies fall and leave; with none left the level ends on the result screen.
                Assert.True(game.Until(() => game.State != 4, 200), "the level did not end");
                Assert.Equal(7, game.State);
                Assert.True(GameRunner.Get<bool>(normal, "playerWon"));
                int standing = destroyed.GetRange(0, 30).FindAll(d => !d).Count;
                Assert.InRange(standing, 1, 29);
                Assert.Equal(standing, GameRunner.Get<int>(game.Part("resultScreen"), "buildingsLeftStanding"));
            }
        }

        /// <summary>
        /// An enemy arming Gallery, Small Office or Coffee Shop, whose bomb tiles lie west of the
        /// centre road (column 360) but past the map's half (300), is caught when the hero and a
        /// helper stand at the building's two doors.
        /// </summary>
        [Fact]
        public void HeroAndHelperAtBothDoorsCatchTheEnemyInsideBuildingsByTheCentreRoads()
        {
            using (GameRunner game = new GameRunner())
            {
                object normal = StartNormalMode(game, 3, 12);
                object world = GameRunner.Get<object>(normal, "world");
                List<int> rows = GameRunner.Get<List<int>>(world, "buildingListRows");
                List<int> cols = GameRunner.Get<List<int>>(world, "buildingListCols");
                IList enemies = List(normal, "npcEnemyGroup");
                game.Press(Keys.Y);
                game.Press(Keys.Space);   // a flag on the hero's tile calls a helper
                object helper = Assert.Single(List(normal, "npcHelperGroup"));

                string[] names = { "Gallery", "SmallOffice", "CoffeeShop" };
                int[] index = { 15, 27, 7 };   // their entries in the building lists
                for (int i = 0; i < names.Length; i++)
                {
                    Func<string, int> door = field => GameRunner.Get<int>(world, "building" + names[i] + "_" + field);
                    PlaceHero(normal, door("door1Row"), door("door1Col"));
                    Place(helper, door("door2Row"), door("door2Col"));
                    object enemy = enemies[i];
                    Place(enemy, rows[index[i]], cols[index[i]]);
                    game.Frames(1);
                    Assert.True(GameRunner.Get<bool>(enemy, "isCaught"), names[i] + ": the enemy inside was not caught");
                }
            }
        }

        [Fact]
        public void EnemyAndHelperPathsEndOnTheirGoalAndShortcutsKeepThemJoined()
        {
            using (GameRunner game = new GameRunner())
            {
                object normal = StartNormalMode(game, 1, 12);
                object enemy = Assert.Single(List(normal, "npcEnemyGroup"));
                Assert.True(game.Until(() => GameRunner.Get<bool>(enemy, "hasChosenNode"), 10));

                // An enemy one row below its building's goal tile plots a path that ends there.
                int index = GameRunner.Get<int>(enemy, "usingNPCSharedListIdx");
                int goalRow = GameRunner.Get<List<int>>(enemy, "listOfBuildingRows")[index];
                int goalCol = GameRunner.Get<List<int>>(enemy, "listOfBuildingCols")[index];
                Place(enemy, goalRow + 1, goalCol);
                GameRunner.Set(enemy, "isEnemySearching", false);
                GameRunner.Set(enemy, "npcFoundPath", false);
                Assert.True(game.Until(() => GameRunner.Get<bool>(enemy, "npcFoundPath"), 20), "the enemy found no path");
                Assert.Equal(goalRow, GameRunner.Get<List<int>>(enemy, "pathFindingRowList")[^1]);
                Assert.Equal(goalCol, GameRunner.Get<List<int>>(enemy, "pathFindingColList")[^1]);

                AssertShortcutJoinsPath(game, enemy);

                game.Press(Keys.Y);
                game.Press(Keys.Space);   // a flag on the hero's tile calls a helper
                AssertShortcutJoinsPath(game, Assert.Single(List(normal, "npcHelperGroup")));
            }
        }

        /// <summary>
        /// Hands an enemy, helper or guard a plotted path whose fifth node touches the first, so
        /// the three nodes between are a detour. Shortening it keeps the first node and goes on from
        /// the fifth.
        /// </summary>
        internal static void AssertShortcutJoinsPath(GameRunner game, object character)
        {
            List<int> rows = GameRunner.Get<List<int>>(character, "pathFindingRowList");
            List<int> cols = GameRunner.Get<List<int>>(character, "pathFindingColList");
            rows.Clear();
            rows.AddRange(new[] { 10, 10, 10, 11, 11, 12 });
            cols.Clear();
            cols.AddRange(new[] { 10, 11, 12, 12, 11, 11 });
            GameRunner.Set(character, "npcFoundPath", false);
            GameRunner.Set(character, "optimizingPath", true);
            GameRunner.Set(character, "unableToOptimize", false);
            Assert.True(game.Until(() => GameRunner.Get<bool>(character, "npcFoundPath"), 10), "the path was not finished");
            Assert.Equal(new[] { 10, 11, 12 }, rows);
            Assert.Equal(new[] { 10, 11, 11 }, cols);
        }

        [Fact]
        public void ResultShowsTheLevelsBuildingsAndTimeThenRestartsOrReturnsToTheMenu()
        {
            using (GameRunner game = new GameRunner())
            {
                object normal = StartNormalMode(game, 1, 12);
                object result = game.Part("resultScreen");
                for (int level = 1; level <= 2; level++)
                {
                    var clock = System.Diagnostics.Stopwatch.StartNew();
                    game.Frames(60);
                    // The level's one enemy, put next to the hero, is caught and the level ends.
                    object enemy = Assert.Single(List(normal, "npcEnemyGroup"));
                    Vector2 hero = HeroTileOf(normal);
                    Place(enemy, hero.X + 3, hero.Y);
                    Assert.True(game.Until(() => game.State == 7, 200), "the level did not end");
                    clock.Stop();

                    Assert.Equal(30, GameRunner.Get<int>(result, "buildingsLeftStanding"));
                    TimeSpan playTime = game.Get<TimeSpan>("playTime");
                    Assert.InRange(playTime.TotalSeconds, clock.Elapsed.TotalSeconds - 1.0, clock.Elapsed.TotalSeconds + 0.2);

                    // After the end card, option 1 (restart) is chosen first; the second time
                    // option 2 returns to the menu.
                    Assert.True(game.Until(() => !GameRunner.Get<bool>(result, "showingEndCard"), 400));
                    if (level == 2)
                    {
                        game.Press(Keys.Down);
                        Assert.Equal(2, GameRunner.Get<int>(result, "selectedOption"));
                    }
                    Assert.True(game.PressUntilStateLeaves(Keys.Space));
                    Assert.Equal(level == 1 ? 4 : 2, game.State);
                }
            }
        }
    }
}
