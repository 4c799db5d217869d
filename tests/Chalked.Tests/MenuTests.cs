/*
 * Drives Game1 through its menu screens by holding keys that GamePad turns into controller input,
 * stepping frames with GameRunner and reading private fields by reflection to check the selection,
 * mode, level, volume, vibration and exit request each screen leaves behind. Each test starts at
 * the main menu (state 2) through ToMainMenu, and disposing the runner clears the held keys,
 * reconnects the controller and resets the audio system state. GamePad and Guide keep static
 * state, so the xUnit collection keeps these tests from running in parallel, and a test that
 * changes trial mode restores it in a finally block.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Chalked.Tests
{
    /// <summary>
    /// The menu screens from the press-start screen on, driven with buttons on the controller stand-in.
    /// </summary>
    [Collection("Controller")]
    public class MenuTests
    {
        // Press and let go, then one more frame so a d-pad or stick direction is neutral again
        // before the next press of the same direction.
        static void Tap(GameRunner game, Keys key)
        {
            game.Press(key);
            // Press already takes two frames, so each Tap advances three frames in all.
            game.Frames(1);
        }

        // Waits for the state, then lets the new screen read the buttons once at rest: a screen
        // that is closing does not read the controller, so it leaves the last press standing.
        static void GoesTo(GameRunner game, int state, int maxFrames = 200)
        {
            // Until checks the condition before stepping, so a game already in the state moves on
            // with no wasted frame; it fails after 200 frames by default.
            Assert.True(game.Until(() => game.State == state, maxFrames), "expected state " + state + ", still " + game.State);
            game.Frames(1);
            // Checking again after that frame catches a screen that passes straight on, acting on
            // a press left over from the screen before.
            Assert.Equal(state, game.State);
        }

        /// <summary>
        /// Part returns the game's field as an object, and the named field is read from it; a
        /// misspelt name makes Find return null, so GetValue throws NullReferenceException rather
        /// than failing the assert.
        /// </summary>
        static int Int(GameRunner game, string part, string field)
        {
            return GameRunner.Get<int>(game.Part(part), field);
        }

        /// <summary>
        /// The cast unboxes, so the field must be a float exactly: a double or int field throws
        /// InvalidCastException.
        /// </summary>
        static float Float(GameRunner game, string part, string field)
        {
            return GameRunner.Get<float>(game.Part(part), field);
        }

        static string ConsoleOf(Action action)
        {
            // The old writer is put back in finally, so a throwing action cannot leave later
            // output in this StringWriter.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try { action(); }
            finally { Console.SetOut(console); }
            return output.ToString();
        }

        /// <summary>
        /// IsTrialMode has only a getter, so the private static field is written directly; it lasts
        /// for the whole process until set back.
        /// </summary>
        static void SetTrial(bool isTrial)
        {
            typeof(Guide).GetField("isTrialMode", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, isTrial);
        }

        // The volume the audio engine holds for a category (MonoGame keeps it in an internal array
        // shared by every copy of the AudioCategory struct).
        static float CategoryVolume(GameRunner game, string name)
        {
            AudioCategory category = game.Get<AudioEngine>("audioEngine").GetCategory(name);
            // GetValue boxes a copy of the struct, but the field in that copy refers to the
            // engine's array, so element 0 is the engine's current volume.
            return ((float[])typeof(AudioCategory).GetField("_volume", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(category))[0];
        }

        static void AssertBuyRequest(string output)
        {
            // Guide writes this line before it throws GamerPrivilegeException, and the sign-in
            // line below comes from ShowSignIn, so both together mean the refusal was followed by
            // a sign-in request.
            Assert.Contains("marketplace requested", output);
            Assert.Contains("sign-in requested", output);
        }

        [Fact]
        public void MainMenuMovesWithEveryControlAndOpensEachChoice()
        {
            using (GameRunner game = new GameRunner().ToMainMenu())
            {
                Func<int> option = () => Int(game, "mainMenu", "selectedOption");
                // Options as this test reaches them: 1 Exit, 2 Reverse, 3 Normal, 4 Options, 5 Buy
                // (trial only); the menu opens on 2.
                Assert.Equal(2, option());
                Tap(game, Keys.Down);   // d-pad
                Assert.Equal(3, option());
                Tap(game, Keys.S);      // stick
                Assert.Equal(4, option());
                Tap(game, Keys.E);      // RB
                Assert.Equal(5, option());

                // The Buy tile, shown in trial only: the marketplace refuses, so a sign-in is asked.
                AssertBuyRequest(ConsoleOf(() => Tap(game, Keys.Space)));
                // Ten frames after the refused purchase the game is still on the main menu.
                game.Frames(10);
                Assert.Equal(2, game.State);

                // LB moves back one tile, 5 to 4.
                Tap(game, Keys.Q);      // LB
                Assert.Equal(4, option());
                Tap(game, Keys.Enter);
                GoesTo(game, 6);
                Tap(game, Keys.B);
                GoesTo(game, 2);

                Tap(game, Keys.Up);
                Tap(game, Keys.W);
                // Up and W each move up one, 4 to 3 to 2.
                Assert.Equal(2, option());
                Tap(game, Keys.Space);
                GoesTo(game, 3);
                Assert.Equal(2, Int(game, "difficulty", "whichGameMode"));   // Reverse
                Tap(game, Keys.Escape);
                GoesTo(game, 2);

                Tap(game, Keys.Down);
                Tap(game, Keys.Enter);
                GoesTo(game, 3);
                Assert.Equal(1, Int(game, "difficulty", "whichGameMode"));   // Normal
                Tap(game, Keys.B);
                GoesTo(game, 2);

                Tap(game, Keys.Up);
                Tap(game, Keys.Up);
                Assert.Equal(1, option());
                Tap(game, Keys.Space);
                GoesTo(game, 17);
            }
        }

        [Fact]
        public void DifficultyStartsTheTrialLevelOrEasyNormalAndHardWithTheirSettings()
        {
            using (GameRunner game = new GameRunner().ToMainMenu())
            {
                // Enter pauses play (state 8); three Ups move from Resume to Exit to menu.
                Action toMenuFromPlay = () =>
                {
                    Tap(game, Keys.Enter);
                    GoesTo(game, 8);
                    for (int i = 0; i < 3; i++)
                        Tap(game, Keys.Up);   // from Resume up to Exit to menu
                    Tap(game, Keys.Space);
                    GoesTo(game, 2);
                };

                Tap(game, Keys.Space);   // Reverse
                GoesTo(game, 3);
                Tap(game, Keys.B);
                GoesTo(game, 2);
                // B brought the menu back with Reverse still highlighted, so Enter opens the
                // Reverse difficulty screen again.
                Tap(game, Keys.Enter);
                GoesTo(game, 3);
                Assert.Equal(1, Int(game, "difficulty", "difficultyLevel"));   // the trial level
                Tap(game, Keys.Space);
                GoesTo(game, 5);
                // The trial level takes the hero's speed from the difficulty screen's RMheroSpeed
                // rather than a fixed number.
                Assert.Equal(Float(game, "difficulty", "RMheroSpeed"), Float(game, "reverseMode", "heroSpeed"));
                toMenuFromPlay();

                // With trial off the difficulty screen opens at level 2 rather than 1.
                SetTrial(false);
                try
                {
                    Tap(game, Keys.Space);   // Reverse
                    GoesTo(game, 3);
                    Assert.Equal(2, Int(game, "difficulty", "difficultyLevel"));
                    Tap(game, Keys.Space);   // Normal
                    GoesTo(game, 5);
                    Assert.Equal(70.0f, Float(game, "reverseMode", "heroSpeed"));
                    Assert.Equal(9, Int(game, "reverseMode", "heroWaitSeconds"));
                    Assert.Equal(2, Int(game, "reverseMode", "difficultyNum"));
                    toMenuFromPlay();

                    // Back from play the menu is on Reverse again, so one Down reaches Normal.
                    Tap(game, Keys.Down);    // Normal
                    Tap(game, Keys.Space);
                    GoesTo(game, 3);
                    // One Up from the default level 2 is Easy; at 596 one Down from it is Hard.
                    Tap(game, Keys.Up);      // Easy
                    Tap(game, Keys.Space);
                    GoesTo(game, 4);
                    Assert.Equal(2, Int(game, "normalMode", "amountOfEnemies"));
                    Assert.Equal(45, Int(game, "normalMode", "enemyBombSetTime"));
                    Assert.Equal(54.0f, Float(game, "normalMode", "enemySpeed"));
                    toMenuFromPlay();

                    // The menu still highlights Normal after the last game, so Space opens it
                    // directly.
                    Tap(game, Keys.Space);
                    GoesTo(game, 3);
                    Tap(game, Keys.Down);    // Hard
                    Tap(game, Keys.Space);
                    GoesTo(game, 4);
                    Assert.Equal(5, Int(game, "normalMode", "amountOfEnemies"));
                    Assert.Equal(15, Int(game, "normalMode", "enemyBombSetTime"));
                    Assert.Equal(3, Int(game, "normalMode", "amtOfFlags"));
                }
                finally
                {
                    SetTrial(true);
                }
            }
        }

        [Fact]
        public void OptionsShowControlsSetVolumeAndVibrationAndShowCredits()
        {
            using (GameRunner game = new GameRunner().ToMainMenu())
            {
                Tap(game, Keys.Up);
                Tap(game, Keys.Up);
                // Three Ups from option 2 end on Options (state 6).
                Tap(game, Keys.Up);      // Options, with Reverse the mode last passed
                Tap(game, Keys.Space);
                GoesTo(game, 6);

                Tap(game, Keys.Space);   // Controls
                GoesTo(game, 12);
                Assert.Equal(2, Int(game, "optionControls", "selectedOption"));
                Tap(game, Keys.Space);
                Assert.True(GameRunner.Get<bool>(game.Part("optionControls"), "showingControlsImg"));
                Tap(game, Keys.B);
                // The image may take some frames to close, so the wait allows up to 100.
                Assert.True(game.Until(() => !GameRunner.Get<bool>(game.Part("optionControls"), "showingControlsImg"), 100));
                Tap(game, Keys.B);
                GoesTo(game, 6);

                Tap(game, Keys.Down);    // Volume
                Tap(game, Keys.Space);
                GoesTo(game, 11);
                // Volume steps are 0.1: Music starts at 0.8, so Left gives 0.7.
                Tap(game, Keys.Left);    // Music 0.8 -> 0.7
                Assert.Equal(0.7f, CategoryVolume(game, "Music"), 3);
                for (int i = 0; i < 4; i++)
                    Tap(game, Keys.Right);
                // Four Rights from 0.7 would reach 1.1; the assert of 1.0 shows the level is held
                // at the top.
                Assert.Equal(1.0f, CategoryVolume(game, "Music"), 3);
                Tap(game, Keys.Down);    // SoundEffect 1.0 -> 0.9
                Tap(game, Keys.Left);
                Assert.Equal(0.9f, CategoryVolume(game, "SoundEffect"), 3);
                for (int i = 0; i < 10; i++)
                    Tap(game, Keys.Left);
                // Ten Lefts from 0.9 would pass zero; the level stays at 0.0.
                Assert.Equal(0.0f, CategoryVolume(game, "SoundEffect"), 3);
                Tap(game, Keys.Up);      // Music plays at its own level again off SoundEffect,
                Assert.Equal(1.0f, CategoryVolume(game, "Music"), 3);
                Tap(game, Keys.Down);
                Tap(game, Keys.B);
                GoesTo(game, 6);
                Assert.Equal(1.0f, CategoryVolume(game, "Music"), 3);   // and after leaving from it

                Tap(game, Keys.Down);    // Vibration 0.4 -> 0.5 -> 0.3
                Tap(game, Keys.Space);
                GoesTo(game, 15);
                Tap(game, Keys.Right);
                // Vibration starts at 0.4 and steps by 0.1; each change reaches SetVibration with
                // both motors equal.
                Assert.Equal(0.5f, GamePad.VibrationLeft, 3);
                Assert.Equal(0.5f, GamePad.VibrationRight, 3);
                Tap(game, Keys.Left);
                Tap(game, Keys.Left);
                Assert.Equal(0.3f, GamePad.VibrationLeft, 3);
                Tap(game, Keys.B);
                GoesTo(game, 6);
                // The chosen level is copied into both play modes' vibrationMax.
                Assert.Equal(0.3f, Float(game, "normalMode", "vibrationMax"), 3);
                Assert.Equal(0.3f, Float(game, "reverseMode", "vibrationMax"), 3);

                Tap(game, Keys.Down);    // Credits
                Tap(game, Keys.Space);
                GoesTo(game, 13);
                Tap(game, Keys.B);
                GoesTo(game, 6);

                Tap(game, Keys.Escape);
                GoesTo(game, 2);
            }
        }

        [Fact]
        public void HowToPlayTurnsSixPagesAndReturnsToDifficulty()
        {
            using (GameRunner game = new GameRunner().ToMainMenu())
            {
                Tap(game, Keys.Down);    // Normal
                Tap(game, Keys.Space);
                GoesTo(game, 3);
                Tap(game, Keys.Down);    // How to Play
                Tap(game, Keys.Space);
                GoesTo(game, 16);
                // Opened from Normal, the page set belongs to mode 1.
                Assert.Equal(1, Int(game, "howToPlay", "whichGameMode"));
                game.Frames(6);

                Func<int> page = () => Int(game, "howToPlay", "introShowState");
                // Pages as traced: A, Right and Enter each turn forward and Left turns back, so 1,
                // 2, 3, 2, 3, then three Rights to 6.
                Assert.Equal(1, page());
                Tap(game, Keys.Space);
                Assert.Equal(2, page());
                Tap(game, Keys.Right);
                Assert.Equal(3, page());
                Tap(game, Keys.Left);
                Assert.Equal(2, page());
                Tap(game, Keys.Enter);
                Assert.Equal(3, page());
                for (int i = 0; i < 3; i++)
                    Tap(game, Keys.Right);
                Assert.Equal(6, page());
                Assert.Equal(16, game.State);
                // Right on the last page leaves for the difficulty screen (3) instead of turning.
                Tap(game, Keys.Right);
                GoesTo(game, 3);
            }
        }

        [Fact]
        public void ExitAsksYesNoOrBuy()
        {
            using (GameRunner game = new GameRunner().ToMainMenu())
            {
                Tap(game, Keys.Up);      // Exit
                Tap(game, Keys.Space);
                GoesTo(game, 17);
                // The moves below imply Yes starts highlighted between Buy above and No below.
                Tap(game, Keys.Down);    // No
                Tap(game, Keys.Space);
                GoesTo(game, 2);

                Tap(game, Keys.Space);
                GoesTo(game, 17);
                Tap(game, Keys.Up);      // Buy
                AssertBuyRequest(ConsoleOf(() => Tap(game, Keys.Space)));
                game.Frames(10);
                // The refused purchase leaves the exit question open.
                Assert.Equal(17, game.State);

                Tap(game, Keys.Down);    // Yes
                // Checked first so the request can only come from pressing Yes.
                Assert.False(ExitRequested(game));
                Tap(game, Keys.Space);
                Assert.True(game.Until(() => ExitRequested(game), 100), "Yes did not end the game");
            }
        }

        // Game.Exit asks MonoGame's platform to leave its run loop (SdlGamePlatform counts the
        // request in _isExiting); RunOneFrame has no loop to leave, so the request is read here.
        static bool ExitRequested(GameRunner game)
        {
            object platform = typeof(Game).GetField("Platform", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game.Game);
            // The field counts requests, so any positive value means Exit was called.
            return GameRunner.Get<int>(platform, "_isExiting") > 0;
        }

        [Fact]
        public void LostControllerOrSignedOutGamerIsClaimedAgain()
        {
            using (GameRunner game = new GameRunner().ToMainMenu())
            {
                GamePad.Connected = false;
                // Losing the controller shows the press-start screen within five frames.
                GoesTo(game, 9, 5);
                game.Frames(10);
                // While unplugged the game stays there ten more frames.
                Assert.Equal(9, game.State);
                GamePad.Connected = true;
                Tap(game, Keys.Enter);
                GoesTo(game, 2);

                // SignedOut is a field-like event, so its delegate sits in a private static field
                // of the same name; invoking it raises the event, and it is null, throwing
                // NullReferenceException, unless the game subscribed.
                FieldInfo signedOut = typeof(SignedInGamer).GetField("SignedOut", BindingFlags.Static | BindingFlags.NonPublic);
                ((EventHandler<SignedOutEventArgs>)signedOut.GetValue(null))(null, new SignedOutEventArgs(new SignedInGamer(PlayerIndex.One)));
                // The sign-out sends the game to press-start within two frames.
                GoesTo(game, 9, 2);
                game.Frames(20);   // the press-start screen turns its tiles over first
                Tap(game, Keys.Space);
                GoesTo(game, 2);
            }
        }

        [Fact]
        public void ScreensOpenedFromPauseReturnToPause()
        {
            using (GameRunner game = new GameRunner().ToMainMenu())
            {
                Tap(game, Keys.Down);    // Normal, trial level
                Tap(game, Keys.Space);
                GoesTo(game, 3);
                Tap(game, Keys.Space);
                GoesTo(game, 4);
                // Enter pauses play, state 4 to 8.
                Tap(game, Keys.Enter);
                GoesTo(game, 8);

                Tap(game, Keys.Up);
                Tap(game, Keys.Up);      // Settings
                Tap(game, Keys.Space);
                GoesTo(game, 6);
                Tap(game, Keys.B);
                GoesTo(game, 8);

                for (int i = 0; i < 3; i++)
                    Tap(game, Keys.Down);   // How to Play
                Tap(game, Keys.Space);
                GoesTo(game, 16);
                game.Frames(6);
                // RB is pressed up to 20 times until How to Play leaves, and it must return to the
                // pause menu rather than the difficulty screen.
                Assert.True(game.PressUntilStateLeaves(Keys.E, 20));
                GoesTo(game, 8);

                Tap(game, Keys.B);       // resume
                GoesTo(game, 4);
                GamePad.Connected = false;
                // Unplugging during play shows press-start, and Enter at 800 returns to the pause
                // menu instead of resuming play.
                GoesTo(game, 9, 5);
                game.Frames(20);
                GamePad.Connected = true;
                Tap(game, Keys.Enter);
                GoesTo(game, 8);
            }
        }
    }
}
