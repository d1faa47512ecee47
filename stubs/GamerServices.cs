// Stand-in for the Xbox 360 GamerServices (Xbox sign-in, the Guide and the marketplace), which
// no machine here serves. It holds only the members the game calls: nobody is signed in, the game
// runs in trial mode, there is no Guide overlay and no store; message boxes go to standard output.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// The component the game adds for gamer services; it does nothing here.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }

    public enum GamerPresenceMode
    {
        None
    }

    public enum MessageBoxIcon
    {
        None,
        Error,
        Warning,
        Alert
    }

    public class GamerPresence
    {
        public GamerPresenceMode PresenceMode { get; set; }
    }

    public class Gamer
    {
        static SignedInGamerCollection signedInGamers = new SignedInGamerCollection();

        /// <summary>
        /// The signed-in profiles: always empty, nobody signs in here.
        /// </summary>
        public static SignedInGamerCollection SignedInGamers { get { return signedInGamers; } }
    }

    public class SignedInGamer : Gamer
    {
        GamerPresence presence = new GamerPresence();

        public GamerPresence Presence { get { return presence; } }

        public bool IsSignedInToLive { get { return false; } }
    }

    public class SignedInGamerCollection : List<SignedInGamer>
    {
        /// <summary>
        /// The profile on that controller, or null when nobody is signed in on it.
        /// </summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get { return null; }
        }
    }

    public static class Guide
    {
        static bool isTrialMode = true;

        /// <summary>
        /// No Guide overlay is ever shown.
        /// </summary>
        public static bool IsVisible { get { return false; } }

        /// <summary>
        /// Unpaid: true unless a test sets it.
        /// </summary>
        public static bool IsTrialMode
        {
            get { return isTrialMode; }
            set { isTrialMode = value; }
        }

        /// <summary>
        /// Writes the message to standard output and completes at once with the default button.
        /// </summary>
        public static IAsyncResult BeginShowMessageBox(PlayerIndex player, string title, string text,
            IEnumerable<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            Console.WriteLine(title + ": " + text);
            TaskCompletionSource<int?> result = new TaskCompletionSource<int?>(state);
            result.SetResult(focusButton);
            if (callback != null)
                callback(result.Task);
            return result.Task;
        }

        public static int? EndShowMessageBox(IAsyncResult result)
        {
            return ((Task<int?>)result).Result;
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("Marketplace: no store on this machine (" + player + ")");
        }
    }
}
