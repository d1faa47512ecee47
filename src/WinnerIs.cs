/*
 * Draws the winner banner, whose texture is chosen by language in inicialize, at posx, posy using
 * its own SpriteBatch Begin and End.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace PuzzXXI
{
    class WinnerIs
    {
        Texture2D texto;
        float x;
        float y;
        public bool active = false;
        float alfa = 1f;
        float scale = 1.2f;
        public float posx = 740f;
        public float posy = 300f;
        public bool fullComplete = true;

        public WinnerIs()
        {
        }

        public void inicialize(ContentManager content)
        {
            if (Game1.Español)
            {
                texto = content.Load<Texture2D>("graficos/PlayerWinneres");
            }
            else
            {
                texto = content.Load<Texture2D>("graficos/PlayerWinner");
            }
        }

        public void reInicialize()
        {
            alfa = 1f;
            scale = 1f;
            active = false;
        }

        public void update(GameTime gameTime)
        {
        }

        public void renderTexto(SpriteBatch spriteBatch)
        {
            // Shifts left and up by half the size growth so scaling stays centred. A width of 400
            // at scale 1.2 gives 740 - 200 * 0.2 = 700. The integer division rounds half of an odd
            // size down.
            x = posx - texto.Width / 2 * (scale - 1f);
            y = posy - texto.Height / 2 * (scale - 1f);
            // Begins its own batch, so it must be called outside any other Begin/End pair.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            spriteBatch.Draw(texto, new Vector2(x + 35f, y), null, new Color(new Vector4(1f, 1f, 1f, 1f)), 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
            spriteBatch.End();
        }
    }
}
