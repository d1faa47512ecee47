/*
 * Runs an options menu that slides a panel of three entries in from the left, lets player one move
 * a highlight among them, then slides the panel out and switches presentacion.statePresentacion to
 * the chosen screen. The offset x drives the animation: update moves it, and Render draws every
 * item except the frame relative to it. The flags seleccion and fuera split update into three
 * phases: sliding in, choosing and sliding out. After the slide-out, every field is reset so the
 * next visit starts over. Initialize must run before update or Render, since both use the sprites
 * it creates.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PuzzXXI
{
    class MenuOpciones
    {
        Texture2D textoMenuOpcionesTex;
        Texture2D MenuOpcionesTex;
        Texture2D marcoTex;
        Texture2D botonBTex;
        Texture2D textoTexBack;

        Sprite textoMenuOpciones;
        Sprite textoSonido;
        Sprite textoControles;
        Sprite textoLenguaje;
        Sprite textoBack;

        Sprite marco;
        Sprite botonB;

        float posx;
        float posy;

        GamePadState lastGamePadState = new GamePadState();
        GamePadState currentGamePadState = new GamePadState();

        GamePadState lastGamePadState2 = new GamePadState();
        GamePadState currentGamePadState2 = new GamePadState();

        /// <summary>
        /// True once the slide-in has settled at x = 460; menu input is read only while it is set.
        /// </summary>
        bool seleccion;
        /// <summary>
        /// Index 0 to 2 of the highlighted entry; it wraps in both directions and selects the next
        /// presentacion state on exit.
        /// </summary>
        int opcion;
        int velocidad = 2500;

        /// <summary>
        /// Draw scale per entry: the entry at opcion holds 1.5 and the others hold 1, and each
        /// change to opcion keeps that pairing.
        /// </summary>
        float[] escala = { 1.5f, 1, 1 };

        /// <summary>
        /// Left edge of the panel: it starts at 0, rests at 460 and ends the slide-out past 1580.
        /// </summary>
        float x;

        /// <summary>
        /// Set by A or B; the panel then slides out to the right and up/down movement stops.
        /// </summary>
        bool fuera;

        public bool back;
        /// <summary>
        /// Marks that B started the slide-out, so the exit goes to the Marco screen instead of the
        /// highlighted entry.
        /// </summary>
        bool atras;

        public enum stateOpcionesMenu { menu, sonido, control, lenguaje }
        public static stateOpcionesMenu state = stateOpcionesMenu.menu;

        public void Initialize(ContentManager content)
        {
            // Only the entry sheet, the title and the back label depend on language; the frame and
            // button art are shared.
            if (Game1.Español)
            {
                MenuOpcionesTex = content.Load<Texture2D>("graficos/MenuOptionsEs");
                textoMenuOpcionesTex = content.Load<Texture2D>("graficos/toptionsEs");
                textoTexBack = content.Load<Texture2D>("graficos/tbackEs");
            }
            else
            {
                MenuOpcionesTex = content.Load<Texture2D>("graficos/MenuOptions");
                textoMenuOpcionesTex = content.Load<Texture2D>("graficos/toptions");
                textoTexBack = content.Load<Texture2D>("graficos/tback");
            }
            textoBack = new Sprite(textoTexBack, null);
            textoBack.correct_720i = false;

            textoMenuOpciones=new Sprite(textoMenuOpcionesTex,null);
            textoMenuOpciones.correct_720i = false;

            // The three entries are cut from one sheet by source rectangle, stacked at y = 10, 80
            // and 140.
            textoSonido= new Sprite(MenuOpcionesTex, new Rectangle(0, 10, 380, 70));
            textoControles = new Sprite(MenuOpcionesTex, new Rectangle(0, 80, 280, 60));
            textoLenguaje = new Sprite(MenuOpcionesTex, new Rectangle(0, 140, 280, 60));

            marcoTex = content.Load<Texture2D>("graficos/MarcoMenu");
            marco = new Sprite(marcoTex, null);
            marco.correct_720i = false;

            botonBTex = content.Load<Texture2D>("graficos/BotonRojo");
            botonB = new Sprite(botonBTex, null);
            botonB.correct_720i = false;
        }
        public void update(GameTime gameTime)
        {
            // The previous state must be kept before reading the new one, because every edge test
            // below compares the two.
            lastGamePadState = currentGamePadState;
            currentGamePadState = GamePad.GetState(Game1.mandoJugadorUno);

            if (!seleccion)
            {
                if (x > 200)
                {
                    velocidad -= 150;
                }
                // The speed drops by 150 on every update once x passes 200, not per second, so it
                // soon turns negative and the panel swings back left. At 60 updates per second,
                // the 17 updates from 2500 bring it below 1.
                x += velocidad * (float)gameTime.ElapsedGameTime.TotalSeconds;

                // Both tests are needed: during the first updates x is under 460 while the speed
                // is still high. The panel snaps into place only after the speed has turned
                // negative and x has fallen back to 460.
                if (x <= 460 && velocidad < 1)
                {
                    x = 460;
                    seleccion = true;
                }
            }

            if (seleccion)
            {
                // Moving down reacts when the d-pad is released, or when the stick first crosses
                // below -0.8. Holding either one moves the selection only once. Neither moves it
                // once the panel slides out (fuera).
                if (!fuera && ((lastGamePadState.DPad.Down == ButtonState.Pressed && currentGamePadState.DPad.Down == ButtonState.Released)
                || (lastGamePadState.ThumbSticks.Left.Y > -.8 && currentGamePadState.ThumbSticks.Left.Y < -.8f)))
                {
                    escala[opcion] = 1;
                    opcion++;

                    if (opcion > 2)
                    {
                        opcion = 0;
                    }

                    escala[opcion] = 1.5f;
                }

                // The stick test here fires when Y falls back below 0.8 from above it, so an
                // upward move registers as the stick is let go.
                if (!fuera && (lastGamePadState.DPad.Up == ButtonState.Pressed && currentGamePadState.DPad.Up == ButtonState.Released || (lastGamePadState.ThumbSticks.Left.Y > .8 && currentGamePadState.ThumbSticks.Left.Y < .8f)))
                {
                    escala[opcion] = 1;
                    opcion--;
                    if (opcion < 0)
                    {
                        opcion = 2;
                    }
                    escala[opcion] = 1.5f;
                }

                // Only the previous frame's state is tested, so a press acts one update late.
                // Neither button test checks fuera, so pressing B during a slide-out started by A
                // turns it into a back exit.
                if (lastGamePadState.Buttons.A == ButtonState.Pressed)
                {
                    fuera = true;
                }

                if (lastGamePadState.Buttons.B == ButtonState.Pressed)
                {
                    fuera = true;
                    atras = true;
                }

                if (fuera)
                {
                    // At 2500 px/s and 60 updates per second the panel gains about 42 px per
                    // update, so from 460 it passes 1580 in about 27 updates.
                    velocidad = 2500;
                    x += velocidad * (float)gameTime.ElapsedGameTime.TotalSeconds;

                    if (x > 1580)
                    {
                        if (!atras)
                        {
                            if (opcion == 0)
                            {
                                presentacion.statePresentacion = presentacion.StatePresentacion.sonido;
                            }
                            if (opcion == 1)
                            {
                                presentacion.statePresentacion = presentacion.StatePresentacion.control;
                            }
                            if (opcion == 2)
                            {
                                presentacion.statePresentacion = presentacion.StatePresentacion.lenguaje;
                            }
                        }
                        else
                        {
                            presentacion.statePresentacion = presentacion.StatePresentacion.Marco;
                        }
                        // Restores each field to its starting value so the next visit replays the
                        // slide-in with the first entry highlighted.
                        atras = false;
                        x = 0;
                        escala[0] = 1.5f;
                        escala[1] = 1;
                        escala[2] = 1;
                        opcion = 0;
                        seleccion = false;
                        velocidad = 2500;
                        back = false;
                        fuera = false;

                        // Also puts Marco's static state back to its menu value.
                        Marco.state = Marco.stateMarcoMenu.menu;
                        
                    }
                }
            }
        }
        public void Render()
        {
            // The frame stays fixed while every other item is drawn at an offset from x, so the
            // panel moves as one piece. Each entry receives its escala value, which draws the
            // highlighted one at 1.5.
            marco.render(280,40);
            textoMenuOpciones.render((int)x + 84, 85 );
            textoSonido.render((int)x, 210, escala[0]);
            textoControles.render((int)x, 280, escala[1]);
            textoLenguaje.render((int)x, 350, escala[2]);
            textoBack.render((int)x + 320, 580);
            botonB.render((int)x + 410, 580);
        }
    }
}
