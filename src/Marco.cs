/*
 * Runs the main menu as a chain of phases inside update. First the frame opens by widening the
 * visible part of its texture. Then the option labels slide in and settle at x = 460, and player
 * one's pad moves a highlight between them. Pressing A slides the labels off to the right and
 * publishes the chosen row in the static state. pintaMenu, seleccion and fuera hold the current
 * phase, and both ways back to the start reset the same fields. Initialize must run before update
 * or Render, and trial mode adds a buy row.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PuzzXXI
{
    /// <summary>
    /// Pinta los menus un nuevo modo para que no se solate y se vea mal
    /// </summary>
    class Marco
    {
        Texture2D marcoTex;
        Texture2D textoMenuTex;
        Texture2D textoMenuPrincipalTex;

        Sprite marco;
        Sprite textoMenu;
        Sprite textoOnePlayer;
        Sprite textoTwoPlayer;
        Sprite textoConfigure;
        Sprite textoControl;
        Sprite textoCredist;
        Sprite textobuyGame;
        Sprite textoExit;

        /// <summary>
        /// Draw scale per label row, indexed like opcion: 1.5 marks the highlighted row and 1 the
        /// others. There are seven entries because the trial layout has seven rows; the full layout
        /// uses only 0 to 5.
        /// </summary>
        float[] escala = { 1.5f, 1f, 1f, 1f, 1f, 1f, 1f };


        /// <summary>
        /// Variable para el seleccionador de menu
        /// </summary>
        GamePadState lastGamePadState = new GamePadState();
        GamePadState currentGamePadState = new GamePadState();
        /// <summary>
        /// Variables para el mando dos
        /// </summary>
        GamePadState lastGamePadState2 = new GamePadState();
        GamePadState currentGamePadState2 = new GamePadState();

        int velocidad = 2500;

        /// <summary>
        /// Width and height of the frame texture that Render shows, grown from 0 up to 720 by 640
        /// while the frame opens.
        /// </summary>
        float posx = 0;
        float posy = 0;

        /// <summary>
        /// Phase flags. pintaMenu means the frame is fully open and the labels are drawn, seleccion
        /// means the labels have settled and input is read, and fuera means a choice was made and
        /// the labels are leaving.
        /// </summary>
        bool pintaMenu = false;
        bool seleccion = false;
        int opcion = 0;

        float x = 0;

        bool fuera = false;

        Texture2D textoTexBack;

        Sprite textoBack;

        /// <summary>
        /// Carga el boton B
        /// </summary>
        Texture2D botonBTex;

        Sprite botonB;

        /// <summary>
        /// Values 0 to 6 match the row numbers in opcion, so update casts the chosen row straight
        /// to this enum; because opcion stays within 0 to 6, update never yields preguntar or menu.
        /// </summary>
        public enum stateMarcoMenu
        {
            onePlayer,
            twoPlayer,
            configure,
            ayuda,
            credits,
            buy,
            exit,
            preguntar,
            menu
        }

        public static stateMarcoMenu state = stateMarcoMenu.menu;

        public Marco() { }

        /// <summary>
        /// Cargamos los graficos estaticos
        /// </summary>
        /// <param name="content">ContentManager del juego</param>
        public void Initialize(ContentManager content)
        {
            //Aqui cargamos to y dependiendo del idioma la pos al final
            marcoTex = content.Load<Texture2D>("graficos/MarcoMenu");
            textoMenuTex = content.Load<Texture2D>("graficos/Tmenu");

            if (Game1.Español)
            {
                textoTexBack = content.Load<Texture2D>("graficos/Tbackes");
                textoMenuPrincipalTex = content.Load<Texture2D>("graficos/Tmenuprincipales");
            }
            else
            {
                textoTexBack = content.Load<Texture2D>("graficos/Tback");
                textoMenuPrincipalTex = content.Load<Texture2D>("graficos/Tmenuprincipal");
            }

            botonBTex = content.Load<Texture2D>("graficos/BotonRojo");

            textoMenu = new Sprite(textoMenuTex);
            textoMenu.correct_720i = false;
            // Each option is a 60-pixel band of the strip, so row n starts at y = 15 + 60n (row 3
            // at 195); the exit band is 440 wide instead of 360.
            textoOnePlayer = new Sprite(textoMenuPrincipalTex, new Rectangle(0, 15, 360, 60));
            textoOnePlayer.correct_720i = false;
            textoTwoPlayer = new Sprite(textoMenuPrincipalTex, new Rectangle(0, 75, 360, 60));
            textoTwoPlayer.correct_720i = false;
            textoConfigure = new Sprite(textoMenuPrincipalTex, new Rectangle(0, 135, 360, 60));
            textoConfigure.correct_720i = false;
            textoControl = new Sprite(textoMenuPrincipalTex, new Rectangle(0, 195, 360, 60));
            textoControl.correct_720i = false;
            textoCredist = new Sprite(textoMenuPrincipalTex, new Rectangle(0, 255, 360, 60));
            textoCredist.correct_720i = false;
            textobuyGame = new Sprite(textoMenuPrincipalTex, new Rectangle(0, 315, 360, 60));
            textobuyGame.correct_720i = false;
            textoExit = new Sprite(textoMenuPrincipalTex, new Rectangle(0, 375, 440, 60));
            textoExit.correct_720i = false;
            marco = new Sprite(marcoTex);
            marco.correct_720i = false;
            botonB = new Sprite(botonBTex);
            botonB.correct_720i = false;
            textoBack = new Sprite(textoTexBack);
            textoBack.correct_720i = false;
        }

        /// <summary>
        /// Actualizamos la animacion de los menus
        /// </summary>
        /// <param name="gameTime">Tiempo del juego</param>
        public void update(GameTime gameTime)
        {
            //Actualiza los estados del mando
            lastGamePadState = currentGamePadState;
            currentGamePadState = GamePad.GetState(Game1.mandoJugadorUno);

            // Opening phase: both sizes grow 2500 pixels per second and are clamped. At 60 frames
            // per second each step is about 41.7, so the height reaches 640 after 16 frames and
            // the width reaches 720 after 18, when the labels start.
            if (!pintaMenu)
            {
                posx += 2500 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                posy += 2500 * (float)gameTime.ElapsedGameTime.TotalSeconds;

                if (posx > 720) { posx = 720; }
                if (posy > 640) { posy = 640; }

                if (posx == 720 && posy == 640) { pintaMenu = true; }
            }

            if (pintaMenu)
            {
                // Once the labels pass x = 200 the speed drops by 150 on each frame, not each
                // second, so the overshoot depends on the frame rate. The speed turns negative
                // after 17 such frames (2500 - 17 × 150 = -50) and the labels drift back left.
                if (x > 200.0f)
                {
                    velocidad -= 150;
                }

                x += velocidad * (float)gameTime.ElapsedGameTime.TotalSeconds;

                // The labels are pinned at 460 when they move left and reach it, or at once if the
                // speed turns negative before they got there. This block keeps running afterwards
                // and re-pins them on each frame.
                if (x <= 460 && velocidad < 1)
                {
                    x = 460;
                    seleccion = true;
                }
            }

            if (seleccion)
            {
                // B is read from the current state, not as a press-and-release edge, and it sets
                // the presentation state to Titulo. The reset leaves pintaMenu true and the frame
                // at full size, so on the next visit only the labels slide in again.
                GamePadState gamePadState = GamePad.GetState(Game1.mandoJugadorUno);

                if (gamePadState.Buttons.B == ButtonState.Pressed)
                {
                    presentacion.statePresentacion = presentacion.StatePresentacion.Titulo;
                    posx = 720;
                    posy = 640;
                    pintaMenu = true;
                    seleccion = false;
                    escala[0] = 1.5f;
                    escala[1] = 1f;
                    escala[2] = 1f;
                    escala[3] = 1f;
                    escala[4] = 1f;
                    escala[5] = 1f;
                    if (Guide.IsTrialMode) { escala[6] = 1f; }
                    opcion = 0;
                    x = 0;
                    velocidad = 2500;
                    fuera = false;
                }

                //Cambiamos el tamaño de la opcion seleccionada
                // While the text slides out (fuera) the chosen row stays as it is.
                if (!fuera && ((lastGamePadState.DPad.Down == ButtonState.Pressed && currentGamePadState.DPad.Down == ButtonState.Released)
                    || (lastGamePadState.ThumbSticks.Left.Y > -0.8f && currentGamePadState.ThumbSticks.Left.Y < -0.8f)))
                {
                    // Down fires when the pad button is released or the stick is pushed below
                    // -0.8. It wraps over seven rows (0 to 6) in trial mode and six (0 to 5)
                    // otherwise.
                    if (Guide.IsTrialMode)
                    {
                        escala[opcion] = 1f;
                        opcion++;
                        if (opcion > 6) { opcion = 0; }
                        escala[opcion] = 1.5f;
                    }
                    else
                    {
                        escala[opcion] = 1f;
                        opcion++;
                        if (opcion > 5) { opcion = 0; }
                        escala[opcion] = 1.5f;
                    }
                }
                
                // Up fires when the pad button is released or the stick falls back below 0.8 after
                // being above it; from row 0 it wraps to the last row.
                if (!fuera && ((lastGamePadState.DPad.Up == ButtonState.Pressed && currentGamePadState.DPad.Up == ButtonState.Released)
                    || (lastGamePadState.ThumbSticks.Left.Y > 0.8f && currentGamePadState.ThumbSticks.Left.Y < 0.8f)))
                {
                    if (Guide.IsTrialMode)
                    {
                        escala[opcion] = 1f;
                        opcion--;
                        if (opcion < 0) { opcion = 6; }
                        escala[opcion] = 1.5f;
                    }
                    else
                    {
                        escala[opcion] = 1f;
                        opcion--;
                        if (opcion < 0) { opcion = 5; }
                        escala[opcion] = 1.5f;
                    }
                }

                if (lastGamePadState.Buttons.A == ButtonState.Pressed)
                {
                    if (Guide.IsTrialMode)
                    {
                        if (opcion != 6)
                        {
                            fuera = true;
                        }
                        else
                        {
                            fuera = true;
                        }
                    }
                    else
                    {
                        if (opcion != 5)
                        {
                            fuera = true;
                        }
                        else
                        {
                            // In the full layout row 5 is Exit, but enum value 5 is buy, so
                            // stepping opcion to 6 makes the later cast give exit. In trial mode
                            // row 5 is buy and row 6 is Exit, so no shift is needed.
                            opcion++;
                            fuera = true;
                        }
                    }
                }
            }

            if (fuera)
            {
                // While fuera is set, the settling block above also runs because pintaMenu stays
                // true, so x gains both that step and this 2500-per-second step on each frame.
                velocidad = 2500;
                x += velocidad * (float)gameTime.ElapsedGameTime.TotalSeconds;

                // Past 1580 the labels are off screen. The choice is published and the same reset
                // as for B runs, except that the presentation state is left alone.
                if (x > 1580.0f)
                {
                    state = (stateMarcoMenu)opcion;
                    posx = 720;
                    posy = 640;
                    pintaMenu = true;
                    seleccion = false;
                    escala[0] = 1.5f;
                    escala[1] = 1f;
                    escala[2] = 1f;
                    escala[3] = 1f;
                    escala[4] = 1f;
                    escala[5] = 1f;
                    if (Guide.IsTrialMode) { escala[6] = 1f; }
                    opcion = 0;
                    x = 0;
                    velocidad = 2500;
                    fuera = false;
                }
            }
        }

        /// <summary>
        /// Renderizamos la imagen
        /// </summary>
        public void Render()
        {
            // The frame sprite is rebuilt on each call so its source rectangle follows posx and
            // posy, showing a growing top-left part of the texture.
            marco = new Sprite(marcoTex, new Rectangle(0, 0, (int)posx, (int)posy));
            marco.correct_720i = false;
            marco.render(280, 40);

            if (pintaMenu || fuera)
            {
                textoMenu.render((int)x + 120, 85);
                textoOnePlayer.render((int)x, 210, escala[0]);
                textoTwoPlayer.render((int)x, 266, escala[1]);
                textoConfigure.render((int)x, 322, escala[2]);
                textoControl.render((int)x, 378, escala[3]);
                textoCredist.render((int)x, 434, escala[4]);
                // In trial mode buy takes y = 490 with escala[5] and Exit moves down to 546 with
                // escala[6]. Otherwise Exit sits at 490 and uses escala[5], matching the six-row
                // highlight.
                if (Guide.IsTrialMode)
                {
                    textobuyGame.render((int)x, 490, escala[5]);
                    textoExit.render((int)x, 546, escala[6]);
                }
                else
                {
                    textoExit.render((int)x, 490, escala[5]);
                }
                textoBack.render((int)x + 320, 580);
                botonB.render((int)x + 410, 580);
            }
        }
    }
}
