/*
 * Launches the game, waits for loading (state 1) and the intro's end (state 9), then checks that
 * Enter leads to the main menu (state 2).
 */
using Xunit;

namespace Chalked.Tests
{
    [Collection("Controller")]
    public class StartTests
    {
        [Fact]
        public void LoadsPlaysTheIntroAndStartOpensTheMenu()
        {
            using (GameRunner game = new GameRunner())
            {
                Assert.True(game.Until(() => game.State == 1, 300), "loading never finished");
                Assert.True(game.Until(() => game.State == 9), "the intro never ended");
                // Thirty idle frames show that state 9 holds without input rather than passing
                // straight through.
                game.Frames(30);
                Assert.Equal(9, game.State);

                Assert.True(game.PressUntilStateLeaves(Microsoft.Xna.Framework.Input.Keys.Enter));
                Assert.True(game.Until(() => game.State == 2, 200));
            }
        }
    }
}
