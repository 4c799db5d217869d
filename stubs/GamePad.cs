// Stand-in for the Xbox 360 controller, which these machines lack. It is found before MonoGame's
// GamePad, reports controller One as connected and reads its buttons, d-pad, sticks and triggers
// from the keyboard (the README lists the keys); controllers Two to Four are not connected.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Chalked
{
    public static class GamePad
    {
        /// <summary>Keys held down by a test, read together with the keyboard's own.</summary>
        public static readonly List<Keys> TestKeys = new List<Keys>();

        /// <summary>False while controller One is unplugged.</summary>
        public static bool Connected = true;

        /// <summary>The last rumble that SetVibration received.</summary>
        public static float VibrationLeft, VibrationRight;

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            if (playerIndex != PlayerIndex.One || !Connected)
                return new GamePadState();

            KeyboardState keyboard = Keyboard.GetState();
            System.Func<Keys, bool> down = key => keyboard.IsKeyDown(key) || TestKeys.Contains(key);
            System.Func<Keys, ButtonState> button = key => down(key) ? ButtonState.Pressed : ButtonState.Released;
            System.Func<Keys, Keys, float> axis = (minus, plus) => (down(plus) ? 1.0f : 0.0f) - (down(minus) ? 1.0f : 0.0f);

            Buttons held = 0;
            Keys[] keys = { Keys.Space, Keys.B, Keys.X, Keys.Y, Keys.Enter, Keys.Escape, Keys.Q, Keys.E, Keys.LeftShift, Keys.RightShift };
            Buttons[] buttons = { Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Start, Buttons.Back,
                Buttons.LeftShoulder, Buttons.RightShoulder, Buttons.LeftStick, Buttons.RightStick };
            for (int i = 0; i < keys.Length; i++)
                if (down(keys[i]))
                    held |= buttons[i];

            return new GamePadState(
                new GamePadThumbSticks(new Vector2(axis(Keys.A, Keys.D), axis(Keys.S, Keys.W)),
                                       new Vector2(axis(Keys.J, Keys.L), axis(Keys.K, Keys.I))),
                new GamePadTriggers(down(Keys.Z) ? 1.0f : 0.0f, down(Keys.C) ? 1.0f : 0.0f),
                new GamePadButtons(held),
                new GamePadDPad(button(Keys.Up), button(Keys.Down), button(Keys.Left), button(Keys.Right)));
        }

        public static bool SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            if (playerIndex != PlayerIndex.One || !Connected)
                return false;
            VibrationLeft = leftMotor;
            VibrationRight = rightMotor;
            return true;
        }
    }
}
