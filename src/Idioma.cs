/*
 * A language-choice screen. inicialize loads the shared menu background and the English and
 * Spanish flag images. Render clears the screen to black and draws only the background, and update
 * does nothing, so seleccionOk is never raised here.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace PuzzXXI
{
    class Idioma
    {
        Texture2D fondoTex;
        Texture2D inglesTex;
        Texture2D españolTex;

        Sprite fondo;
        Sprite inglesSprite;
        Sprite españolSprite;

        public bool seleccionOk = false;
        int seleccion = 0;
        float[] escala = new float[] { 2f, 1f };

        GamePadState lastGamePadState = new GamePadState();
        GamePadState currentGamePadState = new GamePadState();

        public Idioma()
        {
        }

        /// <summary>
        /// Must run before Render, which draws fondo.
        /// </summary>
        public void inicialize(ContentManager content)
        {
            fondoTex = content.Load<Texture2D>("graficos/FondoMenu");
            fondo = new Sprite(fondoTex, null);
            fondo.correct_720i = false;

            inglesTex = content.Load<Texture2D>("graficos/Ingles");
            inglesSprite = new Sprite(inglesTex, null);

            españolTex = content.Load<Texture2D>("graficos/Espanol");
            españolSprite = new Sprite(españolTex, null);
        }

        public void update(GameTime gameTime)
        {
        }

        public void Render(GraphicsDevice graphics)
        {
            graphics.Clear(Color.Black);
            fondo.render();
        }
    }
}
