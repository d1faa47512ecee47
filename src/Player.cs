/*
 * Runs one player's sliding-tile puzzle on a grid of Puzz cells, one of which is the blank.
 * Inicialize cuts the image into tile sprites and numbers them row by row. update reads the
 * gamepad and, for an accepted direction, stores in movePuzz which neighbour of the blank should
 * move and sets slide. SlidePuzz advances that tile a few pixels per call until it has travelled
 * one tile, then swaps cell contents and moves the blank. drawPuzz renders every cell except the
 * blank and remembers the origin that GetPosXBlack and GetPosYBlack use.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PuzzXXI
{
    public class Player
    {
        Sprite spriteNum;
        Texture2D puzzTex;
        Texture2D[] boxRedTex;
        public Puzz[,] puzz;
        int numX, numY;
        Sprite copySprite;
        int width,height;
        int nivel;
        bool ejes;
        public PlayerIndex control;
        bool activeEfecto, activeNumeros = true,quitaNumerosLevel;
        GamePadState lastGamePadState = new GamePadState();
        GamePadState currentGamePadState = new GamePadState();
        /// <summary>
        /// Tile edge in pixels per level, indexed by nivel (0 to 2). Inicialize replaces it with
        /// size2 when onePlayer is set, so level 0 uses 160 px tiles for two players and 240 px
        /// tiles for one.
        /// </summary>
        int[] size = {160,120,96};
        int[] size1 = { 160, 120, 96 };
        int[] size2 = { 240, 180, 144 };
        bool bloqueo;
        bool ladron, explosion;
        int xIniBloqueo, yIniBloqueo;
        bool vibracion;
        public int velocidad = 1;
        bool numerosEfec = true;
        /// <summary>
        /// Offset into boxRedTex: 0 picks the first three box textures, and 3 picks the one-player
        /// variants.
        /// </summary>
        int tamañoCuadrado;
        Cue movimientoSound;

        public Player(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public bool SetEjes
        {
            get { return ejes; }
            set { ejes = value; }
        }

        public bool Bloqueo
        {
            get { return bloqueo; }
            set { bloqueo = value; }
        }

        public bool QuitaNumerosLevel
        {
            set { quitaNumerosLevel = value; }
        }

        public bool ActiveEfecto
        {
            get { return activeEfecto; }
            set { activeEfecto = value; }
        }

        public bool ActiveNumeros
        {
            get { return activeNumeros; }
            set { activeNumeros = value; }
        }

        public bool LadronActive
        {
            get { return ladron; }
            set { ladron = value; }
        }

        public bool Bomba
        {
            get { return explosion; }
            set { explosion = value; }
        }

        public bool Vibracion
        {
            set { vibracion = value; }
        }

        public SoundBank SetSoundBank
        {
            set { Sound = value; }
        }

        SoundBank Sound;

        public struct PuzzBlack
        {
            public int x, y;
        }

        public struct Puzz
        {
            public Sprite spritePuzz, boxRed;
            public Texture2D numTex;
            public int num,positionX, positionY;
            public int oldPositionX, oldPositionY;
        }

        /// <summary>
        /// onePlayer must be set before this call, because it chooses the tile sizes and box
        /// textures used below. Inivel must be 0, 1 or 2 to index size.
        /// </summary>
        public void Inicialize(PlayerIndex IniControl, int iniX, int iniY, Texture2D imageTex, ContentManager content, int Inivel)
        {
            if (onePlayer)
            {
                size = size2;
                tamañoCuadrado = 3;
            }

            priceLine1 = false;
            priceLine2 = false;
            priceLine3 = false;
            priceLine4 = false;

            control = IniControl;
            puzzTex = imageTex;
            xMax = iniX-1;
            yMax = iniY-1;
            numX = iniX;
            numY = iniY;
            nivel = Inivel;
            // Cells are indexed [column, row]. Each cell keeps its own fixed grid position, while
            // its sprite, number texture and num are exchanged as tiles move.
            puzz = new Puzz[iniX, iniY];

            //Cargo el cuadro rojo que sale en lugar del num que falta
            boxRedTex = new Texture2D[6];
            boxRedTex[0] = content.Load<Texture2D>("graficos/cuadro3x3");
            boxRedTex[1] = content.Load<Texture2D>("graficos/cuadro4x4");
            boxRedTex[2] = content.Load<Texture2D>("graficos/cuadro5x5");
            boxRedTex[3] = content.Load<Texture2D>("graficos/cuadro3x3P1");
            boxRedTex[4] = content.Load<Texture2D>("graficos/cuadro4x4P1");
            boxRedTex[5] = content.Load<Texture2D>("graficos/cuadro5x5P1");

            // Numbers run row by row from 1. In a 3x3 grid, cell (2,1) gets 1*3 + 2 + 1 = 6, and
            // with 160 px tiles it sits at pixel (320, 160).
            int num = 1;
            for (int y = 0; y < iniY; y++)
            {
                for (int x = 0; x < iniX; x++)
                {
                    // The source rectangle picks the matching square of the full image, so the
                    // tile at (x, y) shows the part of the picture that belongs in that slot.
                    puzz[x, y].spritePuzz = new Sprite(puzzTex,new Rectangle(x * size[nivel], y * size[nivel], size[nivel], size[nivel]));
                    puzz[x, y].positionX = x * size[nivel];
                    puzz[x, y].positionY = y * size[nivel];
                    puzz[x, y].boxRed = new Sprite(boxRedTex[nivel + tamañoCuadrado]);
                    puzz[x, y].numTex = content.Load<Texture2D>("graficos/" + "nr" + num);
                    puzz[x, y].num = num;
                    num++;
                }
            }

            // The blank starts in the bottom-right cell, which still holds the last piece and its
            // number; drawPuzz simply skips it.
            puzzBlack.x = numX - 1;
            puzzBlack.y = numY - 1;
            movePuzz.x = 0; movePuzz.y = 0;
        }

        /// <summary>
        /// puzzBlack is the blank cell's grid coordinate. movePuzz holds the offset from the blank
        /// to the tile being slid, and SlidePuzz resets it to zero when a slide ends.
        /// </summary>
        public PuzzBlack puzzBlack = new PuzzBlack();
        public PuzzBlack movePuzz = new PuzzBlack();

        public bool slide;
        public int xMax, yMax;

        public void update()
        {
                // The previous state is kept so the D-pad cases act only on a press edge (pressed
                // now, released last call). The stick cases have no such check and fire on every
                // call while the stick is past 0.8.
                lastGamePadState = currentGamePadState;
                currentGamePadState = GamePad.GetState(control);

                // Vibration is reapplied on every call, so clearing Vibracion stops the motor on
                // the next update.
                if (vibracion)
                {
                    GamePad.SetVibration(control,1,1);
                }
                else { GamePad.SetVibration(control, 0, 0); }

                // While bloqueo is set, the gamepad is still polled and vibration applied, but no
                // move is accepted. In the conditions below && binds tighter than ||, so each
                // condition is an OR of four cases. Setting ejes swaps each direction with its
                // opposite.
                if (!bloqueo)
                {
                    //Arriba----------------------------------------------
                    if (ejes == false && currentGamePadState.ThumbSticks.Left.Y > 0.8f ||
                     ejes == false && currentGamePadState.DPad.Up == ButtonState.Pressed &&
                     lastGamePadState.DPad.Up == ButtonState.Released ||


                     ejes == true && currentGamePadState.ThumbSticks.Left.Y < -0.8f ||
                     ejes == true && currentGamePadState.DPad.Down == ButtonState.Pressed &&
                     lastGamePadState.DPad.Down == ButtonState.Released
                     )
                    {
                        // Pushing up moves the tile below the blank upward, so there must be a row
                        // below it; movePuzz.y++ selects the cell at puzzBlack.y + 1.
                        if (puzzBlack.y != yMax)
                        {
                            movePuzz.y++;
                            slide = true;

                            // The moving tile's starting position is recorded so SlidePuzz can
                            // tell when it has moved exactly one tile and snap its cell back
                            // afterwards.
                            puzz[puzzBlack.x, puzzBlack.y + movePuzz.y].oldPositionX = puzz[puzzBlack.x, puzzBlack.y + movePuzz.y].positionX;
                            puzz[puzzBlack.x, puzzBlack.y + movePuzz.y].oldPositionY = puzz[puzzBlack.x, puzzBlack.y + movePuzz.y].positionY;

                            playSound(ref movimientoSound,"movimiento");
                            // Returning here accepts at most one direction per call, even when the
                            // stick is held diagonally.
                            return;
                        }
                    }

                    //Abajo-----------------------------------------------
                    if (ejes == false && currentGamePadState.ThumbSticks.Left.Y < -0.8f ||
                        ejes == false && currentGamePadState.DPad.Down == ButtonState.Pressed &&
                        lastGamePadState.DPad.Down == ButtonState.Released ||

                        ejes == true && currentGamePadState.ThumbSticks.Left.Y > 0.8f ||
                        ejes == true && currentGamePadState.DPad.Up == ButtonState.Pressed &&
                        lastGamePadState.DPad.Up == ButtonState.Released
                        )
                    {
                        // Pushing down moves the tile above the blank, so the blank must not be in
                        // row 0.
                        if (puzzBlack.y != 0)
                        {
                            movePuzz.y--;
                            slide = true;

                            puzz[puzzBlack.x, puzzBlack.y + movePuzz.y].oldPositionX = puzz[puzzBlack.x, puzzBlack.y + movePuzz.y].positionX;
                            puzz[puzzBlack.x, puzzBlack.y + movePuzz.y].oldPositionY = puzz[puzzBlack.x, puzzBlack.y + movePuzz.y].positionY;

                            playSound(ref movimientoSound,"movimiento");
                            return;
                        }
                    }

                    //Izquierda-----------------------------------------
                    if (ejes == false && currentGamePadState.ThumbSticks.Left.X < -0.8f ||
                        ejes == false && currentGamePadState.DPad.Left == ButtonState.Pressed &&
                        lastGamePadState.DPad.Left == ButtonState.Released ||

                        ejes == true && currentGamePadState.ThumbSticks.Left.X > 0.8f ||
                        ejes == true && currentGamePadState.DPad.Right == ButtonState.Pressed &&
                        lastGamePadState.DPad.Right == ButtonState.Released
                        )
                    {
                        // Left picks the tile to the right of the blank (movePuzz.x++), and right
                        // picks the tile to its left; each case needs that column to exist.
                        if (puzzBlack.x != xMax)
                        {
                            movePuzz.x++;
                            slide = true;

                            //saving the old sprite position

                            puzz[puzzBlack.x + movePuzz.x, puzzBlack.y].oldPositionX = puzz[puzzBlack.x + movePuzz.x, puzzBlack.y].positionX;
                            puzz[puzzBlack.x + movePuzz.x, puzzBlack.y].oldPositionY = puzz[puzzBlack.x + movePuzz.x, puzzBlack.y].positionY;

                            playSound(ref movimientoSound, "movimiento");
                            return;
                        }
                    }

                    //Derecha----------------------------------------------
                    if (ejes == false && currentGamePadState.ThumbSticks.Left.X > 0.8f ||
                        ejes == false && currentGamePadState.DPad.Right == ButtonState.Pressed &&
                        lastGamePadState.DPad.Right == ButtonState.Released ||

                         ejes == true && currentGamePadState.ThumbSticks.Left.X < -0.8f ||
                        ejes == true && currentGamePadState.DPad.Left == ButtonState.Pressed &&
                        lastGamePadState.DPad.Left == ButtonState.Released
                        )
                    {
                        if (puzzBlack.x != 0)
                        {
                            movePuzz.x--;
                            slide = true;

                            puzz[puzzBlack.x + movePuzz.x, puzzBlack.y].oldPositionX = puzz[puzzBlack.x + movePuzz.x, puzzBlack.y].positionX;
                            puzz[puzzBlack.x + movePuzz.x, puzzBlack.y].oldPositionY = puzz[puzzBlack.x + movePuzz.x, puzzBlack.y].positionY;

                            playSound(ref movimientoSound, "movimiento");
                        }

                    }
                }
        }

        /// <summary>
        /// Draws the board with its top-left corner at (xIni, yIni). The origin is saved for
        /// GetPosXBlack and GetPosYBlack, so those values only mean something after a draw.
        /// </summary>
        public void drawPuzz(int xIni, int yIni)
        {
            xIniBloqueo = xIni; yIniBloqueo = yIni;

            // numerosEfec is the inverse of activeEfecto. Number overlays are drawn only when it
            // and activeNumeros are set and quitaNumerosLevel is not.
            if (activeEfecto) { numerosEfec = false; }
            else { numerosEfec = true; }

            for (int y = 0; y < numY; y++)
            {
                for (int x = 0; x < numX; x++)
                {
                    // The blank cell is skipped, which is what makes the gap visible.
                    if (puzzBlack.x != x || puzzBlack.y != y)
                    {
                        // Positions are pixel offsets within the board, so a tile in the middle of
                        // a slide is drawn between two cells.
                        puzz[x, y].spritePuzz.render(new Rectangle(xIni + puzz[x, y].positionX, yIni + puzz[x, y].positionY, size[nivel], size[nivel]));
                        puzz[x, y].boxRed.render(xIni + puzz[x, y].positionX, yIni + puzz[x, y].positionY);

                        //muestro los num, uno al lado del otro para verse
                        if (numerosEfec && activeNumeros && !quitaNumerosLevel)
                        {
                            spriteNum = new Sprite(puzz[x, y].numTex);
                            spriteNum.render(xIni + puzz[x, y].positionX, yIni + puzz[x, y].positionY);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Screen x of the blank's top-left corner: with origin 100, the blank in column 2 and 120
        /// px tiles, this gives 100 + 2*120 = 340.
        /// </summary>
        public int GetPosXBlack 
        {
          get { return xIniBloqueo + puzzBlack.x * size[nivel]; }
        }
        public int GetPosYBlack
        {
            get { return yIniBloqueo + puzzBlack.y * size[nivel]; }
        }

        /// <summary>
        /// Called once per step during a slide. It moves the tile chosen by update toward the blank
        /// by velocidad pixels and returns true until the move finishes. When the tile has covered
        /// one tile size, it swaps contents with the blank and returns false.
        /// </summary>
        public bool SlidePuzz()
        {
            int destinoX = puzzBlack.x + movePuzz.x;
            int destinoY = puzzBlack.y + movePuzz.y;

            // Subtracting movePuzz moves the tile toward the blank. For movePuzz.x = -1 (the tile
            // left of the blank), positionX grows by velocidad on each call.
            puzz[destinoX, destinoY].positionX += -(movePuzz.x * velocidad);
            puzz[destinoX, destinoY].positionY += -(movePuzz.y * velocidad);

            if (puzz[destinoX, destinoY].oldPositionX != puzz[destinoX, destinoY].positionX)
            {
                // The end is found by exact equality, so the slide only ends when the velocidad
                // steps land exactly on one tile size. For example, 120 px at velocidad 4 finishes
                // on the 30th call.
                if (puzz[destinoX, destinoY].positionX == puzz[destinoX, destinoY].oldPositionX + size[nivel]  ||//para la drch +
                    puzz[destinoX, destinoY].positionX == puzz[destinoX, destinoY].oldPositionX - size[nivel]) //para la izq -
                {
                    //compruebo que esta la posicion original x en el destino y ahora esta el hueco
                    //si es asi compruebo si el destino(x,y) es mayor a la posicion (x) para ir a derecha o
                    // si es menor a la izquierda

                    Texture2D temp = puzz[destinoX, destinoY].numTex;
                    int tempNum = puzz[destinoX, destinoY].num;

                    copySprite = puzz[destinoX, destinoY].spritePuzz;

                    // Only the content moves between cells (sprite, number texture and num); each
                    // cell's pixel position stays tied to its grid slot.
                    puzz[destinoX, destinoY].spritePuzz = puzz[puzzBlack.x, puzzBlack.y].spritePuzz;
                    puzz[destinoX, destinoY].numTex = puzz[puzzBlack.x, puzzBlack.y].numTex;
                    puzz[destinoX, destinoY].num = puzz[puzzBlack.x, puzzBlack.y].num;

                    puzz[puzzBlack.x, puzzBlack.y].spritePuzz = copySprite;
                    puzz[puzzBlack.x, puzzBlack.y].numTex = temp;
                    puzz[puzzBlack.x, puzzBlack.y].num = tempNum;

                    // The blank takes over the tile's old cell, and movePuzz is cleared so the
                    // next accepted input starts from zero.
                    puzzBlack.x += movePuzz.x;
                    movePuzz.x = 0; movePuzz.y = 0;
                    // That cell now holds the blank, so its position returns to its own grid slot.
                    // The moved content is drawn at the blank's old cell, whose position never
                    // changed.
                    puzz[destinoX, destinoY].positionX = puzz[destinoX, destinoY].oldPositionX; // coloco la pos original en x de la pieza encontrada

                    return false;
                }
            }
            // Vertical counterpart of the branch above, using positionY and puzzBlack.y.
            if (puzz[destinoX, destinoY].oldPositionY != puzz[destinoX, destinoY].positionY)
            {
                if (puzz[destinoX, destinoY].positionY == puzz[destinoX, destinoY].oldPositionY + size[nivel] || //para abajo
                    puzz[destinoX, destinoY].positionY == puzz[destinoX, destinoY].oldPositionY - size[nivel]) //para arriba
                {
                    Texture2D temp = puzz[destinoX, destinoY].numTex;
                    int tempNum = puzz[destinoX, destinoY].num;

                    copySprite = puzz[destinoX, destinoY].spritePuzz;

                    puzz[destinoX, destinoY].spritePuzz = puzz[puzzBlack.x, puzzBlack.y].spritePuzz;
                    puzz[destinoX, destinoY].numTex = puzz[puzzBlack.x, puzzBlack.y].numTex;
                    puzz[destinoX, destinoY].num = puzz[puzzBlack.x, puzzBlack.y].num;

                    puzz[puzzBlack.x, puzzBlack.y].spritePuzz = copySprite;
                    puzz[puzzBlack.x, puzzBlack.y].numTex = temp;
                    puzz[puzzBlack.x, puzzBlack.y].num = tempNum;

                    puzzBlack.y += movePuzz.y;
                    movePuzz.x = 0; movePuzz.y = 0;
                    puzz[destinoX, destinoY].positionY = puzz[destinoX, destinoY].oldPositionY; // coloco la pos original en y de la pieza encontrada

                    return false;
                }
            }

            return true; // devuelve true que lo anterior no se ha cumplido
        }

        public Boolean onePlayer;

        public bool priceLine1, priceLine2, priceLine3, priceLine4;

        #region sound
        /// <summary>
        /// Starts a new cue only when none exists or the last one has finished, so rapid moves do
        /// not stack the movement sound. Sound must be set through SetSoundBank first.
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
