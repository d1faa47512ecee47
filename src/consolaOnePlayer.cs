/*
 * Runs the one-player side panel of the puzzle game: it loads its textures and helper objects,
 * advances them in Update, and draws them in Render. Each pile stop charges a battery (nivelPila).
 * When the battery reaches 10, a portal opens at the ball's position and swallows the ball, and
 * the ball's number either adds points or is placed in one of four prize slots. CutBola uses up a
 * stored prize ball and applies its effect, such as stopping time, giving or taking time,
 * blocking, inverting or a random surprise. Render also moves the time bar and the play, stop, end
 * and nextLevel states, so both methods must run every frame. SoundSet should be called before
 * Inicialize, because bloqueoPlayer1 gets the sound bank that is held at that moment.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace PuzzXXI
{
    /// <summary>
    /// One instance holds all the panel state. Render changes game state (the time bar, the score
    /// and the player state), not just the picture, so skipping Render also stops the timer.
    /// </summary>
    class consolaOnePlayer
    {
        /// <summary>
        /// These textures are loaded in Inicialize and each one backs the sprite of the same role
        /// below. The exception is barraTex, which Render wraps in a new sprite every frame, cut to
        /// the time that is left.
        /// </summary>
        Texture2D consolaTex;
        Texture2D glassTex;
        Texture2D barraTex;
        Texture2D nivelPilaTex;
        Texture2D flareJugadorTex;
        Texture2D glassPowerTex;
        Texture2D glassScoreTex;

        /// <summary>
        /// glass, glassPower and glassScore are drawn after the play field in Render, so they sit
        /// on top of it.
        /// </summary>
        Sprite glass;
        Sprite consola;
        Sprite barra1;
        Sprite nivelPilaSprite;
        Sprite flareJugador;
        Sprite glassPower;
        Sprite glassScore;

        /// <summary>
        /// bolas is the live ball: its position picks the portal and its number decides between
        /// scoring and a prize. bolaComodin is used only to draw the balls held in the prize slots.
        /// </summary>
        Bola bolas;
        Pila pila;

        /// <summary>
        /// There are four portals, drawn at y 240, 360, 480 and 600. Only the one chosen by
        /// numerPortal is updated in a frame.
        /// </summary>
        Portal portal1;
        Portal portal2;
        Portal portal3;
        Portal portal4;

        Score scorePlayer1;

        /// <summary>
        /// timeLive is supplied by the caller. The time bar, time stops and the automatic cut of
        /// surprise balls are all measured against it.
        /// </summary>
        int timeLive;
        /// <summary>
        /// nivelPila is the battery level, kept between 0 and 10. It is also the number of energy
        /// sprites Render draws, and reaching 10 is what requests a portal.
        /// </summary>
        int nivelPila;
        
        /// <summary>
        /// ActivePortal is a pending portal request. Update retries NumerPortal every frame while
        /// it is true, and NumerPortal clears it once the ball is inside one of the portal ranges.
        /// </summary>
        bool ActivePortal = false;

        /// <summary>
        /// 0 means no portal is running; 1 to 4 selects the portal that Update drives. It goes back
        /// to 0 when that portal reports it is no longer Active.
        /// </summary>
        int numerPortal = 0;

        /// <summary>
        /// waterX and waterY give the draw position of the water animation. X is always 340 and y
        /// is 70 above the portal's render y, so portal 2 at 360 uses 290.
        /// </summary>
        int waterX;
        int waterY;
        /// <summary>
        /// luzPortaBolaX and luzPortaBolaY give the target of the light panel: x 140, and y equal
        /// to a prize slot's y (220, 340, 460 or 580).
        /// </summary>
        int luzPortaBolaX;
        int luzPortaBolaY;

        /// <summary>
        /// score1 is the running score. Render passes it to scorePlayer1 to be drawn.
        /// </summary>
        int score1 = 0;

        /// <summary>
        /// plusScore makes sure a swallowed ball scores only once per portal. It is cleared when
        /// the running portal closes.
        /// </summary>
        bool plusScore = false;

        /// <summary>
        /// numeroExplosion is a public blast position, equal to a slot's y plus 40. For example,
        /// slot 1 at y 340 gives 380. It is set by CutBola and by Bomba.
        /// </summary>
        public int numeroExplosion = -1;

        

        //timeExtra
        bool timeStop = false;
        /// <summary>
        /// tiempoParado is the length of the current time stop. A new stop gives 75, and each
        /// further stop card while stopped adds another 75.
        /// </summary>
        int tiempoParado = 75;
        /// <summary>
        /// tiempoExtra is the offset added to timeLive to get the bar position. A positive value
        /// brings the bar closer to the 521 end, and a negative value gives time back.
        /// </summary>
        int tiempoExtra = 0;

        /// <summary>
        /// oldTime is the timeLive value when the current stop began. While stopped, the bar is
        /// held at oldTime + tiempoExtra.
        /// </summary>
        int oldTime = 0;
        int oldTimeLadron = 0;//no se esta utilizando

        /// <summary>
        /// Inicialize copies onePlayer to bolas. Render's stop branch uses the first true value it
        /// sees to set ScorePlusTime to 120, then clears onePlayer so that raise happens only once.
        /// </summary>
        public bool onePlayer = true;

        /// <summary>
        /// ScorePlusTime is the score added on each Render frame while the bar refills in the stop
        /// state. The bar moves 4 per frame, so going from 300 to 521 takes 56 frames, which gives
        /// 56 × 120 = 6720 points.
        /// </summary>
        public int ScorePlusTime = 10;

        /// <summary>
        /// A prize slot: its screen position and the ball number it holds, where -1 means empty.
        /// </summary>
        public struct BolaPrizeStruc
        {
            public int x;
            public int y;
            public int numer;
        }

        /// <summary>
        /// There are four slots. Slots 0 to 2 sit at x 140 and y 220, 340 and 460 for ordinary
        /// prizes, and slot 3 at y 580 holds only ball 3.
        /// </summary>
        BolaPrizeStruc[] bolaPrizeList;

        /// <summary>
        /// numerPrizePlayer is set to 1 when a full battery requests a portal. Balls other than 0,
        /// 1 and 2 go through the prize-slot logic only while it is 1.
        /// </summary>
        int numerPrizePlayer = 0;

        public enum PlayerState { play, stop, end, nextLevel };

        PlayerState statePlayer1 = PlayerState.play;

        public PlayerState SetStatePlayer1
        {
            set { statePlayer1 = value; }
        }

        public PlayerState GetStatePlayer1
        {
            get { return statePlayer1; }
        }

        /// <summary>
        /// lookTime1 is the bar position computed in Render. The bar drawn is 520 - lookTime1
        /// pixels tall, and reaching 521 ends play.
        /// </summary>
        int lookTime1 = 0;

        /// <summary>
        /// fuerzaCambiar is the slot index (0 or 1) chosen at random when ball 5 arrives with all
        /// three ordinary slots full. Prize delivery in Update later overwrites that slot.
        /// </summary>
        int fuerzaCambiar;

        /// <summary>
        /// isPortalActive mirrors numerPortal != 0 and is refreshed near the end of each Update
        /// that does not return early.
        /// </summary>
        bool isPortalActive = false;

        public bool GetIsPortalActive {get {return isPortalActive;}}

        bool readyNextLevel = false;

        public bool ReadyNextLevel { get { return readyNextLevel; } set { readyNextLevel = value; } }

        Bola bolaComodin;

        /// <summary>
        /// These effect flags are raised by CutBola and read or cleared through the properties
        /// below. Inside this class, only card 15 lowers one of them (bloqueo).
        /// </summary>
        bool smoke = false;
        bool bloqueo = false;
        bool distorsion = false;
        bool invertir = false;
        bool quitaNumeros = false;

        public bool ActiveSmoke { get { return smoke; } set { smoke = value; } }
        public bool ActiveBloqueo { get { return bloqueo; } set { bloqueo = value; } }
        public bool ActiveDistorsion { get { return distorsion; } set { distorsion = value; } }
        public bool ActiveInvertir { get { return invertir; } set { invertir = value; } }
        public bool QuitaNumeros { get { return quitaNumeros; } set { quitaNumeros = value; } }

        /// <summary>
        /// selectPlayerOne is the input selector. When it raises ActiveCutBola, Update passes its
        /// GetPosCut value to CutBola as a slot y.
        /// </summary>
        SelectPlayer selectPlayerOne;



        /// <summary>
        /// comodinActive is raised when the ball in slot 3 is cut.
        /// </summary>
        bool comodinActive = false;

        public bool Comodin { get { return comodinActive; } set { comodinActive = value; } }

        //zonas de bombas
        int zoneY = 0;
        /// <summary>
        /// timeBomba is the bomb timer. It is reset to 0 on each blast rather than reduced by 1, so
        /// any time past the threshold is dropped.
        /// </summary>
        float timeBomba = 0.0f;
        /// <summary>
        /// bolaLuzPanel is the light that carries a swallowed ball to a slot. While it is Active,
        /// portal scoring waits. When it reports BolaPrize, Update stores the ball.
        /// </summary>
        private BolaLuzPanel bolaLuzPanel;
        /// <summary>
        /// puntosExtras is the floating points display shown for surprise results 0 to 2.
        /// </summary>
        private PuntosExtras puntosExtras;
        /// <summary>
        /// timeSorpresa is the timeLive value when a ball 5 in a slot was first seen, and Render
        /// cuts that ball 10 units later. One value is shared by all slots.
        /// </summary>
        private int timeSorpresa = 0;

        public int TiempoExtra { set { tiempoExtra = value; } }

        /// <summary>
        /// The constructor creates all four slots but fills only slot 3 (ball 3 at 140, 580).
        /// Inicialize gives slots 0 to 2 their positions and starting balls.
        /// </summary>
        public consolaOnePlayer()
        {

            bolaPrizeList = new BolaPrizeStruc[4];

            bolaPrizeList[3].x = 140;
            bolaPrizeList[3].y = 580;
            bolaPrizeList[3].numer = 3;


        }

        /// <summary>
        /// Creates every helper object before calling its Initialize, loads textures from content,
        /// and seeds the prize slots. It must run before Update or Render, since those use the
        /// objects created here.
        /// </summary>
        public void Inicialize(ContentManager content)
        {
            consolaTex = content.Load<Texture2D>("Graficos/consola1jugador");
            barraTex = content.Load<Texture2D>("graficos/barratiempo");
            nivelPilaTex = content.Load<Texture2D>("graficos/energiaPila");
            glassTex = content.Load<Texture2D>("graficos/cristal1jugador");
            flareJugadorTex = content.Load<Texture2D>("graficos/dobleFlareRojo");            
            glassPowerTex = content.Load<Texture2D>("graficos/cristalPila");
            glassScoreTex = content.Load<Texture2D>("graficos/cristalScore");

            consola = new Sprite(consolaTex, null);
            glassPower = new Sprite(glassPowerTex, null);
            glass = new Sprite(glassTex, null);
            glassScore = new Sprite(glassScoreTex, null);
            barra1 = new Sprite(barraTex, null);
            nivelPilaSprite = new Sprite(nivelPilaTex, null);
            flareJugador = new Sprite(flareJugadorTex, null);

            portal1 = new Portal();
            portal2 = new Portal();
            portal3 = new Portal();
            portal4 = new Portal();

            scorePlayer1 = new Score();

            bolas = new Bola();
            bolaComodin = new Bola();
            pila = new Pila();

            water = new Water();

            bolaLuzPanel = new BolaLuzPanel();

            selectPlayerOne = new SelectPlayer(Game1.mandoJugadorUno);

            bloqueoPlayer1 = new BloqueoClass();

            puntosExtras = new PuntosExtras();

            // This copies the level as it is now. Render copies it again every frame while the
            // block is active.
            bloqueoPlayer1.Nivel = nivel;
            bloqueoPlayer1.onePlayer =  true;

            portal1.Initialize(content);
            portal2.Initialize(content);
            portal3.Initialize(content);
            portal4.Initialize(content);

            scorePlayer1.Initialize(content);

            pila.Initialize(content);

            // onePlayer is copied into bolas before bolas.Initialize runs, so the setting is
            // already in place during that call.
            if (onePlayer)
                bolas.onePlayer = true;
            else
                bolas.onePlayer = false;

            bolas.Initialize(content);
            bolaComodin.Initialize(content);
            water.Initialize(content);

            bolaLuzPanel.Initialize(content);

            selectPlayerOne.Inicialize(content);
            selectPlayerOne.onePlayer =  true;
            
            bloqueoPlayer1.Initialize(content);
            puntosExtras.Initialize(content);

            // bloqueoPlayer1 gets the bank as Sound holds it now, so it is null unless SoundSet
            // was called first.
            bloqueoPlayer1.SetSoundBank = Sound;

            // This marks slots 0 to 2 empty at x 140 and y 220, 340 and 460. The three lines after
            // it then fill them with balls 15, 11 and 14, which are the cards that end the level,
            // give time and stop time.
            for (int p = 0; p < 3; p++)
            {
                bolaPrizeList[p].numer = -1;
                bolaPrizeList[p].x =  140;
                bolaPrizeList[p].y =  220+ p * 120;
            }


            bolaPrizeList[0].numer = 15;
            bolaPrizeList[1].numer = 11;
            bolaPrizeList[2].numer = 14;
        }

        /// <summary>
        /// timeLive is written by the caller every frame and read by Render and CutBola.
        /// </summary>
        public int TimeLive 
        {
            get { return timeLive; }
            set { timeLive = value; }
        }

        int[] tamañoBloqueo = new int[] { 0, 30, 48, };

        /// <summary>
        /// nivel is the current level. It is copied to bolas every Update and raises the chance of
        /// the bad surprise pool in CutBola.
        /// </summary>
        public int nivel = 0;

        /// <summary>
        /// pilaStop is raised by the caller when the pile stops. Update uses it once and lowers it.
        /// </summary>
        public bool pilaStop = false;

        /// <summary>
        /// Runs one frame in this order: battery charge, portal request, the running portal, prize
        /// delivery, input, the bomb and the popups. The early returns after the light panel is
        /// sent, or after a prize is stored, skip everything below them for that frame, including
        /// input and the bomb timer.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            bolas.updateAnim(gameTime);
            pila.update(gameTime);

            if (pilaStop)
            {
                // Power 5 fills the battery at once. Any other power adds twice its value, capped
                // at 10. For example, 6 plus power 4 gives 14, which becomes 10.
                int valuePila = pila.Power;
                if (valuePila == 5)
                    nivelPila = 10;
                else
                    nivelPila += (valuePila * 2);

                if (nivelPila >= 10)
                    nivelPila = 10;

                pilaStop = false;

                pila.pilaSelec = true;
                // The selected pile index is one less than the power value.
                pila.numPila = valuePila - 1;

                // A portal is requested only when the battery is full and no portal is running or
                // active, so a second request can't start while one is open.
                if (numerPortal == 0 && nivelPila == 10 && !portal1.Active && !portal2.Active && !portal3.Active && !portal4.Active)
                {   
                    ActivePortal = true;
                    numerPrizePlayer = 1;
                }
            }

            // NumerPortal returns 0 and leaves ActivePortal set while the ball is outside every
            // portal range, so the request carries over to later frames.
            if (ActivePortal)
            {
                numerPortal = NumerPortal();
                activoPortal = true;
            }
            else
                activoPortal = false;

            // The four cases are the same except for the portal object and the water y, so any
            // change to scoring or prize rules has to be made in all four.
            switch (numerPortal)
            {
                case 1:
                    // While the portal is open it is updated and swallows the ball. Once it
                    // reports inactive, the else branch empties the battery and clears numerPortal
                    // and plusScore so another portal can be earned.
                    if (portal1.Active)
                    {
                        waterX = 340;
                        waterY = 170;

                        portal1.update(gameTime);

                        // The water starts when the ball reports it was cut. The water.active
                        // guard plays the swallow sound only once.
                        if (bolas.GetCutBola && !water.active)
                        {
                            water.active = true;

                            playSound(bolaTragaSound,"bolaTragaPortal");
                        }

                        if (water.active)
                            water.update(gameTime);

                        // FullPortal means the ball has fully entered the portal. An active light
                        // panel means a delivery is still in flight, so scoring waits until it
                        // finishes.
                        if (bolas.FullPortal && !bolaLuzPanel.Active) 
                        {
                            if(portalSound.IsPlaying)
                                portalSound.Stop(AudioStopOptions.Immediate);

                            // Balls 0, 1 and 2 always score directly. Other balls take the prize
                            // path, and only while numerPrizePlayer is 1.
                            if (bolas.GetNumerBola != 0 && bolas.GetNumerBola != 1 && bolas.GetNumerBola != 2)
                            {

                                if (numerPrizePlayer == 1)
                                {
                                    // Ball 3 belongs in slot 3. If that slot doesn't already hold
                                    // a 3, the light is sent there. If it does, the ball scores
                                    // 250 once instead.
                                    if (bolas.GetNumerBola == 3)
                                    {
                                        if (bolaPrizeList[3].numer != 3)
                                        {
                                            luzPortaBolaX = 140;
                                            luzPortaBolaY = 580;
                                            bolaLuzPanel.Active = true;

                                            playSound(bolaTragaSound,"bolaTragaPortal");
                                            return;
                                        }
                                        else if (!plusScore)
                                        {
                                            plusScore = true;
                                            score1 += 250;
                                        }
                                    }
                                    else
                                    {
                                        // Any other prize ball goes to the first empty slot among
                                        // 0 to 2. For example, with slot 0 full and slot 1 empty,
                                        // the light goes to y 340.
                                        for (int x = 0; x < 3; x++)
                                        {
                                            if (bolaPrizeList[x].numer == -1)
                                            {
                                                luzPortaBolaX = 140;
                                                luzPortaBolaY = (220 + (x * 120));
                                                bolaLuzPanel.Active = true;

                                                playSound(bolaTragaSound,"bolaTragaPortal");

                                                return;
                                            }
                                            
                                        }

                                        // With all three slots full, ball 5 still gets a place:
                                        // Next(0, 2) picks slot 0 or 1 and stores the choice in
                                        // fuerzaCambiar so delivery replaces that slot.
                                        if (bolas.GetNumerBola == 5)
                                        {
                                            int forcecorteBola = Game1.Random.Next(0, 2);
                                            luzPortaBolaX = 140;
                                            luzPortaBolaY = (220 + (forcecorteBola * 120));
                                            fuerzaCambiar = forcecorteBola;
                                            bolaLuzPanel.Active = true;

                                            playSound(bolaTragaSound,"bolaTragaPortal");
                                            return;
                                        }
                                        else if (!plusScore)
                                        {
                                            plusScore = true;
                                            score1 += bolas.GetNumerBola * 10;
                                        }

                                    }
                                }

                            }
                            else if (!plusScore)
                            {
                                // Direct scores are 100 for ball 0, 10 for ball 1 and 50 for ball
                                // 2.
                                plusScore = true;
                                int plusScoreX = 0;
                                switch (bolas.GetNumerBola)
                                {
                                    case 0:
                                        plusScoreX += 100;
                                        break;
                                    case 1:
                                        plusScoreX += 10;
                                        break;
                                    case 2:
                                        plusScoreX += 50;
                                        break;
                                    case 3:
                                        plusScoreX = 250;
                                        break;
                                }
                                score1 += plusScoreX;

                            }
                        }

                        // When the water is full the portal is told to close, and FullPortal is
                        // cleared so the scoring block does not run again. The portal sound is
                        // then restarted.
                        if (water.FullWater)
                        {
                            water.FullWater = false;
                            portal1.SetDown = true;
                            bolas.FullPortal = false;

                            if (portalSound.IsPlaying)
                                portalSound.Stop(AudioStopOptions.Immediate);

                            portalSound = Sound.GetCue("SonidoPortal");
                            portalSound.Play();

                            activoPortal = true;
                        }
                    }
                    else
                    {
                        nivelPila = 0;
                        numerPortal = 0;
                        plusScore = false;
                    }
                    break;

                case 2:
                    // Same flow as portal 1, with the water drawn at y 290.
                    if (portal2.Active)
                    {
                        waterX = 340;
                        waterY = 290;

                        portal2.update(gameTime);

                        if (bolas.GetCutBola && !water.active)
                        {
                            water.active = true;

                            playSound(bolaTragaSound,"bolaTragaPortal");
                        }

                        if (water.active)
                            water.update(gameTime);

                        if (bolas.FullPortal && !bolaLuzPanel.Active)
                        {
                            if(portalSound.IsPlaying)
                                portalSound.Stop(AudioStopOptions.Immediate);

                            // This is the same prize split as portal 1. Balls 0 to 2 score
                            // directly, and the rest go to slots while numerPrizePlayer is 1.
                            if (bolas.GetNumerBola != 0 && bolas.GetNumerBola != 1 && bolas.GetNumerBola != 2)
                            {

                                if (numerPrizePlayer == 1)
                                {
                                    if (bolas.GetNumerBola == 3)
                                    {
                                        if (bolaPrizeList[3].numer != 3)
                                        {
                                            luzPortaBolaX = 140;
                                            luzPortaBolaY = 580;
                                            bolaLuzPanel.Active = true;

                                            playSound(bolaTragaSound,"bolaTragaPortal");
                                            return;
                                        }
                                        else if (!plusScore)
                                        {
                                            plusScore = true;
                                            score1 += 250;
                                        }
                                    }
                                    else
                                    {
                                        for (int x = 0; x < 3; x++)
                                        {
                                            if (bolaPrizeList[x].numer == -1)
                                            {
                                                luzPortaBolaX = 140;
                                                luzPortaBolaY = (220 + (x * 120));
                                                bolaLuzPanel.Active = true;

                                                playSound(bolaTragaSound,"bolaTragaPortal");

                                                return;
                                            }
                                        }

                                        // Ball 5 with every ordinary slot full chooses slot 0 or 1
                                        // at random, as in portal 1.
                                        if (bolas.GetNumerBola == 5)
                                        {
                                            int forcecorteBola = Game1.Random.Next(0, 2);
                                            luzPortaBolaX = 140;
                                            luzPortaBolaY = (220 + (forcecorteBola * 120));
                                            fuerzaCambiar = forcecorteBola;
                                            bolaLuzPanel.Active = true;

                                            playSound(bolaTragaSound,"bolaTragaPortal");
                                            return;
                                        }
                                        else if (!plusScore)
                                        {
                                            plusScore = true;
                                            score1 += bolas.GetNumerBola * 10;
                                        }
                                    }
                                }

                            }
                            else if (!plusScore)
                            {
                                plusScore = true;
                                int plusScoreX = 0;
                                switch (bolas.GetNumerBola)
                                {
                                    case 0:
                                        plusScoreX += 100;
                                        break;
                                    case 1:
                                        plusScoreX += 10;
                                        break;
                                    case 2:
                                        plusScoreX += 50;
                                        break;
                                    case 3:
                                        plusScoreX = 250;
                                        break;
                                }
                                score1 += plusScoreX;

                            }
                        }

                        // When the water is full, portal 2 is closed and the sound restarted. The
                        // next frame's else branch then resets the battery.
                        if (water.FullWater)
                        {
                            water.FullWater = false;
                            portal2.SetDown = true;
                            bolas.FullPortal = false;

                            if(portalSound.IsPlaying)
                                portalSound.Stop(AudioStopOptions.Immediate);

                            portalSound = Sound.GetCue("SonidoPortal");
                            portalSound.Play();
                        }
                    }
                    else
                    {
                        nivelPila = 0;
                        numerPortal = 0;
                        plusScore = false;
                    }
                    break;

                case 3:
                    // Same flow as portal 1, with the water drawn at y 410.
                    if (portal3.Active)
                    {
                        waterX = 340;
                        waterY = 410;

                        portal3.update(gameTime);

                        if (bolas.GetCutBola && !water.active)
                        {
                            water.active = true;
                            playSound(bolaTragaSound,"bolaTragaPortal");

                        }

                        if (water.active)
                            water.update(gameTime);

                        if (bolas.FullPortal && !bolaLuzPanel.Active)
                        {
                            if(portalSound.IsPlaying)
                                portalSound.Stop(AudioStopOptions.Immediate);

                            // Same split as the other portals. Only non-direct balls reach the
                            // slot search, and only while numerPrizePlayer is 1.
                            if (bolas.GetNumerBola != 0 && bolas.GetNumerBola != 1 && bolas.GetNumerBola != 2)
                            {

                                if (numerPrizePlayer == 1)
                                {

                                    if (bolas.GetNumerBola == 3)
                                    {
                                        if (bolaPrizeList[3].numer != 3)
                                        {
                                            luzPortaBolaX = 140;
                                            luzPortaBolaY = 580;
                                            bolaLuzPanel.Active = true;
                                            playSound(bolaTragaSound,"bolaTragaPortal");
                                            return;
                                        }
                                        else if (!plusScore)
                                        {
                                            plusScore = true;
                                            score1 += 250;
                                        }
                                    }
                                    else
                                    {
                                        for (int x = 0; x < 3; x++)
                                        {
                                            if (bolaPrizeList[x].numer == -1)
                                            {
                                                luzPortaBolaX = 140;
                                                luzPortaBolaY = (220 + (x * 120));
                                                bolaLuzPanel.Active = true;
                                                playSound(bolaTragaSound,"bolaTragaPortal");
                                                return;
                                            }
                                            
                                        }

                                        if (bolas.GetNumerBola == 5)
                                        {
                                            int forcecorteBola = Game1.Random.Next(0, 2);
                                            luzPortaBolaX = 140;
                                            luzPortaBolaY = (220 + (forcecorteBola * 120));
                                            fuerzaCambiar = forcecorteBola;
                                            bolaLuzPanel.Active = true;
                                            playSound(bolaTragaSound,"bolaTragaPortal");
                                            return;
                                        }
                                        else if (!plusScore)
                                        {
                                            plusScore = true;
                                            score1 += bolas.GetNumerBola * 10;
                                        }

                                    }
                                }

                            }
                            else if (!plusScore)
                            {
                                plusScore = true;
                                int plusScoreX = 0;
                                switch (bolas.GetNumerBola)
                                {
                                    case 0:
                                        plusScoreX += 100;
                                        break;
                                    case 1:
                                        plusScoreX += 10;
                                        break;
                                    case 2:
                                        plusScoreX += 50;
                                        break;
                                    case 3:
                                        plusScoreX = 250;
                                        break;
                                }
                                score1 += plusScoreX;

                            }
                        }

                        // When the water is full, portal 3 is closed and the portal sound
                        // restarted.
                        if (water.FullWater)
                        {
                            water.FullWater = false;
                            portal3.SetDown = true;
                            bolas.FullPortal = false;

                            if(portalSound.IsPlaying)
                                portalSound.Stop(AudioStopOptions.Immediate);

                            portalSound = Sound.GetCue("SonidoPortal");
                            portalSound.Play();
                        }
                    }
                    else
                    {
                        nivelPila = 0;
                        numerPortal = 0;
                        plusScore = false;
                    }

                    break;

                case 4:
                    // Same flow as portal 1, with the water drawn at y 530 for the lowest portal.
                    if (portal4.Active)
                    {
                        waterX = 340;
                        waterY = 530;

                        portal4.update(gameTime);

                        if (bolas.GetCutBola && !water.active)
                        {
                            water.active = true;
                            playSound(bolaTragaSound,"bolaTragaPortal");

                        }

                        if (water.active)
                            water.update(gameTime);

                        if (bolas.FullPortal && !bolaLuzPanel.Active)
                        {
                            if (portalSound.IsPlaying)
                                portalSound.Stop(AudioStopOptions.Immediate);

                            // Same split as the other portals, with direct scoring for balls 0 to
                            // 2.
                            if (bolas.GetNumerBola != 0 && bolas.GetNumerBola != 1 && bolas.GetNumerBola != 2)
                            {

                                if (numerPrizePlayer == 1)
                                {

                                    if (bolas.GetNumerBola == 3)
                                    {
                                        if (bolaPrizeList[3].numer != 3)
                                        {
                                            luzPortaBolaX = 140;
                                            luzPortaBolaY = 580;
                                            bolaLuzPanel.Active = true;
                                            playSound(bolaTragaSound,"bolaTragaPortal");
                                            return;

                                        }
                                        else if (!plusScore)
                                        {
                                            plusScore = true;
                                            score1 += 250;
                                        }
                                    }
                                    else
                                    {

                                        for (int x = 0; x < 3; x++)
                                        {
                                            if (bolaPrizeList[x].numer == -1)
                                            {
                                                luzPortaBolaX = 140;
                                                luzPortaBolaY = (220 + (x * 120));
                                                bolaLuzPanel.Active = true;
                                                playSound(bolaTragaSound,"bolaTragaPortal");
                                                return;
                                            }
                                            
                                        }

                                        if (bolas.GetNumerBola == 5)
                                        {
                                            int forcecorteBola = Game1.Random.Next(0, 2);
                                            luzPortaBolaX = 140;
                                            luzPortaBolaY = (220 + (forcecorteBola * 120));
                                            fuerzaCambiar = forcecorteBola;
                                            bolaLuzPanel.Active = true;
                                            playSound(bolaTragaSound,"bolaTragaPortal");
                                            return;
                                        }
                                        else if (!plusScore)
                                        {
                                            plusScore = true;
                                            score1 += bolas.GetNumerBola * 10;
                                        }
                                    }
                                }

                            }
                            else if (!plusScore)
                            {
                                plusScore = true;
                                int plusScoreX = 0;
                                switch (bolas.GetNumerBola)
                                {
                                    case 0:
                                        plusScoreX += 100;
                                        break;
                                    case 1:
                                        plusScoreX += 10;
                                        break;
                                    case 2:
                                        plusScoreX += 50;
                                        break;
                                    case 3:
                                        plusScoreX = 250;
                                        break;
                                }
                                score1 += plusScoreX;

                            }
                        }

                        // When the water is full, portal 4 is closed. Once it reports inactive,
                        // the else branch clears the battery and the portal number.
                        if (water.FullWater)
                        {
                            water.FullWater = false;
                            portal4.SetDown = true;
                            bolas.FullPortal = false;

                            if (portalSound.IsPlaying)
                                portalSound.Stop(AudioStopOptions.Immediate);

                            portalSound = Sound.GetCue("SonidoPortal");
                            portalSound.Play();
                        }
                    }
                    else
                    {
                        nivelPila = 0;
                        numerPortal = 0;
                        plusScore = false;
                    }

                    break;
            }

            // The panel has reached its slot, so the ball is stored and BolaSet is acknowledged.
            // Ball 3 goes to slot 3, and any other ball goes to the first empty slot or else to
            // the fuerzaCambiar slot. For example, with all slots full and fuerzaCambiar 1, slot 1
            // is replaced and the light sits at y 340.
            if (bolaLuzPanel.BolaPrize)
            {
                bolaLuzPanel.BolaSet = true;
                bolaLuzPanel.BolaPrize = false;

                if (bolas.GetNumerBola == 3)
                {
                    bolaPrizeList[3].numer = bolas.GetNumerBola;
                    luzPortaBolaX = 140;
                    luzPortaBolaY = 580;
                    return;
                }
                else
                {
                    for (int x = 0; x < 3; x++)
                    {
                        if (bolaPrizeList[x].numer == -1)
                        {
                            bolaPrizeList[x].numer = bolas.GetNumerBola;
                            luzPortaBolaX = 140;
                            luzPortaBolaY = (220 + (x * 120));

                            return;
                        }
                        
                    }

                    bolaPrizeList[fuerzaCambiar].numer = bolas.GetNumerBola;
                    luzPortaBolaX = 140;
                    luzPortaBolaY = (220 + (fuerzaCambiar * 120));
                }

            }

            // The light animation advances only while it is travelling.
            if (bolaLuzPanel.Active)
            {
                bolaLuzPanel.update(gameTime);
            }

            if (numerPortal == 0)
                isPortalActive = false;
            else
                isPortalActive = true;

            // This runs on every Update while both conditions hold, not only once.
            if (statePlayer1 == PlayerState.nextLevel && numerPortal == 0)
                bolas.ReInicialize();



            // readyNextLevel makes this one-time. Time offsets and stop are cleared once, and the
            // caller is expected to clear the flag when the next level starts.
            if (statePlayer1 == PlayerState.nextLevel && numerPortal == 0 && !readyNextLevel)
            {
                oldTime = 0;
                tiempoExtra = 0;
                timeStop = false;
                readyNextLevel = true;
            }



            // The flag is cleared before cutting, so one selection cuts only once.
            if (selectPlayerOne.ActiveCutBola)
            {
                selectPlayerOne.ActiveCutBola = false;
                CutBola(selectPlayerOne.GetPosCut);
            }


            // Input is frozen in every state except play.
            if(statePlayer1 == PlayerState.play)
                selectPlayerOne.SetPlayerStop = false;
            else
                selectPlayerOne.SetPlayerStop = true;


            selectPlayerOne.Update(gameTime);

            if (bloqueoPlayer1.BloqueoActive)
            {
                bloqueoPlayer1.update(gameTime);
            }



            // The level is copied to the ball every frame, so a change to nivel takes effect on
            // the next Update.
            bolas.nivel = nivel;

            // The bomb timer gains 10 per second, so a blast fires about every 0.1 s. Each blast
            // clears the slot at zoneY before Bomba advances it, so the order is slots 0, 1, 2 and
            // then 3. The bomb ends when zoneY wraps back to 0.
            if (Game1.player1.Bomba)
            {
                timeBomba += 10 * (float)gameTime.ElapsedGameTime.TotalSeconds;

                if (timeBomba > 1.0f)
                {
                    Game1.player1.Vibracion = true;
                    timeBomba = 0;

                    // Bomba(220) makes numeroExplosion land at the cleared slot's y plus 40. For
                    // example, zoneY 2 gives 220 + 240 + 40 = 500, which is slot 2's 460 plus 40.
                    bolaPrizeList[zoneY].numer = -1;
                    Bomba(220);

                    // zoneY is checked after Bomba has advanced it, so the bomb ends on the blast
                    // that clears slot 3 and wraps zoneY to 0. That makes four blasts in total.
                    if (zoneY == 0)
                        Game1.player1.Bomba = false;
                }
            }
            else
                Game1.player1.Vibracion = false;

            if (puntosExtras.Active)
            {
                puntosExtras.update(gameTime);
            }

        }

        /// <summary>
        /// Draws the panel and also moves the timer. In play it computes the bar position and ends
        /// play at 521. In stop it refills the bar while adding score, then moves to nextLevel.
        /// </summary>
        public void Render()
        {
            consola.correct_720i = false;

            consola.render();


            portal1.render(320, 240);
            portal2.render(320, 360);
            portal3.render(320, 480);
            portal4.render(320, 600);

            if (statePlayer1 == PlayerState.play)
            {
                // While stopped, the bar is held. When the stop runs out, tiempoParado is
                // subtracted so the bar resumes with no jump. For example, oldTime 100,
                // tiempoExtra 0 and tiempoParado 75 hold the bar at 100 until timeLive reaches
                // 175; tiempoExtra then becomes -75, giving 175 - 75 = 100.
                if (!timeStop)
                    lookTime1 = timeLive + tiempoExtra;
                else
                {
                    lookTime1 = oldTime + tiempoExtra;
                    if (timeLive >= oldTime + tiempoParado)
                    {
                        timeStop = false;
                        tiempoExtra -= tiempoParado;

                    }

                }

                // The bar is full at 521, which ends play.
                if (lookTime1 >= 521)
                    statePlayer1 = PlayerState.end;

            }
            else if (statePlayer1 == PlayerState.stop)
            {
                if (onePlayer)
                    ScorePlusTime = 120;
                onePlayer = false;

                // Each frame in stop moves the bar 4 and adds ScorePlusTime. The refill sound is
                // started once and its pitch rises by 0.08 per frame.
                if (lookTime1 < 521)
                {

                    lookTime1 += 4;
                    score1 += ScorePlusTime;

                    if (!sonidoActive)
                    {
                        BarraTiempo = Sound.GetCue("sonidobarra");
                        BarraTiempo.Play();
                        sonidoActive = true;
                    }

                    pitchSoundBarra += 0.08f;
                    BarraTiempo.SetVariable("Pitch", pitchSoundBarra);

                }
                else
                {
                    // Once the bar is full, the state moves to nextLevel and the refill sound is
                    // reset for the next stop.
                    statePlayer1 = PlayerState.nextLevel;
                    pitchSoundBarra = 0f;
                    sonidoActive = false;
                    if(BarraTiempo.IsPlaying)
                        BarraTiempo.Stop(AudioStopOptions.Immediate);
                }
            }

            // The source rectangle starts at row lookTime1 and the sprite is drawn that far down,
            // so the bar shrinks from the top. For example, lookTime1 120 draws a bar 400 pixels
            // tall at y 180.
            barra1 = new Sprite(barraTex, new Rectangle(0, lookTime1, 40, 520 - lookTime1));
            barra1.render(40, 60 + lookTime1);

            scorePlayer1.render(190, 20, score1);

            bolas.render(340, 80);

            // Every filled slot is drawn. A ball 5 in a slot cuts itself 10 timeLive units after
            // it was first seen: seen at 200, it is cut at 210.
            for (int x = 0; x < 4; x++)
            {
                if (bolaPrizeList[x].numer != -1)
                {
                    bolaComodin.render(bolaPrizeList[x].x, bolaPrizeList[x].y, bolaPrizeList[x].numer);

                    if (bolaPrizeList[x].numer == 5)
                    {
                        if (timeSorpresa == 0)
                            timeSorpresa = timeLive;

                        // Outside play the timer is pinned to 10, so a new count starts from that
                        // value when play resumes.
                        if(statePlayer1 != PlayerState.play)
                            timeSorpresa = 10;

                        if (timeSorpresa <= timeLive - 10 && statePlayer1 == PlayerState.play)
                        {
                            CutBola(bolaPrizeList[x].y);
                            timeSorpresa = 0;
                        }



                    }

                }

            }

            pila.render(280, 100);


            if (water.active)
                water.render(waterX, waterY);


            // One energy sprite is drawn per battery point, 10 pixels apart from x 355. A full
            // battery reaches x 445.
            for (int x = 0; x < nivelPila; x++)
            {
                nivelPilaSprite.render(355 + (x * 10), 100);
            }

            if (bolaLuzPanel.Active)
            {
                bolaLuzPanel.render(luzPortaBolaX, luzPortaBolaY);
            }



            // The glass overlays are drawn after the field and before the input cursor and
            // effects.
            glass.render(520, -5);
            glassPower.render(275, 95);
            glassScore.render(155, 15);

            selectPlayerOne.Render();

            if (bloqueoPlayer1.BloqueoActive)
            {
                bloqueoPlayer1.Nivel = nivel;
                // The blocking effect is drawn 30 pixels up and left of the position set by the
                // caller.
                bloqueoPlayer1.render(posxBloqueo - 30, posyBloqueo - 30);
            }

            if (puntosExtras.Active)
            {
                puntosExtras.render();
            }
        }

        #region bombas segunda zona

        /// <summary>
        /// Computes the blast position for the slot at zoneY, then advances zoneY from 3 back to 0.
        /// With x 220, zoneY 0 to 3 give 260, 380, 500 and 620, which are each slot's y plus 40.
        /// </summary>
        public void Bomba(int x)
        {
            numeroExplosion = x + (zoneY * 120) + 40;
            zoneY++;
            if (zoneY > 3)
                zoneY = 0;


        }

        #endregion

        #region cuts (duh)

        /// <summary>
        /// Uses the ball in the slot whose y matches. 580 means slot 3, and 220, 340 or 460 mean
        /// slots 0 to 2. A y that matches no slot does nothing. An empty slot plays the refusal
        /// sound and stays empty.
        /// </summary>
        public void CutBola(int y)
        {
            if (y == 580)
            {
                if (bolaPrizeList[3].numer != -1)
                {

                    bolaPrizeList[3].numer = -1;
                    comodinActive = true;

                    numeroExplosion = bolaPrizeList[3].y + 40;
                }
                else
                {
                    playSound(bolaNoActivaSound,"bolaNoActiva");
                }
            }
            else
            {
                for (int x = 0; x < 3; x++)
                {
                    if (y == bolaPrizeList[x].y)
                    {
                        if (bolaPrizeList[x].numer == -1)
                        {
                            playSound(bolaNoActivaSound,"bolaNoActiva");
                        }
                        else
                        {
                            // Some cards are refused while the matching effect is already running
                            // on player1: 4 under SetEjes, 7 and 10 under Bloqueo, 8 under
                            // ActiveEfecto, and 12 unless ActiveNumeros is set. A refused card
                            // stays in its slot because the method returns before clearing it.
                            if (Game1.player1 != null)
                            {
                                if (bolaPrizeList[x].numer == 4)
                                {
                                    if (Game1.player1.SetEjes)
                                    {
                                        playSound(bolaNoActivaSound,"bolaNoActiva");
                                        return;
                                    }
                                }

                                if (bolaPrizeList[x].numer == 7)
                                {
                                    if (Game1.player1.Bloqueo)
                                    {
                                        playSound(bolaNoActivaSound,"bolaNoActiva");
                                        return;
                                    }
                                }

                                if (bolaPrizeList[x].numer == 8)
                                {
                                    if (Game1.player1.ActiveEfecto)
                                    {
                                        playSound(bolaNoActivaSound,"bolaNoActiva");
                                        return;
                                    }
                                }

                                if (bolaPrizeList[x].numer == 10)
                                {
                                    if (Game1.player1.Bloqueo)
                                    {
                                        playSound(bolaNoActivaSound,"bolaNoActiva");
                                        return;
                                    }
                                }


                                if (bolaPrizeList[x].numer == 12)
                                {
                                    if (!Game1.player1.ActiveNumeros)
                                    {
                                        playSound(bolaNoActivaSound,"bolaNoActiva");
                                        return;
                                    }
                                }
                            }

                            numeroExplosion = bolaPrizeList[x].y + 40;


                            // Only cards 4, 5, 11, 14 and 15 act here. Any other number just sets
                            // the blast position and is cleared.
                            switch (bolaPrizeList[x].numer)
                            {
                                case 4:
                                    invertir = true;
                                    playSound(invertirSound,"sonidoInvertir");
                                    break;

                                // Card 5 is a surprise. It resets the automatic-cut timer, picks a
                                // pool using the level, draws from that pool until the result is
                                // accepted, and applies the result.
                                case 5:
                                    timeSorpresa = 0;

                                    bool bloOnega = false;

                                    // The chance of the bad pool is (161 + nivel) / 200. At level
                                    // 0 that is 80.5%, and each level adds 0.5%.
                                    if (Game1.Random.Next(0, 200) < 161 + nivel)
                                        bloOnega = false;
                                    else
                                        bloOnega = true;


                                    int sorpresa = 4;

                                    bool salirok = false;
                                    do
                                    {
                                        // The good pool repeats until the draw is 0 to 2 (extra
                                        // points) or 4, which becomes 14.
                                        if (bloOnega)
                                        {
                                            sorpresa = Game1.Random.Next(0, 5);
                                            if (sorpresa < 3)
                                                salirok = true;
                                            if (sorpresa == 4)
                                            {
                                                sorpresa = 14;
                                                salirok = true;
                                            }
                                            if (sorpresa == 6)
                                            {
                                                sorpresa = 11;
                                                salirok = true;
                                            }
                                        }
                                        else
                                        {
                                            // The bad pool draws 4 to 13 and rejects 5, 10 and
                                            // 11. The possible results are 4, 6, 7, 8, 9, 12 and
                                            // 13.
                                            sorpresa = Game1.Random.Next(4, 14);



                                            if(sorpresa != 5 && sorpresa != 10)
                                            {
                                                if(sorpresa != 11)
                                                    salirok = true;

                                            }

                                        }


                                    } while (!salirok);

                                    // Results 0, 1 and 2 add 20000, 40000 or 60000 points and show
                                    // a popup at the slot.
                                    switch (sorpresa)
                                    {
                                        case 0:
                                            playSound(puntosExtrasSound, "sonidoPuntosExtras");
                                            puntosExtras.Xini = bolaPrizeList[x].x;
                                            puntosExtras.Yini = bolaPrizeList[x].y;
                                            puntosExtras.Cuantos = 0;
                                            puntosExtras.Active = true;
                                            score1 += 20000;
                                            break;

                                        case 1:
                                            playSound(puntosExtrasSound, "sonidoPuntosExtras");
                                            puntosExtras.Xini = bolaPrizeList[x].x;
                                            puntosExtras.Yini = bolaPrizeList[x].y;
                                            puntosExtras.Cuantos = 1;
                                            puntosExtras.Active = true;
                                            score1 += 40000;
                                            break;

                                        case 2:
                                            playSound(puntosExtrasSound, "sonidoPuntosExtras");
                                            puntosExtras.Xini = bolaPrizeList[x].x;
                                            puntosExtras.Yini = bolaPrizeList[x].y;
                                            puntosExtras.Cuantos = 2;
                                            puntosExtras.Active = true;
                                            score1 += 60000;
                                            break;

                                        case 4:
                                            invertir = true;
                                            playSound(invertirSound,"sonidoInvertir");
                                            break;

                                        // Result 6 starts the bomb, which Update turns into four
                                        // blasts that empty the slots one by one.
                                        case 6:
                                            Game1.player1.Bomba = true;
                                            playSound(bombaSound,"explosion");
                                            break;

                                        case 7:
                                            bloqueo = true;
                                            playSound(bloqueoSound,"bloqueo");
                                            break;

                                        case 8:
                                            distorsion = true;
                                            playSound(distosionSound,"distorsion");
                                            break;

                                        case 9:
                                            playSound(humoSound, "sonidoHumo");
                                            smoke = true;
                                            break;

                                        case 11:
                                            playSound(masTiempoSound,"mastiempo");

                                            tiempoExtra -= 75;
                                            int limiteTiempo;

                                            if (timeStop)
                                                limiteTiempo = oldTime + tiempoExtra;
                                            else
                                                limiteTiempo = timeLive + tiempoExtra;

                                            if (limiteTiempo < 0)
                                            {

                                                if (timeStop)
                                                {
                                                    tiempoExtra += 75;
                                                    tiempoExtra -= lookTime1;
                                                }
                                                else
                                                    tiempoExtra = -timeLive;
                                            }
                                            break;

                                        case 12:
                                            playSound(quitaNumerosSound,"quitaNumerosSound");
                                            quitaNumeros = true;
                                            break;

                                        // Result 13 moves the bar 75 closer to the end, so time is
                                        // lost.
                                        case 13:
                                            tiempoExtra += 75;
                                            playSound(quitaTiempoSound,"sonidoQuitaTiempo");
                                            break;

                                        // Result 14 stops time for 75 units starting now, or adds
                                        // 75 to a stop that is already running.
                                        case 14:
                                            if (!timeStop)
                                            {
                                                tiempoParado = 75;
                                                timeStop = true;
                                                oldTime = timeLive;

                                            }
                                            else
                                            {
                                                tiempoParado += 75;
                                            }

                                            playSound(paraTiempoSound,"sonidoParaTiempo");
                                            break;


                                    }
                                    // testbola is a public record of the last surprise result.
                                    testbola = sorpresa;
                                    break;

                                // Card 11 gives back 75 time units, clamped so the bar can't go
                                // below 0. For example, when not stopped, timeLive 50 and
                                // tiempoExtra 0 become -75, a limit of -25, so tiempoExtra is set
                                // to -50 and the bar sits at 0.
                                case 11:
                                    playSound(masTiempoSound,"mastiempo");

                                    tiempoExtra -= 75;

                                    int limiteTiempox;

                                    if (timeStop)
                                        limiteTiempox = oldTime + tiempoExtra;
                                    else
                                        limiteTiempox = timeLive + tiempoExtra;

                                    if (limiteTiempox < 0)
                                    {
                                        // While stopped, the clamp undoes the 75 and subtracts the
                                        // frozen bar value. For example, oldTime 40 with lookTime1
                                        // 40 ends at tiempoExtra -40, which holds the bar at 0.
                                        if (timeStop)
                                        {
                                            tiempoExtra += 75;
                                            tiempoExtra -= lookTime1;
                                        }
                                        else
                                            tiempoExtra = -timeLive;
                                    }
                                    break;

                                // Card 14 begins a 75-unit stop from the current timeLive. While
                                // already stopped it adds 75 instead: stopped at 100, a second
                                // card holds the bar until timeLive 250.
                                case 14:
                                    if (!timeStop)
                                    {
                                        tiempoParado = 75;
                                        timeStop = true;
                                        oldTime = timeLive;

                                    }
                                    else
                                    {
                                        tiempoParado += 75;
                                    }

                                    playSound(paraTiempoSound,"sonidoParaTiempo");
                                    break;

                                // Card 15 puts the player in stop, which Render turns into the
                                // scoring refill and then nextLevel. It also lowers the blocking
                                // flag.
                                case 15:
                                    playSound(echoSound,"sonidoEcho");
                                    System.Threading.Thread.Sleep(1000);

                                    statePlayer1 = PlayerState.stop; 

                                    bloqueo = false;
                                    break;

                            }
                            // Every card that was not refused empties its slot here.
                            bolaPrizeList[x].numer = -1;

                        }

                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Maps the ball position to a portal: between 590 and 640 opens portal 2, 390 to 440 opens
        /// portal 1, 190 to 240 opens portal 4, and below 100 opens portal 3. The bounds are
        /// exclusive and the ranges don't overlap, so at most one matches. It returns 0 on no match
        /// and leaves ActivePortal set so the request is retried.
        /// </summary>
        int NumerPortal()
        {
            numerPortal = 0;
            //dependiendo de la posicion de bola se activara una portal u otra
            //serian internalos de posiciones
            if (bolas.GetPosition > 590 && bolas.GetPosition < 640)
            {
                ActivePortal = false;
                portal2.Active = true;
                numerPortal = 2;
                bolas.SetPosRecPortal = 280;
                bolas.SetRecPortal = true;
                // portalSound starts out null, so it is checked before use. A new cue is started
                // only when none is already playing.
                if (portalSound != null)
                {
                    if (!portalSound.IsPlaying)
                    {
                        portalSound = Sound.GetCue("SonidoPortal");
                        portalSound.Play();
                    }
                }
                else
                {
                    portalSound = Sound.GetCue("SonidoPortal");
                    portalSound.Play();
                }

            }

            if (bolas.GetPosition > 390 && bolas.GetPosition < 440)
            {
                ActivePortal = false;
                portal1.Active = true;
                numerPortal = 1;
                bolas.SetPosRecPortal = 160;
                bolas.SetRecPortal = true;
                if (portalSound != null)
                {
                    if (!portalSound.IsPlaying)
                    {
                        portalSound = Sound.GetCue("SonidoPortal");
                        portalSound.Play();
                    }
                }
                else
                {
                    portalSound = Sound.GetCue("SonidoPortal");
                    portalSound.Play();
                }
            }

            if (bolas.GetPosition > 190 && bolas.GetPosition < 240)
            {
                ActivePortal = false;
                portal4.Active = true;
                numerPortal = 4;
                bolas.SetPosRecPortal = 520;
                bolas.SetRecPortal = true;
                if (portalSound != null)
                {
                    if (!portalSound.IsPlaying)
                    {
                        portalSound = Sound.GetCue("SonidoPortal");
                        portalSound.Play();
                    }
                }
                else
                {
                    portalSound = Sound.GetCue("SonidoPortal");
                    portalSound.Play();
                }
            }

            if (bolas.GetPosition < 100)
            {
                ActivePortal = false;
                portal3.Active = true;
                numerPortal = 3;
                bolas.SetPosRecPortal = 400;
                bolas.SetRecPortal = true;
                if (portalSound != null)
                {
                    if (!portalSound.IsPlaying)
                    {
                        portalSound = Sound.GetCue("SonidoPortal");
                        portalSound.Play();
                    }
                }
                else
                {
                    portalSound = Sound.GetCue("SonidoPortal");
                    portalSound.Play();
                }
            }

            return numerPortal;
        }


        private Cue invertirSound;
        private Cue bombaSound;
        private Cue quitaTiempoSound;
        private Cue paraTiempoSound;
        private Cue BarraTiempo;

        private Cue quitaNumerosSound;
        private Cue humoSound;
        private Cue bolaNoActivaSound;
        private Cue puntosExtrasSound;
        private Cue echoSound;

        /// <summary>
        /// sonidoActive makes sure the refill sound starts only once per stop count-up.
        /// </summary>
        bool sonidoActive = false;

        /// <summary>
        /// pitchSoundBarra is the refill pitch. It rises by 0.08 per Render frame and goes back to
        /// 0 when the bar is full.
        /// </summary>
        float pitchSoundBarra = 0f;

        /// <summary>
        /// Sound is the bank every GetCue call draws from. It is supplied through SoundSet.
        /// </summary>
        private SoundBank Sound;

        public BloqueoClass bloqueoPlayer1;

        /// <summary>
        /// If the given cue is already playing, nothing new starts. Otherwise a fresh cue named
        /// name is fetched from Sound and played.
        /// </summary>
        void playSound(Cue sound, string name)
        {

            if (sound != null)
            {
                if (!sound.IsPlaying)
                {
                    sound = Sound.GetCue(name);
                    sound.Play();
                }
            }
            else
            {
                sound = Sound.GetCue(name);
                sound.Play();
            }
        }


        public SoundBank SoundSet  { set { Sound = value; } }

        private Cue bloqueoSound;
        private Cue bolaTragaSound;
        private Cue distosionSound;
        private Cue masTiempoSound;
        /// <summary>
        /// portalSound is shared by every portal. numerPortal only becomes non-zero inside
        /// NumerPortal, which assigns this cue, so it is set by the time a portal case uses it.
        /// </summary>
        private Cue portalSound;
        /// <summary>
        /// activoPortal is recomputed at the start of each Update from the pending request and
        /// exposed through GetActivePortal.
        /// </summary>
        private bool activoPortal = false;
        private Water water;

        public bool GetActivePortal{get { return activoPortal; }}


        /// <summary>
        /// posxBloqueo and posyBloqueo are set by the caller. Render draws the blocking effect
        /// offset 30 pixels up and left from them.
        /// </summary>
        public int posxBloqueo = 0;
        public int posyBloqueo = 0;

        public int testbola = 0;


    }
}
