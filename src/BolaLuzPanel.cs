/*
 * Plays a 33-frame light animation at 24 frames per second, raises a prize flag in a short early
 * window, then resets itself. Initialize loads the frames, update advances the frame counter and
 * handles the flags, and render draws the current frame.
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
    class BolaLuzPanel
    {
        /// <summary>
        /// Frames loaded by Initialize; render indexes them by the truncated counter, which update
        /// keeps below 32.
        /// </summary>
        Sprite[] bolaLuz;
        Texture2D[] bolaLuzTex;

        private bool active;

        private bool bolaPrize = false;
        private float animacion = 0;
        private bool bolaSet = false;

        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        public bool BolaPrize
        {
            get { return bolaPrize; }
            set { bolaPrize = value; }
        }

        public bool BolaSet
        {
            get { return bolaSet; }
            set { bolaSet = value; }
        }

        public BolaLuzPanel()
        {
        }

        public void Initialize(ContentManager content)
        {
            bolaLuz = new Sprite[33];
            bolaLuzTex = new Texture2D[33];

            for (int i = 0; i < 33; i++)
            {
                bolaLuzTex[i] = content.Load<Texture2D>("graficos/PortalLuzPanel" + (i + 1));
                bolaLuz[i] = new Sprite(bolaLuzTex[i]);
            }
        }

        public void update(GameTime gameTime)
        {
            // At 24 frames per second the counter reaches 32 after about 1.33 seconds, which ends
            // the cycle below.
            animacion += 24 * (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (!bolaSet)
            {
                // Frames 5 to 7 span roughly 0.21 to 0.29 seconds; setting BolaSet beforehand
                // keeps the prize flag from being raised.
                if (animacion > 5 && animacion < 7)
                    bolaPrize = true;
            }

            if (animacion >= 32)
            {
                // The reset clears every flag and deactivates the panel, so a caller must set
                // Active again to replay it.
                animacion = 0;
                bolaPrize = false;
                bolaSet = false;
                active = false;
            }
        }

        public void render(int x, int y)
        {
            bolaLuz[(int)animacion].render(x,y);
        }
    }
}
