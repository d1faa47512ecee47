/*
 * A credits screen that slides its contents in from the left, waits for B on either controller,
 * then slides them off to the right and signals a return to the menu. update keeps the previous
 * and current gamepad snapshots for each controller and moves the shared offset x; Render draws
 * every piece except the frame relative to that offset.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace PuzzXXI
{
    class MenuCredits
     {
	
	Texture2D creditsTex;
	Texture2D textoCreditsTex;
    Texture2D textoTexBack;
	Texture2D marcoTex;	
	Texture2D botonBTex;

   Sprite credits;
   Sprite marco;
   Sprite textoCredits;
   Sprite textoBack;
   Sprite botonB;

   float x = 0;
   bool seleccion = false;
   bool fuera = false;
   public bool back = false;
   int velocidad = 2500;
		
   GamePadState lastGamePadState = new GamePadState();
   GamePadState currentGamePadState = new GamePadState();
   GamePadState lastGamePadState2 = new GamePadState();
   GamePadState currentGamePadState2 = new GamePadState();

   public MenuCredits()
   {
   }

   public void Initialize(ContentManager content)
   {
     if (Game1.Español)
     {
         creditsTex = content.Load<Texture2D>("graficos/Tcredits2es");
         textoCreditsTex = content.Load<Texture2D>("graficos/Tcreditses");
         textoTexBack = content.Load<Texture2D>("graficos/Tbackes");
     }
     else
     {
         creditsTex = content.Load<Texture2D>("graficos/Tcredits2");
         textoCreditsTex = content.Load<Texture2D>("graficos/Tcredits");
         textoTexBack = content.Load<Texture2D>("graficos/Tback");
     }
	 marcoTex = content.Load<Texture2D>("graficos/MarcoMenu");
	 botonBTex = content.Load<Texture2D>("graficos/BotonRojo");

     credits = new Sprite(creditsTex, null);
     credits.correct_720i = false;

     textoBack = new Sprite(textoTexBack,null);
     textoBack.correct_720i = false;

	 marco = new Sprite(marcoTex, null);
     marco.correct_720i = false;

	 textoCredits = new Sprite(textoCreditsTex, null);
     textoCredits.correct_720i = false;

	 botonB = new Sprite(botonBTex, null);
     botonB.correct_720i = false;
   }

   public void update(GameTime gameTime)
   {
       lastGamePadState = currentGamePadState;
       currentGamePadState = GamePad.GetState(Game1.mandoJugadorUno);

       //Segundo mando
       lastGamePadState2 = currentGamePadState2;
       currentGamePadState2 = GamePad.GetState(PlayerIndex.Two);

       if (!seleccion)
       {
           // Past 200, the speed falls by 150 per update and keeps falling below zero, so the
           // panel overshoots, reverses and snaps to 460 on its way back. At 60 updates per second
           // it peaks near 535.
           if (x > 200) velocidad -= 150; 
           x += velocidad * (float)gameTime.ElapsedGameTime.TotalSeconds;
           if (x <= 460 && velocidad < 1)
           {
               x = 460;
               seleccion = true;
           }
       }
       if (seleccion)
       {
           // Tests the previous update's snapshot, so a press takes effect one update late.
           if (lastGamePadState.IsButtonDown(Buttons.B))
           {
               fuera = true;
           }
       }

       if (seleccion)
       {
           if (lastGamePadState2.IsButtonDown(Buttons.B))
           {
               fuera = true;
           }
       }

	   // Leaving reuses the 2500 pixels-per-second speed. Past 1580, x and the flags reset for the
	   // next visit, back is raised and Marco.state returns to menu.
	   if (fuera)
	   {
          velocidad = 2500;
	      x += velocidad * (float)gameTime.ElapsedGameTime.TotalSeconds;
		  
		  if (x > 1580)
		  {
		     x = 0;
		     fuera = false;
			 seleccion = false;
			 back = true;
			 Marco.state = Marco.stateMarcoMenu.menu;
		  }
	   }

   }

   public void Render()
   {
	   marco.render(280,40);
	   textoCredits.render((int)x + 100, 85);
	   credits.render((int)x - 40, 160);
	   textoBack.render((int)x +320, 580);
	   botonB.render((int)x +410, 580);
   }

}
}
