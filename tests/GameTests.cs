/*
 * Plays the game with xUnit by chaining calls on a Pads value: key presses, waits on a labelled
 * condition, fixed waits and assertions, one step after another. Private members of Game1 and its
 * screens are reached by their field names through Pads.Field and Pads.SetField, and game states
 * are compared by their ToString names. The helpers at the top take the game to a known point
 * (title, main menu, a one- or two-player game), and each test carries on from there. Several
 * tests change static state (Guide.IsTrialMode, Console.Out, the current culture) and set it back
 * in a finally block, so tests that run after them still see the defaults.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace PuzzXXI.Tests
{
    /// <summary>
    /// Each job of the game, played from the start with the pads' keys.
    /// </summary>
    public static class GameTests
    {
        /// <summary>
        /// Reads a static field, so it shows whichever title screen the running game is on.
        /// </summary>
        static presentacion.StatePresentacion Screen { get { return presentacion.statePresentacion; } }

        /// <summary>
        /// One of the title's screens: marco (the main menu), opciones, sonido, lenguaje, ayuda...
        /// </summary>
        static object Menu(Pads p, string name = "marco")
        {
            // Fetches the menu holder preseMenu from Game1, then the named screen from it; the
            // result stays an object because the tests read its fields only by name.
            return Pads.Field<object>(Pads.Field<presentacion>(p.Game1, "preseMenu"), name);
        }

        /// <summary>
        /// Waits until that screen is shown and takes input.
        /// </summary>
        internal static Pads Shown(this Pads p, presentacion.StatePresentacion screen, string menu)
        {
            // Both parts are needed: the state can already name the screen while its seleccion
            // flag is still false, and a press made then would not take.
            return p.Until(screen.ToString(), () => Screen == screen && Pads.Field<bool>(Menu(p, menu), "seleccion"));
        }

        static Titulo Title(Pads p)
        {
            // The title screen object, whose velocidad, y and startTex fields the tests read.
            return Pads.Field<Titulo>(Pads.Field<presentacion>(p.Game1, "preseMenu"), "titulo");
        }

        internal static string State(Pads p)
        {
            // Compared against names such as "Play", "pause" or "GameOver", so the tests never
            // need the state enum's type.
            return Pads.Field<object>(p.Game1, "stateGame").ToString();
        }

        /// <summary>
        /// Waits for the title's logo to land, presses Start and waits for the main menu to take
        /// input.
        /// </summary>
        internal static Pads ToMainMenu(Pads p)
        {
            // The Start press waits for the title state together with velocidad under 1 and y at
            // or above 0; the wait after it needs the Marco screen with seleccion set before the
            // menu's rows are used.
            return p.Until("title", () => Screen == presentacion.StatePresentacion.Titulo && State(p) == "presentacion"
                    && Pads.Field<float>(Title(p), "velocidad") < 1 && Pads.Field<float>(Title(p), "y") >= 0)
                .Press(Pads.Start)
                .Until("main menu", () => Screen == presentacion.StatePresentacion.Marco && Pads.Field<bool>(Menu(p), "seleccion"));
        }

        /// <summary>
        /// From the main menu, a one-player game up to its first move.
        /// </summary>
        internal static Pads ToOnePlayerGame(Pads p)
        {
            // The three states are awaited in this order; the last wait passes 30 as Until's third
            // argument, as the file's other long waits do.
            return Open(ToMainMenu(p), 0)
                .Until("level banner", () => State(p) == "TextoLevel")
                .Until("scramble", () => State(p) == "Remove")
                .Until("play", () => State(p) == "Play", 30);
        }

        /// <summary>
        /// From the main menu, the row opened with A.
        /// </summary>
        internal static Pads Open(Pads p, int row)
        {
            // Counts Down presses from row 0, where ToMainMenu leaves the cursor; for example,
            // Open(p, 3) presses Down three times and then A, which opens help.
            for (int i = 0; i < row; i++)
                p.Press(Pads.Down);
            // A opens whichever row the cursor is on after the Down presses.
            return p.Press(Pads.A);
        }

        [Fact]
        public static void StartReachesTheTitleWithItsMusic()
        {
            // The half-second wait comes before the music cue is checked, once the title state has
            // been reached.
            Pads.Play(p => p
                .Until("title", () => State(p) == "presentacion" && Screen == presentacion.StatePresentacion.Titulo)
                .Wait(0.5)
                .Do(() => Assert.True(Pads.Field<Cue>(p.Game1, "musica").IsPlaying)));
        }

        [Fact]
        public static void PadOneStartPassesTheTitle()
        {
            // Pad One's Start on the title is expected to make pad One the first player's
            // controller.
            Pads.Play(p => ToMainMenu(p)
                .Do(() => Assert.Equal(PlayerIndex.One, Game1.mandoJugadorUno)));
        }

        [Fact]
        public static void DistortedBoardIsDrawnThroughTheEffect()
        {
            // Row 1 is the two-player game, and pad Two's Start2 lets it begin. The test switches
            // the effect on for player one only, waits a second, and then checks that it is still
            // on for player one, off for player two, and that the shader's DisplacementTexture
            // parameter holds the very refraTex object (Assert.Same).
            Pads.Play(p => Open(ToMainMenu(p), 1)
                .Until("waiting for pad two", () => State(p) == "esperaJugadorDos")
                .Press(Pads.Start2)
                .Until("play", () => State(p) == "Play")
                .Do(() => Game1.player1.ActiveEfecto = true)
                .Wait(1)
                .Do(() =>
                {
                    Assert.True(Game1.player1.ActiveEfecto);
                    Assert.False(Game1.player2.ActiveEfecto);
                    Assert.Same(Pads.Field<Texture2D>(p.Game1, "refraTex"), Pads.Field<Effect>(p.Game1, "fx").Parameters["DisplacementTexture"].GetValueTexture2D());
                }));
        }

        [Fact]
        public static void MainMenuMovesWrapsOpensAndGoesBack()
        {
            // From row 0, Up wraps to row 6, the last row of the trial menu, and Down wraps back
            // to 0. Two Downs then reach row 2, which opens opciones; B returns to the main menu,
            // and B there returns to the title.
            Pads.Play(p => ToMainMenu(p)
                .Press(Pads.Up)
                .Do(() => Assert.Equal(6, Pads.Field<int>(Menu(p), "opcion")))
                .Press(Pads.Down)
                .Do(() => Assert.Equal(0, Pads.Field<int>(Menu(p), "opcion")))
                .Press(Pads.Down).Press(Pads.Down).Press(Pads.A)
                .Shown(presentacion.StatePresentacion.opciones, "opciones")
                .Press(Pads.B)
                .Until("main menu again", () => Screen == presentacion.StatePresentacion.Marco && Pads.Field<bool>(Menu(p), "seleccion"))
                .Press(Pads.B)
                .Until("title", () => Screen == presentacion.StatePresentacion.Titulo));
        }

        [Fact]
        public static void PaidGameMenuHasNoBuyRowAndItsLastRowExits()
        {
            // Guide is static, so this paid setting would reach every later test if the finally
            // block did not restore the trial default.
            Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode = false;
            try
            {
                // In the paid menu, Up from row 0 wraps to row 5, so there are six rows; A on the
                // last row opens the quit question.
                Pads.Play(p => ToMainMenu(p)
                    .Press(Pads.Up)
                    .Do(() => Assert.Equal(5, Pads.Field<int>(Menu(p), "opcion")))
                    .Press(Pads.A)
                    .Until("quit question", () => Screen == presentacion.StatePresentacion.preguntar));
            }
            finally
            {
                Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode = true;
            }
        }

        [Fact]
        public static void HelpTurnsPagesAndCreditsGoBack()
        {
            Pads.Play(p => Open(ToMainMenu(p), 3)
                .Until("help", () => Screen == presentacion.StatePresentacion.ayuda)
                .Press(Pads.A).Press(Pads.A).Press(Pads.A)
                .Do(() => Assert.Equal(2, Pads.Field<int>(Menu(p, "ayuda"), "numScreen")))
                .Press(Pads.X)
                .Do(() => Assert.Equal(1, Pads.Field<int>(Menu(p, "ayuda"), "numScreen")))
                .Press(Pads.B)
                .Until("main menu", () => Screen == presentacion.StatePresentacion.Marco && Pads.Field<bool>(Menu(p), "seleccion"))
                .Press(Pads.Down).Press(Pads.Down).Press(Pads.Down).Press(Pads.Down).Press(Pads.A)
                .Shown(presentacion.StatePresentacion.credits, "credit")
                .Press(Pads.B)
                .Until("main menu after credits", () => Screen == presentacion.StatePresentacion.Marco));
        }

        [Fact]
        public static void BuyAsksToSignInAndTheMenuComesBack()
        {
            // The Guide stub writes message boxes to standard output, so capturing Console.Out
            // lets the test wait for the sign-in text.
            System.IO.TextWriter console = System.Console.Out;
            System.IO.StringWriter output = new System.IO.StringWriter();
            System.Console.SetOut(output);
            try
            {
                // Row 5 of the trial menu is the buy row; the test waits for the message and then
                // for Marco's static state to be back on its menu.
                Pads.Play(p => Open(ToMainMenu(p), 5)
                    .Until("sign-in message", () => output.ToString().Contains("You must sign in"))
                    .Until("main menu", () => Screen == presentacion.StatePresentacion.Marco && Marco.state == Marco.stateMarcoMenu.menu));
            }
            finally
            {
                // Console.Out is restored even when the game or an assertion throws.
                System.Console.SetOut(console);
            }
        }

        [Fact]
        public static void ExitAsksAndYesEndsTheGame()
        {
            // Down then A answers the question and returns to the main menu. The following Up then
            // A reopens the question, which only works if the cursor is back on row 0, because Up
            // from there wraps to row 6. PressToEnd's A comes last, on the row the cursor opens
            // on.
            Pads.Play(p => Open(ToMainMenu(p), 6)
                .Until("quit question", () => Screen == presentacion.StatePresentacion.preguntar && Pads.Field<bool>(Menu(p, "preguntaExit"), "seleccion"))
                .Press(Pads.Down).Press(Pads.A)
                .Until("main menu", () => Screen == presentacion.StatePresentacion.Marco && Pads.Field<bool>(Menu(p), "seleccion"))
                .Press(Pads.Up).Press(Pads.A)
                .Until("quit question again", () => Screen == presentacion.StatePresentacion.preguntar && Pads.Field<bool>(Menu(p, "preguntaExit"), "seleccion"))
                .PressToEnd(Pads.A));
        }

        [Fact]
        public static void OptionsSetSoundShowControlsAndChooseTheLanguage()
        {
            // Set inside the first Do and read in a later one, so it is a captured local rather
            // than a value passed between steps.
            float music = 0;
            Pads.Play(p => Open(ToMainMenu(p), 2)
                .Shown(presentacion.StatePresentacion.opciones, "opciones")
                .Press(Pads.A)
                .Shown(presentacion.StatePresentacion.sonido, "sonido")
                .Do(() =>
                {
                    // The music level read before Left is pressed, so the drop can be compared
                    // afterwards.
                    music = Pads.Field<presentacion>(p.Game1, "preseMenu").GetMusic;
                    // The effects label is drawn as high as the music label above it.
                    Assert.Equal(Pads.Field<Rectangle?>(Pads.Field<Sprite>(Menu(p, "sonido"), "textoMusic"), "source").Value.Height,
                        Pads.Field<Rectangle?>(Pads.Field<Sprite>(Menu(p, "sonido"), "textoFx"), "source").Value.Height);
                })
                .Press(Pads.Left)
                .Do(() => Assert.True(Pads.Field<presentacion>(p.Game1, "preseMenu").GetMusic < music))
                .Press(Pads.B)
                .Shown(presentacion.StatePresentacion.opciones, "opciones")
                .Press(Pads.Down).Press(Pads.A)
                .Shown(presentacion.StatePresentacion.control, "control")
                .Press(Pads.B)
                .Shown(presentacion.StatePresentacion.opciones, "opciones")
                .Press(Pads.Down).Press(Pads.Down).Press(Pads.A)
                .Shown(presentacion.StatePresentacion.lenguaje, "lenguaje")
                .Do(() => Assert.False(Game1.Español))
                .Press(Pads.A)
                .Shown(presentacion.StatePresentacion.opciones, "opciones")
                .Do(() =>
                {
                    // Choosing a language with A switches the static Spanish flag that starts out
                    // false under the test culture.
                    Assert.True(Game1.Español);
                    // The main menu and title textures are checked by asset name after the switch.
                    Assert.Equal("graficos/Tmenuprincipales", Pads.Field<Texture2D>(Menu(p), "textoMenuPrincipalTex").Name);
                    Assert.Equal("graficos/Tpressstares", Pads.Field<Texture2D>(Title(p), "startTex").Name);
                })
                .Press(Pads.B)
                .Until("main menu", () => Screen == presentacion.StatePresentacion.Marco));
        }

        /// <summary>
        /// Each culture is paired with the asset name the title's start texture is expected to
        /// have.
        /// </summary>
        [Theory]
        [InlineData("es-ES", "graficos/Tpressstares")]
        [InlineData("en-GB", "graficos/Tpressstar")]
        public static void StartUpLanguageFollowsTheSystemCulture(string culture, string pressStart)
        {
            // CurrentCulture is saved and set before Pads.Play starts the game, so startup sees
            // the test culture; the finally block puts it back.
            System.Globalization.CultureInfo before = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo(culture);
            try
            {
                Pads.Play(p => p
                    .Until("title", () => State(p) == "presentacion")
                    .Do(() => Assert.Equal(pressStart, Pads.Field<Texture2D>(Title(p), "startTex").Name)));
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = before;
            }
        }

        [Fact]
        public static void PauseSetsSoundShowsControlsAsksToQuitAndResumes()
        {
            // Holds timeLive as read on entering the pause, and is compared after resuming.
            int timeLive = 0;
            // Press order on the sound screen: Left lowers music, Down moves to effects, Left
            // lowers effects; B returns to the pause menu. The pause menu rows are 0 sound, 1
            // controls, 2 quit. B on the quit question answers no and returns to the pause menu;
            // later, A on it ends the game and goes back to the title.
            Pads.Play(p => ToOnePlayerGame(p)
                .Wait(2)
                .Press(Pads.Start)
                .Until("pause", () => State(p) == "pause" && Pads.Field<bool>(Pads.Field<object>(p.Game1, "menuPause"), "seleccion"))
                .Do(() => timeLive = Pads.Field<int>(p.Game1, "timeLive"))
                .Press(Pads.A)
                .Until("sound", () => Pads.Field<object>(p.Game1, "statePause").ToString() == "sonido"
                    && Pads.Field<bool>(Pads.Field<object>(p.Game1, "sonido"), "seleccion"))
                .Press(Pads.Left).Press(Pads.Down).Press(Pads.Left)
                .Do(() =>
                {
                    // The values Game1 keeps and the volumes of its audio categories must match
                    // after the change.
                    Assert.Equal(Pads.Field<float>(p.Game1, "musicValue"), Volume(p, "music"));
                    Assert.Equal(Pads.Field<float>(p.Game1, "fxSoundValue"), Volume(p, "fxSound"));
                    Assert.True(Volume(p, "music") < 1 && Volume(p, "fxSound") < 1);
                })
                .Press(Pads.B)
                .Until("pause menu", () => Pads.Field<object>(p.Game1, "statePause").ToString() == "Marco"
                    && Pads.Field<bool>(Pads.Field<object>(p.Game1, "menuPause"), "seleccion"))
                .Press(Pads.Down).Press(Pads.A)
                .Until("controls", () => Pads.Field<object>(p.Game1, "statePause").ToString() == "control"
                    && Pads.Field<bool>(Pads.Field<object>(p.Game1, "control"), "seleccion"))
                .Press(Pads.B)
                .Until("pause menu again", () => Pads.Field<object>(p.Game1, "statePause").ToString() == "Marco"
                    && Pads.Field<bool>(Pads.Field<object>(p.Game1, "menuPause"), "seleccion"))
                .Press(Pads.Down).Press(Pads.Down).Press(Pads.A)
                .Until("quit question", () => Pads.Field<object>(p.Game1, "statePause").ToString() == "pregunta"
                    && Pads.Field<bool>(Pads.Field<object>(p.Game1, "menuPreguntaFinish"), "seleccion"))
                .Press(Pads.B)
                .Until("pause menu after no", () => Pads.Field<object>(p.Game1, "statePause").ToString() == "Marco"
                    && Pads.Field<bool>(Pads.Field<object>(p.Game1, "menuPause"), "seleccion"))
                .Wait(2)
                .Press(Pads.B)
                .Until("play again", () => State(p) == "Play")
                .Wait(0.5)
                .Do(() => Assert.InRange(Pads.Field<int>(p.Game1, "timeLive") - timeLive, 0, 8))
                .Press(Pads.Start)
                .Until("pause to quit", () => State(p) == "pause" && Pads.Field<bool>(Pads.Field<object>(p.Game1, "menuPause"), "seleccion"))
                .Press(Pads.Down).Press(Pads.Down).Press(Pads.A)
                .Until("quit question to yes", () => Pads.Field<object>(p.Game1, "statePause").ToString() == "pregunta"
                    && Pads.Field<bool>(Pads.Field<object>(p.Game1, "menuPreguntaFinish"), "seleccion"))
                .Press(Pads.A)
                .Until("title", () => State(p) == "presentacion" && Screen == presentacion.StatePresentacion.Titulo));
        }

        /// <summary>
        /// The volume of one of Game1's XACT categories.
        /// </summary>
        static float Volume(Pads p, string category)
        {
            // Reads MonoGame's non-public _volume array on AudioCategory by reflection and takes
            // its first element; this depends on that private field's name and type.
            return ((float[])typeof(AudioCategory).GetField("_volume", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .GetValue(Pads.Field<AudioCategory>(p.Game1, category)))[0];
        }

        static T One<T>(Pads p, string name)
        {
            // Reads a field of the first player's console object (consolaOne).
            return Pads.Field<T>(Pads.Field<object>(p.Game1, "consolaOne"), name);
        }

        static T Two<T>(Pads p, string name)
        {
            // Same as One, for consolaTwo, which also holds the two-player scores and the winner.
            return Pads.Field<T>(Pads.Field<object>(p.Game1, "consolaTwo"), name);
        }

        /// <summary>
        /// A console's prize slots: 0 to 2 the normal ones, 3 the wild one.
        /// </summary>
        internal static System.Array Slots(object console, string list = "bolaPrizeList")
        {
            // Returns the array as System.Array, because its element type is not named here.
            return Pads.Field<System.Array>(console, list);
        }

        /// <summary>
        /// The ball in a slot, -1 for none.
        /// </summary>
        internal static int Ball(System.Array slots, int slot)
        {
            // The element is read through GetValue and its numer field is read by name.
            return Pads.Field<int>(slots.GetValue(slot), "numer");
        }

        internal static void Put(System.Array slots, int slot, int numer)
        {
            // GetValue boxes a copy when the elements are structs, so the changed box has to be
            // written back with SetValue; for class elements the write-back is harmless.
            object ball = slots.GetValue(slot);
            Pads.SetField(ball, "numer", numer);
            slots.SetValue(ball, slot);
        }

        /// <summary>
        /// Puts the player's board one slide from solved: every tile in order but the last, with
        /// the blank at its left, so that the D-pad's left solves it.
        /// </summary>
        static void OneSlideFromSolved(Player player)
        {
            // Board side n, for example 3 on the first level.
            int n = player.puzz.GetLength(0);
            for (int y = 0; y < n; y++)
                for (int x = 0; x < n; x++)
                    player.puzz[x, y].num = y * n + x + 1;
            // For n = 3, cell (1, 2) gets 9 (n*n, the blank's number) and cell (2, 2) gets 8, so
            // only the last two cells are swapped.
            player.puzz[n - 2, n - 1].num = n * n;
            player.puzz[n - 1, n - 1].num = n * n - 1;
            // puzzBlack must point at the cell that holds n*n, here (1, 2).
            player.puzzBlack.x = n - 2;
            player.puzzBlack.y = n - 1;
        }

        /// <summary>
        /// Moves the level clock back, as if the seconds had run.
        /// </summary>
        static void RunClock(Pads p, int units)
        {
            // Moving oldTime back by units has the same effect on the clock as that much time
            // passing; 600 is enough to run any level out.
            Pads.SetField(p.Game1, "oldTime", Pads.Field<int>(p.Game1, "oldTime") - units);
        }

        [Fact]
        public static void OnePlayerSolvedBoardChargesDrainsAndGoesToTheNextSize()
        {
            // With sublevel set to 2 before the solving slide, the test expects a 4-wide board
            // when the next level starts.
            Pads.Play(p => ToOnePlayerGame(p)
                .Do(() =>
                {
                    Pads.SetField(p.Game1, "sublevel", 2);
                    OneSlideFromSolved(Game1.player1);
                })
                .Press(Pads.Left)
                .Until("battery charged", () => One<int>(p, "nivelPila") > 0)
                .Until("time drained into the score", () => One<int>(p, "score1") > 0)
                .Until("complete", () => Pads.Field<Complete>(p.Game1, "complete").active, 20)
                .Until("next level", () => State(p) == "TextoLevel")
                .Do(() => Assert.Equal(4, Game1.player1.puzz.GetLength(0))));
        }

        [Fact]
        public static void OnePlayerTimeOutEndsTheGame()
        {
            // Reads from the inside out: one-player game, then nivel 1, then the clock runs out,
            // then game over, and A returns to the main menu. The outer Open(..., 0) then starts a
            // new game, whose nivel must be back at 0.
            Pads.Play(p => Open(ToMainMenu(ToOnePlayerGame(p)
                .Do(() =>
                {
                    // As when the game ends past the first level.
                    Pads.SetField(p.Game1, "nivel", 1);
                    RunClock(p, 600);
                })
                .Until("time out", () => State(p) == "GameOver")
                .Until("game over", () => Pads.Field<TimeOut>(p.Game1, "timeOut").fullComplete)
                .Press(Pads.A)), 0)
                .Until("a new game", () => State(p) == "TextoLevel")
                .Do(() => Assert.Equal(0, One<int>(p, "nivel"))));
        }

        [Fact]
        public static void OnePlayerConsoleOpensAPortalAndUsesTheSlotBalls()
        {
            // pilaStop is set again on every check of the condition, until the console reports a
            // portal number other than 0.
            Pads.Play(p => ToOnePlayerGame(p)
                .Until("a full battery opens a portal", () =>
                {
                    Pads.SetField(Pads.Field<object>(p.Game1, "consolaOne"), "pilaStop", true);
                    return One<int>(p, "numerPortal") != 0;
                }, 30)
                .Until("the ball in the portal scores or flies into a slot", () => One<int>(p, "score1") > 0 || Ball(Slots(Pads.Field<object>(p.Game1, "consolaOne"), "bolaPrizeList"), 0) == 5
                    || Ball(Slots(Pads.Field<object>(p.Game1, "consolaOne"), "bolaPrizeList"), 1) == 5, 30)
                .Do(() =>
                {
                    // The balls the level starts with, in case the portal's ball took a slot.
                    Put(Slots(Pads.Field<object>(p.Game1, "consolaOne"), "bolaPrizeList"), 0, 15);
                    // Slots 0 and 1 are overwritten with balls 15 and 11 before they are used.
                    Put(Slots(Pads.Field<object>(p.Game1, "consolaOne"), "bolaPrizeList"), 1, 11);
                })
                .Do(() => Game1.player1.Bloqueo = true)
                .Press(Pads.RB).Press(Pads.A)
                .Do(() => Assert.True(One<int>(p, "tiempoExtra") < 0))
                .Press(Pads.RB).Press(Pads.A)
                .Do(() => Assert.True(One<bool>(p, "timeStop")))
                .Press(Pads.RB).Press(Pads.A)
                .Until("the wildcard clears the block", () => !Game1.player1.Bloqueo)
                .Press(Pads.RB).Press(Pads.A)
                .Until("the exit ball ends the level", () => Pads.Field<Complete>(p.Game1, "complete").active, 20));
        }

        /// <summary>
        /// From the main menu, a two-player game that pad Two joins, up to its first move.
        /// </summary>
        internal static Pads ToTwoPlayerGame(Pads p)
        {
            // The same start as the distortion test: row 1, then pad Two's Start2, then the wait
            // for play.
            return Open(ToMainMenu(p), 1)
                .Until("waiting for pad two", () => State(p) == "esperaJugadorDos")
                .Press(Pads.Start2)
                .Until("play", () => State(p) == "Play", 30);
        }

        [Fact]
        public static void TwoPlayersScrambleAlikeAndHinderTheRival()
        {
            // Both 3x3 boards must start with the same scramble, tile by tile. Pad Two's console
            // gets three balls in each of its two lists. Pad One's A, RB and A presses must hit
            // only player two, and pad Two's A2 and RB2 presses must hit only player one. The last
            // wait checks slot 3 of both lists: -1 in bolaPrizeList and 3 in bolaPrizeList2.
            Pads.Play(p => ToTwoPlayerGame(p)
                .Do(() =>
                {
                    Assert.Equal(PlayerIndex.Two, Game1.mandoJugadorDos);
                    for (int y = 0; y < 3; y++)
                        for (int x = 0; x < 3; x++)
                            Assert.Equal(Game1.player1.puzz[x, y].num, Game1.player2.puzz[x, y].num);
                    Put(Slots(Pads.Field<object>(p.Game1, "consolaTwo"), "bolaPrizeList"), 0, 8);
                    Put(Slots(Pads.Field<object>(p.Game1, "consolaTwo"), "bolaPrizeList"), 1, 7);
                    Put(Slots(Pads.Field<object>(p.Game1, "consolaTwo"), "bolaPrizeList"), 2, 9);
                    Put(Slots(Pads.Field<object>(p.Game1, "consolaTwo"), "bolaPrizeList2"), 0, 4);
                    Put(Slots(Pads.Field<object>(p.Game1, "consolaTwo"), "bolaPrizeList2"), 1, 12);
                    Put(Slots(Pads.Field<object>(p.Game1, "consolaTwo"), "bolaPrizeList2"), 2, 6);
                })
                .Press(Pads.A)
                .Until("distortion on the rival", () => Game1.player2.ActiveEfecto && !Game1.player1.ActiveEfecto)
                .Press(Pads.RB).Press(Pads.A)
                .Until("block on the rival", () => Game1.player2.Bloqueo && !Game1.player1.Bloqueo)
                .Press(Pads.RB).Press(Pads.A)
                .Until("smoke over the rival", () => Pads.Field<bool>(p.Game1, "activeSmoke2") && !Pads.Field<bool>(p.Game1, "activeSmoke"))
                .Press(Pads.A2)
                .Until("the rival's controls inverted", () => Game1.player1.SetEjes && !Game1.player2.SetEjes)
                .Press(Pads.RB2).Press(Pads.A2)
                .Until("the rival's numbers hidden", () => !Game1.player1.ActiveNumeros && Game1.player2.ActiveNumeros)
                .Press(Pads.RB2).Press(Pads.A2)
                .Until("the bomb empties the rival's slots", () => Ball(Slots(Pads.Field<object>(p.Game1, "consolaTwo"), "bolaPrizeList"), 3) == -1
                    && Ball(Slots(Pads.Field<object>(p.Game1, "consolaTwo"), "bolaPrizeList2"), 3) == 3));
        }

        [Fact]
        public static void TwoPlayersSolveBothBoardsThenTimeOutShowsTheWinner()
        {
            // Both boards are put one slide from solved, and each pad makes its own Left. The test
            // waits for the complete screen, then for the next level at sublevel 1, and then runs
            // that level's clock out.
            Pads.Play(p => ToTwoPlayerGame(p)
                .Do(() =>
                {
                    OneSlideFromSolved(Game1.player1);
                    OneSlideFromSolved(Game1.player2);
                })
                .Press(Pads.Left).Press(Pads.Left2)
                .Until("complete", () => Pads.Field<Complete>(p.Game1, "complete").active, 30)
                .Until("next level", () => State(p) == "TextoLevel" && Pads.Field<int>(p.Game1, "sublevel") == 1)
                .Until("play again", () => State(p) == "Play", 30)
                .Do(() => RunClock(p, 600))
                .Until("time out", () => State(p) == "GameOver")
                .Do(() =>
                {
                    // The expected winner is 0 for a tie, 1 when score1 is higher, and 2
                    // otherwise; for example, 120 against 90 gives 1.
                    int score1 = Two<int>(p, "score1"), score2 = Two<int>(p, "score2");
                    Assert.Equal(score1 == score2 ? 0 : score1 > score2 ? 1 : 2, Two<int>(p, "ganador"));
                })
                .Until("winner and game over", () => Pads.Field<TimeOut>(p.Game1, "timeOut").fullComplete
                    && Pads.Field<WinnerIs>(p.Game1, "winner").fullComplete, 20)
                .Press(Pads.A)
                .Until("title", () => State(p) == "presentacion" && Screen == presentacion.StatePresentacion.Titulo));
        }
    }
}
