/*
 * Runs a two-choice language screen. update slides the Spanish and English buttons in from the
 * left and lets either gamepad move a highlight between them. After B it slides everything out to
 * the right. Confirming with A writes Game1.Español and raises carga. The end of the slide-out
 * resets the fields, raises back and sets Marco.state to menu. Render places every moving element
 * from the offset x that update advances.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace PuzzXXI
{
    class MenuLenguaje
    {
        /// <summary>
        /// Index 0 holds the Spanish texture and index 1 the English one. Both are loaded, so
        /// Render can switch labels as soon as Game1.Español changes.
        /// </summary>
        private Texture2D[] textoMenuLenguajeTex,textoTexBack;
        private Texture2D bolaEspanolTex, bolaInglesTex, marcoTex, botonBTex;

        private Sprite marco;
        private Sprite[] textoMenuLenguaje, textoBack;
        private Sprite espanol, ingles, botonB;
        /// <summary>
        /// Draw scales of the Spanish (0) and English (1) buttons: the highlighted one is 1.5 and
        /// the other is 1.
        /// </summary>
        private float[] escala = { 1.5f, 1f };

        private float x;
        private int velocidad = 2500;
        private int opcion = 0;
        private bool seleccion = false;
        /// <summary>
        /// Public signals: carga marks a confirmed choice, fuera marks a slide-out in progress, and
        /// back marks a finished slide-out.
        /// </summary>
        public bool back = false, fuera = false, carga = false;

        GamePadState lastGamePadState = new GamePadState();
        GamePadState currentGamePadState = new GamePadState();
        GamePadState lastGamePadState2 = new GamePadState();
        GamePadState currentGamePadState2 = new GamePadState();

        public MenuLenguaje()
        {
        }
        public void Initialize(ContentManager content)
        {
            textoMenuLenguaje = new Sprite[2];
            textoMenuLenguajeTex = new Texture2D[2];
            textoTexBack = new Texture2D[2];
            textoBack = new Sprite[2];

            textoMenuLenguajeTex[0] = content.Load<Texture2D>(@"graficos/TLanguageEs");
            textoTexBack[0] = content.Load<Texture2D>(@"graficos/tbackes");
            textoMenuLenguajeTex[1] = content.Load<Texture2D>(@"graficos/TLanguage");
            textoTexBack[1] = content.Load<Texture2D>(@"graficos/tback");

            bolaEspanolTex = content.Load<Texture2D>(@"graficos/Espanol");
            bolaInglesTex = content.Load<Texture2D>(@"graficos/ingles");
            marcoTex = content.Load<Texture2D>(@"graficos/MarcoMenu");
            botonBTex = content.Load<Texture2D>(@"graficos/BotonRojo");

            textoMenuLenguaje[0] = new Sprite(textoMenuLenguajeTex[0], null);
            textoMenuLenguaje[1] = new Sprite(textoMenuLenguajeTex[1], null);
            marco = new Sprite(marcoTex, null);
            marco.correct_720i = false;

            textoBack[0] = new Sprite(textoTexBack[0], null);
            textoBack[0].correct_720i = false;
            textoBack[1] = new Sprite(textoTexBack[1], null);
            textoBack[1].correct_720i = false;

            botonB = new Sprite(botonBTex, null);
            botonB.correct_720i = false;
            
            espanol = new Sprite(bolaEspanolTex, null);
            espanol.correct_720i = false;
            ingles = new Sprite(bolaInglesTex, null);
            ingles.correct_720i = false;
        }
        public void update(GameTime gameTime)
        {

            // Shifting current into last before reading lets each check below compare this frame
            // with the previous one.
            lastGamePadState = currentGamePadState;
            currentGamePadState = GamePad.GetState(Game1.mandoJugadorUno);
            lastGamePadState2 = currentGamePadState2;
            currentGamePadState2 = GamePad.GetState(PlayerIndex.Two);


            if (!seleccion)
            {
                // The speed drops by 150 per call, not per second, so the easing depends on frame
                // rate. From 2500 it takes 17 drops to reach -50, and then x starts moving back
                // left.
                if (x > 200)
                {
                    velocidad -= 150;
                }

                x += velocidad * (float)gameTime.ElapsedGameTime.TotalSeconds;

                // velocidad is an int, so this needs a speed of zero or less. If x is still short
                // of 460 at that point, it jumps to 460 instead of settling back.
                if (x <= 460 && velocidad < 1)
                {
                    x = 460;
                    seleccion = true;
                }
            }

            if (seleccion)
            {
                // Down fires when the D-pad is released or when the stick's Y first drops below
                // -0.8. It steps the highlight and wraps 1 back to 0.
                if (lastGamePadState.DPad.Down == ButtonState.Pressed && currentGamePadState.DPad.Down == ButtonState.Released || lastGamePadState.ThumbSticks.Left.Y > -0.8f && currentGamePadState.ThumbSticks.Left.Y < -0.8f)
                {
                    escala[opcion] = 1f;
                    opcion++;
                    if (opcion > 1)
                        opcion = 0;

                    escala[opcion] = 1.5f;
                }

                // Up fires on D-pad release, or when the stick's Y falls from above 0.8 to below
                // it. Index 0 wraps to 1.
                if (lastGamePadState.DPad.Up == ButtonState.Pressed && currentGamePadState.DPad.Up == ButtonState.Released || lastGamePadState.ThumbSticks.Left.Y > 0.8f && currentGamePadState.ThumbSticks.Left.Y < 0.8f)
                {
                    escala[opcion] = 1f;
                    opcion--;
                    if (opcion < 0)
                        opcion = 1;

                    escala[opcion] = 1.5f;
                }

                // A is read from the previous frame's state rather than as an edge, so it fires on
                // every frame it was held. Option 0 selects Spanish and any other selects English.
                if (lastGamePadState.Buttons.A == ButtonState.Pressed)
                {
                    if (opcion == 0)
                        Game1.Español = true;
                    else
                        Game1.Español = false;

                    carga = true;
                }

                if (lastGamePadState.Buttons.B == ButtonState.Pressed)
                {
                    fuera = true;
                }

            }

            // The second pad follows the same rules after the first. If both pads press down in
            // one frame, the highlight moves twice and ends where it began.
            if (seleccion)
            {
                if (lastGamePadState2.DPad.Down == ButtonState.Pressed && currentGamePadState2.DPad.Down == ButtonState.Released || lastGamePadState2.ThumbSticks.Left.Y > -0.8f && currentGamePadState2.ThumbSticks.Left.Y < -0.8f)
                {
                    escala[opcion] = 1f;
                    opcion++;
                    if (opcion > 1)
                        opcion = 0;

                    escala[opcion] = 1.5f;
                }

                if (lastGamePadState2.DPad.Up == ButtonState.Pressed && currentGamePadState2.DPad.Up == ButtonState.Released || lastGamePadState2.ThumbSticks.Left.Y > 0.8f && currentGamePadState2.ThumbSticks.Left.Y < 0.8f)
                {
                    escala[opcion] = 1f;
                    opcion--;
                    if (opcion < 0)
                        opcion = 1;

                    escala[opcion] = 1.5f;
                }

                if (lastGamePadState2.Buttons.A == ButtonState.Pressed)
                {
                    if (opcion == 0)
                        Game1.Español = true;
                    else
                        Game1.Español = false;

                    carga = true;
                }

                if (lastGamePadState2.Buttons.B == ButtonState.Pressed)
                {
                    fuera = true;
                }

            }

            // The slide-out runs at a fixed 2500 pixels per second while seleccion stays true, so
            // both pads are still read until the reset.
            if (fuera)
            {
                velocidad = 2500;
                x += velocidad * (float)gameTime.ElapsedGameTime.TotalSeconds;
                // Past 1580, x, escala, opcion, seleccion, velocidad, fuera and carga return to
                // their starting values. The next update then begins a fresh slide-in with Spanish
                // highlighted.
                if (x > 1580)
                {
                    x = 0;
                    escala[0] = 1.5f;
                    escala[1] = 1;
                    opcion = 0;
                    seleccion = false;
                    velocidad = 2500;
                    back = true;
                    fuera = false;
                    carga = false;
                    Marco.state = Marco.stateMarcoMenu.menu;
                }

            }

        }
        /// <summary>
        /// Only x moves: the frame stays at (280, 40) while the other elements sit at fixed offsets
        /// from x. Both labels follow the current Game1.Español.
        /// </summary>
        public void Render()
        {
            marco.render(280, 40);

            if (Game1.Español)
                textoMenuLenguaje[0].render((int)x+70, 85);
            else
                textoMenuLenguaje[1].render((int)x+70, 85);

            if (Game1.Español)
                textoBack[0].render((int)x + 320, 580);
            else
                textoBack[1].render((int)x + 320, 580);

            espanol.render((int)x,230,escala[0]);
            ingles.render((int)x,380,escala[1]);
            botonB.render((int)x+410, 580);

        }
    }
}
