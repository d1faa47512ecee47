/*
 * Menu screens and HUD pieces: a title that drops in and waits for Start on any pad, a yes/no
 * panel that slides in and out, paged help, a seven-digit score, an animated battery, a
 * second-player join prompt and a fading completion banner. Each class loads Spanish or English
 * textures in Initialize depending on Game1.Español, then is driven by a per-frame update followed
 * by a render call. The classes share state through static fields on Game1 (pad indices, the
 * second-controller flag), and they hand control onward by setting presentacion.statePresentacion
 * or Marco.state.
 */
namespace PuzzXXI
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;

    /// <summary>
    /// Title screen in two phases: the logo rises from y=700 toward the top, then a start prompt
    /// blinks until Start is pressed, after which the logo slides off to the right and the
    /// presentation moves on.
    /// </summary>
    public class Titulo
    {

        Texture2D tituloTex;
        Texture2D startTex;

        Sprite titulo;
        Sprite start;

        bool renderStart;
        float y = 700;
        float x = 200;
        /// <summary>
        /// Vertical speed in pixels per second; it is reduced per frame once the logo is high
        /// enough, and it can go negative.
        /// </summary>
        float velocidad = 500;

        /// <summary>
        /// Set by a Start press; while set, the logo slides right and input is no longer needed.
        /// </summary>
        bool fuera;

        /// <summary>
        /// Grows by 5 per second and flips the prompt each time it passes 5, so the prompt blinks
        /// about once a second.
        /// </summary>
        float timeEncendido;
        public Titulo()
        {

        }
        public void Initialize(ContentManager content)
        {
            tituloTex = content.Load<Texture2D>("graficos/Tpuzzxxi");
            if (Game1.Español)
                startTex = content.Load<Texture2D>("graficos/Tpressstares");
            else
                startTex = content.Load<Texture2D>("graficos/Tpressstar");

            titulo = new Sprite(tituloTex, null);
            start = new Sprite(startTex, null);

        }
        /// <summary>
        /// While rising, y shrinks by velocidad*dt and velocidad loses 7 per frame below y=250; at
        /// 60 updates per second the logo overshoots to roughly y=-48, the negative speed brings it
        /// back, and once y&gt;=0 with speed under 1 it is snapped to 0.
        /// </summary>
        public void update(GameTime gameTime)
        {
            if (y >= 0 && velocidad < 1)
            {
                y = 0;

                timeEncendido += 5 * (float)gameTime.ElapsedGameTime.TotalSeconds;

                if (timeEncendido > 5)
                {
                    timeEncendido = 0;
                    renderStart = !renderStart;
                }
                // The four pads are checked in order, so if several press Start in the same frame
                // the highest index becomes mandoJugadorUno.
                if ((GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed))
                {
                    Game1.mandoJugadorUno = PlayerIndex.One;
                    fuera = true;
                }
                if ((GamePad.GetState(PlayerIndex.Two).Buttons.Start == ButtonState.Pressed))
                {
                    Game1.mandoJugadorUno = PlayerIndex.Two;
                    fuera = true;
                }
                if ((GamePad.GetState(PlayerIndex.Three).Buttons.Start == ButtonState.Pressed))
                {
                    Game1.mandoJugadorUno = PlayerIndex.Three;
                    fuera = true;
                }
                if ((GamePad.GetState(PlayerIndex.Four).Buttons.Start == ButtonState.Pressed))
                {
                    Game1.mandoJugadorUno = PlayerIndex.Four;
                    fuera = true;
                }

                if (fuera)
                {
                    renderStart = false;
                    // The slide runs at 1200 px/s, so going from x=200 to past 1280 takes about
                    // 0.9 s.
                    x += 1200 * (float)gameTime.ElapsedGameTime.TotalSeconds;

                    if (x > 1280)
                    {
                        
                        // Every field returns to its starting value so the title can play again
                        // before control passes on.
                        y = 700;
                        x = 200;
                        velocidad = 500;

                        renderStart = false;
                        fuera = false;

                        timeEncendido = 0;

                        presentacion.statePresentacion = presentacion.StatePresentacion.Marco;
                    }
                }

            }
            else
            {
                // Deceleration is per frame rather than per second, so the curve depends on the
                // frame rate.
                if (y < 250)
                {
                    velocidad -= 7;
                }

                y -= velocidad * (float)gameTime.ElapsedGameTime.TotalSeconds;

            }
        }

        /// <summary>
        /// The prompt is drawn only during the blink-on half and is switched off as soon as the
        /// exit starts.
        /// </summary>
        public void Render()
        {
            titulo.render((int)x, (int)y);

            if (renderStart)
                start.render(540, 520);
            
        }
    }

    /// <summary>
    /// Yes/no confirmation panel that slides in from the left, takes up/down and A/B from player
    /// one's pad (and from player two's pad in two-player mode), then reports through salir or
    /// back.
    /// </summary>
    class MenuPreguntaFinish
    {
        Texture2D marcoTex;
        Texture2D textoMenuTex;
        Texture2D textoMenuPrincipalTex;
        Texture2D textoTexBack;
        Texture2D botonBTex;

        Sprite marco;
        Sprite textoMenu;
        Sprite textoPregunta;
        Sprite textoSi;
        Sprite textoNo;
        Sprite textoBack;
        Sprite botonB;

        float posx, posy;


        bool pintaMenu;
        bool seleccion=false;

        /// <summary>
        /// Selected option: 0 is yes and 1 is no; it also indexes escala.
        /// </summary>
        int opcion = 0;
        float x = 0;
        bool fuera;
        /// <summary>
        /// Outcome flags read by the owner: salir is set when yes is chosen, back after a no/B
        /// slide-out completes.
        /// </summary>
        public bool back =false;
        public bool salir=false;

        /// <summary>
        /// Picks the texture set, so it must be set before Initialize.
        /// </summary>
        public bool queMenu = false; // false==play finish menu    true(es menu)

        //variables para el mando
        GamePadState lastGamePadState = new GamePadState();
        /// <summary>
        /// Each previous/current pair is refreshed every update so presses can be detected as
        /// transitions.
        /// </summary>
        GamePadState currentGamePadState = new GamePadState();

        GamePadState lastGamePadState2 = new GamePadState();
        GamePadState currentGamePadState2 = new GamePadState();

        /// <summary>
        /// Exactly one entry is 1.5, the highlighted option; the other is 1.
        /// </summary>
        float[] escala = { 1.5f, 1 }; //Si, No


        /// <summary>
        /// Horizontal speed in px/s; it is reset to 2500 whenever the panel is reset or starts
        /// leaving.
        /// </summary>
        int velocidad = 2500;
        /// <summary>
        /// The question, yes and no sprites are all cut from one texture as 60-px rows starting at
        /// y=15, 75 and 135; the Spanish question row is 400 wide instead of 360.
        /// </summary>
        public void Initialize(ContentManager content)
        {
            if (!queMenu)
            {
                if (Game1.Español)
                {

                    textoMenuTex = content.Load<Texture2D>("graficos/Tpausees");
                    textoMenuPrincipalTex = content.Load<Texture2D>("graficos/preguntaAbandonar");
                    textoTexBack = content.Load<Texture2D>("graficos/Tbackes");
                }
                else
                {
                    textoMenuTex = content.Load<Texture2D>("graficos/Tpause");
                    textoMenuPrincipalTex = content.Load<Texture2D>("graficos/preguntarFinish");
                    textoTexBack = content.Load<Texture2D>("graficos/Tback");
                }
            }
            else //menu
            {
                if (Game1.Español)
                {
                    textoMenuTex = content.Load<Texture2D>("graficos/Tmenu");
                    textoMenuPrincipalTex = content.Load<Texture2D>("graficos/preguntaSalir");
                    textoTexBack = content.Load<Texture2D>("graficos/Tbackes");
                }
                else
                {
                    textoMenuTex = content.Load<Texture2D>("graficos/Tmenu");
                    textoMenuPrincipalTex = content.Load<Texture2D>("graficos/preguntaExit");
                    textoTexBack = content.Load<Texture2D>("graficos/Tback");
                }
            }
            marcoTex = content.Load<Texture2D>("graficos/MarcoMenu");
            botonBTex = content.Load<Texture2D>("graficos/BotonRojo");
            

            

            textoMenu = new Sprite(textoMenuTex, null);
            textoMenu.correct_720i = false;
            
            if(Game1.Español)
            textoPregunta = new Sprite(textoMenuPrincipalTex,new Rectangle(0,15,400,60));
            else
                textoPregunta = new Sprite(textoMenuPrincipalTex, new Rectangle(0, 15, 360, 60));

            textoPregunta.correct_720i = false;

            textoSi = new Sprite(textoMenuPrincipalTex,new Rectangle(0,75,360,60));
            textoSi.correct_720i = false;
            
            textoNo = new Sprite(textoMenuPrincipalTex,new Rectangle(0,135,360,60));
            textoNo.correct_720i = false;

            marco = new Sprite(marcoTex,null);
            marco.correct_720i = false;

            botonB = new Sprite(botonBTex, null);
            botonB.correct_720i = false;

            textoBack = new Sprite(textoTexBack, null);
            textoBack.correct_720i = false;
        }
        /// <summary>
        /// Both pads are polled every frame, even while the panel is still sliding.
        /// </summary>
        public void update(GameTime gameTime)
        {
            lastGamePadState = currentGamePadState;
            currentGamePadState = GamePad.GetState(Game1.mandoJugadorUno);

            lastGamePadState2 = currentGamePadState2;
            currentGamePadState2 = GamePad.GetState(Game1.mandoJugadorDos);

            // Slide-in: once x passes 200, the speed drops by 150 per frame; at 60 updates per
            // second x overshoots to about 560, comes back with negative speed, and snaps to 460
            // when it is at or below 460 with speed under 1.
            if (!seleccion)
            {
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
                //Si 
                if ((lastGamePadState.DPad.Down == ButtonState.Pressed && currentGamePadState.DPad.Down == ButtonState.Released) || ((lastGamePadState.ThumbSticks.Left.Y > -0.8 && currentGamePadState.ThumbSticks.Left.Y < -0.8)))
                {
                    // The old option is unhighlighted before moving so that only one scale stays
                    // at 1.5.
                    escala[opcion] = 1;

                    opcion++;
                    if (opcion > 1)
                        opcion = 0;

                    escala[opcion] = 1.5f;
                }
                
                if ((lastGamePadState.DPad.Up == ButtonState.Pressed && currentGamePadState.DPad.Up == ButtonState.Released) || ((lastGamePadState.ThumbSticks.Left.Y > 0.8 && currentGamePadState.ThumbSticks.Left.Y < 0.8)))
                {
                    escala[opcion] = 1;

                    opcion--;
                    if (opcion < 0)
                        opcion = 1;

                    escala[opcion] = 1.5f;
                }

                // A is read from the previous frame's state, so it acts one frame after the press.
                if (lastGamePadState.Buttons.A == ButtonState.Pressed)
                {
                    // Yes resets everything to its starting values so the panel can be shown
                    // again, and it sets salir.
                    if (opcion == 0)
                    {
                        seleccion = false;
                        escala[0] = 1.5f;
                        escala[1] = 1;

                        opcion = 0;

                        x = 0;

                        velocidad = 2500;

                        fuera = false;

                        back = false;

                        salir = true;

                        Game1.controladorDOsEstado = false;
                    }
                    else
                    {
                        // No behaves like B and starts the slide-out.
                        fuera = true;
                    }

                }

                if (lastGamePadState.Buttons.B == ButtonState.Pressed)
                {
                    fuera = true;
                }

                // The second pad repeats the first pad's handling, but only in two-player mode
                // with controladorDOsEstado set.
                if (!Game1.onePlayer && Game1.controladorDOsEstado)
                {
                    if ((lastGamePadState2.DPad.Down == ButtonState.Pressed && currentGamePadState2.DPad.Down == ButtonState.Released) || ((lastGamePadState2.ThumbSticks.Left.Y > -0.8 && currentGamePadState2.ThumbSticks.Left.Y < -0.8)))
                    {
                        escala[opcion] = 1;

                        opcion++;
                        if (opcion > 1)
                            opcion = 0;

                        escala[opcion] = 1.5f;
                    }

                    if ((lastGamePadState2.DPad.Up == ButtonState.Pressed && currentGamePadState2.DPad.Up == ButtonState.Released) || ((lastGamePadState2.ThumbSticks.Left.Y > 0.8 && currentGamePadState2.ThumbSticks.Left.Y < 0.8)))
                    {
                        escala[opcion] = 1;

                        opcion--;
                        if (opcion < 0)
                            opcion = 1;

                        escala[opcion] = 1.5f;
                    }

                    if (lastGamePadState2.Buttons.A == ButtonState.Pressed)
                    {
                        if (opcion == 0)
                        {
                            seleccion = false;
                            escala[0] = 1.5f;
                            escala[1] = 1;

                            opcion = 0;

                            x = 0;

                            velocidad = 2500;

                            fuera = false;

                            back = false;

                            salir = true;

                            Game1.controladorDOsEstado = false;
                        } 
                        else
                        {
                            fuera = true;
                        }
                    }

                    if (lastGamePadState2.Buttons.B == ButtonState.Pressed)
                    {
                        fuera = true;
                    }
                }
            }

            // Slide-out at 2500 px/s: from 460 to past 1580 takes about 0.45 s, after which the
            // panel resets, sets back and returns Marco to the menu state.
            if (fuera)
            {
                velocidad = 2500;

                x += velocidad * (float)gameTime.ElapsedGameTime.TotalSeconds;



                if (x > 1580)
                {
                    seleccion = false;
                    escala[0] = 1.5f;
                    escala[1] = 1;

                    opcion = 0;

                    x = 0;

                    velocidad = 2500;

                    fuera = false;

                    back = true;

                    Marco.state = Marco.stateMarcoMenu.menu;
                }
            }
        }

        /// <summary>
        /// Everything except the frame moves with x; the question is shifted 90 px for the English
        /// and exit-menu variants.
        /// </summary>
        public void Render()
        {
            marco.render(280, 40);
            textoMenu.render((int)x + 120, 85);

            if(Game1.Español==false || queMenu==true)
                textoPregunta.render((int)x+90, 230, 1.0f);
            else
            textoPregunta.render((int)x, 230, 1.0f);

            textoSi.render((int)x + 150, 340, escala[0]);

            textoNo.render((int)x + 150, 410, escala[1]);

            textoBack.render((int)x + 320, 580 );
            botonB.render((int)x + 410, 580);
        }
    }

    /// <summary>
    /// Three help pages over a background; A moves forward, X moves back and B returns to the menu,
    /// all read from player one's pad.
    /// </summary>
    class Ayuda
    {

        Texture2D fondoTex;
        Sprite fondo;
        int numScreen;

        Sprite[] screen;
        Texture2D[] screenTex;


        public bool back = false;

        //variables para el mando
        GamePadState lastGamePadState = new GamePadState();
        GamePadState currentGamePadState = new GamePadState();

        GamePadState lastGamePadState2 = new GamePadState();
        GamePadState currentGamePadState2 = new GamePadState();
        public Ayuda()
        {
        }

        public void Initialize(ContentManager content)
        {
            fondoTex = content.Load<Texture2D>("graficos/FondoMenu");
            fondo = new Sprite(fondoTex, null);
            fondo.correct_720i = false;
            screen = new Sprite[3];
            screenTex = new Texture2D[3];
            if(Game1.Español)
            {
                screenTex[0] = content.Load<Texture2D>("graficos/ayuda1");
                screenTex[1] = content.Load<Texture2D>("graficos/ayuda2");
                screenTex[2] = content.Load<Texture2D>("graficos/ayuda3");
            }
            else
            {
                screenTex[0] = content.Load<Texture2D>("graficos/ayuda1ing");
                screenTex[1] = content.Load<Texture2D>("graficos/ayuda2ing");
                screenTex[2] = content.Load<Texture2D>("graficos/ayuda3ing");
            }

            screen[0] = new Sprite(screenTex[0], null);
            screen[0].correct_720i = true;
            screen[1] = new Sprite(screenTex[1], null);
            screen[1].correct_720i = true;
            screen[2] = new Sprite(screenTex[2], null);
            screen[2].correct_720i = true;
            numScreen = 0;

             back = false;
        }
        public void update(GameTime gameTime)
        {
            lastGamePadState = currentGamePadState;
            currentGamePadState = GamePad.GetState(Game1.mandoJugadorUno);

            // B acts on release, resets to the first page for the next visit and switches Marco
            // back to the menu.
            if (lastGamePadState.Buttons.B == ButtonState.Pressed && currentGamePadState.Buttons.B == ButtonState.Released)
            {
                back = true;
                numScreen = 0;

                Marco.state = Marco.stateMarcoMenu.menu;
            }

            // X stops at page 0 and A stops at page 2, so numScreen always stays a valid index
            // into screen.
            if (lastGamePadState.Buttons.X == ButtonState.Pressed && currentGamePadState.Buttons.X == ButtonState.Released)
                if (numScreen > 0) numScreen--;

            if (lastGamePadState.Buttons.A == ButtonState.Pressed)
                if (currentGamePadState.Buttons.A == ButtonState.Released)
                    if (numScreen < 2) numScreen++;

        }

        public void Render()
        {
            fondo.render();
            screen[numScreen].render();
        }
    }

    /// <summary>
    /// Draws a score label followed by seven digit sprites.
    /// </summary>
    class Score
    {
        Sprite[] numer;
        Sprite scoreSprite;


        Texture2D[] numerTex;
        Texture2D scoreTex;
        public Score()
        {

        }
        public void Initialize(ContentManager content)
        {
            numer = new Sprite[10];

            numerTex = new Texture2D[10];
            for (int x = 0; x < 10; x++)
            {
                numerTex[x] = content.Load<Texture2D>("graficos/ts" + x);
                numer[x] = new Sprite(numerTex[x], null);
            }


            if (Game1.Español)
                scoreTex = content.Load<Texture2D>("graficos/tscorees");
            else
                scoreTex = content.Load<Texture2D>("graficos/tscore");

            scoreSprite = new Sprite(scoreTex, null);
        }


        /// <summary>
        /// The score is drawn right-aligned in seven slots, 20 px apart and starting 110 px right
        /// of x, padded with leading zeros.
        /// </summary>
        public void render(int x, int y, int score)
        {
            string numConvertido = score.ToString();




            scoreSprite.render(x, y);


            for (int i = 0; i < 7; i++)
            {
                if ((7 - numConvertido.Length) <= i)
                {
                    // Example: score 345 gives "345"; slots 0 to 3 draw 0, and slot 4 gives
                    // (3+4-7)%3 = 0, so '3', then '4' and '5', producing 0000345. A longer number
                    // shows only its last seven digits.
                    int newI = (numConvertido.Length + i - 7) % numConvertido.Length;

                    // Subtracting 48 (the code of '0') turns the character into its digit.
                    numer[numConvertido[newI] - 48].render(x + 110 + i * 20, y);
                }
                else
                    numer[0].render(x + 110 + i * 20, y);
            }





        }

    }

    /// <summary>
    /// Animated battery: five frames cycle continuously, and when pilaSelec is set a copy of frame
    /// numPila rises and grows above the base image until it is 80 px up, then resets.
    /// </summary>
    class Pila
    {

        Sprite[] pila;
        Texture2D[] pilaTexture;
        float yIni;

        float scale = 1;

        /// <summary>
        /// animacion stays in [0,5) after update, so Power is 1 to 5.
        /// </summary>
        public int Power { get { return (int)animacion + 1; } }
        public float animacion;
        public bool pilaSelec;
        public int numPila;
        int movY;
        public Pila()
        {

        }

        public void Initialize(ContentManager content)
        {
            pila = new Sprite[5];
            pilaTexture = new Texture2D[5];

            for (int i = 0; i < 5; i++)
            {
                pilaTexture[i] = content.Load<Texture2D>("graficos/pilacarga" + (i + 1));
                pila[i] = new Sprite(pilaTexture[i], null);
            }
        }

        public void update(GameTime gameTime)
        {
            // Eight frames per second, so a full cycle takes 0.625 s; wrapping sets it to 0 and
            // drops any fractional remainder.
            animacion += 8 * (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (pilaSelec)
            {
                // Rises at 36 px/s, reaching the 80 px limit after about 2.2 s, while the scale
                // grows at 4 per second up to its cap of 4 in 0.75 s.
                yIni += 36 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                
                if(scale<4)
                scale += 4 * ((float)gameTime.ElapsedGameTime.TotalSeconds);
                else
                scale = 4;

            }

            if (animacion >= 5)
                animacion = 0;

        }

        public void render(int x, int y)
        {

            pila[(int)animacion].render(x, y);
            // The rise is measured against the y passed to render, so the reset happens in render
            // rather than in update.
            movY = y - (int)yIni;

            if (pilaSelec)
            {

                // numPila must be 0 to 4 to index the frame array.
                pila[numPila].render(x, movY, scale);
            }

            if (movY < -80)
            {
                pilaSelec = false;
                yIni = 0;
                scale = 1;
            }
        }


    }
    /// <summary>
    /// Blinking prompt that waits for a second player to press Start on any pad other than the one
    /// held by player one.
    /// </summary>
    class EsperaJugadorDos
    {

        Texture2D startTex;
        Sprite start;

        bool fuera;

        float timeEncendido;
        float velocidad = 500;
        bool renderStart = true;
        public bool hecho = false;

        public void Initialize(ContentManager content)
        {
            if (Game1.Español)
                startTex = content.Load<Texture2D>("graficos/Tpressstares");
            else
                startTex = content.Load<Texture2D>("graficos/Tpressstar");

            start = new Sprite(startTex, null);
        }

        public void update(GameTime gameTime)
        {
            timeEncendido += 5 * (float)gameTime.ElapsedGameTime.TotalSeconds;

            // The threshold is 4 here rather than 5, so the prompt toggles every 0.8 s.
            if (timeEncendido > 4)
            {
                timeEncendido = 0;
                renderStart = !renderStart;
            }
            // The pad already held by player one is ignored; if several pads press at once, the
            // highest index wins.
            if ((GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed) && Game1.mandoJugadorUno != PlayerIndex.One)
            {
                Game1.mandoJugadorDos = PlayerIndex.One;
                fuera = true;
            }
            if ((GamePad.GetState(PlayerIndex.Two).Buttons.Start == ButtonState.Pressed) && Game1.mandoJugadorUno != PlayerIndex.Two)
            {
                Game1.mandoJugadorDos = PlayerIndex.Two;
                fuera = true;
            }
            if ((GamePad.GetState(PlayerIndex.Three).Buttons.Start == ButtonState.Pressed) && Game1.mandoJugadorUno != PlayerIndex.Three)
            {
                Game1.mandoJugadorDos = PlayerIndex.Three;
                fuera = true;
            }
            if ((GamePad.GetState(PlayerIndex.Four).Buttons.Start == ButtonState.Pressed) && Game1.mandoJugadorUno != PlayerIndex.Four)
            {
                Game1.mandoJugadorDos = PlayerIndex.Four;
                fuera = true;
            }

            // hecho stays set after a join; the prompt state resets for reuse.
            if (fuera)
            {
                renderStart = true;
                fuera = false;
                hecho = true;

                timeEncendido = 0;

                presentacion.statePresentacion = presentacion.StatePresentacion.Marco;

            }
        }

        /// <summary>
        /// Opens and closes its own SpriteBatch, so it must be called while no other batch is
        /// between Begin and End.
        /// </summary>
        public void Render(SpriteBatch spriteBatch)
        {
            if(renderStart)
            {
                spriteBatch.Begin();
                
            
                spriteBatch.Draw(startTex, new Vector2(840, 250), Color.White);
    
                spriteBatch.End();

            }
        }

    }

    /// <summary>
    /// Completion banner that fades from alpha 1 to 0 over 5 s while growing, then sets
    /// fullComplete.
    /// </summary>
    public class Complete
    {
        Texture2D texto;

        float x, y;
        public bool active;

        public bool fullComplete;
        float alfa=1;
        float scale=1;

        public Complete() { }
    
        public void inicialize(ContentManager content)
        {
            if (Game1.Español)
                texto = content.Load<Texture2D>("graficos/tcompleteEs");
            else
                texto = content.Load<Texture2D>("graficos/tcomplete");
        }

        /// <summary>
        /// Restores alpha, scale and active but leaves fullComplete unchanged.
        /// </summary>
        public void reInicialize()
        {
            alfa = 1;
            scale = 1;
            active = false;
        }

        public void update(GameTime gameTime)
        {
            // Alpha drops by 0.2 per second; when it reaches 0 the scale has grown to about 1 +
            // 1.8*5 = 10.
            alfa -= 0.2f * (float)gameTime.ElapsedGameTime.TotalSeconds;

            scale += 1.8f * (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (alfa < 0)
            {
                fullComplete = true;
                alfa = 0;
            }
        }

        public void renderTexto(SpriteBatch spriteBatch)
        {
            // Shifting by half the size times (scale-1) keeps the texture centred on its scale-1
            // position; for example, a 400-px-wide texture at scale 2 gives x = 540-200 = 340.
            x = 540 - (texto.Width / 2) * (scale - 1);
            y = 340 - (texto.Height / 2) * (scale - 1);

            // Non-premultiplied blending lets the alpha in the tint colour fade the texture
            // directly.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            spriteBatch.Draw(texto, new Vector2(x, y), null, new Color(new Vector4(1, 1, 1, alfa)), 0, Vector2.Zero, scale, SpriteEffects.None, 0);
            spriteBatch.End();
        }
    }
}
