using System;
using System.Reflection;
using Chalked;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace Chalked.Tests
{
    /// <summary>
    /// Game1 as Program creates it, stepped one frame at a time, with keys held on the controller
    /// stand-in and private fields read by reflection.
    /// </summary>
    sealed class GameRunner : IDisposable
    {
        public readonly Game1 Game;

        public GameRunner()
        {
            GamePad.TestKeys.Clear();
            GamePad.Connected = true;
            Game = new Game1();
        }

        public int State { get { return Get<int>("gameState"); } }

        public T Get<T>(string field) { return Get<T>(Game, field); }

        public object Part(string field) { return Get<object>(Game, field); }

        public static T Get<T>(object owner, string field)
        {
            return (T)Find(owner, field).GetValue(owner);
        }

        public static void Set(object owner, string field, object value)
        {
            Find(owner, field).SetValue(owner, value);
        }

        static FieldInfo Find(object owner, string field)
        {
            return owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Game.RunOneFrame();
        }

        /// <summary>Steps until the condition holds; false if it still fails after maxFrames.</summary>
        public bool Until(Func<bool> condition, int maxFrames = 3000)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition())
                    return true;
                Game.RunOneFrame();
            }
            return condition();
        }

        /// <summary>Holds the key for one frame and lets it go for the next.</summary>
        public void Press(Keys key)
        {
            GamePad.TestKeys.Add(key);
            Game.RunOneFrame();
            GamePad.TestKeys.Remove(key);
            Game.RunOneFrame();
        }

        /// <summary>Presses the key until the game leaves its state; false if it never does.</summary>
        public bool PressUntilStateLeaves(Keys key, int maxPresses = 100)
        {
            int state = State;
            for (int i = 0; i < maxPresses && State == state; i++)
                Press(key);
            return State != state;
        }

        /// <summary>Loads, plays the intro and claims the controller with Start: the main menu.</summary>
        public GameRunner ToMainMenu()
        {
            if (!Until(() => State == 9))
                throw new InvalidOperationException("The game never reached the press-start screen, state " + State);
            if (!PressUntilStateLeaves(Keys.Enter) || !Until(() => State == 2, 200))
                throw new InvalidOperationException("Start did not open the main menu, state " + State);
            return this;
        }

        public void Dispose()
        {
            GamePad.TestKeys.Clear();
            GamePad.Connected = true;
            Game.Dispose();
            // MonoGame shuts OpenAL down with the game but leaves it marked as started, so the next
            // game in this process could not open its audio.
            FieldInfo state = typeof(SoundEffect).GetField("_systemState", BindingFlags.Static | BindingFlags.NonPublic);
            state.SetValue(null, Enum.ToObject(state.FieldType, 0));
        }
    }
}
