/*
 * Drives a six-frame overlay animation. Initialize loads the Spanish or default textures into six
 * sprites. update advances the frame index at 0.21 per second and plays a tick cue each time the
 * index passes a whole number. render draws the current frame at a per-level scale, larger and
 * offset by 15 pixels when onePlayer is set.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PuzzXXI
{
    public class BloqueoClass
    {
        public BloqueoClass()
        {

        }

        Sprite[] bloqueo;
        Texture2D[] bloqueoTex;
        float xIni, yini;
        bool bloqueoActive;
        /// <summary>
        /// Indexes the three-element size tables, so it must be 0, 1 or 2 before render is called.
        /// </summary>
        int nivel;

        public int Nivel
        {
            set { nivel = value; }
        }

        public bool BloqueoActive
        {
            get { return bloqueoActive; }
            set { bloqueoActive = value; }
        }

        float[] size = {1.85f,1.85f,1.85f};
        float[] sizeOnePlayer = { 2.75f, 2.75f, 2.75f };
        public float animacion;
        public bool onePlayer;

        Cue tiempoSound;

        public SoundBank SetSoundBank
        {
            set { Sound = value; }
        }

        SoundBank Sound;

        int oldAnimacion;

        public void Initialize(ContentManager content)
        {
            bloqueo = new Sprite[6];
            bloqueoTex = new Texture2D[6];
            for (int a = 0; a < 6; a++)
            {
                if(Game1.Español)
                bloqueoTex[a] = content.Load<Texture2D>("graficos/Bloqueoes" + (a + 1));
                else
                bloqueoTex[a] = content.Load<Texture2D>("graficos/Bloqueo" + (a + 1));

                bloqueo[a] = new Sprite(bloqueoTex[a]);
            }
        }

        public void reset()
        {
            animacion = 0;
            oldAnimacion = 0;
        }

        public void update(GameTime gameTime)
        {
            // At 0.21 per second each frame lasts about 4.8 s, and a full six-frame cycle takes
            // about 28.6 s.
            animacion += 0.21f * (float)(gameTime.ElapsedGameTime.TotalSeconds);

            // Comparing against the last whole number reached plays the tick once per frame step,
            // not on every update.
            if (animacion > oldAnimacion + 1)
            {
                oldAnimacion = (int)animacion;
                playSound(ref tiempoSound, "bloqueTiempo");
            }

            // Wrapping at 6 keeps (int)animacion within the six sprites that render indexes, and
            // oldAnimacion wraps with it so the next cycle ticks too.
            if (animacion >= 6)
            {
                animacion = 0;
                oldAnimacion = 0;
            }
        }

        public void render(int x, int y)
        {

                if (!onePlayer)
                {
                    bloqueo[(int)animacion].render(x, y, size[nivel]);
                }
                else { bloqueo[(int)animacion].render(x+15, y+15, sizeOnePlayer[nivel]); }
        }
        #region sound
        /// <summary>
        /// Starts a fresh cue only when none exists or the previous one has stopped, so ticks never
        /// overlap; Sound must be set through SetSoundBank before the first call.
        /// </summary>
        private void playSound(ref Cue sound, string name)
        {
            if (sound != null)
            {
                if (!sound.IsPlaying)
                {
                    sound = Sound.GetCue(name);
                    sound.Play();
                }
            }
            else { sound = Sound.GetCue(name); sound.Play(); }
        }
        #endregion
    }
}
