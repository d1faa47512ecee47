/*
 * Fades out and enlarges one texture chosen by language. update lowers the alpha and raises the
 * scale by elapsed time, setting fullComplete once the alpha runs out. renderTexto draws the
 * texture around a fixed center.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;

namespace PuzzXXI
{
    class TimeOut
    {
        private Texture2D texto;
        private float alfa = 1.0f;
        private float scale = 1.0f;
        private float x, y;
        public bool active = false,fullComplete=false;

        public TimeOut()
        {
        }
        public void inicialize(ContentManager content)
        {
            if (Game1.Español)
                texto = content.Load<Texture2D>(@"graficos/timeoutes");
            else
                texto = content.Load<Texture2D>(@"graficos/timeout");
                
        }
        public void reInicialize()
        {
            alfa = 1.0f;
            scale = 1.0f;
            active = false;
        }
        public void update(GameTime gameTime)
        {
                // Alpha falls 0.2 per second and scale rises 1.8 per second, so the fade lasts 5
                // seconds and ends at scale 10.
                alfa -= 0.2f * (float)gameTime.ElapsedGameTime.TotalSeconds;
                scale += 1.8f * (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (alfa <0)
            {
                fullComplete = true;
                alfa = 0;
            }
        }
        public void renderTexto(SpriteBatch spriteBatch)
        {
            // Subtracting half the extra size keeps the center fixed. A 200-pixel-wide texture at
            // scale 2 starts at x 440 and is centered on 640.
            x = 540- texto.Width/2 *(scale -1.0f);
            y = 340 - texto.Height / 2 * (scale - 1.0f);
            // NonPremultiplied blending makes the tint's alpha fade the texture, and the method
            // runs its own Begin and End.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            
            spriteBatch.Draw(texto, new Vector2(x,y), null, new Color(new Vector4(1, 1, 1, alfa)),0,Vector2.Zero,scale,SpriteEffects.None, 0.0f);

            spriteBatch.End();
        }
    }
}
