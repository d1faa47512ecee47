/*
 * Drives one player's selection arrow: the shoulder buttons step it across four slots 120 pixels
 * apart. Releasing A sets ActiveCutBola and stores a pixel position taken from the slot, which
 * callers read through ActiveCutBola and GetPosCut. The arrow loops through three animation frames
 * and shows the fourth when A is pressed. The instance field onePlayer switches between a row at
 * the bottom of the screen and a column at x = 120. Inicialize must run before Render.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PuzzXXI
{
    /// <summary>
    /// Flecha para seleccionar el personaje
    /// </summary>
    public class SelectPlayer
    {
        Texture2D[] selecTex;
        Sprite[] selecSprite;

        /// <summary>
        /// Start of the slot row (xini: 80 for player one's controller, 720 otherwise) and of the
        /// slot column (yini).
        /// </summary>
        int xini = 80;
        int yini = 200;

        int numerPlayer = 0;

        private struct BolaPrizeStruc
        {
            public int x;
            public int y;
            public int numer;
        }

        List<consolaTwoPlayers.BolaPrizeStruc> listBola;

        /// <summary>
        /// Variable para el seleccionador de menu
        /// </summary>
        GamePadState lastGamePadState = new GamePadState();
        GamePadState currentGamePadState = new GamePadState();

        public PlayerIndex control;
        /// <summary>
        /// Slot offset added to xini or yini: 0, 120, 240 or 360.
        /// </summary>
        int x = 0;

        bool activeCutBola = false;
        float timeAniStop = 0f;
        float animacion = 0f;

        int posCut = 0;

        bool animaActive = true;

        bool playerStop = false;

        public bool onePlayer;

        /// <summary>
        /// Si la caida es por los piquitos para que no pare un jugador debemos de tener esto activado cuando no lo use
        /// </summary>
        public bool SetPlayerStop
        {
            set { playerStop = value; }
        }

        public bool ActiveCutBola
        {
            get { return activeCutBola; }
            set { activeCutBola = value; }
        }

        public int GetPosCut
        {
            get { return posCut; }
        }

        /// <summary>
        /// xIni sera 80 para el 1player cuando luego la pintemos
        /// </summary>
        public int SetXini
        {
            set { xini = value; }
        }
        /// <summary>
        /// x sera la posicion a pintar
        /// </summary>
        public int SetX
        {
            set { x = value; }
        }

        public SelectPlayer(PlayerIndex newControl)
        {
            listBola = new List<consolaTwoPlayers.BolaPrizeStruc>();
            control = newControl;
            numerPlayer = 0;
        }

        /// <summary>
        /// Carga las texturas
        /// </summary>
        /// <param name="content">Manejador de contenido del juego</param>
        public void Inicialize(ContentManager content)
        {
            selecTex = new Texture2D[4];
            selecSprite = new Sprite[4];

            for (int i = 0; i < 4; i++)
            {
                // xini is set from the controller on each pass, with red frames for player one's
                // controller and green otherwise; recoloca repeats this placement after SetXini
                // has changed it.
                if (control == Game1.mandoJugadorUno)
                {
                    xini = 80;
                    selecTex[i] = content.Load<Texture2D>("graficos/SelecRojo0" + (i + 1));
                }
                else
                {
                    xini = 720;
                    selecTex[i] = content.Load<Texture2D>("graficos/SelecVerde0" + (i + 1));
                }
                selecSprite[i] = new Sprite(selecTex[i]);
            }
        }

        /// <summary>
        /// Recoloca las flechas en otra posicion
        /// </summary>
        public void recoloca()
        {
            if (control == Game1.mandoJugadorUno)
            {
                xini = 80;
            }
            else
            {
                xini = 720;
            }
        }

        /// <summary>
        /// Actualizamos la animacion y la posicion de la flecha. Y se la pasamos al jugador1
        /// </summary>
        /// <param name="gameTime">Tiempo del juego</param>
        public void Update(GameTime gameTime)
        {
            // Frames 0 to 2 loop at 12 per second. While paused, timeAniStop counts to 3 at the
            // same rate, about 0.25 seconds, before looping resumes.
            if (animaActive)
            {
                animacion += 12 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (animacion >= 3)
                {
                    animacion = 0;
                }
            }
            else
            {
                timeAniStop += 12 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (timeAniStop >= 3)
                {
                    timeAniStop = 0;
                    animaActive = true;
                }
            }

            lastGamePadState = currentGamePadState;


            // With Game1.onePlayer set, the arrow follows player one's pad whatever control holds.
            // This is separate from the instance field onePlayer, which only picks the layout.
            if (Game1.onePlayer == true)
            {
                currentGamePadState = GamePad.GetState(Game1.mandoJugadorUno);
            }
            else
            {
                currentGamePadState = GamePad.GetState(control);
            }

            // Slots change on release and wrap: from 0 a left step gives 360, and from 360 a right
            // step gives 0.
            if (lastGamePadState.Buttons.LeftShoulder == ButtonState.Pressed && currentGamePadState.Buttons.LeftShoulder == ButtonState.Released)
            {
                x -= 120;
                if (x < 0) { x = 360; }
            }

            if (lastGamePadState.Buttons.RightShoulder == ButtonState.Pressed && currentGamePadState.Buttons.RightShoulder == ButtonState.Released)
            {
                x += 120;
                if (x > 360) { x = 0; }
            }

            // Each frame that follows one with A down shows frame 3 and flips animaActive, unless
            // SetPlayerStop has blocked the arrow; the cut registers only on the release frame.
            if (lastGamePadState.Buttons.A == ButtonState.Pressed && !playerStop)
            {
                animacion = 3;
                animaActive = !animaActive;
                if (currentGamePadState.Buttons.A == ButtonState.Released)
                {
                    activeCutBola = true;

                    // The cut is the slot start plus 20. Player one at slot 240 gives 80 + 240 +
                    // 20 = 340, and in the column layout it gives 200 + 240 + 20 = 460.
                    if (!onePlayer)
                    {
                        posCut = xini + x + 20;
                    }
                    else
                    {
                        posCut = yini + x + 20;
                    }
                }
            }
        }

        /// <summary>
        /// Renderiza las flechas de seleccion.
        /// </summary>
        public void Render()
        {
            // The row layout draws at y = 580; the column layout draws at x = 120 with the slot
            // added to yini.
            if (!onePlayer)
            {
                selecSprite[(int)animacion].render(xini + x, 580);
            }
            else
            {
                selecSprite[(int)animacion].render(120, yini + x);
            }
        }
    }
}
