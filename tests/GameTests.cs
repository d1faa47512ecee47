using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace PuzzXXI.Tests
{
    /// <summary>
    /// Each job of the game, played from the start with the pads' keys.
    /// </summary>
    public class GameTests
    {
        static presentacion.StatePresentacion Screen { get { return presentacion.statePresentacion; } }

        static object Menu(Pads p)
        {
            return Pads.Field<object>(Pads.Field<presentacion>(p.Game1, "preseMenu"), "marco");
        }

        static Titulo Title(Pads p)
        {
            return Pads.Field<Titulo>(Pads.Field<presentacion>(p.Game1, "preseMenu"), "titulo");
        }

        static string State(Pads p)
        {
            return Pads.Field<object>(p.Game1, "stateGame").ToString();
        }

        /// <summary>
        /// Waits for the title's logo to land, presses Start and waits for the main menu to take
        /// input.
        /// </summary>
        static Pads ToMainMenu(Pads p)
        {
            return p.Until("title", () => Screen == presentacion.StatePresentacion.Titulo && State(p) == "presentacion"
                    && Pads.Field<float>(Title(p), "velocidad") < 1 && Pads.Field<float>(Title(p), "y") >= 0)
                .Press(Pads.Start)
                .Until("main menu", () => Screen == presentacion.StatePresentacion.Marco && Pads.Field<bool>(Menu(p), "seleccion"));
        }

        /// <summary>
        /// From the main menu, the row opened with A.
        /// </summary>
        static Pads Open(Pads p, int row)
        {
            for (int i = 0; i < row; i++)
                p.Press(Pads.Down);
            return p.Press(Pads.A);
        }

        [Fact]
        public void StartReachesTheTitleWithItsMusic()
        {
            Pads.Play(p => p
                .Until("title", () => State(p) == "presentacion" && Screen == presentacion.StatePresentacion.Titulo)
                .Wait(0.5)
                .Do(() => Assert.True(Pads.Field<Cue>(p.Game1, "musica").IsPlaying)));
        }

        [Fact]
        public void PadOneStartPassesTheTitle()
        {
            Pads.Play(p => ToMainMenu(p)
                .Do(() => Assert.Equal(PlayerIndex.One, Game1.mandoJugadorUno)));
        }

        [Fact]
        public void DistortedBoardIsDrawnThroughTheEffect()
        {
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
    }
}
