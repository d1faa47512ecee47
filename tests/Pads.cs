using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PuzzXXI.Tests
{
    /// <summary>
    /// Plays Game1 the way a player does: starts it as Program does and presses the pads' keys by
    /// pushing key events into SDL's queue, where MonoGame reads the keyboard from. Steps run one
    /// after another from a component's Update; the game exits when they are done.
    /// </summary>
    public class Pads : GameComponent
    {
        [StructLayout(LayoutKind.Explicit, Size = 56)]
        struct SdlKeyEvent
        {
            [FieldOffset(0)] public uint type;
            [FieldOffset(12)] public byte state;
            [FieldOffset(20)] public int sym;
        }

        [DllImport("libSDL2-2.0.so.0")]
        static extern int SDL_PushEvent(ref SdlKeyEvent e);

        public const Keys Up = Keys.Up, Down = Keys.Down, Left = Keys.Left, Right = Keys.Right, A = Keys.Z, B = Keys.X,
            X = Keys.C, LB = Keys.Q, RB = Keys.W, Start = Keys.Enter;
        public const Keys Left2 = Keys.J, A2 = Keys.D1, RB2 = Keys.D5, Start2 = Keys.Space;

        readonly Queue<Func<bool>> steps = new Queue<Func<bool>>();
        readonly Queue<string> names = new Queue<string>();
        double stepStart = -1;
        public string Failure;
        bool endsItself;
        public GameTime Time;
        public readonly Game1 Game1;

        /// <summary>
        /// The SDL that MonoGame loads: its own copy where the package ships one for this machine,
        /// else the system's. Another copy would have an event queue of its own.
        /// </summary>
        static Pads()
        {
            NativeLibrary.SetDllImportResolver(typeof(Pads).Assembly, (name, assembly, paths) =>
            {
                string bundled = Path.Combine(AppContext.BaseDirectory, "runtimes",
                    "linux-" + RuntimeInformation.ProcessArchitecture.ToString().ToLowerInvariant(), "native", name);
                return NativeLibrary.Load(File.Exists(bundled) ? bundled : name);
            });
        }

        Pads(Game1 game)
            : base(game)
        {
            Game1 = game;
        }

        /// <summary>
        /// Starts Game1 as Program does, runs the script's steps and fails on the first step that
        /// is not done within its time.
        /// </summary>
        public static void Play(Action<Pads> script)
        {
            // MonoGame closes OpenAL with a game but keeps it marked as open, and leaves the GL
            // context of a closed game for the next game's loop to delete after SDL has shut down:
            // each game here opens OpenAL again and forgets that context.
            typeof(SoundEffect).GetField("_systemState", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
            ((List<IntPtr>)typeof(GraphicsDevice).GetField("_disposeContexts", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
            Game1.onePlayer = false;
            Game1.controladorDOsEstado = false;
            presentacion.statePresentacion = presentacion.StatePresentacion.Titulo;
            Marco.state = Marco.stateMarcoMenu.menu;
            MenuPause.state = MenuPause.statePauseMenu.menu;
            using (Game1 game = new Game1())
            {
                Pads pads = new Pads(game);
                game.Components.Add(pads);
                script(pads);
                game.Run();
                Assert.True(pads.Failure == null, pads.Failure);
                Assert.True(pads.steps.Count == (pads.endsItself ? 1 : 0), "the game ended before step " + (pads.names.Count > 0 ? pads.names.Peek() : ""));
            }
        }

        /// <summary>
        /// Waits until the condition holds, for at most the seconds given.
        /// </summary>
        public Pads Until(string name, Func<bool> condition, double seconds = 10)
        {
            names.Enqueue(name);
            steps.Enqueue(() =>
            {
                if (condition())
                    return true;
                if (Time.TotalGameTime.TotalSeconds - stepStart > seconds)
                    throw new TimeoutException("not reached in " + seconds + " s: " + name);
                return false;
            });
            return this;
        }

        /// <summary>
        /// Presses the key and holds it: the game is to end by itself then.
        /// </summary>
        public Pads PressToEnd(Keys key)
        {
            endsItself = true;
            return Do(() => Push(0x300, key)).Until("the game ends by itself", () => false, 10);
        }

        public Pads Wait(double seconds)
        {
            return Until("wait " + seconds, () => Time.TotalGameTime.TotalSeconds - stepStart >= seconds, seconds + 1);
        }

        public Pads Do(Action action)
        {
            names.Enqueue("do");
            steps.Enqueue(() => { action(); return true; });
            return this;
        }

        /// <summary>
        /// Holds the key for a tenth of a second, then lets it go for another.
        /// </summary>
        public Pads Press(Keys key)
        {
            Do(() => Push(0x300, key)).Wait(0.1);
            return Do(() => Push(0x301, key)).Wait(0.1);
        }

        static void Push(uint type, Keys key)
        {
            SdlKeyEvent e = new SdlKeyEvent();
            e.type = type;
            e.state = (byte)(type == 0x300 ? 1 : 0);
            e.sym = Sym(key);
            SDL_PushEvent(ref e);
        }

        /// <summary>
        /// SDL's key code for the key: letters and digits are their lower-case characters.
        /// </summary>
        static int Sym(Keys key)
        {
            switch (key)
            {
                case Keys.Up: return 0x40000052;
                case Keys.Down: return 0x40000051;
                case Keys.Left: return 0x40000050;
                case Keys.Right: return 0x4000004F;
                case Keys.Enter: return 13;
                case Keys.Space: return 32;
                default: return char.ToLowerInvariant((char)key);
            }
        }

        public override void Update(GameTime gameTime)
        {
            Time = gameTime;
            if (stepStart < 0)
                stepStart = gameTime.TotalGameTime.TotalSeconds;
            try
            {
                while (steps.Count > 0 && steps.Peek()())
                {
                    steps.Dequeue();
                    names.Dequeue();
                    stepStart = gameTime.TotalGameTime.TotalSeconds;
                }
            }
            catch (Exception e)
            {
                Failure = e.Message;
                steps.Clear();
            }
            if (steps.Count == 0)
                Game.Exit();
        }

        public static void SetField(object owner, string name, object value)
        {
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(owner, value);
        }

        /// <summary>
        /// A private field of the game's code, read the way the game holds it.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }
    }
}
