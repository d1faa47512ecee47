using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Xunit;

namespace PuzzXXI.Tests
{
    /// <summary>
    /// The game rules of the one- and two-player consoles, played in a running game started from
    /// the title with the pads' keys, as Game1 drives the consoles.
    /// </summary>
    public class RulesTests
    {
        const BindingFlags Campos = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Game1's dice with the next draws scripted: each draw is given the exclusive upper bound.
        /// Past the script it draws as Random does.
        /// </summary>
        class Dados : Random
        {
            readonly Queue<Func<int, int>> tiradas;

            public Dados(Func<int, int>[] tiradas)
            {
                this.tiradas = new Queue<Func<int, int>>(tiradas);
            }

            public override int Next(int minValue, int maxValue)
            {
                return tiradas.Count > 0 ? tiradas.Dequeue()(maxValue) : base.Next(minValue, maxValue);
            }
        }

        static void Tirar(params Func<int, int>[] tiradas)
        {
            typeof(Game1).GetField("random", Campos).SetValue(null, new Dados(tiradas));
        }

        static consolaOnePlayer Uno(Pads p)
        {
            return Pads.Field<consolaOnePlayer>(p.Game1, "consolaOne");
        }

        static consolaTwoPlayers Dos(Pads p)
        {
            return Pads.Field<consolaTwoPlayers>(p.Game1, "consolaTwo");
        }

        /// <summary>
        /// Starts a one- or two-player game from the title and adds the script's steps once the
        /// game is in play.
        /// </summary>
        static void Jugar(bool dos, Action<Pads> enJuego)
        {
            Pads.Play(p =>
            {
                enJuego(dos ? GameTests.ToTwoPlayerGame(p) : GameTests.ToOnePlayerGame(p));
                // Back to unscripted dice for the games after this one.
                p.Do(() => Tirar());
            });
        }

        static Array Slots(object consola, string lista = "bolaPrizeList")
        {
            return GameTests.Slots(consola, lista);
        }

        static int[] Numeros(Array slots)
        {
            int[] numeros = new int[slots.Length];
            for (int k = 0; k < slots.Length; k++)
                numeros[k] = GameTests.Ball(slots, k);
            return numeros;
        }

        /// <summary>
        /// Every slot held: ball 6 in the normal ones and ball 3 in the wild one.
        /// </summary>
        static void Llenar(Array slots)
        {
            for (int k = 0; k < 4; k++)
                GameTests.Put(slots, k, k == 3 ? 3 : 6);
        }

        static void Update(object consola, GameTime gameTime)
        {
            consola.GetType().GetMethod("Update").Invoke(consola, new object[] { gameTime });
        }

        /// <summary>
        /// Each of the four portals holds the ball, full, for twenty of the console's frames;
        /// asserts the points each visit adds to the score.
        /// </summary>
        static void EnPortales(Pads p, object consola, int numer, string score, int puntos)
        {
            for (int n = 1; n <= 4; n++)
            {
                Pads.SetField(consola, "ActivePortal", false);
                Pads.SetField(consola, "numerPortal", n);
                Pads.SetField(consola, "plusScore", false);
                Pads.SetField(consola, "portalSound", Pads.Field<SoundBank>(consola, "Sound").GetCue("SonidoPortal"));
                Pads.Field<Portal>(consola, "portal" + n).Active = true;
                Bola bola = Pads.Field<Bola>(consola, "bolas");
                Pads.SetField(bola, "numBola", numer);
                Pads.SetField(bola, "fullPortal", true);
                Pads.SetField(bola, "yPlus", 0);
                int antes = Pads.Field<int>(consola, score);
                for (int f = 0; f < 20; f++)
                    Update(consola, p.Time);
                Assert.Equal(puntos, Pads.Field<int>(consola, score) - antes);
                Pads.Field<Portal>(consola, "portal" + n).Active = false;
            }
        }

        [Fact]
        public void PortalPrizeWithNoSlotScoresOnce()
        {
            // Ball 3 with the wild slot held is worth 250 and ball 7 with every slot full 70.
            Jugar(false, p => p.Do(() =>
            {
                Llenar(Slots(Uno(p)));
                Pads.SetField(Uno(p), "numerPrizePlayer", 1);
                EnPortales(p, Uno(p), 3, "score1", 250);
                EnPortales(p, Uno(p), 7, "score1", 70);
            }));
            Jugar(true, p => p.Do(() =>
            {
                Llenar(Slots(Dos(p)));
                Llenar(Slots(Dos(p), "bolaPrizeList2"));
                for (int jugador = 1; jugador <= 2; jugador++)
                {
                    Pads.SetField(Dos(p), "numerPrizePlayer", jugador);
                    EnPortales(p, Dos(p), 3, "score" + jugador, 250);
                    EnPortales(p, Dos(p), 7, "score" + jugador, 70);
                }
            }));
        }

        /// <summary>
        /// The bars given ("" player one's, "2" player two's) frozen by a time stop that began at
        /// 100, 40 units ago, and shown at 100.
        /// </summary>
        static void Parados(object consola, params string[] barras)
        {
            Pads.SetField(consola, "timeLive", 140);
            foreach (string b in barras)
            {
                Pads.SetField(consola, "timeStop" + b, true);
                Pads.SetField(consola, "oldTime" + b, 100);
                Pads.SetField(consola, "tiempoExtra" + b, 0);
                Pads.SetField(consola, "lookTime" + (b == "" ? "1" : b), 100);
            }
        }

        /// <summary>
        /// Where the bar shows while time is stopped, as Render draws it.
        /// </summary>
        static int Barra(object consola, string b)
        {
            return Pads.Field<int>(consola, "oldTime" + b) + Pads.Field<int>(consola, "tiempoExtra" + b);
        }

        [Fact]
        public void MoreTimeBallDuringAStopMovesTheShownBar()
        {
            // The ball gives 75 back: the bar shown at 100 goes to 25, not to the top.
            Jugar(false, p => p.Do(() =>
            {
                // The direct ball, then the surprise ball's case 11, which only a 6 from the bad
                // pool reaches: the game's Next(0, 5) never draws it, the scripted dice do.
                for (int caso = 0; caso < 2; caso++)
                {
                    Parados(Uno(p), "");
                    Tirar(max => 199, max => 6);
                    GameTests.Put(Slots(Uno(p)), 0, caso == 0 ? 11 : 5);
                    Uno(p).CutBola(220);
                    Assert.Equal(25, Barra(Uno(p), ""));
                }
            }));
            Jugar(true, p => p.Do(() =>
            {
                // Per player: surprise ball in favour, against a rival in play, against a rival
                // stopped, and the direct ball.
                for (int jugador = 1; jugador <= 2; jugador++)
                {
                    string propia = jugador == 1 ? "" : "2", rival = jugador == 1 ? "2" : "";
                    for (int caso = 0; caso < 4; caso++)
                    {
                        Parados(Dos(p), "", "2");
                        consolaTwoPlayers.PlayerState elRival = caso == 2 ? consolaTwoPlayers.PlayerState.stop : consolaTwoPlayers.PlayerState.play;
                        Dos(p).SetStatePlayer1 = jugador == 2 ? elRival : consolaTwoPlayers.PlayerState.play;
                        Dos(p).SetStatePlayer2 = jugador == 1 ? elRival : consolaTwoPlayers.PlayerState.play;
                        Tirar(max => caso == 0 ? 0 : 99, max => 11);
                        GameTests.Put(Slots(Dos(p), "bolaPrizeList" + propia), 0, caso == 3 ? 11 : 5);
                        if (jugador == 1)
                            Dos(p).CutBola(100);
                        else
                            Dos(p).CutBola2(740);
                        string barra = caso == 1 ? rival : propia;
                        Assert.Equal(25, Barra(Dos(p), barra));
                        Assert.Equal(100, Barra(Dos(p), barra == "" ? "2" : ""));
                    }
                }
                Dos(p).SetStatePlayer1 = consolaTwoPlayers.PlayerState.play;
                Dos(p).SetStatePlayer2 = consolaTwoPlayers.PlayerState.play;
            }));
        }

        [Fact]
        public void OnePlayerSurpriseBallCanGiveExtraPoints()
        {
            // The bad pool (a draw of 161 or more out of 200) drawing 1 gives 40000 points.
            Jugar(false, p => p.Do(() =>
            {
                int antes = Pads.Field<int>(Uno(p), "score1");
                GameTests.Put(Slots(Uno(p)), 0, 5);
                Tirar(max => 199, max => 1);
                Uno(p).CutBola(220);
                Assert.Equal(40000, Pads.Field<int>(Uno(p), "score1") - antes);
                Assert.True(Pads.Field<PuntosExtras>(Uno(p), "puntosExtras").Active);
            }));
        }

        [Fact]
        public void TwoPlayerSurpriseBallCanStopTime()
        {
            // The top draw of either roll is 14: in favour it stops the player's own time,
            // against it the rival's.
            Jugar(true, p => p.Do(() =>
            {
                for (int jugador = 1; jugador <= 2; jugador++)
                {
                    foreach (bool aFavor in new[] { true, false })
                    {
                        Pads.SetField(Dos(p), "timeStop", false);
                        Pads.SetField(Dos(p), "timeStop2", false);
                        Tirar(max => aFavor ? 0 : 99, max => max - 1);
                        GameTests.Put(Slots(Dos(p), jugador == 1 ? "bolaPrizeList" : "bolaPrizeList2"), 0, 5);
                        if (jugador == 1)
                            Dos(p).CutBola(100);
                        else
                            Dos(p).CutBola2(740);
                        Assert.True(Pads.Field<bool>(Dos(p), (jugador == 1) == aFavor ? "timeStop" : "timeStop2"));
                    }
                }
            }));
        }

        [Fact]
        public void BallFrameCounterWrapsAtThirteen()
        {
            // The ball has 13 frames, 0 to 12.
            Bola bola = new Bola();
            Pads.SetField(bola, "animacion", 13f);
            bola.updateAnim(new GameTime());
            Assert.InRange((int)Pads.Field<float>(bola, "animacion"), 0, 12);
        }

        [Fact]
        public void BombEmptiesTheSlotItExplodesOver()
        {
            Jugar(false, p => p.Do(() =>
            {
                Llenar(Slots(Uno(p)));
                Pads.SetField(Uno(p), "zoneY", 0);
                Pads.SetField(Uno(p), "timeBomba", 2f);
                Game1.player1.Bomba = true;
                Uno(p).Update(p.Time);
                Assert.Equal(220 + 40, Uno(p).numeroExplosion);
                Assert.Equal(new[] { -1, 6, 6, 3 }, Numeros(Slots(Uno(p))));
            }));
            Jugar(true, p => p.Do(() =>
            {
                for (int jugador = 1; jugador <= 2; jugador++)
                {
                    Array slots = Slots(Dos(p), jugador == 1 ? "bolaPrizeList" : "bolaPrizeList2");
                    Llenar(slots);
                    Pads.SetField(Dos(p), jugador == 1 ? "zoneX" : "zoneX2", 0);
                    Pads.SetField(Dos(p), jugador == 1 ? "timeBomba" : "timeBomba2", 2f);
                    (jugador == 1 ? Game1.player1 : Game1.player2).Bomba = true;
                    Dos(p).Update(p.Time);
                    (jugador == 1 ? Game1.player1 : Game1.player2).Bomba = false;
                    Assert.Equal(new[] { -1, 6, 6, 3 }, Numeros(slots));
                }
                // Both bombs at once, from the first column, each empty all four of their slots.
                Pads.SetField(Dos(p), "zoneX", 0);
                Pads.SetField(Dos(p), "zoneX2", 0);
                Llenar(Slots(Dos(p)));
                Llenar(Slots(Dos(p), "bolaPrizeList2"));
                Game1.player1.Bomba = true;
                Game1.player2.Bomba = true;
            })
            .Until("both bombs done", () => !Game1.player1.Bomba && !Game1.player2.Bomba)
            .Do(() =>
            {
                Assert.Equal(new[] { -1, -1, -1, -1 }, Numeros(Slots(Dos(p))));
                Assert.Equal(new[] { -1, -1, -1, -1 }, Numeros(Slots(Dos(p), "bolaPrizeList2")));
            }));
        }

        [Fact]
        public void LevelChangeClearsTheTimeStopAndPlayerTwosBlock()
        {
            Jugar(false, p => p.Do(() =>
            {
                Pads.SetField(Uno(p), "timeStop", true);
                Uno(p).SetStatePlayer1 = consolaOnePlayer.PlayerState.nextLevel;
            })
            .Until("next level", () => GameTests.State(p) == "TextoLevel")
            .Do(() => Assert.False(Pads.Field<bool>(Uno(p), "timeStop"))));
            Jugar(true, p => p.Do(() =>
            {
                Pads.SetField(Dos(p), "timeStop", true);
                Pads.SetField(Dos(p), "timeStop2", true);
                Game1.player2.Bloqueo = true;
                Pads.SetField(p.Game1, "oldTimeBloqueo2", Pads.Field<int>(p.Game1, "timeLive"));
                Dos(p).SetStatePlayer1 = consolaTwoPlayers.PlayerState.nextLevel;
                Dos(p).SetStatePlayer2 = consolaTwoPlayers.PlayerState.nextLevel;
            })
            .Until("next level", () => GameTests.State(p) == "TextoLevel")
            .Do(() =>
            {
                Assert.False(Pads.Field<bool>(Dos(p), "timeStop"));
                Assert.False(Pads.Field<bool>(Dos(p), "timeStop2"));
                Assert.False(Game1.player2.Bloqueo);
            }));
        }
    }
}
