/*
 * Plays a 29-frame animation once. update advances the frame at 28 per second, so one run lasts
 * about a second; it then resets to frame 0, sets FullWater and clears active.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PuzzXXI
{
    class Water
    {
        Sprite[] water;
        Texture2D[] waterTexture;
        float speed=28;
        bool fullWater;
        public bool active;
        public float animacion;

        public bool FullWater     {
          get { return fullWater; }
          set { fullWater = value; }
        }

        public void Initialize(ContentManager content)
        {
            // Frames load from graficos/portalLuz1 through portalLuz29.
            water = new Sprite[29];
            waterTexture = new Texture2D[29];
            for (int a = 0; a < 29; a++)
            {
                waterTexture[a] = content.Load<Texture2D>("graficos/portalLuz" + (a + 1));
                water[a] = new Sprite(waterTexture[a]);
            }
        }

        public void update(GameTime gameTime)
        { 
            animacion += speed * (float)(gameTime.ElapsedGameTime.TotalSeconds);

            // Resetting once the value passes 28 keeps (int)animacion within the 29 sprites that
            // render indexes, 0 to 28.
            if (animacion > 28)
            {
                animacion = 0;
                fullWater = true;
                active = false;
            }
        }

        public void render(int x, int y)
        {
            water[(int)animacion].render(x,y);
        }
    }
}
