using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PuzzXXI
{
    /// <summary>
    /// Este será el portal que abra y cierra el pencum para entrar en juego
    /// </summary>
    class Portal
    {
        Sprite[] portal;
        Texture2D[] portalTexture;
        
        float animacion = 0f;
        float speed = 24f;

        bool up = true;
        bool down = false;
        bool active = false;

        public Portal() { }

        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        public bool GetUp
        {
            get { return up; }
        }

        public bool GetDown
        {
            get { return down; }
        }

        public bool SetDown
        {
            set { down = value; }
        }

        /// <summary>
        /// Cargamos las fotos
        /// </summary>
        /// <param name="content">ContentManager del juego.</param>
        public void Initialize(ContentManager content)
        {
            // Thirty frames loaded from portal1 to portal30; animacion indexes them from 0 to 29.
            portal = new Sprite[30];
            portalTexture = new Texture2D[30];

            for (int i = 0; i < 30; i++)
            {
                portalTexture[i] = content.Load<Texture2D>("graficos/portal" + (i + 1));
                portal[i] = new Sprite(portalTexture[i]);
            }
        }

        /// <summary>
        /// Actualizar la animacion del portal
        /// <param name="gameTime">Tiempo del juego</param>
        /// </summary>
        public void update(GameTime gameTime)
        {
            if (up || down)
            {
                // At 24 frames per second a full opening takes about 1.2 seconds.
                animacion += speed * (float)gameTime.ElapsedGameTime.TotalSeconds;
            }

            if (up == true)
            {
                // At the last frame it stops rising and the speed flips, but frames only advance
                // again once down is set from outside.
                if (animacion > 29)
                {
                    animacion = 29;
                    up = false;
                    speed = -speed;
                }
            }
            if (down == true)
            {
                // Fully closed: returns to the initial state, ready to rise, and switches itself
                // off.
                if (animacion < 0)
                {
                    animacion = 0;
                    up = true;
                    down = false;
                    speed = -speed;
                    active = false;
                }
            }
        }

        /// <summary>
        /// Renderizamos la imagen.
        /// </summary>
        /// <param name="x">Posición que queremos en el eje X</param>
        /// <param name="y">Posición que queremos en el eje Y</param>
        public void render(int x, int y)
        {
            // The truncation stays in 0 to 29 because update clamps animacion at both ends.
            portal[(int)animacion].render(x, y);
        }
    }
}
