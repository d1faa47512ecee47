/*
 * Shows a level announcement in two phases, a caption and then the level number, each growing and
 * fading over about 1.25 seconds. reInicialize advances the level number and restarts the
 * sequence, update drives the fade and the phase change, and renderTexto draws the current image
 * in its own sprite batch.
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
    class TextoLevel
    {
        /// <summary>
        /// Number images loaded from tl1 to tl36; numLevel indexes them from 0 to 35.
        /// </summary>
        Texture2D[] numero;
        Texture2D texto;

        float alfa = 1;
        float scale = 1;

        bool levelTexto = true;
        bool numer = false;

        int numLevel = 0;

        float x;
        float y;

        public bool active = false;

        public TextoLevel()
        {
        }

        public void inicialize(ContentManager content)
        {
            numero = new Texture2D[36];

            for (int i = 0; i < 36; i++)
            {
                numero[i] = content.Load<Texture2D>("graficos/tl" + (i+1));
            }
            if (Game1.Español)
                texto = content.Load<Texture2D>("graficos/tleveles");
            else
                texto = content.Load<Texture2D>("graficos/tlevel");
        }

        public void reInicialize()
        {
            alfa = 1;
            scale = 1;
            levelTexto = true;
            numer = false;
            active = true;
            
            // The level advances before display and wraps from 35 to 0; starting from 0, the first
            // call shows numero[1].
            numLevel++;

            if (numLevel > 35)
                numLevel = 0;
        }

        public void update(GameTime gameTime)
        {
            // Alpha falls 0.8 per second, so each phase lasts 1.25 seconds while the scale grows
            // 4.8 per second, reaching about 7 when the phase ends.
            alfa -= 0.8f * (float)gameTime.ElapsedGameTime.TotalSeconds;
            scale += 4.8f * (float)gameTime.ElapsedGameTime.TotalSeconds;

            // The first fade-out swaps to the number phase with alpha and scale restored; the
            // second clamps alpha to 0 and deactivates.
            if (alfa < 0)
            {
                if (levelTexto)
                {
                    levelTexto = false;
                    numer = true;
                    alfa = 1;
                    scale = 1;
                }
                else
                {
                    alfa = 0;
                    active = false;
                }
            }
        }

        public void renderTexto(SpriteBatch spriteBatch)
        {
            if (levelTexto)
            {
                // Shifting left and up by half the added size keeps the image centred on its
                // scale-1 spot; a 200-wide caption at scale 2 starts 100 pixels further left.
                x = 540 - (texto.Width / 2) * (scale - 1);
                y = 340 - (texto.Height / 2) * (scale - 1);
            }
            else
            {
                x = 615 - (numero[numLevel].Width / 2) * (scale - 1);
                y = 340 - (numero[numLevel].Height / 2) * (scale - 1);
            }

                // The call opens and closes its own batch, so it must not run inside another
                // Begin; NonPremultiplied blending lets the tint's alpha fade the image.
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

                    if (levelTexto)
                        spriteBatch.Draw(texto, new Vector2(x, y),null,new Color(new Vector4(1,1,1,alfa)),0,Vector2.Zero,scale, SpriteEffects.None, 0);

                    if (numer)
                        spriteBatch.Draw(numero[numLevel], new Vector2(x, y), null, new Color(new Vector4(1, 1, 1, alfa)), 0, Vector2.Zero, scale, SpriteEffects.None, 0);

                spriteBatch.End();
        }
    }
}
