/*
 * Sound settings screen that slides in, lets a player pick music or effects with up and down and
 * change its level with left and right, then slides out on B. Levels are stored from 0 to 280, the
 * pixel width of each drawn bar, and the public properties convert them to and from a 0 to 1
 * fraction. update reads both pads, eases the panel into place, handles input once it has settled,
 * and drives the exit. Render rebuilds the bar sprites from the current levels. Initialize must
 * run before update or Render.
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
    class MenuSonido
    {
        /// <summary>
        /// Draw scale per row: 1.1 for the highlighted option and 1 for the other; Render adds 0.2
        /// for the bars.
        /// </summary>
        private float[] escala = new float[2] { 1.1f, 1 };

        private Texture2D textoMenuSonidoTex;
        private Texture2D textoMusicFxTex;         
        private Texture2D textoTexBack;
        private Texture2D marcoTex;
        private Texture2D barrasTex;
        private Texture2D botonBTex;

        private Sprite marco;
        private Sprite textoMenuSonido;
        private Sprite textoMusic;
        private Sprite textoFx;
        private Sprite barraMusic;     
        private Sprite barraFx;        
        private Sprite textoBack;
        private Sprite botonB;

        private float x;

        /// <summary>
        /// 0 selects music and 1 effects; sx/sy nudge the music bar and sx2/sy2 the effects bar
        /// right and up only while that row is highlighted.
        /// </summary>
        private int opcion = 0;
        private int sx = 6;
        private int sy = 2;
        private int sx2 = 0;
        private int sy2 = 0;

        /// <summary>
        /// Levels in pixel units, clamped to 0..280 by update; 280 corresponds to 1.0 in the
        /// properties.
        /// </summary>
        private float valorFx = 280;
        private float valorMusic = 280;

        private int velocidad = 2500;

        //Comprobar mandos----------------------
        GamePadState lastGamePadState = new GamePadState();
        GamePadState currentGamePadState = new GamePadState();
        GamePadState lastGamePadState2 = new GamePadState();
        GamePadState currentGamePadState2 = new GamePadState();

        private bool seleccion = false;
        public bool back = false;

        private bool fuera = false;

        public float GetMusicValor
        {
            // Example: valorMusic 140 returns 0.5.
            get { return valorMusic / 280; }
        }

        public float GetFxValor
        {
            get { return valorFx / 280; }
        }

        public float SetMusicValor
        {
            // Write-only setter taking a 0 to 1 fraction; 0.25 stores 70. The value is stored as
            // given, without a clamp.
            set { valorMusic = value * 280; }
        }

        public float SetFxValor
        {
            set { valorFx = value * 280; }
        }

        public MenuSonido()
        {
        }

        /// <summary>
        /// Both row labels come from one texture: music uses the top 560 by 140 region and effects
        /// the region below it.
        /// </summary>
        public void Initialize(ContentManager content)
        {
            if (Game1.Español)
            {
                textoMenuSonidoTex = content.Load<Texture2D>("graficos/tsoundses");
                textoMusicFxTex = content.Load<Texture2D>("graficos/tsounds2es");
                textoTexBack = content.Load<Texture2D>("graficos/tbackes");
            }
            else
            {
                textoMenuSonidoTex = content.Load<Texture2D>("graficos/tsounds");
                textoMusicFxTex = content.Load<Texture2D>("graficos/tsounds2");
                textoTexBack = content.Load<Texture2D>("graficos/tback");
            }

            marcoTex = content.Load<Texture2D>("graficos/MarcoMenu");
            botonBTex = content.Load<Texture2D>("graficos/BotonRojo");
            barrasTex = content.Load<Texture2D>("graficos/barrasonido");

            textoMenuSonido = new Sprite(textoMenuSonidoTex);
            textoMenuSonido.correct_720i = false;

            textoMusic = new Sprite(textoMusicFxTex, new Rectangle(0, 0, 560, 140));
            textoMusic.correct_720i = false;

            textoFx = new Sprite(textoMusicFxTex, new Rectangle(0, 140, 560, 140));
            textoFx.correct_720i = false;

            marco = new Sprite(marcoTex);
            marco.correct_720i = false;

            textoBack = new Sprite(textoTexBack);
            textoBack.correct_720i = false;

            barraMusic = new Sprite(barrasTex);
            barraMusic.correct_720i = false;

            barraFx = new Sprite(barrasTex);
            barraFx.correct_720i = false;

            botonB = new Sprite(botonBTex);
            botonB.correct_720i = false;
        }

        public void update(GameTime gameTime)
        {
            lastGamePadState = currentGamePadState;
            currentGamePadState = GamePad.GetState(Game1.mandoJugadorUno);

            lastGamePadState2 = currentGamePadState2;
            currentGamePadState2 = GamePad.GetState(Game1.mandoJugadorDos);

            // Entry easing: the speed drops by 150 per frame once x passes 200, turns negative
            // after 17 frames, and the panel snaps to 460 when it swings back to it.
            if (!seleccion)
            {
                if (x > 200)
                    velocidad -= 150;

                x += velocidad * (float)gameTime.ElapsedGameTime.TotalSeconds;

                if (x <= 460 && velocidad < 1)
                {
                    x = 460;
                    seleccion = true;
                }
            }

            if (seleccion)
            {
                // Down fires on a D-pad release, or when the left stick crosses below -0.8; the
                // selection wraps, so from 1 it returns to 0.
                if (lastGamePadState.DPad.Down == ButtonState.Pressed && currentGamePadState.DPad.Down == ButtonState.Released || lastGamePadState.ThumbSticks.Left.Y > -0.8 && currentGamePadState.ThumbSticks.Left.Y < -0.8f)
                {
                    escala[opcion] = 1;

                    opcion ++;

                    if (opcion > 1)
                        opcion = 0;

                    escala[opcion] = 1.1f;

                    if (opcion == 0)
                    {
                        sx = 6;
                        sy = 2;
                        sx2 = 0;
                        sy2 = 0;
                    }
                    if (opcion == 1)
                    {
                        sx = 0;
                        sy = 0;
                        sx2 = 6;
                        sy2 = 10;
                    }
                }

                // Up fires on a D-pad release, or when the stick falls from above 0.8 back below
                // it; from 0 it wraps to 1.
                if (lastGamePadState.DPad.Up == ButtonState.Pressed && currentGamePadState.DPad.Up == ButtonState.Released || lastGamePadState.ThumbSticks.Left.Y > 0.8 && currentGamePadState.ThumbSticks.Left.Y < 0.8f)
                {
                    escala[opcion] = 1;

                    opcion--;

                    if (opcion < 0)
                        opcion = 1;

                    escala[opcion] = 1.1f;

                    if (opcion == 0)
                    {
                        sx = 6;
                        sy = 2;
                        sx2 = 0;
                        sy2 = 0;
                    }
                    if (opcion == 1)
                    {
                        sx = 0;
                        sy = 0;
                        sx2 = 6;
                        sy2 = 10;
                    }
                }

                // Left and right act while held or on any stick deflection, moving the selected
                // level by 2.8 per update, so the whole 0 to 280 range takes 100 updates.
                if (lastGamePadState.DPad.Left == ButtonState.Pressed || lastGamePadState.ThumbSticks.Left.X < 0)
                {
                    if (opcion == 0)
                        valorMusic -= 2.8f;

                    if (opcion == 1)
                        valorFx -= 2.8f;

                    // Both levels are clamped after every change, though only the selected one can
                    // have moved.
                    if (valorMusic < 0)
                    {
                        valorMusic = 0;
                    }
                    if (valorFx < 0)
                    {
                        valorFx = 0;
                    }
                }

                if (lastGamePadState.DPad.Right == ButtonState.Pressed || lastGamePadState.ThumbSticks.Left.X > 0)
                {
                    if (opcion == 0)
                        valorMusic += 2.8f;

                    if (opcion == 1)
                        valorFx += 2.8f;

                    if (valorMusic > 280)
                    {
                        valorMusic = 280;
                    }
                    if (valorFx > 280)
                    {
                        valorFx = 280;
                    }
                }

                if (lastGamePadState.Buttons.B == ButtonState.Pressed)
                {
                    fuera = true;
                }

            }

            // Player two gets the same handling, only in two-player mode with controladorDOsEstado
            // set, and shares opcion and both levels with player one.
            if (seleccion && !Game1.onePlayer && Game1.controladorDOsEstado)
            {
                if (lastGamePadState2.DPad.Down == ButtonState.Pressed && currentGamePadState2.DPad.Down == ButtonState.Released || lastGamePadState2.ThumbSticks.Left.Y > -0.8 && currentGamePadState2.ThumbSticks.Left.Y < -0.8f)
                {
                    escala[opcion] = 1;

                    opcion++;

                    if (opcion > 1)
                        opcion = 0;

                    escala[opcion] = 1.1f;

                    if (opcion == 0)
                    {
                        sx = 6;
                        sy = 2;
                        sx2 = 0;
                        sy2 = 0;
                    }
                    if (opcion == 1)
                    {
                        sx = 0;
                        sy = 0;
                        sx2 = 6;
                        sy2 = 10;
                    }
                }

                if (lastGamePadState2.DPad.Up == ButtonState.Pressed && currentGamePadState2.DPad.Up == ButtonState.Released || lastGamePadState2.ThumbSticks.Left.Y > 0.8 && currentGamePadState2.ThumbSticks.Left.Y < 0.8f)
                {
                    escala[opcion] = 1;

                    opcion--;

                    if (opcion < 0)
                        opcion = 1;

                    escala[opcion] = 1.1f;

                    if (opcion == 0)
                    {
                        sx = 6;
                        sy = 2;
                        sx2 = 0;
                        sy2 = 0;
                    }
                    if (opcion == 1)
                    {
                        sx = 0;
                        sy = 0;
                        sx2 = 6;
                        sy2 = 10;
                    }
                }

                if (lastGamePadState2.DPad.Left == ButtonState.Pressed || lastGamePadState2.ThumbSticks.Left.X < 0)
                {
                    if (opcion == 0)
                        valorMusic -= 2.8f;

                    if (opcion == 1)
                        valorFx -= 2.8f;

                    if (valorMusic < 0)
                    {
                        valorMusic = 0;
                    }
                    if (valorFx < 0)
                    {
                        valorFx = 0;
                    }
                }

                if (lastGamePadState2.DPad.Right == ButtonState.Pressed || lastGamePadState2.ThumbSticks.Left.X > 0)
                {
                    if (opcion == 0)
                        valorMusic += 2.8f;

                    if (opcion == 1)
                        valorFx += 2.8f;

                    if (valorMusic > 280)
                    {
                        valorMusic = 280;
                    }
                    if (valorFx > 280)
                    {
                        valorFx = 280;
                    }
                }

                if (lastGamePadState2.Buttons.B == ButtonState.Pressed)
                {
                    fuera = true;
                }
            }

            // The exit slides right at 2500 pixels per second; past 1580 it restores the music-row
            // highlight, the offsets and the entry speed so the next visit starts fresh, sets back
            // and switches Marco.state to the menu. The levels are kept.
            if (fuera)
            {
                velocidad = 2500;
                x += velocidad * (float)gameTime.ElapsedGameTime.TotalSeconds;

                if (x > 1580)
                {
                    x = 0;

                    escala[0] = 1.1f;
                    escala[1] = 1;

                    opcion = 0;
                    sx = 6;
                    sy = 2;
                    sx2 = 0;
                    sy2 = 0;

                    seleccion = false;

                    velocidad = 2500;

                    back = true;

                    fuera = false;

                    Marco.state = Marco.stateMarcoMenu.menu;
                }
            }
        }

        public void Render()
        {
            marco.render(280,40);

            textoMenuSonido.render((int)x+120, 85);

            // The bars are rebuilt every frame with a source rectangle as wide as the level,
            // replacing the sprites made in Initialize; a level of 140 draws 140 pixels of the bar
            // texture.
            barraMusic = new Sprite(barrasTex, new Rectangle(0, 0, (int)valorMusic, 40));
            barraMusic.correct_720i = false;
            // Bars sit 48 pixels right of x plus the highlight offset and are drawn at 0.2 above
            // their row's label scale.
            barraMusic.render((int)x + 48 + sx , 280-sy,escala[0]+0.2f);

            barraFx = new Sprite(barrasTex, new Rectangle(0, 0, (int)valorFx, 40));
            barraFx.correct_720i = false;
            barraFx.render((int)x+48 + sx2, 400-sy2,escala[1]+0.2f);

            // Labels are drawn 140 pixels left of x at their row scale; the back label and B
            // button sit along the bottom.
            textoMusic.render((int)x-140, 240,escala[0]);
            textoFx.render((int)x-140, 380,escala[1]);
            textoBack.render((int)x + 320, 580);
            botonB.render((int)x + 410, 580);
        }
    }
}
