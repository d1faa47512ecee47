/*
 * Runs a three-option menu in phases driven by update. First the frame grows from its top-left
 * corner until it reaches 720 by 640. Then the labels slide in from the left, and after that the
 * allowed gamepads move a highlight among them. A starts a slide-out whose end stores the
 * highlighted option in the static state. B resets everything at once and stores back. Render
 * rebuilds the frame sprite each call from posx and posy and draws the labels only once the frame
 * is full.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PuzzXXI
{
    class MenuPause
    {
        public enum statePauseMenu
        {
            /// <summary>
            /// Order matters: the slide-out casts opcion straight to this enum, so 0, 1 and 2 map
            /// to configure, control and exit.
            /// </summary>
            configure,control,exit,back,menu
        };

        /// <summary>
        /// Static, so every instance and the SetState setter write the same value. update assigns
        /// only back or one of the first three values.
        /// </summary>
        public static statePauseMenu state = statePauseMenu.menu;

        private GamePadState lastGamePadState = new GamePadState();
        private GamePadState currentGamePadState = new GamePadState();
        private GamePadState lastGamePadState2 = new GamePadState();
        private GamePadState currentGamePadState2 = new GamePadState();

        private Texture2D marcoTex, textoMenuTex, textoMenuPrincipalTex, textoTexBack, botonBTex;

        private Sprite marco, textoMenu, textoConfigure, textoControl, textoCredist, textoExit, textoBack, botonB;
        /// <summary>
        /// Draw scales of the three labels, indexed like opcion: the highlighted one is 1.5 and the
        /// others are 1.
        /// </summary>
        private float[] escala = { 1.5f, 1f , 1f };

        private float posx=0, posy=0;
        private int velocidad =2500;
        private bool pintaMenu= false;
        
        private bool seleccion = false;
        private int opcion=0;
        private float x=0;
        private bool fuera = false;


        public statePauseMenu SetState 
        {
            set { state =  value;}
        }
        
        public MenuPause()
        {
        }
        public void Initialize(ContentManager content)
        {
            // The language is chosen once here. Render never checks Game1.Español, so a later
            // language change shows only after Initialize runs again.
            if (Game1.Español)
            {
                textoMenuTex = content.Load<Texture2D>(@"graficos/Tpausees");
                textoMenuPrincipalTex = content.Load<Texture2D>(@"graficos/Tpause2es");
                textoTexBack = content.Load<Texture2D>(@"graficos/Tbackes");
            }
            else
            {
                textoMenuTex = content.Load<Texture2D>(@"graficos/Tpause");
                textoMenuPrincipalTex = content.Load<Texture2D>(@"graficos/Tpause2");
                textoTexBack = content.Load<Texture2D>(@"graficos/Tback");
            }

            marcoTex = content.Load<Texture2D>(@"graficos/MarcoMenu");
            botonBTex = content.Load<Texture2D>(@"graficos/BotonRojo");
           
            textoMenu = new Sprite(textoMenuTex, null);
            textoMenu.correct_720i = false;

            // The three option labels are cut from one texture as 360 by 60 bands starting at y
            // 15, 75 and 135.
            textoConfigure = new Sprite(textoMenuPrincipalTex, new Rectangle(0, 15, 360, 60));
            textoConfigure.correct_720i = false;

            textoControl = new Sprite(textoMenuPrincipalTex, new Rectangle(0, 75, 360, 60));
            textoControl.correct_720i = false;

            textoExit = new Sprite(textoMenuPrincipalTex, new Rectangle(0, 135, 360, 60));
            textoExit.correct_720i = false;

            marco = new Sprite(marcoTex, null);
            marco.correct_720i= false;

            botonB = new Sprite(botonBTex, null);
            botonB.correct_720i = false;

            textoBack = new Sprite(textoTexBack, null);
            textoBack.correct_720i = false;
        }
        public void update(GameTime gameTime)
        {
            lastGamePadState = currentGamePadState;
            currentGamePadState = GamePad.GetState(Game1.mandoJugadorUno);
            lastGamePadState2 = currentGamePadState2;
            // Player two's state is tracked every frame, even when the second-pad block below is
            // skipped, so its last and current states stay one frame apart.
            currentGamePadState2 = GamePad.GetState(Game1.mandoJugadorDos);

            // Both sizes grow at 2500 pixels per second and are clamped, which makes the exact
            // equality check reachable. At 60 frames per second, posy fills after 16 frames and
            // posx after 18.
            if (!pintaMenu)
            {
                posx += 2500 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                posy += 2500 * (float)gameTime.ElapsedGameTime.TotalSeconds;

                if (posx > 720)
                    posx = 720;

                if (posy > 640)
                    posy = 640;

                if (posx == 720 && posy == 640)
                    pintaMenu = true;

            }

            if (pintaMenu)
            {
                // Once x passes 200, the speed drops by 150 per call; after 17 drops it reaches
                // -50 and x heads back. The int check velocidad < 1 then snaps x to 460 and
                // enables selection.
                if (x > 200)
                {
                    velocidad -= 150;
                }

                x += velocidad * (float)gameTime.ElapsedGameTime.TotalSeconds;
                
                if (x <= 460 && velocidad < 1)
                {
                    x = 460;
                    seleccion = true;
                }
            }

            if (seleccion)
            {
                // Moves down when the D-pad is released, or when the left stick crosses below -0.8
                // between two frames; not once the text slides out (fuera).
                if (!fuera && (lastGamePadState.DPad.Down == ButtonState.Pressed && currentGamePadState.DPad.Down == ButtonState.Released || lastGamePadState.ThumbSticks.Left.Y > -0.8f && currentGamePadState.ThumbSticks.Left.Y < -0.8f))
                {
                    escala[opcion] = 1f;
                    opcion++;
                    if (opcion > 2)
                        opcion = 0;

                    escala[opcion] = 1.5f;
                }

                if (!fuera && (lastGamePadState.DPad.Up == ButtonState.Pressed && currentGamePadState.DPad.Up == ButtonState.Released || lastGamePadState.ThumbSticks.Left.Y > 0.8f && currentGamePadState.ThumbSticks.Left.Y < 0.8f))
                {
                    escala[opcion] = 1f;
                    opcion--;
                    if (opcion < 0)
                        opcion = 2;

                    escala[opcion] = 1.5f;
                }

                // A only starts the slide-out, and the choice is applied when it ends. A is read
                // from the previous frame rather than as an edge, so holding it keeps setting
                // fuera.
                if (lastGamePadState.Buttons.A == ButtonState.Pressed)
                {
                    fuera = true;
                }
                
                // B applies at once with no slide-out: state becomes back and every animation
                // field returns to its start, posx and posy included. The next opening therefore
                // grows the frame again.
                if (lastGamePadState.Buttons.B == ButtonState.Pressed)
                {
                    state = statePauseMenu.back;
                    posx = 0;
                    posy =0;
                    pintaMenu = false;
                    seleccion = false;
                    escala[0] =1.5f;
                    escala[1] = 1;
                    escala[2] = 1;
                    opcion=0;
                    x=0;
                    velocidad=2500;
                    fuera=false;
                }

                // The second pad is read only in two-player games while Game1.controladorDOsEstado
                // is true, and it applies the same rules after the first pad.
                if (!Game1.onePlayer)
                {
                    if (Game1.controladorDOsEstado)
                    {
                        if (!fuera && (lastGamePadState2.DPad.Down == ButtonState.Pressed && currentGamePadState2.DPad.Down == ButtonState.Released || lastGamePadState2.ThumbSticks.Left.Y > -0.8f && currentGamePadState2.ThumbSticks.Left.Y < -0.8f))
                        {
                            escala[opcion] = 1f;
                            opcion++;
                            if (opcion > 2)
                                opcion = 0;

                            escala[opcion] = 1.5f;
                        }

                        if (!fuera && (lastGamePadState2.DPad.Up == ButtonState.Pressed && currentGamePadState2.DPad.Up == ButtonState.Released || lastGamePadState2.ThumbSticks.Left.Y > 0.8f && currentGamePadState2.ThumbSticks.Left.Y < 0.8f))
                        {
                            escala[opcion] = 1f;
                            opcion--;
                            if (opcion < 0)
                                opcion = 2;

                            escala[opcion] = 1.5f;
                        }

                        if (lastGamePadState2.Buttons.A == ButtonState.Pressed)
                        {
                            fuera = true;
                        }

                        if (lastGamePadState2.Buttons.B == ButtonState.Pressed)
                        {
                            state = statePauseMenu.back;
                            posx = 0;
                            posy = 0;
                            pintaMenu = false;
                            seleccion = false;
                            escala[0] = 1.5f;
                            escala[1] = 1;
                            escala[2] = 1;
                            opcion = 0;
                            x = 0;
                            velocidad = 2500;
                            fuera = false;
                        }
                    }
                }
                
            }

            // The slide-out runs at a fixed 2500 pixels per second. Past 1580 the highlighted
            // option becomes the state; for example, opcion 1 gives control.
            if (fuera)
            {
                velocidad = 2500;
                x += velocidad * (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (x > 1580)
                {
                    state = (statePauseMenu)opcion;

                    // Unlike B, this keeps the frame full and pintaMenu true, so when update runs
                    // again only the labels slide back in.
                    posx = 720;
                    posy = 640;
                    pintaMenu = true;
                    seleccion = false;
                    escala[0] = 1.5f;
                    escala[1] = 1;
                    escala[2] = 1;
                    opcion = 0;
                    x = 0;
                    velocidad = 2500;
                    fuera = false;
                }

            }

        }
        public void Render()
        {
            // A new Sprite is built every call so its source rectangle matches the current posx
            // and posy. This crops the frame texture from its top-left corner.
            marco = new Sprite(marcoTex, new Rectangle(0,0,(int)posx, (int)posy));
            marco.correct_720i = false;
            marco.render(280,40);

            if (pintaMenu || fuera)
            {
                textoMenu.render((int)x + 120, 85);
                textoConfigure.render((int)x, 270,escala[0]);
                textoControl.render((int)x, 340, escala[1]);
                textoExit.render((int)x, 410, escala[2]);
                textoBack.render((int)x + 320, 580);
                botonB.render((int)x + 410, 580);
            }

        }
    }
}
