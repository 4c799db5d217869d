/*
 * Drives ControlReader through the GamePad stub: each test adds keys to GamePad.TestKeys, which
 * the stub reads as controller One's held buttons, then calls a polling method and checks the
 * fields it fills. The stub's state is static and shared, so the constructor and Dispose reset it
 * around each test.
 */
using Chalked;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Chalked.Tests
{
    /// <summary>
    /// ControlReader as Game1 uses it, with buttons held on the controller stand-in.
    /// </summary>
    [Collection("Controller")]
    public class ControlReaderTests : System.IDisposable
    {
        public ControlReaderTests()
        {
            GamePad.TestKeys.Clear();
            GamePad.Connected = true;
        }

        public void Dispose()
        {
            GamePad.TestKeys.Clear();
            GamePad.Connected = true;
        }

        [Theory]
        [InlineData(Keys.Enter)]   // Start
        [InlineData(Keys.Space)]   // A
        public void StartOrAClaimsTheController(Keys key)
        {
            ControlReader reader = new ControlReader();
            reader.getPlayerIdx();
            // With no key held the stub reports every button released, so the reader must not
            // claim the controller yet.
            Assert.False(reader.foundPlayerIdx);

            GamePad.TestKeys.Add(key);
            reader.getPlayerIdx();

            Assert.True(reader.foundPlayerIdx);
            Assert.Equal(PlayerIndex.One, reader.playerIndex);
            Assert.Equal(1, reader.playerIdx);
            // Either key alone is enough: the test expects both buttonStart and buttonA at PRESSED
            // (1) after the claiming call.
            Assert.Equal((int)ButtonPress.PRESSED, reader.buttonStart);
            Assert.Equal((int)ButtonPress.PRESSED, reader.buttonA);
        }

        [Fact]
        public void OtherButtonsDoNotClaimTheController()
        {
            ControlReader reader = new ControlReader();
            // The stub maps the B key to Buttons.B, which must not claim.
            GamePad.TestKeys.Add(Keys.B);
            reader.getPlayerIdx();
            Assert.False(reader.foundPlayerIdx);
        }

        [Fact]
        public void ButtonGoesPressedHeldReleased()
        {
            ControlReader reader = new ControlReader();
            GamePad.TestKeys.Add(Keys.X);
            // Traced reads: 1 on the first read with X held, 2 on each later held read, 0 on the
            // first read after release.
            reader.readFullController();
            Assert.Equal(1, reader.buttonX);
            reader.readFullController();
            Assert.Equal(2, reader.buttonX);
            reader.readFullController();
            Assert.Equal(2, reader.buttonX);

            GamePad.TestKeys.Clear();
            reader.readFullController();
            Assert.Equal(0, reader.buttonX);
        }

        [Theory]
        [InlineData(Keys.Up)]   // d-pad
        [InlineData(Keys.W)]    // left stick
        public void DirectionGoesPressedHeldRelaxedNeutral(Keys key)
        {
            ControlReader reader = new ControlReader();
            // Up sets the stub's d-pad up and W pushes the left stick's Y axis to +1, so each case
            // reads its matching field.
            System.Func<int> up = () => key == Keys.Up ? reader.dPadAsButtonUp : reader.thumbLeftAsButtonUp;

            GamePad.TestKeys.Add(key);
            reader.readDirectionalsAsButtons();
            Assert.Equal(1, up());
            reader.readDirectionalsAsButtons();
            Assert.Equal(2, up());

            GamePad.TestKeys.Clear();
            // Unlike a plain button, a direction passes through 3 for one read before returning to
            // 0.
            reader.readDirectionalsAsButtons();
            Assert.Equal(3, up());
            reader.readDirectionalsAsButtons();
            Assert.Equal(0, up());
        }

        [Fact]
        public void UnpluggedControllerIsAMalfunction()
        {
            ControlReader reader = new ControlReader();
            reader.readFullController();
            Assert.False(reader.checkForControllerMalfunc());

            // The stub now answers GetState with a default state, which reports not connected.
            GamePad.Connected = false;
            reader.readFullController();
            Assert.True(reader.checkForControllerMalfunc());
        }
    }
}
