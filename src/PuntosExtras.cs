/*
 * Shows one of three preloaded images drifting upward and fading, then turns itself off. Callers
 * set Xini, Yini and Cuantos, and Initialize must run before render reads the sprites.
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
    class PuntosExtras
    {
        Sprite[] puntos;
        Texture2D[] puntosTexture;
        bool active;
        int cuantos;
        float yIni, yFinal, xIni, alfa = 1.0f;

        public float Yini
        {
            set { this.yIni = value; }
        }
        public float Xini
        {
            set { this.xIni = value; }
        }
        public int Cuantos
        {
            set { this.cuantos = value; }
        }
        public bool Active
        {
            set { this.active = value; }
            get { return active; }
        }
      
        public PuntosExtras()
        {

        }
       public void Initialize(ContentManager content)
        {
            puntos = new Sprite[3];
            puntosTexture = new Texture2D[3];
            puntosTexture[0] = content.Load<Texture2D>("graficos/tp20000");
            puntosTexture[1] = content.Load<Texture2D>("graficos/tp40000");
            puntosTexture[2] = content.Load<Texture2D>("graficos/tp60000");
            puntos[0] = new Sprite(puntosTexture[0]);
            puntos[1] = new Sprite(puntosTexture[1]);
            puntos[2] = new Sprite(puntosTexture[2]);
        }
       public void update(GameTime gameTime)
       {
           // A yFinal of zero marks a fresh run, so the first update starts the climb at yIni.
           if (this.yFinal == 0)
           {
               this.yFinal = this.yIni;
           }
           // Moves up 55 units per second of game time, so the 150-unit climb ends after about 2.7
           // seconds.
           this.yFinal -= 55f * (float)gameTime.ElapsedGameTime.TotalSeconds; 
           // The reset clears yIni and cuantos, so callers must set Yini and Cuantos again before
           // reactivating.
           if (this.yFinal < this.yIni - 150)
           {
               this.yIni = 0;
               this.yFinal = 0;
               this.cuantos = 0;
               this.active = false;
               this.alfa = 1.0f;
           }
           // Fades by a fixed step per call, so the fade speed depends on the update rate rather
           // than on elapsed time.
           this.alfa -= 0.01f;
       }
       public void render()
       {
           // cuantos picks the sprite and must stay in 0 to 2; alfa sets the tint's transparency.
           this.puntos[this.cuantos].render((int)this.xIni + 96, (int)yFinal, new Color(new Vector4(1.0F, 1.0F, 1.0F, this.alfa)));
       }
    }
}
