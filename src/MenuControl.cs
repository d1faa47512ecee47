/*
 * Slides a controls-help screen in from the left, waits for B on an allowed gamepad, then slides
 * it out to the right and switches back to the main menu state. update reads both pads, eases the
 * panel until it settles at x = 460, accepts B, and drives the exit. Render draws a fixed frame
 * with the help images offset by x. Initialize must run first because update and Render use the
 * sprites it creates.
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
    class MenuControl
    {
          private Texture2D ControlTex;
          private Texture2D textoControlTex;
          private Texture2D backTex;
          private Texture2D marcoTex;
          private Texture2D botonBTex;

          private Sprite control;          
          private Sprite marco;
          private Sprite textoControl;          
          private Sprite texBack;
          private Sprite botonB;

          /// <summary>
          /// Horizontal offset shared by every moving sprite; 0 is the start of the entry slide and
          /// 460 the resting position.
          /// </summary>
          private float x;

        /// <summary>
        /// Pixels per second for the slide; the entry lowers it by 150 each frame past x = 200, so
        /// it turns negative and the panel swings back.
        /// </summary>
        private int velocidad = 2500;

        //Comprobar mandos----------------------
        GamePadState lastGamePadState = new GamePadState();
        /// <summary>
        /// Previous and current states per pad; the B checks read the previous-frame copy, so a
        /// press acts one update after it is read.
        /// </summary>
        GamePadState currentGamePadState = new GamePadState();
        GamePadState lastGamePadState2 = new GamePadState();
        GamePadState currentGamePadState2 = new GamePadState();

          private bool seleccion = false;
          private bool fuera = false;
          public bool back = false;

          public MenuControl()
          {
          }

          /// <summary>
          /// Picks the Spanish or default text images from Game1.Español; each sprite then has
          /// correct_720i cleared.
          /// </summary>
          public void Initialize(ContentManager content)
          {
              if (Game1.Español)
              {
                  ControlTex = content.Load<Texture2D>("graficos/Tmandoes");
                  textoControlTex = content.Load<Texture2D>("graficos/Tcontrolses");
                  backTex = content.Load<Texture2D>("graficos/Tbackes");
              }
              else
              {
                  ControlTex = content.Load<Texture2D>("graficos/Tmando");
                  textoControlTex = content.Load<Texture2D>("graficos/Tcontrols");
                  backTex = content.Load<Texture2D>("graficos/Tback");
              }

              marcoTex = content.Load<Texture2D>("graficos/MarcoMenu");
              botonBTex = content.Load<Texture2D>("graficos/BotonRojo");

              control = new Sprite(ControlTex);
              control.correct_720i = false;

              texBack = new Sprite(backTex);
              texBack.correct_720i = false;

              marco = new Sprite(marcoTex);
              marco.correct_720i = false;

              textoControl = new Sprite(textoControlTex);
              textoControl.correct_720i = false;

              botonB = new Sprite(botonBTex);
              botonB.correct_720i = false;
          }

          public void update(GameTime gameTime)
          {
              lastGamePadState = currentGamePadState;
              currentGamePadState = GamePad.GetState(Game1.mandoJugadorUno);

              lastGamePadState2 = currentGamePadState2;
              currentGamePadState2 = GamePad.GetState(Game1.mandoJugadorDos);

              if (!seleccion)
              {
                  // Worked trace: 2500 drops by 150 per frame once x exceeds 200, so after 17
                  // frames it is -50; x then moves left and snaps to 460 when it reaches or passes
                  // it.
                  if (x > 200)
                      velocidad -= 150;

                  x += velocidad * (float)gameTime.ElapsedGameTime.TotalSeconds;

                  if (x <= 460 && velocidad < 1)
                  {
                      x = 460;
                      seleccion = true;
                  }
              }

              if (seleccion)
              {
                  if (lastGamePadState.Buttons.B == ButtonState.Pressed)
                  {
                      fuera = true;
                  }
              }
              // Player two can also leave the screen, only in two-player mode with
              // controladorDOsEstado set.
              if (!Game1.onePlayer && Game1.controladorDOsEstado && seleccion)
              {
                  if (lastGamePadState2.Buttons.B == ButtonState.Pressed)
                  {
                      fuera = true;
                  }
              }
              /*Salida de la seccion*/
              if (fuera)
              {
                  // Restoring 2500 here also leaves the speed ready for the next entry slide.
                  velocidad = 2500;
                  x += velocidad * (float)gameTime.ElapsedGameTime.TotalSeconds;

                  // Past 1580 the panel is off screen; resetting x and the flags makes the next
                  // visit start a fresh entry, back tells the caller to leave, and Marco.state
                  // returns to the menu.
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
              // Only the frame stays fixed; the text, pad image, back label and B button all
              // follow x.
              marco.render(280, 40);

              textoControl.render((int)x+80, 85);
              control.render((int)x-60, 200);
              texBack.render((int)x + 320, 580);
              botonB.render((int)x + 410, 580);
          }
      }
}
