using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;
using Xunit.Abstractions;

namespace Chalked.Tests
{
    [Collection("Controller")]
    public class PlayTests
    {
        readonly ITestOutputHelper output;
        public PlayTests(ITestOutputHelper output) { this.output = output; }

        /// <summary>World's building names in address order (0 to 29), for their door fields.</summary>
        static readonly string[] Buildings = { "Apartments", "Arcade", "ArtSupplies", "Bakery", "BookStore",
            "BurgerPlace", "ChineseFood", "CoffeeShop", "Comics", "ComputerStore", "Construction",
            "ConvenienceStore", "DollarStore", "ElectronicComponents", "FlowerShop", "Gallery", "GlassesStore",
            "GroceryStore", "HatStore", "HobbyStore", "ImportToys", "OldBookStore", "OldShop", "PizzaShop",
            "PrintingStore", "RecordStore", "RentalStore", "SmallOffice", "VideoGames", "YarnStore" };

        [Fact]
        public void ReverseModeBombsBuildingsAndEndsOnTheResultScreen()
        {
            using (GameRunner game = new GameRunner())
            {
                object rm = ToReverseMode(game);
                object world = GameRunner.Get<object>(rm, "world");
                List<bool> destroyed = GameRunner.Get<List<bool>>(world, "buildingsDestroyed");

                // The left stick walks the bomber from the park start.
                GamePad.TestKeys.Add(Keys.W);
                game.Frames(10);
                GamePad.TestKeys.Remove(Keys.W);
                Assert.NotEqual(new Vector2(122, 557), GameRunner.Get<Vector2>(rm, "playerTileMapPOS"));

                // The first building step by step: Y at a door enters, a wrong press starts the
                // count again, the prompted presses arm it, B leaves and A detonates.
                Vector2 door = ClearDoor(rm, 0);
                PlaceBomber(rm, door);
                game.Frames(1);
                Assert.True(GameRunner.Get<bool>(rm, "okToEnterBuilding"));
                game.Press(Keys.Y);
                Assert.True(GameRunner.Get<bool>(rm, "isInsideBuilding"));
                game.Press(PromptedKey(rm));
                Assert.Equal(1, GameRunner.Get<int>(rm, "bombSettingCount"));
                game.Press(WrongKey(rm));
                Assert.Equal(0, GameRunner.Get<int>(rm, "bombSettingCount"));
                Assert.True(game.Until(() => !GameRunner.Get<bool>(rm, "showingIncorrect"), 400));
                ArmLeaveAndDetonate(game, rm, 0);
                Assert.True(destroyed[0]);
                Assert.Equal(29, GameRunner.Get<int>(rm, "buildingsLeft"));
                Assert.Equal(5, game.State);

                // Destroying all 30 wins the level and opens the result screen. The other 29 are armed
                // with one press each (a count the debug page also offers) to keep the test short.
                GameRunner.Set(rm, "playerBombSetCountMax", 1);
                for (int k = 1; k < 30; k++)
                {
                    PlaceBomber(rm, ClearDoor(rm, k));
                    game.Frames(1);
                    game.Press(Keys.Y);
                    Assert.True(GameRunner.Get<bool>(rm, "isInsideBuilding"), "could not enter building " + k);
                    ArmLeaveAndDetonate(game, rm, k);
                    Assert.True(destroyed[k], "building " + k + " was not destroyed");
                }
                Assert.True(game.Until(() => game.State == 7, 10), "state " + game.State);
                Assert.True(GameRunner.Get<bool>(rm, "playerWon"));
                Assert.Equal(0, GameRunner.Get<int>(game.Part("resultScreen"), "buildingsLeftStanding"));

                Assert.True(game.PressUntilStateLeaves(Keys.Enter, 300));
                ToPlay(game);

                // A guard that reaches the bomber outside ends the level as a loss.
                Vector3 guard = GameRunner.Get<Vector3>(Guards(rm)[0], "npcPOS");
                GameRunner.Set(rm, "playerPOS", new Vector3(guard.X, 0, guard.Z));
                Assert.True(game.Until(() => game.State == 7, 10), "state " + game.State);
                Assert.False(GameRunner.Get<bool>(rm, "playerWon"));
                Assert.Equal(30, GameRunner.Get<int>(game.Part("resultScreen"), "buildingsLeftStanding"));
            }
        }

        [Fact]
        public void AGuardStoppedByAWallAndThenAlertedGoesBackToItsFlag()
        {
            using (GameRunner game = new GameRunner())
            {
                object rm = ToReverseMode(game);
                object guard = Guards(rm)[0];
                // Shortens the wait; a guard on the road east of the Hobby Store spots the bomber
                // 25 tiles west, past the store, drops its flag and runs after the bomber.
                GameRunner.Set(guard, "timerEndWaiting", 1);
                GameRunner.Set(guard, "npcPOS", new Vector3(445 * 166f, 0, 205 * 166f));
                PlaceBomber(rm, new Vector2(205, 420));
                Assert.True(game.Until(() => GameRunner.Get<bool>(guard, "isChasingPlayer"), 3));
                Assert.False(GameRunner.Get<bool>(guard, "isPatrolling"));

                // The bomber gets away; the guard runs on into the store's wall and waits.
                PlaceBomber(rm, new Vector2(205, 340));
                Assert.True(game.Until(() => GameRunner.Get<bool>(guard, "wait"), 120), "the guard did not reach the wall");
                Assert.False(GameRunner.Get<bool>(guard, "isChasingPlayer"));

                // A blast nearby alerts it while it waits, as blowBuilding does; after the wait it
                // plots its way back to the flag.
                GameRunner.Set(guard, "alertedToDestruction", true);
                Assert.True(game.Until(() => !GameRunner.Get<bool>(guard, "wait"), 200), "the wait did not end");
                Assert.True(GameRunner.Get<bool>(guard, "isReturningToFlag"), "the alerted guard stood still");
                NormalModeTests.AssertShortcutJoinsPath(game, guard);
            }
        }

        [Fact]
        public void PauseResumesRestartsOpensSettingsAndHowToPlayAndExits()
        {
            using (GameRunner game = new GameRunner())
            {
                object rm = ToReverseMode(game);

                // Start pauses; Resume, Back and B each resume.
                foreach (Keys resume in new[] { Keys.None, Keys.Escape, Keys.B })
                {
                    game.Press(Keys.Enter);
                    Assert.Equal(8, game.State);
                    if (resume == Keys.None)
                        ChoosePause(game, 4);
                    else
                        game.Press(resume);
                    ToPlay(game);
                }

                // Restart puts the bomber back at the park start.
                PlaceBomber(rm, new Vector2(300, 300));
                game.Press(Keys.Enter);
                ChoosePause(game, 3);
                ToPlay(game);
                game.Frames(1);
                Assert.Equal(new Vector2(122, 557), GameRunner.Get<Vector2>(rm, "playerTileMapPOS"));

                // Settings opens the options and comes back to the pause menu.
                game.Press(Keys.Enter);
                ChoosePause(game, 2);
                Assert.True(game.Until(() => game.State == 6, 100), "state " + game.State);
                game.Press(Keys.B);
                Assert.True(game.Until(() => game.State == 8, 100), "state " + game.State);

                // How to Play opens the help and comes back to the pause menu.
                ChoosePause(game, 5);
                Assert.True(game.Until(() => game.State == 16, 100), "state " + game.State);
                Assert.True(game.PressUntilStateLeaves(Keys.B));
                Assert.True(game.Until(() => game.State == 8, 100), "state " + game.State);

                // Exit goes to the main menu.
                ChoosePause(game, 1);
                Assert.True(game.Until(() => game.State == 2, 100), "state " + game.State);
            }
        }

        [Fact]
        public void PlayTimeLeavesOutOnlyThePausesOfItsOwnLevel()
        {
            using (GameRunner game = new GameRunner())
            {
                object rm = ToReverseMode(game);

                // A resumed pause, then a restart: the new level counts none of it.
                PauseAndResume(game);
                game.Press(Keys.Enter);
                ChoosePause(game, 3);
                ToPlay(game);
                AssertPlayTimeAfterCatch(game, rm);

                // A resumed pause, then exit to the menu: the next level counts none of it.
                Assert.True(game.PressUntilStateLeaves(Keys.Enter, 300));
                ToPlay(game);
                PauseAndResume(game);
                game.Press(Keys.Enter);
                ChoosePause(game, 1);
                Assert.True(game.Until(() => game.State == 2, 100), "state " + game.State);
                Assert.True(game.PressUntilStateLeaves(Keys.Enter));
                Assert.True(game.Until(() => game.State == 3, 300), "state " + game.State);
                Assert.True(game.PressUntilStateLeaves(Keys.Enter));
                ToPlay(game);

                // A pause from a lost controller is left out like any other.
                GamePad.Connected = false;
                Assert.True(game.Until(() => game.State == 9, 5), "state " + game.State);
                game.Frames(90);
                GamePad.Connected = true;
                Assert.True(game.PressUntilStateLeaves(Keys.Enter));
                Assert.True(game.Until(() => game.State == 8, 100), "state " + game.State);
                game.Press(Keys.B);
                ToPlay(game);
                AssertPlayTimeAfterCatch(game, rm);

                // A resumed pause, then the gamer signs out and is sent to the menu: the next
                // level counts none of it.
                Assert.True(game.PressUntilStateLeaves(Keys.Enter, 300));
                ToPlay(game);
                PauseAndResume(game);
                System.Reflection.FieldInfo signedOut = typeof(SignedInGamer).GetField("SignedOut",
                    System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
                ((EventHandler<SignedOutEventArgs>)signedOut.GetValue(null))(null, new SignedOutEventArgs(new SignedInGamer(PlayerIndex.One)));
                Assert.Equal(9, game.State);
                game.Frames(20);
                Assert.True(game.PressUntilStateLeaves(Keys.Enter));
                Assert.True(game.Until(() => game.State == 2, 100), "state " + game.State);
                Assert.True(game.PressUntilStateLeaves(Keys.Enter));
                Assert.True(game.Until(() => game.State == 3, 300), "state " + game.State);
                Assert.True(game.PressUntilStateLeaves(Keys.Enter));
                ToPlay(game);
                AssertPlayTimeAfterCatch(game, rm);
            }
        }

        [Fact]
        public void DebugSquareUnlocksTheDebugPageWhoseValuesStartTheMode()
        {
            System.Reflection.FieldInfo trial = typeof(Microsoft.Xna.Framework.GamerServices.Guide).GetField("isTrialMode",
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            trial.SetValue(null, false);
            try
            {
                using (GameRunner game = new GameRunner())
                {
                    object rm = ToReverseMode(game);
                    object difficulty = game.Part("difficulty");

                    // X unlocks debug only inside the debug square.
                    game.Press(Keys.X);
                    Assert.False(game.Get<bool>("hasUnlockedDebugMode"));
                    GameRunner.Set(rm, "playerPOS", new Vector3(91518.6f, 0, 87687.4f));
                    game.Frames(1);
                    game.Press(Keys.X);
                    Assert.True(game.Get<bool>("hasUnlockedDebugMode"));

                    // Back through the menu, the difficulty screen now offers Debug as its fifth tile.
                    game.Press(Keys.Enter);
                    ChoosePause(game, 1);
                    Assert.True(game.Until(() => game.State == 2, 100), "state " + game.State);
                    Assert.True(game.PressUntilStateLeaves(Keys.Enter));
                    Assert.True(game.Until(() => game.State == 3, 300), "state " + game.State);
                    game.Frames(1);
                    Step(game, Keys.Up);
                    Step(game, Keys.Up);
                    Assert.Equal(5, GameRunner.Get<int>(difficulty, "difficultyLevel"));
                    Assert.True(game.PressUntilStateLeaves(Keys.Enter));
                    Assert.True(game.Until(() => game.State == 14, 300), "state " + game.State);

                    // Down/Up pick a value, Right/Left change it, Start plays with them.
                    game.Frames(1);
                    Step(game, Keys.Down);
                    Step(game, Keys.Down);
                    Step(game, Keys.Right);
                    Step(game, Keys.Right);
                    Step(game, Keys.Up);
                    Step(game, Keys.Left);
                    game.Press(Keys.Enter);
                    ToPlay(game);
                    Assert.Equal(3, GameRunner.Get<int>(rm, "playerBombSetCountMax"));
                    Assert.Equal(0.5f, GameRunner.Get<float>(rm, "playerSpeedMultiplier"));
                }
            }
            finally
            {
                trial.SetValue(null, true);
            }
        }

        /// <summary>Plays 30 frames, lets a guard catch the bomber and checks the play time shown.</summary>
        void AssertPlayTimeAfterCatch(GameRunner game, object rm)
        {
            game.Frames(30);
            Vector3 guard = GameRunner.Get<Vector3>(Guards(rm)[0], "npcPOS");
            GameRunner.Set(rm, "playerPOS", new Vector3(guard.X, 0, guard.Z));
            Assert.True(game.Until(() => game.State == 7, 10), "state " + game.State);
            TimeSpan played = game.Get<TimeSpan>("playTime");
            output.WriteLine("play time " + played);
            Assert.InRange(played, TimeSpan.FromTicks(game.Game.TargetElapsedTime.Ticks * 30), TimeSpan.FromSeconds(1.5));
        }

        /// <summary>Start pauses play for 90 frames, then B resumes it.</summary>
        static void PauseAndResume(GameRunner game)
        {
            game.Press(Keys.Enter);
            game.Frames(90);
            game.Press(Keys.B);
        }

        /// <summary>Moves the pause menu's highlight to the option and confirms it.</summary>
        static void ChoosePause(GameRunner game, int option)
        {
            game.Frames(1);
            Assert.Equal(8, game.State);
            object pause = game.Part("pauseSelector");
            for (int i = 0; i < 5 && GameRunner.Get<int>(pause, "selectedOption") != option; i++)
                Step(game, GameRunner.Get<int>(pause, "selectedOption") > option ? Keys.Up : Keys.Down);
            Assert.Equal(option, GameRunner.Get<int>(pause, "selectedOption"));
            Assert.True(game.PressUntilStateLeaves(Keys.Enter, 1) || game.Until(() => game.State != 8, 100));
        }

        /// <summary>A d-pad press: the d-pad is ready for the next press two frames after release.</summary>
        static void Step(GameRunner game, Keys key)
        {
            game.Press(key);
            game.Frames(1);
        }

        static object ToReverseMode(GameRunner game)
        {
            game.ToMainMenu();
            Assert.Equal(2, GameRunner.Get<int>(game.Part("mainMenu"), "selectedOption")); // the Reverse tile
            Assert.True(game.PressUntilStateLeaves(Keys.Enter));
            Assert.True(game.Until(() => game.State == 3, 300), "state " + game.State);
            Assert.True(game.PressUntilStateLeaves(Keys.Enter));
            ToPlay(game);
            return game.Part("reverseMode");
        }

        /// <summary>
        /// Waits for play and steps one frame into it: the controller is read again only in play,
        /// so a press on the very frame play begins would still see the confirming press held.
        /// </summary>
        static void ToPlay(GameRunner game)
        {
            Assert.True(game.Until(() => game.State == 5, 300), "state " + game.State);
            game.Frames(1);
        }

        static IList Guards(object rm)
        {
            return GameRunner.Get<IList>(rm, "npcHeroGroup");
        }

        /// <summary>The door (row, col) of the building farthest from every guard.</summary>
        static Vector2 ClearDoor(object rm, int building)
        {
            object world = GameRunner.Get<object>(rm, "world");
            Vector2 best = Vector2.Zero;
            float bestDist = -1;
            for (int d = 1; d <= 3; d++)
            {
                System.Reflection.FieldInfo row = world.GetType().GetField("building" + Buildings[building] + "_door" + d + "Row");
                if (row == null)
                    continue;
                Vector2 door = new Vector2((int)row.GetValue(world),
                    (int)world.GetType().GetField("building" + Buildings[building] + "_door" + d + "Col").GetValue(world));
                float dist = float.MaxValue;
                foreach (object guard in Guards(rm))
                {
                    Vector2 g = GameRunner.Get<Vector2>(guard, "npcTileMapPOS");
                    dist = Math.Min(dist, Math.Max(Math.Abs(g.X - door.X), Math.Abs(g.Y - door.Y)));
                }
                if (dist > bestDist)
                {
                    bestDist = dist;
                    best = door;
                }
            }
            Assert.True(bestDist > 12, "a guard stands at every door of building " + building);
            return best;
        }

        /// <summary>Puts the bomber on a tile; walking across the city there takes minutes.</summary>
        static void PlaceBomber(object rm, Vector2 tile)
        {
            GameRunner.Set(rm, "playerPOS", new Vector3(tile.Y * 166.7f + 80f, 0, tile.X * 166.7f + 80f));
        }

        static readonly Keys[] Prompts = { Keys.None, Keys.Space, Keys.X, Keys.Y };

        static Keys PromptedKey(object rm)
        {
            return Prompts[GameRunner.Get<int>(rm, "randBombsetNum")];
        }

        static Keys WrongKey(object rm)
        {
            return Prompts[GameRunner.Get<int>(rm, "randBombsetNum") % 3 + 1];
        }

        static void ArmLeaveAndDetonate(GameRunner game, object rm, int building)
        {
            int presses = GameRunner.Get<int>(rm, "playerBombSetCountMax");
            for (int i = 0; i < presses; i++)
            {
                Assert.False(GameRunner.Get<bool>(rm, "readyToDetonateBomb"), "armed early, building " + building);
                game.Press(PromptedKey(rm));
            }
            Assert.True(GameRunner.Get<bool>(rm, "readyToDetonateBomb"), "not armed, building " + building);
            game.Press(Keys.B);
            Assert.False(GameRunner.Get<bool>(rm, "isInsideBuilding"));
            game.Press(Keys.Space);
            Assert.False(GameRunner.Get<bool>(rm, "readyToDetonateBomb"));
        }
    }
}
