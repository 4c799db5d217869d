// Stand-in for the Xbox LIVE gamer services (sign-in and marketplace), which MonoGame does not have.
// It answers as a service where nobody has paid and nobody is signed in: the game stays a trial,
// a marketplace request buys nothing, and each request is written to the console.
using System;
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }

    public static class Guide
    {
        // Nothing in the game, no setting and no date changes this: only a test's own call does.
        static bool isTrialMode = true;

        public static bool IsTrialMode { get { return isTrialMode; } }

        // The stand-in never shows an overlay of its own.
        public static bool IsVisible { get { return false; } }

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("Gamer services: marketplace requested by controller " + player + "; nobody is signed in");
            throw new GamerPrivilegeException();
        }

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            Console.WriteLine("Gamer services: sign-in requested (" + paneCount + " pane, online only: " + onlineOnly + ")");
        }
    }

    public class GamerPrivilegeException : Exception
    {
        public GamerPrivilegeException() : base("No signed-in gamer has the privilege to buy.") { }
    }

    public class SignedInGamer
    {
        public SignedInGamer(PlayerIndex playerIndex) { PlayerIndex = playerIndex; }

        public PlayerIndex PlayerIndex { get; private set; }

        // Never raised by the stand-in itself.
        public static event EventHandler<SignedOutEventArgs> SignedOut;
    }

    public class SignedOutEventArgs : EventArgs
    {
        public SignedOutEventArgs(SignedInGamer gamer) { Gamer = gamer; }

        public SignedInGamer Gamer { get; private set; }
    }
}
