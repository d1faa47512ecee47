/*
 * Defines Bola, an animated falling ball, and presentacion, the menu front end. Bola shows 13
 * frames of one of 16 kinds. Bola.Initialize must run first to load every frame and pick a kind.
 * After that, each updateAnim call advances the frame, moves the ball down, rolls a new kind when
 * the ball wraps, and crops the ball near a receiving portal; render then draws it at the offset
 * computed there. presentacion owns one instance of each menu screen and drives the active one
 * through the static statePresentacion, changing state from flags the screens raise or from
 * Marco.state.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
namespace PuzzXXI
{
    /// <summary>
    /// One ball whose kind is numBola and whose frame is (int)animacion. yPlus is its fall
    /// progress, and recBola, bolaRecPortal and newpos are derived from it to decide how much of
    /// the frame shows and where.
    /// </summary>
    class Bola
    {
        /// <summary>
        /// Indexed [kind, frame]: 16 kinds (rows 0 to 15, one per texture family loaded in
        /// Initialize) by 13 animation frames. render replaces entries with newly built sprites.
        /// </summary>
        Sprite[,] bola;
        Texture2D[,] bolaTexture;
        /// <summary>
        /// Fall counter in pixels, raised by 2 + plusPlayerOne on each updateAnim call and wrapped
        /// to the top once it passes 950.
        /// </summary>
        int yPlus = 0;
        public bool FullPortal
        {
            get { return fullPortal; }
            set { fullPortal = value; }
        }
        /// <summary>
        /// While true, updateAnim crops the ball whenever newpos comes within 80 of posRecPortal.
        /// </summary>
        bool recPortal = false;
        public bool SetRecPortal
        {
            set { recPortal = value; }
        }
        int posRecPortal = 0;
        public int SetPosRecPortal
        {
            set { posRecPortal = value; }
        }
        /// <summary>
        /// Pixels cut off the bottom of the ball by the portal, growing by 2 per update while the
        /// ball is in range.
        /// </summary>
        int bolaRecPortal = 0;
        /// <summary>
        /// Raised once the ball has fully passed through the portal; only the public property reads
        /// or clears it.
        /// </summary>
        bool fullPortal = false;

        /// <summary>
        /// Vertical draw offset, -18 + recBola + yPlus, added to the y passed to render.
        /// </summary>
        int newpos = 0;
        /// <summary>
        /// Rows hidden at the top of the frame. It starts at 78, so only a 2-pixel strip shows, and
        /// drops to 0 as the ball emerges.
        /// </summary>
        int recBola = 78;
        /// <summary>
        /// Returns the fall counter yPlus, not the draw offset newpos.
        /// </summary>
        public float GetPosition
        {
            get { return yPlus; }
        }

        bool cutBola = false;
        public bool GetCutBola
        {
            get { return cutBola;}
        }

        /// <summary>
        /// Fractional frame counter; its integer part picks the column of bola.
        /// </summary>
        float animacion = 0;

        /// <summary>
        /// Kind row in bola, chosen at random in Initialize and again on each wrap.
        /// </summary>
        int numBola = 0;
        public int GetNumerBola
        {
            get { return numBola; }
        }
        /// <summary>
        /// Added to each fall step and used as the lower bound recBola stops at; with its initial 0
        /// the step is 2 pixels.
        /// </summary>
        int plusPlayerOne = 0;
        /// <summary>
        /// Must be set before Initialize and is also read on each wrap; when true, kinds come from
        /// the reduced one-player set.
        /// </summary>
        public bool onePlayer = false;
        /// <summary>
        /// Raises the chance of kind 5 on each one-player wrap by 2 percentage points per level.
        /// </summary>
        public int nivel;

        public Bola()
        {

        }

        /// <summary>
        /// Loads 208 textures, 13 frames for each of 16 kinds, in row order, so row numbers in bola
        /// match these file families. Every asset must exist or Load throws.
        /// </summary>
        public void Initialize(ContentManager content)
        {
            bola = new Sprite[16,13];
            bolaTexture = new Texture2D[16,13];
            for (int i= 0; i< 13;i++)
            {
                bolaTexture[0, i] = content.Load<Texture2D>("graficos/bola100Puntos"+(i+1));
                bola[0,i] = new Sprite(bolaTexture[0,i], null);
            }
            for (int i = 0; i < 13; i++)
            {
                bolaTexture[1, i] = content.Load<Texture2D>("graficos/bola10Puntos" + (i + 1));
                bola[1,i] = new Sprite(bolaTexture[1,i], null);
            }
            for (int i = 0; i < 13; i++)
            {
                bolaTexture[2, i] = content.Load<Texture2D>("graficos/bola50Puntos" + (i + 1));
                bola[2,i] = new Sprite(bolaTexture[2,i], null);
            }
            for (int i = 0; i < 13; i++)
            {
                bolaTexture[3, i] = content.Load<Texture2D>("graficos/bolaComodin" + (i + 1));
                bola[3,i] = new Sprite(bolaTexture[3,i], null);
            }
            for (int i = 0; i < 13; i++)
            {
                bolaTexture[4, i] = content.Load<Texture2D>("graficos/bolainvertir" + (i + 1));
                bola[4,i] = new Sprite(bolaTexture[4,i], null);
            }
            for (int i = 0; i < 13; i++)
            {
                bolaTexture[5, i] = content.Load<Texture2D>("graficos/bolasorpresa" + (i + 1));
                bola[5,i] = new Sprite(bolaTexture[5,i], null);
            }
            for (int i = 0; i < 13; i++)
            {
                bolaTexture[6, i] = content.Load<Texture2D>("graficos/bolaBomba" + (i + 1));
                bola[6,i] = new Sprite(bolaTexture[6,i], null);
            }
            for (int i = 0; i < 13; i++)
            {
                bolaTexture[7, i] = content.Load<Texture2D>("graficos/bolabloqueo" + (i + 1));
                bola[7,i] = new Sprite(bolaTexture[7,i], null);
            }
            for (int i = 0; i < 13; i++)
            {
                bolaTexture[8, i] = content.Load<Texture2D>("graficos/bolaDistorsion" + (i + 1));
                bola[8,i] = new Sprite(bolaTexture[8,i], null);
            }
            for (int i = 0; i < 13; i++)
            {
                bolaTexture[9, i] = content.Load<Texture2D>("graficos/bolaHumo" + (i + 1));
                bola[9,i] = new Sprite(bolaTexture[9,i], null);
            }

            for (int i = 0; i < 13; i++)
            {
                bolaTexture[10, i] = content.Load<Texture2D>("graficos/bolaLadron" + (i + 1));
                bola[10, i] = new Sprite(bolaTexture[10, i], null);
            }

            for (int i = 0; i < 13; i++)
            {
                bolaTexture[11, i] = content.Load<Texture2D>("graficos/bolaMasTiempo" + (i + 1));
                bola[11, i] = new Sprite(bolaTexture[11, i], null);
            }

            for (int i = 0; i < 13; i++)
            {
                bolaTexture[12, i] = content.Load<Texture2D>("graficos/bolaNumerosNo" + (i + 1));
                bola[12, i] = new Sprite(bolaTexture[12, i], null);
            }

            for (int i = 0; i < 13; i++)
            {
                bolaTexture[13, i] = content.Load<Texture2D>("graficos/bolaQuitaTiempo" + (i + 1));
                bola[13, i] = new Sprite(bolaTexture[13, i], null);
            }

            for (int i = 0; i < 13; i++)
            {
                bolaTexture[14, i] = content.Load<Texture2D>("graficos/bolaTiempoParado" + (i + 1));
                bola[14, i] = new Sprite(bolaTexture[14, i], null);
            }

            for (int i = 0; i < 13; i++)
            {
                bolaTexture[15, i] = content.Load<Texture2D>("graficos/BolaExit" + (i + 1));
                bola[15, i] = new Sprite(bolaTexture[15, i], null);
            }

            // Random.Next(0, 15) yields 0 to 14, so row 15 is never picked in two-player mode.
            if (!onePlayer)
            {
                numBola = Game1.Random.Next(0, 15);
            }
            else
            {
                // The first draw gives 0 to 9, and 0, 1, 2, 3 and 5 stand. A 4 or 6 to 9 redraws
                // from 11 to 14. A 12 then becomes 15 when a third draw in 0..149 exceeds 130 (19
                // of 150 values) and 5 otherwise, and a 13 becomes 5. For example 7, then 12, then
                // 140 gives 15. Rows 4, 6 to 10, 12 and 13 never result.
                numBola = Game1.Random.Next(0, 10);
                if (numBola == 4 || numBola > 5)
                {
                    numBola = Game1.Random.Next(11, 15);
                    if (numBola == 12)
                    {
                        if (Game1.Random.Next(0, 150) > 130) numBola = 15;
                        else numBola = 5;
                    }

                    if (numBola == 13) numBola = 5;
                }
            }
        }

        /// <summary>
        /// Returns the ball to the top with no portal crop. numBola is set to 0 rather than
        /// re-rolled, and onePlayer, nivel and the loaded sprites are kept.
        /// </summary>
        public void ReInicialize()
        {
            yPlus = 0;
            recPortal = false;
            posRecPortal = 0;
            bolaRecPortal = 0;
            fullPortal = false;
            newpos = 0;
            cutBola = false;
            animacion = 0;
            recBola = 78;
            numBola = 0;
        }

        /// <summary>
        /// Call once per game update. Animation advances with elapsed time at 35 frames per second,
        /// but the fall advances a fixed amount per call.
        /// </summary>
        public void updateAnim(GameTime gameTime)
        {
            animacion += 35 * (float)gameTime.ElapsedGameTime.TotalSeconds;
            yPlus += 2 + plusPlayerOne;
            // newpos is computed before recBola shrinks, so it holds at 62 while the ball emerges.
            // yPlus 2 gives -18 + 78 + 2 = 62, then recBola becomes 76; yPlus 4 gives -18 + 76 + 4
            // = 62 again.
            newpos = -18 + recBola + yPlus;
            // Once recBola reaches 0 (at yPlus 78) it stops changing, and newpos then grows with
            // yPlus, so the ball starts to fall.
            if (recBola > plusPlayerOne)
            {
                recBola = 78 - yPlus;
            }
            // Passing 950 restarts the cycle with a fresh kind. For one player, a roll below 20 +
            // 2 * nivel forces kind 5 (for example 30 percent at nivel 5); otherwise the same draw
            // as in Initialize is used.
            if (yPlus > 950)
            {
                yPlus = 0 + plusPlayerOne;
                recBola = 78;
                if (!onePlayer)
                {
                    numBola = Game1.Random.Next(0, 15);
                }
                else
                {
                    if (Game1.Random.Next(0,100) < (20+ (nivel*2)))
                    {
                        numBola = 5;
                    }
                    else
                    {
                        numBola = Game1.Random.Next(0, 10);
                        if (numBola == 4 || numBola > 5)
                        {
                            numBola = Game1.Random.Next(11, 15);
                            if (numBola == 12)
                            {
                                if (Game1.Random.Next(0, 150) > 130) numBola = 15;
                                else numBola = 5;
                            }

                            if (numBola == 13) numBola = 5;
                        }
                    }
                    
                }
            }

            // Within 80 pixels either side of posRecPortal, the ball is shortened by 2 pixels each
            // update. After 41 updates in range, bolaRecPortal reaches 82; the crop is then
            // dropped, fullPortal is raised and yPlus jumps to 780.
            if (recPortal && newpos >= posRecPortal -80 && newpos <= posRecPortal+80)
            {
                cutBola = true;
                bolaRecPortal += 2;
                if (bolaRecPortal > 80)
                {
                    bolaRecPortal = 0;
                    recPortal = false;
                    fullPortal = true;
                    yPlus = 780;
                    // newpos is recomputed at once so the next render already draws the jumped
                    // position, -18 + 0 + 780 = 762 when recBola is 0.
                    newpos = -18 + recBola + yPlus;
                    cutBola = false;
                }
            }

            // Checked after the increment so (int)animacion stays in 0..12, the 13 frames.
            if (animacion >= 13)
            {
                animacion = 0;
            }
        }

        /// <summary>
        /// Builds a sprite for the current kind and frame on each call and stores it back into
        /// bola, then draws it at y + newpos. Its rectangle starts recBola rows down, is 80 wide
        /// and is 80 - recBola - bolaRecPortal tall. For example, recBola 78 with no portal gives a
        /// 2-pixel-tall rectangle.
        /// </summary>
        public void render(int x, int y)
        {
            bola[numBola,(int)animacion] = new Sprite(bolaTexture[numBola,(int)animacion], new Rectangle(0, recBola, 80, 80 - recBola - bolaRecPortal));
            bola[numBola, (int)animacion].render(x, y+newpos);
        }

        /// <summary>
        /// Draws whatever sprite is stored for frame 0 of kind num. If render(x, y) last rebuilt
        /// that slot, its rectangle is used here too.
        /// </summary>
        public void render(int x, int y, int num)
        {
            bola[num, 0].render(x, y);
        }
    }

    /// <summary>
    /// The static statePresentacion picks which screen update and Render drive. Screens report back
    /// through their back, salir or carga flags, or through Marco.state.
    /// </summary>
    public class presentacion
    {
   
	
   Texture2D fondoTex;//Descripcion de texturas
   Sprite fondo;//Descripcion de sprites

   Titulo titulo;
   Marco marco;
   MenuSonido sonido;
   MenuControl control;
   MenuCredits credit;
   MenuOpciones opciones;
   MenuLenguaje lenguaje;
   MenuPreguntaFinish preguntaExit;
   private Ayuda ayuda;
   private ContentManager content2;
   /// <summary>
   /// Static, so it is shared by every instance and can be changed by other classes. Nothing in
   /// update moves on from Titulo.
   /// </summary>
   public static StatePresentacion statePresentacion;

   /// <summary>
   /// These volume accessors pass straight through to the sound menu and need Initialize to have
   /// created it.
   /// </summary>
   public float GetMusic
   {
       get { return sonido.GetMusicValor; }
   }

   public float GetFx
   {
       get { return sonido.GetFxValor; }
   }

   public float SetMusic
   {
       set { sonido.SetMusicValor = value; }
   }

   public float SetFx
   {
       set { sonido.SetFxValor = value; }
   }

   public enum StatePresentacion
   {
       Titulo,
       Marco,
       OnePlayer,
       TwoPlayer,
       sonido,
       opciones,
       control,
       ayuda,
       credits,
       lenguaje,
       preguntar,
       exit,
   }

    //constructor
   public presentacion()
   {

   }


    /// <summary>
    /// Creates every screen before initializing any of them, and keeps content so the screens can
    /// be reloaded when the language changes. queMenu is set before preguntaExit.Initialize runs.
    /// </summary>
    public void Initialize(ContentManager content)
    {
        fondoTex = content.Load<Texture2D>("graficos/FondoMenu");
        fondo = new Sprite(fondoTex, null);
        fondo.correct_720i = false;

        titulo = new Titulo();
        marco = new Marco();
        sonido = new MenuSonido();
        control = new MenuControl();
        credit = new MenuCredits();
        opciones = new MenuOpciones();
        lenguaje = new MenuLenguaje();
        preguntaExit = new MenuPreguntaFinish();
        preguntaExit.queMenu = true;
        ayuda = new Ayuda();
        content2 = content;

        titulo.Initialize(content);
        marco.Initialize(content);
        sonido.Initialize(content);
        control.Initialize(content);
        credit.Initialize(content);
        opciones.Initialize(content);
        lenguaje.Initialize(content);
        ayuda.Initialize(content);
        preguntaExit.Initialize(content);
    }

    public void update(GameTime gameTime)
   {
     // OnePlayer, TwoPlayer and exit have no case and fall to default, so no screen is updated in
     // them.
     switch(statePresentacion)
     {
         case StatePresentacion.Titulo:
             titulo.update(gameTime);
             break;

         case StatePresentacion.Marco:
             marco.update(gameTime);
             // Each Marco.state value maps to one screen. No case here enters sonido, control or
             // lenguaje; those three return to opciones.
             if (Marco.state == Marco.stateMarcoMenu.onePlayer)
             {
                 statePresentacion = StatePresentacion.OnePlayer;
             }
             if (Marco.state == Marco.stateMarcoMenu.twoPlayer)
             {
                 statePresentacion = StatePresentacion.TwoPlayer;
             }

             if (Marco.state == Marco.stateMarcoMenu.configure)
             {
                 statePresentacion = StatePresentacion.opciones;
             }
             if (Marco.state == Marco.stateMarcoMenu.ayuda)
             {
                 statePresentacion = StatePresentacion.ayuda;
             }

             if (Marco.state == Marco.stateMarcoMenu.credits)
             { 
                 statePresentacion = StatePresentacion.credits;
             }
             if (Marco.state == Marco.stateMarcoMenu.exit)
             {
                 statePresentacion = StatePresentacion.preguntar;
             }
             // Acts only while the Guide is closed. With no gamer on player one's controller the
             // lookup yields null, which gets the same sign-in warning as a gamer not on Live. The
             // box opens asynchronously and FinMensage completes it.
             if (Marco.state == Marco.stateMarcoMenu.buy)
             {
                 if (!Guide.IsVisible)
                 {
                     SignedInGamer gamer = SignedInGamer.SignedInGamers[Game1.mandoJugadorUno];
                     if (gamer != null)
                     {
                         if (!SignedInGamer.SignedInGamers[Game1.mandoJugadorUno].IsSignedInToLive)
                         {
                             if (Game1.Español)
                             {
                                 Guide.BeginShowMessageBox(Game1.mandoJugadorUno, "Error","Para realizar la compra tiene que iniciar un gamepad en Xbox-Live", 
                                     new String[] {"Aceptar" }, 0, MessageBoxIcon.Warning, new AsyncCallback(FinMensage), null);
                             }
                             else
                             {
                                 Guide.BeginShowMessageBox(Game1.mandoJugadorUno, "Error", "You must sign in with live enabled account",
                                     new String[] { "OK" }, 0, MessageBoxIcon.Warning, new AsyncCallback(FinMensage), null);
                             }
                         }
                         else
                         {
                             Guide.ShowMarketplace(Game1.mandoJugadorUno);
                         }
                     }
                     else
                     {
                         if (Game1.Español)
                         {
                             Guide.BeginShowMessageBox(Game1.mandoJugadorUno, "Error", "Para realizar la compra tiene que iniciar un gamepad en Xbox-Live",
                                  new String[] { "Aceptar" }, 0, MessageBoxIcon.Warning, new AsyncCallback(FinMensage), null);
                         }
                         else
                         {
                             Guide.BeginShowMessageBox(Game1.mandoJugadorUno, "Error", "You must sign in with live enabled account",
                                 new String[] { "OK" }, 0, MessageBoxIcon.Warning, new AsyncCallback(FinMensage), null);
                         }
                     }
                     // Resetting both states here stops the buy branch from firing again on the
                     // next update.
                     statePresentacion = StatePresentacion.Marco;
                     Marco.state = Marco.stateMarcoMenu.menu;
                 }
             }
                
             break;

         case StatePresentacion.preguntar:
             preguntaExit.update(gameTime);
             // back is cleared so the question screen does not bounce straight back when reopened;
             // salir is left set and the state stays exit.
             if (preguntaExit.back)
             {
                 preguntaExit.back = false;
                 statePresentacion = StatePresentacion.Marco;
             }
             if (preguntaExit.salir)
             {
                 statePresentacion = StatePresentacion.exit;
             }
             break;

         case StatePresentacion.sonido:
             sonido.update(gameTime);
             if (sonido.back)
             {
                 sonido.back = false;
                 statePresentacion = StatePresentacion.opciones;
             }
             break;

        case StatePresentacion.lenguaje:
             lenguaje.update(gameTime);

             if (lenguaje.back)
             {
                 lenguaje.back = false;
                 statePresentacion = StatePresentacion.opciones;
             }

             // While carga is true, each update re-runs the screens' Initialize so they reload
             // assets for the chosen language. lenguaje itself is not reloaded, and fuera tells it
             // to leave.
             if (lenguaje.carga)
             {
                 
                 opciones.Initialize(content2);
                 titulo.Initialize(content2);
                 marco.Initialize(content2);
                 sonido.Initialize(content2);
                 control.Initialize(content2);
                 credit.Initialize(content2);
                 ayuda.Initialize(content2);
                 preguntaExit.queMenu = true;
                 preguntaExit.Initialize(content2);

                 
                 lenguaje.fuera = true;
                 
             }

             break;


         case StatePresentacion.opciones:
             opciones.update(gameTime);
             if (opciones.back)
             {
                 opciones.back = false;
                 statePresentacion = StatePresentacion.Marco;
             }
             break;

         case StatePresentacion.control:
             control.update(gameTime);
             if (control.back)
             {
                 control.back = false;
                 statePresentacion = StatePresentacion.opciones;
             }
             break;

         case StatePresentacion.ayuda:
             ayuda.update(gameTime);
             if (ayuda.back)
             {
                 ayuda.back = false;
                 statePresentacion = StatePresentacion.Marco;
             }
             break;

         case StatePresentacion.credits:
             credit.update(gameTime);
             if (credit.back)
             {
                 credit.back = false;
                 statePresentacion = StatePresentacion.Marco;
             }
             break;

         default:
             break;

    }    
   }

   public void Render()
   {
       // OnePlayer, TwoPlayer and exit draw nothing here; every other screen draws fondo first
       // except ayuda.
       switch(statePresentacion)
       {
           case StatePresentacion.Titulo :
               fondo.render();
               titulo.Render();
               break;

           case StatePresentacion.Marco:
               fondo.render();
               marco.Render();
               break;

           case StatePresentacion.opciones:
               fondo.render();
               opciones.Render();
               break;

           case StatePresentacion.sonido:
               fondo.render();
               sonido.Render();
               break;

           case StatePresentacion.control:
               fondo.render();
               control.Render();
               break;

           case StatePresentacion.ayuda:
               // Aqui no pongo el fondo porque en ayuda ya pongo un fondo mas grande colocado desde el photo shop
               ayuda.Render();
               break;

           case StatePresentacion.credits:
               fondo.render();
               credit.Render();
               break;

           case StatePresentacion.lenguaje:
               fondo.render();
               lenguaje.Render();
               break;

           case StatePresentacion.preguntar:
               fondo.render();
               preguntaExit.Render();
               break;
       }
   }

   /// <summary>
   /// Completes the asynchronous message box; the chosen button is ignored.
   /// </summary>
   private void FinMensage(IAsyncResult result)
   {
       Guide.EndShowMessageBox(result);
   }
}
}
