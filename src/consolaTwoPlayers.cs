/*
 * Runs the two-player panel around one shared ball track. Each player's power meter fills from a
 * pile, and a full meter claims one of four portals, chosen by where the ball is on the track. The
 * ball swallowed there becomes either direct points or an entry in that player's four ball slots.
 * Update handles meters, the portal, slot filling, steals, bombs and the selectors, and returns
 * early on frames that start a slot light. Render advances each player's clock, ends the match at
 * 521, runs the bonus bar and fires surprise balls. CutBola and CutBola2 spend a slot's ball by
 * raising flags here or on the Game1 players; SoundSet must precede Inicialize, which must precede
 * Update and Render.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace PuzzXXI
{
    /// <summary>
    /// Keeps both players' panel state in paired fields: the plain name mostly belongs to player
    /// one and the name ending in 2 to player two. Portal, water, ball and slot-light state exist
    /// only once and are shared. numerPortal lets only one portal run at a time, and
    /// numerPrizePlayer records which player it belongs to.
    /// </summary>
    public class consolaTwoPlayers
    {
        
        /// <summary>
        /// Textures loaded by Inicialize. Each sprite below wraps one of them, and barraTex is
        /// wrapped again on every Render with a rectangle cropped to the current clock value.
        /// </summary>
        Texture2D consolaTex;
        Texture2D Glass2Player;
        Texture2D barraTex;
        Texture2D nivelPilaTex;
        Texture2D nivelPilaTex2;
        Texture2D flareJugadorTex;
        Texture2D flareJugadorTex2;
        Texture2D glassPowerTex;
        Texture2D glassPowerGreenTex;
        Texture2D glassScoreTex;
        Sprite glass;
        Sprite consola;
        Sprite barra1;
        Sprite barra2;
        Sprite nivelPilaSprite;
        Sprite nivelPilaSprite2;
        Sprite flareJugador;
        Sprite flareJugador2;
        Sprite flareJugadorBloqueo;
        Sprite glassPower;
        Sprite glassPowerGreen;
        Sprite glassScore;
        /// <summary>
        /// The one ball on the shared track. Its position decides which portal opens in
        /// NumerPortal, and its number decides the prize once it is fully inside that portal.
        /// </summary>
        Bola bolas;
        Pila pila;
        Pila pila2;
        Portal portal1, portal2, portal3, portal4;
        Score scorePlayer1;
        Score scorePlayer2;
        Water water;
        /// <summary>
        /// Drawing helpers for slot contents. Render passes each slot's numer to render, so one
        /// instance draws all four of a player's slots.
        /// </summary>
        Bola bolaComodin;
        Bola bolaComodin2;
        /// <summary>
        /// Light that travels to a slot before a swallowed ball is stored there. While it is
        /// Active, the portal decision in Update is skipped. When it raises BolaPrize, Update
        /// writes the ball into a slot chosen by the same rules the decision used.
        /// </summary>
        BolaLuzPanel bolaLuzPanel;
        /// <summary>
        /// One ball slot: its screen position and the ball number it holds, with -1 meaning empty.
        /// CutBola and CutBola2 find a slot by comparing a selector's x with these positions, so
        /// each x must differ from the others.
        /// </summary>
        public struct BolaPrizeStruc
        {
            public int x;
            public int y;
            public int numer;
        }
        /// <summary>
        /// Player one's four slots: 0–2 at x 100, 220 and 340, and slot 3 at x 460, all at y 600.
        /// Player two's copy sits at 740, 860, 980 and 1100. From a portal, slot 3 takes only ball
        /// 3, and slots 0–2 take balls 4 and up.
        /// </summary>
        BolaPrizeStruc[] bolaPrizeList;
        BolaPrizeStruc[] bolaPrizeList2;
        /// <summary>
        /// Selectors the players cut slots with. Update reads ActiveCutBola and GetPosCut from them
        /// and freezes them through SetPlayerStop. During a steal they are moved to the rival's
        /// side with SetXini and SetX.
        /// </summary>
        public SelectPlayer selectPlayerOne;
        public SelectPlayer selectPlayerTwo;
        /// <summary>
        /// Blocking overlays. Update advances them and Render draws them while BloqueoActive is
        /// set, positioned from posxBloqueo/posyBloqueo and given nivel on every frame.
        /// </summary>
        public BloqueoClass bloqueoPlayer1;
        public BloqueoClass bloqueoPlayer2;
        

        /// <summary>
        /// Bonus popups started by CutBola and CutBola2 beside a slot, 136 pixels to its left.
        /// Cuantos 0, 1 and 2 go with 20000, 40000 and 60000 points; Update and Render only touch
        /// them while Active.
        /// </summary>
        PuntosExtras puntosExtras;
        PuntosExtras puntosExtras2;


        /// <summary>
        /// Cue handles handed to playSound together with a cue name. playSound fetches and plays a
        /// new cue by that name unless the handle it is given is non-null and still playing.
        /// </summary>
        Cue bloqueoSound;
        Cue bolaTragaSound;
        Cue distosionSound;
        Cue masTiempoSound;
        Cue portalSound;
        Cue invertirSound;
        Cue bombaSound;
        Cue quitaTiempoSound;
        Cue paraTiempoSound;
        Cue BarraTiempo;  
        Cue BarraTiempo2;
        Cue puntosExtrasSound;
        Cue ladronSound;
        Cue quitaNumerosSound;
        Cue humoSound;
        Cue bolaNoActivaSound;
        /// <summary>
        /// Bank that every cue in this class comes from. Set through SoundSet; Update, Render and
        /// NumerPortal call GetCue on it directly.
        /// </summary>
        SoundBank Sound;
        /// <summary>
        /// Whether the bonus bar cue is running for a player during the stop phase. Render creates
        /// the cue once, then only raises its Pitch by 0.08 per step. Both the flag and the pitch
        /// go back to 0 when the bar is full.
        /// </summary>
        bool sonidoActive=false;
        bool sonidoActive2 = false;
        float pitchSoundBarra=0.0f;
        float pitchSoundBarra2 = 0.0f;

        TimeSpan tiempo;

        /// <summary>
        /// Clock supplied by the owner through TimeLive. Every countdown, time stop, steal timeout
        /// and surprise timer in this class is measured against it; nothing here advances it.
        /// </summary>
        int timeLive;
        /// <summary>
        /// Power meter per player, from 0 to 10, drawn as one segment per point. A pile of power p
        /// adds 2p and power 5 fills it outright. Reaching 10 makes that player claim the next free
        /// portal.
        /// </summary>
        int nivelPila;
        int nivelPila2;
        /// <summary>
        /// Raised when a player claims a portal. Update then calls NumerPortal every frame, and
        /// NumerPortal clears this flag as soon as the ball lies inside one of its position
        /// windows.
        /// </summary>
        bool ActivePortal=false;
        /// <summary>
        /// Portal in use, 1–4, or 0 when none is running. Both players share it, so a player whose
        /// meter is full waits while it is non-zero.
        /// </summary>
        int numerPortal;
        /// <summary>
        /// Where Render draws the water effect: x 600, with y set 70 above the active portal's
        /// drawing row. Rows 160, 280, 400 and 520 give water at 90, 210, 330 and 450.
        /// </summary>
        int waterX;
        int waterY;        
        /// <summary>
        /// Target of the slot light: one of the slot x values, always with y 600.
        /// </summary>
        int luzPortaBolaX;
        int luzPortaBolaY;

        int[] tamañoBloqueo = { 40, 60, 72 };
        
        /// <summary>
        /// Running scores. Render compares them to set ganador when either clock reaches 521.
        /// </summary>
        int score1;
        int score2;

        /// <summary>
        /// Makes the portal's points count once per portal: each scoring branch sets it before
        /// adding. The branch that runs when a portal goes inactive clears it again.
        /// </summary>
        bool plusScore;
        /// <summary>
        /// Owner of the current portal, 1 or 2, set when the meter fills. It decides whose slots,
        /// score and flare the portal uses.
        /// </summary>
        int numerPrizePlayer;

        /// <summary>
        /// Phases of a player. play runs the clock, stop fills the bonus bar, and nextLevel waits
        /// for the other player. end is set on both players when either clock reaches 521.
        /// </summary>
        public enum PlayerState
        {
            play,stop,end,nextLevel
        }

        /// <summary>
        /// Each player's phase. Outside code sets it through SetStatePlayer1/2, while Render moves
        /// play to end and stop to nextLevel. Selectors are frozen in any phase other than play.
        /// </summary>
        PlayerState statePlayer1;
        PlayerState statePlayer2;

        /// <summary>
        /// Length of a time stop in timeLive units. A new stop sets it to 75, and a stop that
        /// arrives while one is running adds another 75.
        /// </summary>
        int tiempoParado = 75;
        int tiempoParado2 = 75;
                

        /// <summary>
        /// Shown clock per player, from 0 up to 521, computed in Render from timeLive, tiempoExtra
        /// and any running stop. The bar is drawn 520 − lookTime tall, so it shrinks as this grows.
        /// </summary>
        int lookTime1; 
        int lookTime2;

        /// <summary>
        /// Offset added to timeLive: −75 gives a player 75 units more, +75 takes 75 away. Example:
        /// timeLive 300 with tiempoExtra −75 shows a clock of 225.
        /// </summary>
        int tiempoExtra;
        int tiempoExtra2;
        /// <summary>
        /// Horizontal centre of the latest explosion: a slot x + 40 or a bomb column, −1 at start.
        /// This class only writes these values, for outside code to read.
        /// </summary>
        public int numeroExplosion=-1;
        public int numeroExplosion2 = -1;
        
        
       
        /// <summary>
        /// Write-only access for outside code. Render reacts to play by running the clock and to
        /// stop by filling the bonus bar.
        /// </summary>
        public PlayerState SetStatePlayer1
        {
            set { statePlayer1 = value; }
        }

        public PlayerState SetStatePlayer2
        {
            set { statePlayer2 = value; }
        }

        /// <summary>
        /// Read by outside code. Once either clock reaches 521, both players report end.
        /// </summary>
        public PlayerState GetStatePlayer1
        {
            get { return statePlayer1; }
        }

        public PlayerState GetStatePlayer2
        {
            get { return statePlayer2; }
        }

        /// <summary>
        /// True while numerPortal is non-zero, as recorded near the end of Update. A frame that
        /// returns early keeps the previous value.
        /// </summary>
        public bool GetIsPortalActive
        {
            get { return isPortalActive; }
        }

        /// <summary>
        /// timeLive at the moment the current time stop began. While timeStop holds, Render keeps
        /// the clock at oldTime + tiempoExtra.
        /// </summary>
        int oldTime;
        int oldTime2;

        
        /// <summary>
        /// timeLive at the moment a steal began: oldTimeLadron for player one's steal,
        /// oldTimeLadron2 for player two's. Update ends a steal more than 40 units later if it is
        /// still running.
        /// </summary>
        int oldTimeLadron;
        int oldTimeLadron2;

        /// <summary>
        /// True while a player's clock is frozen by a stop ball. Render clears it once tiempoParado
        /// units have passed since oldTime.
        /// </summary>
        bool timeStop = false;
        bool timeStop2 = false;

        bool isPortalActive;
        

        /// <summary>
        /// Raised once when both players sit in nextLevel and no portal runs. Outside code reads
        /// and resets it through ReadyNextLevel.
        /// </summary>
        bool readyNextLevel = false;

        /// <summary>
        /// Effect flags raised by CutBola and CutBola2 for outside code to act on. Inside this
        /// class they are only set to true, except in Inicialize, which resets them all to false.
        /// </summary>
        bool smoke = false;
        bool smoke2=false;

        bool bloqueo = false;
        bool bloqueo2 = false;

        bool distorsion = false;
        bool distorsion2 = false;

        bool invertir = false;
        bool invertir2 = false;

        bool quitaNumeros = false;
        bool quitaNumeros2 = false;

        bool comodinActive = false;
        bool comodinActive2 = false;

        public bool ReadyNextLevel
        {
            get { return readyNextLevel; }
            set { readyNextLevel = value; }
        }
        
        public bool ActiveSmoke
        {
            get { return smoke; }
            set { smoke = value; }
        }

        public bool ActiveSmoke2
        {
            get { return smoke2; }
            set { smoke2 = value; }
        }

        public bool ActiveBloqueo
        {
            get { return bloqueo; }
            set { bloqueo = value; }
        }

        public bool ActiveBloqueo2
        {
            get { return bloqueo2; }
            set { bloqueo2 = value; }
        }

        public bool ActiveDistorsion
        {
            get { return distorsion; }
            set { distorsion = value; }
        }

        public bool ActiveDistorsion2
        {
            get { return distorsion2; }
            set { distorsion2 = value; }
        }

        public bool ActiveInvertir
        {
            get { return invertir; }
            set { invertir = value; }
        }

        public bool ActiveInvertir2
        {
            get { return invertir2; }
            set { invertir2 = value; }
        }

        public bool QuitaNumeros
        {
            get { return quitaNumeros; }
            set { quitaNumeros = value; }
        }

        public bool QuitaNumeros2
        {
            get { return quitaNumeros2; }
            set { quitaNumeros2 = value; }
        }

        /// <summary>
        /// Write-only. Overwriting the offset moves that player's shown clock by the difference on
        /// the next Render.
        /// </summary>
        public int TiempoExtra
        {
            set { tiempoExtra = value; }
        }

        public int TiempoExtra2
        {
            set { tiempoExtra2 = value; }
        }

        /// <summary>
        /// Raised by cutting slot 3: x 460 for player one, 1100 for player two. This class never
        /// clears it outside Inicialize.
        /// </summary>
        public bool Comodin
        {
            get { return comodinActive; }
            set { comodinActive = value; }
        }

        public bool Comodin2
        {
            get { return comodinActive2; }
            set { comodinActive2 = value; }
        }
        /// <summary>
        /// Next bomb column, 0–3, for each player. Bomba advances it after a hit, and Update ends
        /// the bomb once it wraps back to 0.
        /// </summary>
        int zoneX;
        /// <summary>
        /// Accumulates 10 per second while that player's Bomba flag is set. Each time it passes 1,
        /// a hit lands and it restarts at 0.
        /// </summary>
        float timeBomba=0.0f;
        int zoneX2;
        float timeBomba2 = 0.0f;
        /// <summary>
        /// timeLive stamped the first frame Render sees a surprise ball (5) in the player's slots.
        /// The ball is cut automatically 10 units later. One timer serves all four slots of a
        /// player.
        /// </summary>
        float timeSorpresa=0.0f;
        float timeSorpresa2 = 0.0f;


        /// <summary>
        /// Set when a player's meter is full but the portal is busy, so Render draws the blocking
        /// flares over all four portal rows. It is cleared when that player takes a portal.
        /// </summary>
        bool pintaFlareBloque=false;
        bool pintaFlareBloque2 = false;

        /// <summary>
        /// True from the moment a player claims a portal until that portal goes inactive. While
        /// set, it keeps the other player from claiming.
        /// </summary>
        bool portalActivadoPlayer=false;
        bool portalActivadoPlayer2 = false;

        /// <summary>
        /// 0 for a tie; otherwise 1 or 2 for the player with the higher score. Set when either
        /// clock reaches 521.
        /// </summary>
        int ganador;
        /// <summary>
        /// Points paid per 4-unit step of the bonus bar. It starts at 40 and is raised to 120 for a
        /// player who reaches stop while onePlayer is still true.
        /// </summary>
        public int ScorePlusTime=40;
        public int ScorePlusTime2 = 40;
        /// <summary>
        /// True until the first player enters stop. That player gets the 120 rate, and clearing it
        /// leaves the second player at its own current rate; this class only ever sets it to false.
        /// </summary>
        public bool onePlayer = true;
        

        int tiempoInicion;

        int tiempoRestoParado;

        /// <summary>
        /// Slot to overwrite, 0 or 1 from Random.Next(0, 2), when a surprise ball arrives and slots
        /// 0–2 are full. It is read when the slot light arrives.
        /// </summary>
        int fuerzaCambiar;
        int fuerzaCambiar2;

        /// <summary>
        /// Level number, copied into both blocking objects in Inicialize and again on every Render.
        /// </summary>
        public int nivel;
        /// <summary>
        /// Raised by outside code when a pile is chosen. Update reads pila.Power once, adds it to
        /// the meter and clears the flag.
        /// </summary>
        public bool pilaStop;
        public bool pila2Stop;
        /// <summary>
        /// Point each player's blocking overlay is placed from. Render draws the overlay 60 pixels
        /// up and left of it.
        /// </summary>
        public int posxBloqueo;
        public int posyBloqueo;
        public int posxBloqueo2;
        public int posyBloqueo2;

        public int GetWinner
        {
            get { return ganador; }
        }

        /// <summary>
        /// Must be assigned before Inicialize, which hands the bank to the blocking objects, and
        /// before any cue is played.
        /// </summary>
        public SoundBank SoundSet
        {
            set { Sound = value; }
        }

        /// <summary>
        /// Only slot 3 is set here: at its fixed position and already holding ball 3. Inicialize
        /// fills slots 0–2 but never touches slot 3, so calling it again keeps whatever slot 3 then
        /// holds.
        /// </summary>
        public consolaTwoPlayers()
        {
            bolaPrizeList = new BolaPrizeStruc[4];
            bolaPrizeList2 = new BolaPrizeStruc[4];
            bolaPrizeList[3].x = 460;
            bolaPrizeList[3].y = 600;
            bolaPrizeList[3].numer = 3;
            bolaPrizeList2[3].x = 1100;
            bolaPrizeList2[3].y = 600;
            bolaPrizeList2[3].numer = 3;
        }
        
        /// <summary>
        /// Loads every texture and child object, deals each player three random balls and clears
        /// all effect flags. Sound and nivel are copied into the blocking objects here, so SoundSet
        /// and nivel must be set before the call.
        /// </summary>
        public void Inicialize(ContentManager content)
        {
            
            consolaTex = content.Load<Texture2D>(@"Graficos/consola2jugadores");
            Glass2Player = content.Load<Texture2D>(@"graficos/cristal2jugadores");
            barraTex = content.Load<Texture2D>(@"graficos/barratiempo");
            nivelPilaTex = content.Load<Texture2D>(@"graficos/energiaPila");
            nivelPilaTex2 = content.Load<Texture2D>(@"graficos/energiaPila2");
            flareJugadorTex = content.Load<Texture2D>(@"graficos/dobleFlareRojo");
            flareJugadorTex2 = content.Load<Texture2D>(@"graficos/dobleFlareVerde");
            glassPowerTex = content.Load<Texture2D>(@"graficos/cristalPila");
            glassPowerGreenTex = content.Load<Texture2D>(@"graficos/cristalPilaVerde");
            glassScoreTex = content.Load<Texture2D>(@"graficos/cristalScore");
            consola = new Sprite(consolaTex);
            
            glass = new Sprite(Glass2Player);
            glassPower = new Sprite(glassPowerTex);
            glassPowerGreen = new Sprite(glassPowerGreenTex);
            glassScore = new Sprite(glassScoreTex);
            barra1 = new Sprite(barraTex);
            barra2 = new Sprite(barraTex);
            nivelPilaSprite = new Sprite(nivelPilaTex);
            nivelPilaSprite2 = new Sprite(nivelPilaTex2);
            flareJugador = new Sprite(flareJugadorTex2);
            flareJugador2 = new Sprite(flareJugadorTex2);
            flareJugadorBloqueo = new Sprite(flareJugadorTex);
            portal1 = new Portal();
            portal2 = new Portal();
            portal3 = new Portal();
            portal4 = new Portal();
            scorePlayer1 = new Score();
            scorePlayer2 = new Score();
            bolas = new Bola();
            bolaComodin = new Bola();
            bolaComodin2 = new Bola();
            pila = new Pila();
            pila2 = new Pila();
            water = new Water();
            bolaLuzPanel = new BolaLuzPanel();
            // Player one's selector takes its controller from Game1.mandoJugadorUno, while player
            // two's is fixed to PlayerIndex.Two.
            selectPlayerOne = new SelectPlayer(Game1.mandoJugadorUno);
            selectPlayerTwo = new SelectPlayer(PlayerIndex.Two);
            statePlayer1 = PlayerState.play;
            statePlayer2 = PlayerState.play;
            bloqueoPlayer1 = new BloqueoClass();
            bloqueoPlayer2 = new BloqueoClass();
            puntosExtras = new PuntosExtras();
            puntosExtras2 = new PuntosExtras();
            // nivel is also copied again on every Render, so a later change still reaches the
            // blocking objects.
            bloqueoPlayer1.Nivel = nivel;
            bloqueoPlayer2.Nivel = nivel;

            portal1.Initialize(content);
            portal2.Initialize(content);
            portal3.Initialize(content);
            portal4.Initialize(content);
            scorePlayer1.Initialize(content);
            scorePlayer2.Initialize(content);
            pila.Initialize(content);
            pila2.Initialize(content);
            bolas.Initialize(content);
            bolaComodin.Initialize(content);
            bolaComodin2.Initialize(content);
            water.Initialize(content);
            bolaLuzPanel.Initialize(content);
            selectPlayerOne.Inicialize(content);
            selectPlayerTwo.Inicialize(content);
            bloqueoPlayer1.Initialize(content);
            bloqueoPlayer2.Initialize(content);
            // Hands over the bank reference held at this moment. A bank assigned afterwards
            // through SoundSet is not passed on by this class.
            bloqueoPlayer1.SetSoundBank = Sound;
            bloqueoPlayer2.SetSoundBank = Sound;
            puntosExtras.Initialize(content);
            puntosExtras2.Initialize(content);

            // Places slots 0–2 120 pixels apart (100, 220, 340 and 740, 860, 980) at y 600, and
            // marks them empty before the deal below.
            for(int i=0;i<3;i++){
                int posx=100+(120*i);
                int posx2 = 740 + (120 * i);
                bolaPrizeList[i].numer=-1;
                bolaPrizeList[i].x = posx;
                bolaPrizeList[i].y = 600;
                bolaPrizeList2[i].numer = -1;
                bolaPrizeList2[i].x = posx2;
                bolaPrizeList2[i].y = 600;
            }

            // Next(6, 14), read with its exclusive upper bound, gives 6 to 13. The first deal
            // therefore never contains a point ball (0–2), ball 3 or a surprise ball 5.
            bolaPrizeList[0].numer =Game1.Random.Next(6,14);
            bolaPrizeList[1].numer = Game1.Random.Next(6, 14);
            bolaPrizeList[2].numer =Game1.Random.Next(6,14);

            bolaPrizeList2[0].numer = Game1.Random.Next(6, 14);
            bolaPrizeList2[1].numer = Game1.Random.Next(6, 14);
            bolaPrizeList2[2].numer = Game1.Random.Next(6, 14);

            
            tiempo = TimeSpan.FromSeconds(.5f);
            // Clears every effect and portal flag so a reused instance starts with nothing
            // pending. Meters, scores, clock offsets and portal ownership are not reset here.
            isPortalActive = false;
            readyNextLevel = false;
            smoke = false;
            smoke2 = false;
            bloqueo = false;
            bloqueo2 = false;
            distorsion = false;
            distorsion2 = false;
            invertir = false;
            invertir2 = false;
            quitaNumeros = false;
            quitaNumeros2 = false;
            comodinActive = false;
            comodinActive2 = false;
        }
        

        /// <summary>
        /// Runs one frame of panel logic in a fixed order: meters, portal claim, the active portal,
        /// slot storage, next-level check, selector cuts, steals, blocking, bombs and popups.
        /// Several branches return as soon as a slot light starts or a ball is stored. That skips
        /// everything after them for the frame, including selector updates and bomb hits.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            bolas.updateAnim(gameTime);
            pila.update(gameTime);
            pila2.update(gameTime);
            // Example: meter 6 and a pile of power 3 gives 12, capped to 10, while a pile of power
            // 5 fills the meter directly. pilaSelec and numPila (power − 1) are handed back to the
            // pile object.
            if (pilaStop)
            {
                int pPile = pila.Power;
                if (pPile == 5)
                {
                    nivelPila = 10;
                }
                else
                {
                    nivelPila += pPile * 2;
                    
                }
                if (nivelPila >= 10)
                    nivelPila = 10;
                pilaStop = false;
                pila.pilaSelec = true;
                pila.numPila = pPile-1;
            }

            // Full meter: player one takes the portal only if player two does not hold one and
            // none is running. Otherwise the blocking flares show until that changes.
            // numerPrizePlayer records the owner for scoring and slot storage.
            if (nivelPila == 10)
            {
                if (!portalActivadoPlayer2 && numerPortal == 0)
                {
                    numerPrizePlayer = 1;
                    pintaFlareBloque = false;
                    portalActivadoPlayer = true;
                    ActivePortal = true;
                }
                else if(!portalActivadoPlayer)
                    pintaFlareBloque = true;
            }

            // Same meter rule for player two, also capped at 10.
            if (pila2Stop)
            {
                int pPile = pila2.Power;
                if (pPile == 5)
                {
                    nivelPila2 = 10;
                }
                else
                {
                    nivelPila2 += pPile * 2;
                }
                if (nivelPila2 > 10)
                    nivelPila2 = 10;
                pila2Stop = false;
                pila2.pilaSelec = true;
                pila2.numPila = pPile-1;
            }

            // Player one's check runs first, so if both meters reach 10 on the same frame, player
            // one gets the portal and player two sees the flares.
            if (nivelPila2 == 10)
            {
                if (!portalActivadoPlayer && numerPortal == 0)
                {
                    numerPrizePlayer = 2;
                    pintaFlareBloque2 = false;
                    portalActivadoPlayer2 = true;
                    ActivePortal = true;
                }
                else if (!portalActivadoPlayer2)
                    pintaFlareBloque2 = true;
            }
            
            // NumerPortal returns 0 until the ball enters a window, so a claim can take several
            // frames. Until then numerPortal stays 0 and the switch below does nothing.
            if (ActivePortal)
            {
                numerPortal = NumerPortal();
            }
            
            // Cases 1–4 run the same flow, each with its own portal and water row. While the
            // portal is active: start the water when the ball is cut, decide the prize once the
            // ball is fully in, and lower the portal when the water is full. Once the portal
            // reports inactive: release it and empty the owner's meter.
            switch (numerPortal)
            {
                case 1:     
                    // Portal 1 sits on row 160, with its water at 600, 90.
                    if (portal1.Active)
                    {
                        waterX = 600;
                        waterY = 90;
                        portal1.update(gameTime);
                        // GetCutBola starts the water once. water.update then runs on every frame
                        // until the water reports FullWater.
                        if (bolas.GetCutBola && !water.active)
                        {
                            water.active = true;
                            playSound(bolaTragaSound, "bolaTragaPortal");
                            
                            
                        }
                        if (water.active)
                        {
                            water.update(gameTime);
                        }
                        // Runs only while the ball is fully inside and no slot light is
                        // travelling. The portal cue is stopped, and the ball number then picks
                        // between direct points and a slot.
                        if ((bolas.FullPortal) && !bolaLuzPanel.Active)
                            
                        {
                            if(portalSound.IsPlaying)
                                    portalSound.Stop(AudioStopOptions.Immediate);
                                // Balls 0, 1 and 2 are paid as points in the else branch further
                                // down; every other number goes toward the owner's slots.
                                if (bolas.GetNumerBola != 0 && bolas.GetNumerBola != 1 && bolas.GetNumerBola != 2)
                                {
                                    if (numerPrizePlayer == 1)
                                    {
                                        // Ball 3 belongs to slot 3 alone. If slot 3 does not hold
                                        // a 3, the light is sent to x 460; otherwise the ball is
                                        // paid as 250 points.
                                        if (bolas.GetNumerBola == 3)
                                        {
                                            if (bolaPrizeList[3].numer != 3)
                                            {
                                                luzPortaBolaX = 460;
                                                luzPortaBolaY = 600;
                                                bolaLuzPanel.Active = true;
                                                playSound(bolaTragaSound, "bolaTragaPortal");
                                                // Returning here skips the water check and the rest
                                                // of Update for this frame. From the next frame the
                                                // light is Active, so this decision is skipped while
                                                // it travels.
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
                                            // Other balls take the first empty slot from left to
                                            // right. Example: slots 0 and 1 full and slot 2 empty
                                            // sends the light to 100 + 240 = 340.
                                            for (int i = 0; i < 3; i++)
                                            {
                                                if (bolaPrizeList[i].numer == -1)
                                                {


                                                    luzPortaBolaX = 100 + (120 * i);
                                                    luzPortaBolaY = 600;
                                                    bolaLuzPanel.Active = true;
                                                    playSound(bolaTragaSound, "bolaTragaPortal");

                                                    return;
                                                }
                                            }
                                            // With slots 0–2 full, a surprise ball (5) still gets
                                            // in by replacing slot 0 or 1 at random. fuerzaCambiar
                                            // remembers which until the light arrives.
                                            if (bolas.GetNumerBola == 5)
                                            {
                                                int rand = Game1.Random.Next(0, 2);
                                                luzPortaBolaX = 100 + (120 * rand);
                                                luzPortaBolaY = 600;
                                                fuerzaCambiar = rand;

                                                bolaLuzPanel.Active = true;
                                                playSound(bolaTragaSound, "bolaTragaPortal");
                                                return;
                                            }
                                            else if (!plusScore)
                                            {
                                                plusScore = true;
                                                // A ball with no room is paid as 10 points per ball
                                                // number; for example, ball 12 adds 120.
                                                score1 += (bolas.GetNumerBola * 10);
                                            }
                                        }
                                    }
                                    // Same decision for player two, using slot x 740 + 120 × i and
                                    // x 1100 for slot 3.
                                    if (numerPrizePlayer == 2)
                                    {
                                        if (bolas.GetNumerBola == 3)
                                        {
                                            if (bolaPrizeList2[3].numer != 3)
                                            {
                                                luzPortaBolaX = 1100;
                                                luzPortaBolaY = 600;
                                                bolaLuzPanel.Active = true;
                                                playSound(bolaTragaSound, "bolaTragaPortal");
                                                return;
                                            }else if (!plusScore)
                                            {
                                                plusScore = true;
                                                score2 += 250;
                                            }
                                            
                                        }
                                        else
                                        {
                                            for (int i = 0; i < 3; i++)
                                            {
                                                if (bolaPrizeList2[i].numer == -1)
                                                {
                                                    luzPortaBolaX = 740 + (120 * i);
                                                    luzPortaBolaY = 600;
                                                    bolaLuzPanel.Active = true;
                                                    playSound(bolaTragaSound, "bolaTragaPortal");
                                                    return;
                                                }
                                            }
                                            if (bolas.GetNumerBola == 5)
                                            {
                                                int rand = Game1.Random.Next(0, 2);
                                                luzPortaBolaX = 740 + (120 * rand);
                                                luzPortaBolaY = 600;
                                                fuerzaCambiar2 = rand;
                                                bolaLuzPanel.Active = true;
                                                playSound(bolaTragaSound, "bolaTragaPortal");
                                                return;
                                            }
                                            else if (!plusScore)
                                            {
                                                plusScore = true;
                                                score2 += (bolas.GetNumerBola * 10);
                                            }
                                        }
                                    }
                                }
                                else if (!plusScore)
                                {
                                    // Point balls: 0 pays 100, 1 pays 10 and 2 pays 50, credited
                                    // to the portal owner. plusScore keeps this from repeating
                                    // while the ball stays inside.
                                    plusScore = true;
                                    int score =0;
                                    switch (bolas.GetNumerBola)
                                    {
                                        case 0:

                                            score += 100;
                                            break;
                                        case 1:
                                            score += 10;
                                            break;
                                        case 2:
                                            score += 50;
                                               break;
                                        case 3:
                                               score += 250;
                                                break;
                                        
                                    }
                                    // numerPrizePlayer is 1 or 2 here, so the else branch credits
                                    // player two.
                                    if (numerPrizePlayer == 1)
                                    {
                                        score1 +=(score );
                                        
                                    }
                                    else
                                    {
                                       score2 +=(score );
                                       
                                    }
                                     
                                }
                                
                        }
                        
                        // Full water ends the portal run. The portal is told to go down,
                        // FullPortal is cleared so the decision above stops, and the portal cue
                        // restarts.
                        if (water.FullWater)
                        {
                            water.FullWater = false;
                            portal1.SetDown = true;
                            bolas.FullPortal = false;
                            if (portalSound.IsPlaying)
                                portalSound.Stop(AudioStopOptions.Immediate);
                            portalSound = Sound.GetCue("SonidoPortal");
                            portalSound.Play();
                        }
                    }
                    else
                    {
                        // The portal has gone inactive. The owner's meter is emptied and its claim
                        // released, numerPortal returns to 0 so either player can claim again, and
                        // plusScore is rearmed for the next portal.
                        if (numerPrizePlayer == 1)
                        {
                            portalActivadoPlayer = false;
                                nivelPila = 0;
                        }
                        else
                        {
                            portalActivadoPlayer2 = false;
                                nivelPila2 = 0;
                        }
                        numerPortal = 0;
                        
                        plusScore = false;
                    }
                    break;
                // Portal 2 sits on row 280, with its water at 600, 210; the flow matches portal 1.
                case 2:
                    if (portal2.Active)
                    {
                        waterX = 600;
                        waterY = 210;
                        portal2.update(gameTime);
                        if (bolas.GetCutBola && !water.active)
                        {
                             water.active = true;
                            playSound(bolaTragaSound, "bolaTragaPortal");
                            
                        }
                        if (water.active)
                        {
                            water.update(gameTime);
                        }
                        // Same gate as portal 1: the ball must be fully in and no light
                        // travelling, and the cue is stopped before the number is read.
                        if (bolas.FullPortal && !bolaLuzPanel.Active)
                        {
                            if (portalSound.IsPlaying)
                                portalSound.Stop(AudioStopOptions.Immediate);
                            if (bolas.GetNumerBola != 0 && bolas.GetNumerBola != 1 && bolas.GetNumerBola != 2)
                            {
                                if (numerPrizePlayer == 1)
                                {
                                    if (bolas.GetNumerBola == 3)
                                    {
                                        if (bolaPrizeList[3].numer != 3)
                                        {
                                            luzPortaBolaX = 460;
                                            luzPortaBolaY = 600;
                                            bolaLuzPanel.Active = true;
                                            playSound(bolaTragaSound, "bolaTragaPortal");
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
                                        for (int i = 0; i < 3; i++)
                                        {
                                            if (bolaPrizeList[i].numer == -1)
                                            {
                                                luzPortaBolaX = 100 + (120 * i);
                                                luzPortaBolaY = 600;
                                                bolaLuzPanel.Active = true;
                                                playSound(bolaTragaSound, "bolaTragaPortal");

                                                return;
                                            }
                                        }
                                        // Example of the random replacement: rand 1 sends the
                                        // light to 220 for player one, or to 860 for player two.
                                        if (bolas.GetNumerBola == 5)
                                        {
                                            int rand = Game1.Random.Next(0, 2);
                                            luzPortaBolaX = 100 + (120 * rand);
                                            luzPortaBolaY = 600;
                                            fuerzaCambiar = rand;
                                            bolaLuzPanel.Active = true;
                                            playSound(bolaTragaSound, "bolaTragaPortal");
                                            return;
                                        }
                                        else if (!plusScore)
                                        {
                                            plusScore = true;
                                            score1 += (bolas.GetNumerBola * 10);
                                        }
                                    }
                                }
                                if (numerPrizePlayer == 2)
                                {
                                    if (bolas.GetNumerBola == 3)
                                    {
                                        if (bolaPrizeList2[3].numer != 3)
                                        {
                                            luzPortaBolaX = 1100;
                                            luzPortaBolaY = 600;
                                            bolaLuzPanel.Active = true;
                                            playSound(bolaTragaSound, "bolaTragaPortal");
                                            return;
                                        }
                                        else if (!plusScore)
                                        {
                                            plusScore = true;
                                            score2 += 250;
                                        }
                                        
                                    }
                                    else
                                    {
                                        for (int i = 0; i < 3; i++)
                                        {
                                            if (bolaPrizeList2[i].numer == -1)
                                            {
                                                luzPortaBolaX = 740 + (120 * i);
                                                luzPortaBolaY = 600;
                                                bolaLuzPanel.Active = true;
                                                playSound(bolaTragaSound, "bolaTragaPortal");

                                                return;
                                            }
                                        }
                                        if (bolas.GetNumerBola == 5)
                                        {
                                            int rand = Game1.Random.Next(0, 2);
                                            luzPortaBolaX = 740 + (120 * rand);
                                            luzPortaBolaY = 600;
                                            fuerzaCambiar2 = rand;
                                            bolaLuzPanel.Active = true;
                                            playSound(bolaTragaSound, "bolaTragaPortal");
                                            return;
                                        }
                                        else if (!plusScore)
                                        {
                                            plusScore = true;
                                            score2 += (bolas.GetNumerBola * 10);
                                        }
                                    }
                                }
                            }
                            else if (!plusScore)
                            {
                                // Point balls for portal 2: 100, 10 or 50 for balls 0, 1 and 2,
                                // added once per portal through plusScore.
                                plusScore = true;
                                int score = 0;
                                switch (bolas.GetNumerBola)
                                        {
                                            case 0:

                                                score += 100;
                                                break;
                                            case 1:
                                                score += 10;
                                                break;
                                            case 2:
                                                score += 50;
                                                break;
                                            case 3:
                                                score += 250;
                                                break;

                                        }
                                if (numerPrizePlayer == 1)
                                {
                                    score1 += (score );

                                }
                                else
                                {
                                    score2 += (score );

                                }

                            }
                            
                        }
                        // Full water lowers portal 2 and clears FullPortal; the owner's release
                        // happens once portal2 reports inactive.
                        if (water.FullWater)
                        {
                            water.FullWater = false;
                            portal2.SetDown = true;
                            bolas.FullPortal = false;
                            if (portalSound.IsPlaying)
                                portalSound.Stop(AudioStopOptions.Immediate);
                            portalSound = Sound.GetCue("SonidoPortal");
                            portalSound.Play();
                        }
                    }
                    else
                    {
                        // Portal 2 inactive: the owner's meter drops to 0, so that player has to
                        // refill it from piles before claiming again.
                        if (numerPrizePlayer == 1)
                        {
                            portalActivadoPlayer = false;
                            nivelPila = 0;
                        }
                        else
                        {
                            portalActivadoPlayer2 = false;
                            nivelPila2 = 0;
                        }
                        numerPortal = 0;
                        
                        plusScore = false;
                    }
                    break;
                // Portal 3 sits on row 400, with its water at 600, 330. NumerPortal opens it when
                // the ball's position is below 10.
                case 3:
                    if (portal3.Active)
                    {
                        waterX = 600;
                        waterY = 330;
                        portal3.update(gameTime);
                        if (bolas.GetCutBola && !water.active)
                        {
                             water.active = true;
                            playSound(bolaTragaSound, "bolaTragaPortal");
                            
                        }
                        if (water.active)
                        {
                            water.update(gameTime);
                        }
                        // Same gate as the other portals, and the same early returns once a light
                        // is sent.
                        if (bolas.FullPortal && !bolaLuzPanel.Active)
                            
                        {
                            if (portalSound.IsPlaying)
                                portalSound.Stop(AudioStopOptions.Immediate);
                            if (bolas.GetNumerBola != 0 && bolas.GetNumerBola != 1 && bolas.GetNumerBola != 2)
                            {
                                if (numerPrizePlayer == 1)
                                {
                                    if (bolas.GetNumerBola == 3)
                                    {
                                        if (bolaPrizeList[3].numer != 3)
                                        {
                                            luzPortaBolaX = 460;
                                            luzPortaBolaY = 600;
                                            bolaLuzPanel.Active = true;
                                            playSound(bolaTragaSound, "bolaTragaPortal");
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
                                        for (int i = 0; i < 3; i++)
                                        {
                                            if (bolaPrizeList[i].numer == -1)
                                            {
                                                luzPortaBolaX = 100 + (120 * i);
                                                luzPortaBolaY = 600;
                                                bolaLuzPanel.Active = true;
                                                playSound(bolaTragaSound, "bolaTragaPortal");
                                                return;
                                            }
                                        }
                                        // With slots 0–2 full, a surprise ball replaces slot 0 or
                                        // 1; slot 2 is never picked, because Next(0, 2) yields
                                        // only 0 or 1.
                                        if (bolas.GetNumerBola == 5)
                                        {
                                            int rand = Game1.Random.Next(0, 2);
                                            luzPortaBolaX = 100 + (120 * rand);
                                            luzPortaBolaY = 600;
                                            fuerzaCambiar = rand;
                                            bolaLuzPanel.Active = true;
                                            playSound(bolaTragaSound, "bolaTragaPortal");
                                            return;
                                        }
                                        else if (!plusScore)
                                        {
                                            plusScore = true;
                                            score1 += (bolas.GetNumerBola * 10);
                                        }
                                    }
                                }
                                if (numerPrizePlayer == 2)
                                {
                                    if (bolas.GetNumerBola == 3)
                                    {
                                        if (bolaPrizeList2[3].numer != 3)
                                        {
                                            luzPortaBolaX = 1100;
                                            luzPortaBolaY = 600;
                                            bolaLuzPanel.Active = true;
                                            playSound(bolaTragaSound, "bolaTragaPortal");
                                            return;
                                        }
                                        else if (!plusScore)
                                        {
                                            plusScore = true;
                                            score2 += 250;
                                        }
                                       
                                    }
                                    else
                                    {
                                        for (int i = 0; i < 3; i++)
                                        {
                                            if (bolaPrizeList2[i].numer == -1)
                                            {
                                                luzPortaBolaX = 740 + (120 * i);
                                                luzPortaBolaY = 600;
                                                bolaLuzPanel.Active = true;
                                                playSound(bolaTragaSound, "bolaTragaPortal");
                                                return;
                                            }
                                        }
                                        if (bolas.GetNumerBola == 5)
                                        {
                                            int rand = Game1.Random.Next(0, 2);
                                            luzPortaBolaX = 740 + (120 * rand);
                                            luzPortaBolaY = 600;
                                            fuerzaCambiar2 = rand;
                                            bolaLuzPanel.Active = true;
                                            playSound(bolaTragaSound, "bolaTragaPortal");
                                            return;
                                        }
                                        else if (!plusScore)
                                        {
                                            plusScore = true;
                                            score2 += (bolas.GetNumerBola * 10);
                                        }
                                    }
                                }
                            }
                            else if (!plusScore)
                            {
                                // Point balls for portal 3: 100, 10 or 50 for balls 0, 1 and 2.
                                // The switch has no case 3, as ball 3 takes the slot branch above.
                                plusScore = true;
                                int score = 0;
                                switch (bolas.GetNumerBola)
                                {
                                    case 0:

                                        score += 100;
                                        break;
                                    case 1:
                                        score += 10;
                                        break;
                                    case 2:
                                        score += 50;
                                        break;
                                    
                                }
                                if (numerPrizePlayer == 1)
                                {
                                    score1 += (score );

                                }
                                else
                                {
                                    score2 += (score );

                                }

                            }
                            
                        }
                        
                        // Full water lowers portal 3 and clears FullPortal, then restarts the
                        // portal cue for the closing effect.
                        if (water.FullWater)
                        {
                            water.FullWater = false;
                            portal3.SetDown = true;
                            bolas.FullPortal = false;
                            if (portalSound.IsPlaying)
                                portalSound.Stop(AudioStopOptions.Immediate);
                            portalSound = Sound.GetCue("SonidoPortal");
                            portalSound.Play();

                        }
                    }
                    else
                    {
                        // Portal 3 inactive: the owner's meter and claim are reset and plusScore
                        // rearmed, as for the other portals.
                        if (numerPrizePlayer == 1)
                        {
                            portalActivadoPlayer = false;
                                nivelPila = 0;
                        }
                        else
                        {
                            portalActivadoPlayer2 = false;
                                nivelPila2 = 0;
                        }
                        numerPortal = 0;
                        plusScore = false;
                    }
                    break;
                // Portal 4 sits on row 520, with its water at 600, 450. NumerPortal opens it for
                // positions between 100 and 150.
                case 4:
                    if (portal4.Active)
                    {
                        waterX = 600;
                        waterY = 450;
                        portal4.update(gameTime);
                        if (bolas.GetCutBola && !water.active)
                        {

                            water.active = true;
                            playSound(bolaTragaSound, "bolaTragaPortal");
                            
                        }
                        if (water.active)
                        {
                            water.update(gameTime);
                        }
                        // Same gate and slot rules as portals 1 to 3; the branches below differ
                        // only in which portal is lowered.
                        if (bolas.FullPortal && !bolaLuzPanel.Active)
                            
                        {
                            if (portalSound.IsPlaying)
                                portalSound.Stop(AudioStopOptions.Immediate);
                            if (bolas.GetNumerBola != 0 && bolas.GetNumerBola != 1 && bolas.GetNumerBola != 2)
                            {
                                if (numerPrizePlayer == 1)
                                {
                                    if (bolas.GetNumerBola == 3)
                                    {
                                        if (bolaPrizeList[3].numer != 3)
                                        {
                                            luzPortaBolaX = 460;
                                            luzPortaBolaY = 600;
                                            bolaLuzPanel.Active = true;
                                            playSound(bolaTragaSound, "bolaTragaPortal");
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
                                        for (int i = 0; i < 3; i++)
                                        {
                                            if (bolaPrizeList[i].numer == -1)
                                            {
                                                luzPortaBolaX = 100 + (120 * i);
                                                luzPortaBolaY = 600;
                                                bolaLuzPanel.Active = true;
                                                playSound(bolaTragaSound, "bolaTragaPortal");
                                                return;
                                            }
                                        }
                                        // Example for player one: slots holding 7, 9 and 12 plus a
                                        // ball 5 arriving picks slot 0 or 1, and the light goes to
                                        // 100 or 220.
                                        if (bolas.GetNumerBola == 5)
                                        {
                                            int rand = Game1.Random.Next(0, 2);
                                            luzPortaBolaX = 100 + (120 * rand);
                                            luzPortaBolaY = 600;
                                            fuerzaCambiar = rand;
                                            bolaLuzPanel.Active = true;
                                            playSound(bolaTragaSound, "bolaTragaPortal");
                                            return;
                                        }
                                        else if (!plusScore)
                                        {
                                            plusScore = true;
                                            score1 += (bolas.GetNumerBola * 10);
                                        }
                                    }
                                }
                                if (numerPrizePlayer == 2)
                                {
                                    if (bolas.GetNumerBola == 3)
                                    {
                                        if (bolaPrizeList2[3].numer != 3)
                                        {
                                            luzPortaBolaX = 1100;
                                            luzPortaBolaY = 600;
                                            bolaLuzPanel.Active = true;
                                            playSound(bolaTragaSound, "bolaTragaPortal");
                                            return;
                                        }
                                        else if (!plusScore)
                                        {
                                            plusScore = true;
                                            score2 += 250;
                                        }
                                        
                                    }
                                    else
                                    {
                                        for (int i = 0; i < 3; i++)
                                        {
                                            if (bolaPrizeList2[i].numer == -1)
                                            {
                                                luzPortaBolaX = 740 + (120 * i);
                                                luzPortaBolaY = 600;
                                                bolaLuzPanel.Active = true;
                                                playSound(bolaTragaSound, "bolaTragaPortal");
                                                return;
                                            }
                                        }
                                        if (bolas.GetNumerBola == 5)
                                        {
                                            int rand = Game1.Random.Next(0, 2);
                                            luzPortaBolaX = 740 + (120 * rand);
                                            luzPortaBolaY = 600;
                                            fuerzaCambiar2 = rand;
                                            bolaLuzPanel.Active = true;
                                            playSound(bolaTragaSound, "bolaTragaPortal");
                                            return;
                                        }
                                        else if (!plusScore)
                                        {
                                            plusScore = true;
                                            score2 += (bolas.GetNumerBola * 10);
                                        }
                                    }
                                }
                            }
                            else if (!plusScore)
                            {
                                // Point balls for portal 4: 100, 10 or 50 for balls 0, 1 and 2,
                                // paid to numerPrizePlayer's score.
                                plusScore = true;
                                int score = 0;
                                switch (bolas.GetNumerBola)
                                {
                                    case 0:

                                        score += 100;
                                        break;
                                    case 1:
                                        score += 10;
                                        break;
                                    case 2:
                                        score += 50;
                                        break;
                                    
                                }
                                if (numerPrizePlayer == 1)
                                {
                                    score1 += (score );

                                }
                                else
                                {
                                    score2 += (score );

                                }

                            }
                            
                        }
                        // Full water lowers portal 4; the switch keeps running through the active
                        // branch until portal4 reports inactive.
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
                        // Portal 4 inactive: the owner's meter and claim are reset and numerPortal
                        // returns to 0.
                        if (numerPrizePlayer == 1)
                        {
                            portalActivadoPlayer = false;
                            nivelPila = 0;
                        }
                        else
                        {
                            portalActivadoPlayer2 = false;
                            nivelPila2 = 0;
                        }
                        numerPortal = 0;
                        plusScore = false;
                    }
                    break;

            }

            // When the light reports that it has arrived, the ball is written into a slot chosen
            // by the same rules as the decision: ball 3 to slot 3, otherwise the first empty slot
            // of 0–2, otherwise slot fuerzaCambiar. BolaSet is raised and BolaPrize cleared, so
            // this runs once per arrival.
            if (bolaLuzPanel.BolaPrize)
            {
                bolaLuzPanel.BolaSet = true;
                bolaLuzPanel.BolaPrize = false;
                if (numerPrizePlayer == 1)
                {
                    if (bolas.GetNumerBola == 3)
                    {

                        bolaPrizeList[3].numer = bolas.GetNumerBola;
                        luzPortaBolaX = 460;
                        luzPortaBolaY = 600;
                        return;
                    }
                    else
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            if (bolaPrizeList[i].numer == -1)
                            {
                                bolaPrizeList[i].numer = bolas.GetNumerBola;
                                luzPortaBolaX = 100 + (120 * i);
                                luzPortaBolaY = 600;
                                return;
                            }
                        }
                        // Reached only when slots 0–2 are still full on arrival. fuerzaCambiar, 0
                        // or 1, names the slot whose ball is overwritten.
                        bolaPrizeList[fuerzaCambiar].numer = bolas.GetNumerBola;
                        luzPortaBolaX = 100 + (120 * fuerzaCambiar);
                        luzPortaBolaY = 600;
                    }
                }
                else
                {
                    // Player two's storage follows the same order: slot 3 at 1100 for ball 3, then
                    // x 740 + 120 × i, then fuerzaCambiar2.
                    if (bolas.GetNumerBola == 3)
                    {
                        
                        bolaPrizeList2[3].numer = bolas.GetNumerBola;
                        luzPortaBolaX = 1100;
                        luzPortaBolaY = 600;
                        return;
                    }
                    else
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            if (bolaPrizeList2[i].numer == -1)
                            {
                                bolaPrizeList2[i].numer = bolas.GetNumerBola;
                                luzPortaBolaX = 740 + (120 * i);
                                luzPortaBolaY = 600;
                                return;
                            }
                        }
                        bolaPrizeList2[fuerzaCambiar2].numer = bolas.GetNumerBola;
                        luzPortaBolaX = 740 + (120 * fuerzaCambiar2);
                        luzPortaBolaY = 600;
                    }
                }
            }

            // The light advances only while Active. On the frame it is started, the early return
            // skips this call, so it first moves on the next frame.
            if (bolaLuzPanel.Active)
            {
                bolaLuzPanel.update(gameTime);
                   
            }
            


            // Recorded here for GetIsPortalActive, after the portal switch has had its chance to
            // reset numerPortal.
            if (numerPortal == 0)
                isPortalActive = false;
            else
                isPortalActive = true;

            // While both players wait in nextLevel and no portal runs, the ball is reinitialised
            // on every such frame, not just once.
            if (statePlayer1 == PlayerState.nextLevel && statePlayer2 == PlayerState.nextLevel && numerPortal == 0)
            {
                bolas.ReInicialize();
            }
            
                // readyNextLevel makes this block run once. Both players' clock offsets and time
                // stops are cleared, and the flag is raised for outside code.
                if (statePlayer1 == PlayerState.nextLevel && statePlayer2 == PlayerState.nextLevel && numerPortal == 0 && !readyNextLevel)
                {
                    oldTime = 0;
                    tiempoExtra = 0;
                    oldTime2 = 0;
                    tiempoExtra2 = 0;
                    timeStop = false;
                    timeStop2 = false;
                    readyNextLevel = true;
                }

                // A selector reports a cut once; the flag is cleared before CutBola runs, so each
                // cut is handled a single time.
                if (selectPlayerOne.ActiveCutBola)
                {
                    selectPlayerOne.ActiveCutBola = false;
                    CutBola(selectPlayerOne.GetPosCut);
                }

                if (selectPlayerTwo.ActiveCutBola)
                {
                    selectPlayerTwo.ActiveCutBola = false;
                    CutBola2(selectPlayerTwo.GetPosCut);
                }


                // Selectors are frozen outside play. The steal checks further down can override
                // this for the rival while a steal is active.
                if (statePlayer1 == PlayerState.play)
                {
                    selectPlayerOne.SetPlayerStop = false;
                }
                else
                {
                    selectPlayerOne.SetPlayerStop = true;
                }
                if (statePlayer2 == PlayerState.play)
                {
                    selectPlayerTwo.SetPlayerStop = false;
                }
                else
                {
                    selectPlayerTwo.SetPlayerStop = true;
                }

                // While player two is stealing, player one's selector is not updated. After more
                // than 40 units of timeLive, player two's steal ends and its selector returns to
                // 720. Example: a steal begun at 200 ends once timeLive passes 240.
                if (Game1.player2 != null && !Game1.player2.LadronActive )
                {
                    selectPlayerOne.Update(gameTime);
                }
                else if (timeLive > oldTimeLadron2 + 40)
                {
                    Game1.player2.LadronActive =false;
                    selectPlayerTwo.SetXini = 720;
                    selectPlayerTwo.SetX = 0;
                    
                }

                // Mirror for player one's steal: player two's selector is held, and on timeout
                // player one's selector returns to 80.
                if (Game1.player1 != null && !Game1.player1.LadronActive)
                {
                    selectPlayerTwo.Update(gameTime);
                }
                else if (timeLive > oldTimeLadron + 40)
                {
                    Game1.player1.LadronActive = false;
                    selectPlayerOne.SetXini = 80;
                    selectPlayerOne.SetX = 0;
                }
                
                
                // Blocking overlays advance only while active; Render draws them under the same
                // condition.
                if (bloqueoPlayer1.BloqueoActive)
                {
                    bloqueoPlayer1.update(gameTime);
                }

                if (bloqueoPlayer2.BloqueoActive)
                {
                    bloqueoPlayer2.update(gameTime);
                }
                // While a player's Bomba flag is set, each hit also requests vibration on that
                // player. Vibracion is cleared on any frame without a bomb.
                if (Game1.player2.Bomba)
                {
                    // timeBomba2 is scaled by 10 per second, so a hit happens roughly every tenth
                    // of a second. Player two's bomb keeps its own timer and column, zoneX2.
                    timeBomba2 += 10.0f * (float)gameTime.ElapsedGameTime.TotalSeconds;

                    if (timeBomba2 > 1.0f)
                    {
                        Game1.player2.Vibracion = true;

                        timeBomba2 = 0.0f;
                        // The column's slot is emptied before Bomba moves zoneX2 on, so successive
                        // hits empty slots 0, 1, 2 and then 3.
                        bolaPrizeList2[zoneX2].numer = -1;
                        Bomba(720, ref zoneX2);
                        // zoneX2 has already been advanced by Bomba. Reaching 0 means all four
                        // columns have been hit.
                        if (zoneX2 == 0)
                            Game1.player2.Bomba = false;
                    }
                }
                else
                {
                    Game1.player2.Vibracion = false;
                }

                // Same timing for player one's bomb, centred on x 80, so the explosions fall at
                // 120, 240, 360 and 480.
                if (Game1.player1.Bomba)
                {
                    timeBomba += 10.0f * (float)gameTime.ElapsedGameTime.TotalSeconds;

                    if (timeBomba > 1.0f)
                    {
                        Game1.player1.Vibracion = true;

                        timeBomba = 0.0f;
                        bolaPrizeList[zoneX].numer = -1;
                        Bomba(80, ref zoneX);
                        if (zoneX == 0)
                            Game1.player1.Bomba = false;

                    }
                }
                else
                {
                    Game1.player1.Vibracion = false;
                }
                // Overrides the state-based freeze set earlier. While player one steals, player
                // two's selector stays stopped; otherwise it is released only if player two is in
                // play.
                if (Game1.player1 != null && Game1.player1.LadronActive)
                {
                    selectPlayerTwo.SetPlayerStop = true;
                }
                else if (Game1.player2 != null && statePlayer2 ==PlayerState.play)
                {
                    selectPlayerTwo.SetPlayerStop = false;
                }

                // Mirror for player two's steal: player one's selector is held until the steal
                // ends, then released only in play.
                if (Game1.player2 != null && Game1.player2.LadronActive)
                {
                    selectPlayerOne.SetPlayerStop = true;
                }
                else if (Game1.player1 != null && statePlayer1 == PlayerState.play)
                {
                    selectPlayerOne.SetPlayerStop = false;
                }

                // Popups animate only while Active; CutBola and CutBola2 start them.
                if (puntosExtras.Active)
                {
                    puntosExtras.update(gameTime);
                }

                if (puntosExtras2.Active)
                {
                    puntosExtras2.update(gameTime);

                }
        }

        /// <summary>
        /// Sets the explosion centre for the next bomb hit and moves to the next of four slot
        /// columns of that player's zone. For example, x = 720 with zone = 1 gives 720 + 120 + 40 =
        /// 880. zone cycles 0, 1, 2, 3, 0, so a bomb runs for four hits before zone wraps to 0 and
        /// Update clears the Bomba flag.
        /// </summary>
        public void Bomba(int x, ref int zone)
        {
            numeroExplosion = x + (zone * 120) + 40;
            zone++;
            if (zone > 3)
            {
                zone = 0;
            }
        }

        /// <summary>
        /// Applies a cut by player one's selector at slot x. During a steal, x is one of player
        /// two's slots and the ball moves to player one. Otherwise the ball in player one's own
        /// slot is spent for its effect and the slot emptied. Cutting an empty slot plays the
        /// not-active cue and changes nothing.
        /// </summary>
        public void CutBola(int x)
        {
            if (Game1.player1 != null && Game1.player1.LadronActive)
            {
                // Stealing slot 3 ends the steal either way, and the selector goes back to 80. If
                // player one's own slot 3 is already filled, the rival's ball is discarded for
                // 60000 points and a Cuantos 2 popup. Otherwise the ball moves across.
                if (x == 1100)
                {
                    if (bolaPrizeList2[3].numer == -1)
                    {
                        playSound(bolaNoActivaSound, "bolaNoActiva");
                        return;
                    }
                    else
                    {
                        if (bolaPrizeList[3].numer != -1)
                        {
                            playSound(puntosExtrasSound, "sonidoPuntosExtras");
                            puntosExtras.Xini = bolaPrizeList[3].x - 136;
                            puntosExtras.Yini = bolaPrizeList[3].y;
                            puntosExtras.Cuantos = 2;
                            puntosExtras.Active = true;
                            score1 += 60000;
                            Game1.player1.LadronActive = false;
                            selectPlayerOne.SetXini = 80;
                            selectPlayerOne.SetX = 0;
                            bolaPrizeList2[3].numer = -1;

                        }
                        else
                        {
                            bolaPrizeList[3].numer = bolaPrizeList2[3].numer;
                            bolaPrizeList2[3].numer = -1;
                            Game1.player1.LadronActive = false;
                            selectPlayerOne.SetXini = 80;
                            selectPlayerOne.SetX = 0;
                        }

                    }
                }
                else
                {
                    // Stealing from slots 0–2 puts the ball into player one's first empty slot.
                    // With all three full nothing moves, and the steal stays until the Update
                    // timeout.
                    for (int i = 0; i < 3; i++)
                    {
                        if (x == bolaPrizeList2[i].x)
                        {
                            if (bolaPrizeList2[i].numer == -1)
                            {
                                playSound(bolaNoActivaSound, "bolaNoActiva");
                                return;
                            }

                            for (int j = 0; j < 3; j++)
                            {
                                if (bolaPrizeList[j].numer == -1)
                                {
                                    bolaPrizeList[j].numer = bolaPrizeList2[i].numer;
                                    bolaPrizeList2[i].numer = -1;
                                    Game1.player1.LadronActive = false;
                                    selectPlayerOne.SetXini = 80;
                                    selectPlayerOne.SetX = 0;
                                    return;
                                }
                            }

                        }
                    }
                }
            }
            else
            {
                // Cutting player one's slot 3 empties it, raises Comodin and sets the explosion at
                // 460 + 40 = 500.
                if (x == 460)
                {
                    if (bolaPrizeList[3].numer != -1)
                    {
                        bolaPrizeList[3].numer = -1;
                        comodinActive = true;
                        numeroExplosion = bolaPrizeList[3].x + 40;
                    }
                    else
                    {
                        playSound(bolaNoActivaSound, "bolaNoActiva");
                        
                    }
                }

                else
                {

                    // The selector's x must match one of slots 0–2 exactly; any other x does
                    // nothing.
                    for (int i = 0; i < 3; i++)
                    {
                        if (x == bolaPrizeList[i].x)
                        {

                            if (bolaPrizeList[i].numer == -1)
                            {
                                playSound(bolaNoActivaSound, "bolaNoActiva");
                                return;
                            }
                            // Checks that refuse a ball without spending it. Balls 4, 7 and 8 need
                            // player two in play and not already under that effect (SetEjes,
                            // Bloqueo, ActiveEfecto). Ball 10 needs a ball in any of player two's
                            // four slots and no steal of player one's running. Ball 12 needs
                            // player two's ActiveNumeros.
                            if (Game1.player2 != null && Game1.player1 != null)
                            {
                                switch (bolaPrizeList[i].numer)
                                {
                                    case 4:
                                        if (Game1.player2.SetEjes || statePlayer2 != PlayerState.play)
                                        {
                                            playSound(bolaNoActivaSound, "bolaNoActiva");
                                            return;
                                        }
                                        break;
                                    case 7:
                                        if (Game1.player2.Bloqueo || statePlayer2 != PlayerState.play)
                                        {
                                            playSound(bolaNoActivaSound, "bolaNoActiva");
                                            return;
                                        }
                                        break;
                                    case 8:
                                        if (Game1.player2.ActiveEfecto || statePlayer2 != PlayerState.play)
                                        {
                                            playSound(bolaNoActivaSound, "bolaNoActiva");
                                            return;
                                        }
                                        break;
                                    case 10:
                                        int numero = -1;
                                        // Keeps the last non-empty number found, though only
                                        // whether any exists matters for the check below.
                                        for (int j = 0; j < 4; j++)
                                        {
                                            if (bolaPrizeList2[j].numer != -1)
                                            {
                                                numero = bolaPrizeList2[j].numer;
                                            }
                                        }
                                        if (numero == -1)
                                        {
                                            playSound(bolaNoActivaSound, "bolaNoActiva");
                                            return;
                                        }
                                        // A second steal ball is refused while player one's steal
                                        // is still running.
                                        if (Game1.player1.LadronActive)
                                        {
                                            playSound(bolaNoActivaSound, "bolaNoActiva");
                                            return;
                                        }
                                        break;
                                    case 12:
                                        if (!Game1.player2.ActiveNumeros)
                                        {
                                            playSound(bolaNoActivaSound, "bolaNoActiva");
                                            return;
                                        }
                                        break;
                                }
                            }
                            // A steal ball sets its explosion later, and only if the steal
                            // actually starts.
                            if(bolaPrizeList[i].numer != 10)
                                numeroExplosion = bolaPrizeList[i].x + 40;
                            // Spending a ball: most effects land on player two through its flags.
                            // Ball 11 gives player one more time and ball 14 freezes player one's
                            // own clock. Ball 13 takes time from player two.
                            switch (bolaPrizeList[i].numer)
                            {
                                case 4:
                                    invertir2 = true;
                                    playSound(invertirSound, "sonidoInvertir");
                                    break;
                                // A surprise ball rolls for a random effect. aFavor is true for
                                // Next values 0–50 (51 of 100). A favourable roll draws from 0–14,
                                // an unfavourable one from 4–14, so the point prizes (0–2) only
                                // come with a favourable roll. Rolls of 3 and 5 are re-drawn. A
                                // thief roll is accepted only when there is a ball to steal: the
                                // rival's when favourable, otherwise another of player one's own.
                                case 5:
                                    // Resetting the surprise timer lets Render stamp it afresh for
                                    // the next surprise ball that appears.
                                    timeSorpresa = 0;

                                    bool aFavor;
                                    if (Game1.Random.Next(0, 100) > 50)
                                        aFavor = false;
                                    else
                                        aFavor = true;
                                    bool finish = false;
                                    int sorpresa;
                                    do
                                    {
                                        sorpresa = aFavor ? Game1.Random.Next(0, 15) : Game1.Random.Next(4, 15);
                                        if (sorpresa != 5 && sorpresa != 3)
                                            finish = true;
                                        if (sorpresa == 10)
                                        {
                                            int numeroAux = -1;
                                            // k != i leaves out the slot being spent, which still
                                            // holds the 5 at this point, so the unfavourable thief
                                            // needs a different ball of player one's.
                                            for (int k = 0; k < 4; k++)
                                            {
                                                if (aFavor)
                                                {
                                                    if (bolaPrizeList2[k].numer != -1)
                                                        numeroAux = bolaPrizeList2[k].numer;
                                                }
                                                else if (k != i && bolaPrizeList[k].numer != -1)
                                                    numeroAux = bolaPrizeList[k].numer;
                                            }
                                            if (numeroAux == -1)
                                                finish = false;
                                            else
                                                finish = true;
                                        }
                                    } while (!finish);

                                    // Outcomes 0–2 pay 20000, 40000 or 60000 with a popup. For the
                                    // harmful effects (4, 6–10, 12, 13), a favourable roll aims at
                                    // player two if player two is in play, otherwise at player
                                    // one. An unfavourable roll aims at player one. For 11 (more
                                    // time) and 14 (clock stop), favourable helps player one and
                                    // unfavourable helps player two when in play.
                                    switch (sorpresa)
                                    {
                                        // The popup sits 136 pixels left of the spent slot; slot x
                                        // 220 puts it at 84.
                                        case 0:
                                            playSound(puntosExtrasSound, "sonidoPuntosExtras");
                                            puntosExtras.Xini = bolaPrizeList[i].x - 136;
                                            puntosExtras.Yini = bolaPrizeList[i].y;
                                            puntosExtras.Cuantos = 0;
                                            puntosExtras.Active = true;
                                            score1 += (20000);
                                            break;
                                        case 1:
                                            playSound(puntosExtrasSound, "sonidoPuntosExtras");
                                            puntosExtras.Xini = bolaPrizeList[i].x - 136;
                                            puntosExtras.Yini = bolaPrizeList[i].y;
                                            puntosExtras.Cuantos = 1;
                                            puntosExtras.Active = true;
                                            score1 += (40000);
                                            break;
                                        case 2:
                                            playSound(puntosExtrasSound, "sonidoPuntosExtras");
                                            puntosExtras.Xini = bolaPrizeList[i].x - 136;
                                            puntosExtras.Yini = bolaPrizeList[i].y;
                                            puntosExtras.Cuantos = 2;
                                            puntosExtras.Active = true;
                                            score1 += (60000);
                                            break;
                                        // A favourable inversion falls back on player one when
                                        // player two is out of play, so the roll is never wasted.
                                        case 4:
                                            if (aFavor)
                                            {
                                                if (statePlayer2 == PlayerState.play)
                                                {
                                                    invertir2 = true;
                                                    playSound(invertirSound, "sonidoInvertir");
                                                }
                                                else
                                                {
                                                    playSound(invertirSound, "sonidoInvertir");
                                                    invertir = true;
                                                }
                                            }
                                            else
                                            {
                                                invertir = true;
                                                playSound(invertirSound, "sonidoInvertir");
                                            }
                                            break;
                                        case 6:
                                            if (aFavor)
                                            {
                                                if (statePlayer2 == PlayerState.play)
                                                {
                                                    playSound(bombaSound, "explosion");
                                                    Game1.player2.Bomba = true;
                                                }
                                                else
                                                {
                                                    playSound(bombaSound, "explosion");
                                                    Game1.player1.Bomba = true;
                                                }
                                            }
                                            else
                                            {
                                                playSound(bombaSound, "explosion");
                                                Game1.player1.Bomba = true;
                                            }
                                            break;
                                        case 7:
                                            if (aFavor)
                                            {
                                                if (statePlayer2 == PlayerState.play)
                                                {
                                                    playSound(bloqueoSound, "bloqueo");
                                                    bloqueo2 = true;
                                                }
                                                else
                                                {
                                                    playSound(bloqueoSound, "bloqueo");
                                                    bloqueo = true;
                                                }
                                            }
                                            else
                                            {
                                                playSound(bloqueoSound, "bloqueo");
                                                bloqueo = true;
                                            }
                                            break;
                                        case 8:
                                            if (aFavor)
                                            {
                                                if (statePlayer2 == PlayerState.play)
                                                {
                                                    playSound(distosionSound, "distorsion");
                                                    distorsion2 = true;
                                                }
                                                else
                                                {
                                                    playSound(distosionSound, "distorsion");
                                                    distorsion = true;
                                                }
                                            }
                                            else
                                            {
                                                playSound(distosionSound, "distorsion");
                                                distorsion = true;
                                            }
                                            break;
                                        // The smoke cue plays before the side is chosen; the side
                                        // follows the same rule as the other harmful effects.
                                        case 9:
                                            playSound(humoSound, "sonidoHumo");
                                            if (aFavor)
                                            {
                                                if (statePlayer2 == PlayerState.play)
                                                    smoke2 = true;
                                                else
                                                    smoke = true;
                                            }
                                            else
                                            {
                                                smoke = true;
                                            }
                                            break;
                                        // A favourable thief lets player one steal. The selector
                                        // jumps to 720, over player two's slots, and the Update
                                        // timeout counts from oldTimeLadron. The surprise loop has
                                        // already made sure player two holds a ball.
                                        case 10:
                                            playSound(ladronSound, "sonidoLadron");
                                            if (aFavor)
                                            {
                                                oldTimeLadron = timeLive;
                                                numeroExplosion = bolaPrizeList[i].x + 40;
                                                Game1.player1.LadronActive = true;
                                                selectPlayerOne.SetXini = 720;
                                                selectPlayerOne.SetX = 0;
                                            }
                                            else if (statePlayer2 == PlayerState.play)
                                            {
                                                int numeroPropio = -1;
                                                for (int k = 0; k < 4; k++)
                                                {
                                                    if (bolaPrizeList[k].numer != -1)
                                                    {
                                                        numeroPropio = bolaPrizeList[k].numer;
                                                    }
                                                }
                                                if (numeroPropio == -1)
                                                {
                                                    return;
                                                }
                                                // An unfavourable thief with player two in play lets
                                                // player two steal. Its selector jumps to 80, over
                                                // player one's slots, and its own timeout counts
                                                // from oldTimeLadron2.
                                                oldTimeLadron2 = timeLive;
                                                Game1.player2.LadronActive = true;
                                                selectPlayerTwo.SetXini = 80;
                                                selectPlayerTwo.SetX = 0;
                                            }
                                            else
                                            {
                                                oldTimeLadron = timeLive;
                                                numeroExplosion = bolaPrizeList[i].x + 40;
                                                Game1.player1.LadronActive = true;
                                                selectPlayerOne.SetXini = 720;
                                                selectPlayerOne.SetX = 0;
                                            }
                                            break;
                                        // More time: the offset drops by 75 but is clamped so the
                                        // clock never shows below 0. Example while running:
                                        // timeLive 50 gives 50 − 75 < 0, so tiempoExtra becomes
                                        // −50 and the clock shows 0. While stopped, the 75 is
                                        // undone and lookTime1 subtracted instead, so oldTime +
                                        // tiempoExtra also comes to 0.
                                        case 11:
                                            playSound(masTiempoSound, "mastiempo");
                                            if (aFavor)
                                            {
                                                tiempoExtra -= 75;
                                                int restante;
                                                if (timeStop)
                                                    restante = (oldTime + tiempoExtra);
                                                else
                                                    restante = (timeLive + tiempoExtra);
                                                if (restante < 0)
                                                {
                                                    if (timeStop)
                                                    {
                                                        tiempoExtra += 75;
                                                        tiempoExtra -= lookTime1;
                                                    }
                                                    else
                                                    {
                                                        tiempoExtra = -1 * timeLive;
                                                    }
                                                }
                                            }
                                            else if (statePlayer2 == PlayerState.play)
                                            {
                                                tiempoExtra2 -= 75;
                                                int restante;
                                                if (timeStop2)
                                                    restante = (oldTime2 + tiempoExtra2);
                                                else
                                                    restante = (timeLive + tiempoExtra2);
                                                if (restante < 0)
                                                {
                                                    if (timeStop2)
                                                    {
                                                        tiempoExtra2 += 75;
                                                        tiempoExtra2 -= lookTime2;
                                                    }
                                                    else
                                                    {
                                                        tiempoExtra2 = -1 * timeLive;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                tiempoExtra -= 75;
                                                int restante;
                                                if (timeStop)
                                                    restante = (oldTime + tiempoExtra);
                                                else
                                                    restante = (timeLive + tiempoExtra);
                                                if (restante < 0)
                                                {
                                                    if (timeStop)
                                                    {
                                                        tiempoExtra += 75;
                                                        tiempoExtra -= lookTime1;
                                                    }
                                                    else
                                                    {
                                                        tiempoExtra = -1 * timeLive;
                                                    }
                                                }
                                            }
                                            break;
                                        // The quitaNumeros flags are only raised here; outside
                                        // code acts on them and clears them.
                                        case 12:
                                            playSound(quitaNumerosSound, "quitaNumerosSound");
                                            if (aFavor)
                                            {
                                                if (statePlayer2 == PlayerState.play)
                                                    quitaNumeros2 = true;
                                                else
                                                    quitaNumeros = true;
                                            }
                                            else
                                            {
                                                quitaNumeros = true;
                                            }
                                            break;
                                        // Adding 75 to an offset moves that player's clock 75
                                        // units closer to 521.
                                        case 13:
                                            playSound(quitaTiempoSound, "sonidoQuitaTiempo");
                                            if (aFavor)
                                            {
                                                if (statePlayer2 == PlayerState.play)
                                                    tiempoExtra2 += 75;
                                                else
                                                    tiempoExtra += 75;
                                            }
                                            else
                                            {
                                                tiempoExtra += 75;
                                            }
                                            break;
                                        // A fresh stop freezes the clock for 75 units from now; a
                                        // stop already running is lengthened by 75 instead of
                                        // restarting. Example: a stop begun at timeLive 100 and a
                                        // second one at 150 make tiempoParado 150, so the clock
                                        // resumes at 250.
                                        case 14:
                                            if (aFavor)
                                            {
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
                                            }
                                            else if (statePlayer2 == PlayerState.play)
                                            {
                                                if (!timeStop2)
                                                {
                                                    tiempoParado2 = 75;
                                                    timeStop2 = true;
                                                    oldTime2 = timeLive;
                                                }
                                                else
                                                {
                                                    tiempoParado2 += 75;
                                                }
                                            }
                                            else if (!timeStop)
                                            {
                                                tiempoParado = 75;
                                                timeStop = true;
                                                oldTime = timeLive;
                                            }
                                            else
                                            {
                                                tiempoParado += 75;
                                            }
                                            playSound(paraTiempoSound, "sonidoParaTiempo");
                                            break;
                                    }
								
									break;
                                // A direct bomb always targets player two; Update then hits player
                                // two's four slots one by one, about every tenth of a second.
                                case 6:
                                    Game1.player2.Bomba = true;
                                    playSound(bombaSound, "explosion");

                                    break;
                                // A direct block on player two; the checks above already refused
                                // the ball if player two was blocked or out of play.
                                case 7:
                                    bloqueo2 = true;
                                    playSound(bloqueoSound, "bloqueo");
                                    break;
                                case 8:
                                    distorsion2 = true;
                                    playSound(distosionSound, "distorsion");
                                    break;
                                case 9:
                                    playSound(humoSound, "sonidoHumo");
                                    smoke2 = true;
                                    break;
                                // A direct thief starts player one's steal only when player two
                                // has a ball. The explosion is set here because the common
                                // assignment above skips ball 10.
                                case 10:
                                    playSound(ladronSound, "sonidoLadron");
                                    int numero = -1;
                                    for (int k = 0; k < 4; k++)
                                    {
                                        if (bolaPrizeList2[k].numer != -1)
                                        {
                                            numero = bolaPrizeList2[k].numer;
                                        }
                                    }
                                    if (numero == -1)
                                    {

                                        return;
                                    }
                                    oldTimeLadron = timeLive;

                                    numeroExplosion = bolaPrizeList[i].x + 40;
                                    Game1.player1.LadronActive = true;
                                    selectPlayerOne.SetXini = 720;
                                    selectPlayerOne.SetX = 0;
                                    break;
                                // Direct more-time ball, with the same clamp as the surprise
                                // version. Example while stopped: oldTime 400 and tiempoExtra 0
                                // give −75, and 400 − 75 = 325 is not below 0. The offset stands
                                // and the frozen clock shows 325 on the next Render.
                                case 11:
                                    playSound(masTiempoSound, "mastiempo");

                                    tiempoExtra -= 75;
                                    int resultado;
                                    if (timeStop)
                                    {
                                        resultado = (oldTime + tiempoExtra);
                                    }
                                    else
                                    {
                                        resultado = (timeLive + tiempoExtra);
                                    }
                                    if (resultado < 0)
                                    {
                                        if (timeStop)
                                        {
                                            tiempoExtra += 75;
                                            tiempoExtra -= lookTime1;
                                        }
                                        else
                                        {
                                            tiempoExtra = -1 * timeLive;
                                        }
                                    }

                                    break;
                                // A direct time-loss ball always lands on player two, with no
                                // check on player two's phase.
                                case 13:
                                    playSound(quitaTiempoSound, "sonidoQuitaTiempo");
                                    tiempoExtra2 += 75;
                                    break;
                                // A direct stop freezes player one's clock, or lengthens a stop
                                // already running by 75.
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
                                    playSound(paraTiempoSound, "sonidoParaTiempo");
                                    break;
                                // Ball 12 gets here only when player two's ActiveNumeros was set,
                                // checked above; it raises QuitaNumeros2 for outside code.
                                case 12:
                                    playSound(quitaNumerosSound, "quitaNumerosSound");
                                    QuitaNumeros2 = true;
                                    break;
                            }


                            // The slot is emptied last, so any return above leaves the ball in
                            // place for another try.
                            bolaPrizeList[i].numer = -1;

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Mirror of CutBola for player two. Steals take player one's balls and send the selector
        /// back to 720, slot 3 sits at 1100, and effects mostly land on player one. Explosions for
        /// ordinary balls go to numeroExplosion2, while steals and slot 3 write numeroExplosion.
        /// </summary>
        public void CutBola2(int x)
        {
            if (Game1.player2 != null && Game1.player2.LadronActive)
            {
                // Stealing player one's slot 3 at x 460 follows the same rule as CutBola: with
                // player two's own slot 3 filled, 60000 points; otherwise the ball moves across.
                if (x == 460)
                {
                    if (bolaPrizeList[3].numer == -1)
                    {
                        playSound(bolaNoActivaSound, "bolaNoActiva");
                        return;
                    }
                    else
                    {
                        if (bolaPrizeList2[3].numer != -1)
                        {
                            playSound(puntosExtrasSound, "sonidoPuntosExtras");
                            puntosExtras2.Xini = bolaPrizeList2[3].x - 136;
                            puntosExtras2.Yini = bolaPrizeList2[3].y;
                            puntosExtras2.Cuantos = 2;
                            puntosExtras2.Active = true;
                            score2 += 60000;
                            Game1.player2.LadronActive = false;
                            selectPlayerTwo.SetXini = 720;
                            selectPlayerTwo.SetX = 0;
                            bolaPrizeList[3].numer = -1;

                        }
                        else
                        {
                            bolaPrizeList2[3].numer = bolaPrizeList[3].numer;
                            bolaPrizeList[3].numer = -1;
                            Game1.player2.LadronActive = false;
                            selectPlayerTwo.SetXini = 720;
                            selectPlayerTwo.SetX = 0;
                        }

                    }
                }
                else
                {
                    // Stealing from player one's slots 0–2 fills player two's first empty slot.
                    // With all three full nothing moves, and the steal waits for the Update
                    // timeout.
                    for (int i = 0; i < 3; i++)
                    {
                        if (x == bolaPrizeList[i].x)
                        {
                            if (bolaPrizeList[i].numer == -1)
                            {
                                playSound(bolaNoActivaSound, "bolaNoActiva");
                                return;
                            }

                            for (int j = 0; j < 3; j++)
                            {
                                if (bolaPrizeList2[j].numer == -1)
                                {
                                    bolaPrizeList2[j].numer = bolaPrizeList[i].numer;
                                    bolaPrizeList[i].numer = -1;
                                    Game1.player2.LadronActive = false;
                                    selectPlayerTwo.SetXini = 720;
                                    selectPlayerTwo.SetX = 0;
                                    return;
                                }
                            }

                        }
                    }
                }
            }
            else
            {
                // Cutting player two's slot 3 raises Comodin2, with the explosion at 1100 + 40 =
                // 1140.
                if (x == 1100)
                {
                    if (bolaPrizeList2[3].numer != -1)
                    {
                        bolaPrizeList2[3].numer = -1;
                        comodinActive2 = true;
                        numeroExplosion = bolaPrizeList2[3].x + 40;
                    }
                    else
                    {
                        playSound(bolaNoActivaSound, "bolaNoActiva");
                        
                    }

                }
                else
                {
                    for (int i = 0; i < 3; i++)
                    {
                        if (x == bolaPrizeList2[i].x)
                        {
                            if (bolaPrizeList2[i].numer == -1)
                            {
                                playSound(bolaNoActivaSound, "bolaNoActiva");
                                return;
                            }

                            // The same refusals as in CutBola, checked against player one:
                            // SetEjes, Bloqueo, ActiveEfecto, play state, a ball to steal and
                            // ActiveNumeros.
                            if (Game1.player2 != null && Game1.player1 != null)
                            {
                                switch (bolaPrizeList2[i].numer)
                                {
                                    case 4:
                                        if (Game1.player1.SetEjes || statePlayer1 != PlayerState.play)
                                        {
                                            playSound(bolaNoActivaSound, "bolaNoActiva");
                                            return;
                                        }
                                        break;
                                    case 7:
                                        if (Game1.player1.Bloqueo || statePlayer1 != PlayerState.play)
                                        {
                                            playSound(bolaNoActivaSound, "bolaNoActiva");
                                            return;
                                        }
                                        break;
                                    case 8:
                                        if (Game1.player1.ActiveEfecto || statePlayer1 != PlayerState.play)
                                        {
                                            playSound(bolaNoActivaSound, "bolaNoActiva");
                                            return;
                                        }
                                        break;
                                    case 10:
                                        int numero = -1;
                                        for (int j = 0; j < 4; j++)
                                        {
                                            if (bolaPrizeList[j].numer != -1)
                                            {
                                                numero = bolaPrizeList[j].numer;
                                            }
                                        }
                                        if (numero == -1)
                                        {
                                            playSound(bolaNoActivaSound, "bolaNoActiva");
                                            return;
                                        }
                                        if (Game1.player2.LadronActive)
                                        {
                                            playSound(bolaNoActivaSound, "bolaNoActiva");
                                            return;
                                        }
                                        break;
                                    case 12:
                                        if (!Game1.player1.ActiveNumeros)
                                        {
                                            playSound(bolaNoActivaSound, "bolaNoActiva");
                                            return;
                                        }
                                        break;
                                }
                            }

                            // Ordinary balls put their explosion at the slot x + 40, for example
                            // 860 + 40 = 900 for slot 1.
                            if (bolaPrizeList2[i].numer != 10)
                                numeroExplosion2 = bolaPrizeList2[i].x + 40;
                            switch (bolaPrizeList2[i].numer)
                            {
                                case 4:
                                    invertir = true;
                                    playSound(invertirSound, "sonidoInvertir");
                                    break;
                                // The same surprise roll as in CutBola with the sides swapped:
                                // favourable harmful effects hit player one when player one is in
                                // play, and unfavourable ones hit player two.
                                case 5:
                                    timeSorpresa2 = 0;

                                    bool aFavor;
                                    if (Game1.Random.Next(0, 100) > 50)
                                        aFavor = false;
                                    else
                                        aFavor = true;
                                    bool finish = false;
                                    int sorpresa;
                                    do
                                    {
                                        sorpresa = aFavor ? Game1.Random.Next(0, 15) : Game1.Random.Next(4, 15);
                                        if (sorpresa != 5 && sorpresa != 3)
                                            finish = true;
                                        if (sorpresa == 10)
                                        {
                                            int numeroAux = -1;
                                            // k != i again leaves out the slot being spent, so an
                                            // unfavourable thief needs another of player two's
                                            // balls.
                                            for (int k = 0; k < 4; k++)
                                            {
                                                if (aFavor)
                                                {
                                                    if (bolaPrizeList[k].numer != -1)
                                                        numeroAux = bolaPrizeList[k].numer;
                                                }
                                                else if (k != i && bolaPrizeList2[k].numer != -1)
                                                    numeroAux = bolaPrizeList2[k].numer;
                                            }
                                            if (numeroAux == -1)
                                                finish = false;
                                            else
                                                finish = true;
                                        }
                                    } while (!finish);

                                    // Point outcomes pay player two and show player two's popup at
                                    // the slot x − 136, for example 980 − 136 = 844.
                                    switch (sorpresa)
                                    {
                                        case 0:
                                            playSound(puntosExtrasSound, "sonidoPuntosExtras");
                                            puntosExtras2.Xini = bolaPrizeList2[i].x - 136;
                                            puntosExtras2.Yini = bolaPrizeList2[i].y;
                                            puntosExtras2.Cuantos = 0;
                                            puntosExtras2.Active = true;
                                            score2 += (20000);
                                            break;
                                        case 1:
                                            playSound(puntosExtrasSound, "sonidoPuntosExtras");
                                            puntosExtras2.Xini = bolaPrizeList2[i].x -136;
                                            puntosExtras2.Yini = bolaPrizeList2[i].y;
                                            puntosExtras2.Cuantos = 1;
                                            puntosExtras2.Active = true;
                                            score2 += (40000);
                                            break;
                                        case 2:
                                            playSound(puntosExtrasSound, "sonidoPuntosExtras");
                                            puntosExtras2.Xini = bolaPrizeList2[i].x -136;
                                            puntosExtras2.Yini = bolaPrizeList2[i].y;
                                            puntosExtras2.Cuantos = 2;
                                            puntosExtras2.Active = true;
                                            score2 += (60000);
                                            break;
                                        // Inversion: unfavourable falls on player two; favourable
                                        // falls on player one when in play, and on player two
                                        // otherwise.
                                        case 4:
                                            playSound(invertirSound, "sonidoInvertir");
                                            if (!aFavor)
                                            {
                                                invertir2 = true;
                                            }
                                            else if (statePlayer1 == PlayerState.play)
                                            {
                                                invertir = true;
                                            }
                                            else
                                            {
                                                invertir2 = true;
                                            }
                                            break;
                                        case 6:
                                            playSound(bombaSound, "explosion");
                                            if (!aFavor)
                                            {
                                                Game1.player2.Bomba = true;
                                            }
                                            else if (statePlayer1 == PlayerState.play)
                                            {
                                                Game1.player1.Bomba = true;
                                            }
                                            else 
                                            {
                                                Game1.player2.Bomba = true;
                                            }
                                            break;
                                        case 7:
                                            playSound(bloqueoSound, "bloqueo");
                                            if (!aFavor)
                                            {
                                                bloqueo2 = true;
                                            }
                                            else if (statePlayer1 == PlayerState.play)
                                            {
                                                bloqueo = true;
                                            }
                                            else
                                            {
                                                bloqueo2 = true;
                                            }
                                            break;
                                        case 8:
                                            playSound(distosionSound, "distorsion");
                                            if (!aFavor)
                                            {
                                                distorsion2 = true;
                                            }
                                            else if (statePlayer1 == PlayerState.play)
                                            {
                                                distorsion = true;
                                            }
                                            else
                                            {
                                                distorsion2 = true;
                                            }
                                            break;
                                        case 9:
                                            playSound(humoSound, "sonidoHumo");
                                            if (!aFavor)
                                            {
                                                smoke2 = true;
                                            }
                                            else if (statePlayer1 == PlayerState.play)
                                            {
                                                smoke = true;
                                            }
                                            else
                                            {
                                                smoke2 = true;
                                            }
                                            break;
                                        // Unfavourable: player one steals from player two if
                                        // player one is in play, otherwise the steal falls back to
                                        // player two. Favourable: player two steals, with its
                                        // selector moved to 80 over player one's slots, after a
                                        // last check that player one holds a ball.
                                        case 10:
                                            playSound(ladronSound, "sonidoLadron");
                                            if (!aFavor)
                                            {
                                                if (statePlayer1 == PlayerState.play)
                                                {
                                                    oldTimeLadron = timeLive;

                                                    Game1.player1.LadronActive = true;
                                                    selectPlayerOne.SetXini = 720;
                                                    selectPlayerOne.SetX = 0;
                                                }
                                                else
                                                {
                                                    oldTimeLadron2 = timeLive;

                                                    numeroExplosion = bolaPrizeList2[i].x + 40;
                                                    Game1.player2.LadronActive = true;
                                                    selectPlayerTwo.SetXini = 80;
                                                    selectPlayerTwo.SetX = 0;
                                                }
                                            }
                                            else
                                            {
                                                int numeroRival = -1;
                                                for (int k = 0; k < 4; k++)
                                                {
                                                    if (bolaPrizeList[k].numer != -1)
                                                    {
                                                        numeroRival = bolaPrizeList[k].numer;
                                                    }
                                                }
                                                if (numeroRival == -1)
                                                {
                                                    return;
                                                }
                                                oldTimeLadron2 = timeLive;

                                                numeroExplosion = bolaPrizeList2[i].x + 40;
                                                Game1.player2.LadronActive = true;
                                                selectPlayerTwo.SetXini = 80;
                                                selectPlayerTwo.SetX = 0;
                                            }
                                            break;
                                        // Favourable gives player two 75 more units. Unfavourable
                                        // gives them to player one when in play, otherwise to
                                        // player two, clamped to 0 as in CutBola.
                                        case 11:
                                            playSound(masTiempoSound, "mastiempo");
                                            if (aFavor)
                                            {
                                                tiempoExtra2 -= 75;
                                                int restante;
                                                if (timeStop2)
                                                    restante = (oldTime2 + tiempoExtra2);
                                                else
                                                    restante = (timeLive + tiempoExtra2);
                                                if (restante < 0)
                                                {
                                                    if (timeStop2)
                                                    {
                                                        tiempoExtra2 += 75;
                                                        tiempoExtra2 -= lookTime2;
                                                    }
                                                    else
                                                    {
                                                        tiempoExtra2 = -1 * timeLive;
                                                    }
                                                }
                                            }
                                            else if (statePlayer1 == PlayerState.play)
                                            {
                                                tiempoExtra -= 75;
                                                int restante;
                                                if (timeStop)
                                                    restante = (oldTime + tiempoExtra);
                                                else
                                                    restante = (timeLive + tiempoExtra);
                                                if (restante < 0)
                                                {
                                                    if (timeStop)
                                                    {
                                                        tiempoExtra += 75;
                                                        tiempoExtra -= lookTime1;
                                                    }
                                                    else
                                                    {
                                                        tiempoExtra = -1 * timeLive;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                tiempoExtra2 -= 75;
                                                int restante;
                                                if (timeStop2)
                                                    restante = (oldTime2 + tiempoExtra2);
                                                else
                                                    restante = (timeLive + tiempoExtra2);
                                                if (restante < 0)
                                                {
                                                    if (timeStop2)
                                                    {
                                                        tiempoExtra2 += 75;
                                                        tiempoExtra2 -= lookTime2;
                                                    }
                                                    else
                                                    {
                                                        tiempoExtra2 = -1 * timeLive;
                                                    }
                                                }
                                            }
                                            break;
                                        case 12:
                                            playSound(quitaNumerosSound, "quitaNumerosSound");
                                            if (aFavor)
                                            {
                                                if (statePlayer1 == PlayerState.play)
                                                    quitaNumeros = true;
                                                else
                                                    quitaNumeros2 = true;
                                            }
                                            else
                                            {
                                                quitaNumeros2 = true;
                                            }
                                            break;
                                        case 13:
                                            playSound(quitaTiempoSound, "sonidoQuitaTiempo");
                                            if (aFavor)
                                            {
                                                if (statePlayer1 == PlayerState.play)
                                                    tiempoExtra += 75;
                                                else
                                                    tiempoExtra2 += 75;
                                            }
                                            else
                                            {
                                                tiempoExtra2 += 75;
                                            }
                                            break;
                                        // Favourable freezes player two's clock. Unfavourable
                                        // freezes player one's when in play, otherwise player
                                        // two's; a running stop is lengthened by 75.
                                        case 14:
                                            playSound(paraTiempoSound, "sonidoParaTiempo");
                                            if (aFavor)
                                            {
                                                if (!timeStop2)
                                                {
                                                    tiempoParado2 = 75;
                                                    timeStop2 = true;
                                                    oldTime2 = timeLive;
                                                }
                                                else
                                                {
                                                    tiempoParado2 += 75;
                                                }
                                            }
                                            else if (statePlayer1 == PlayerState.play)
                                            {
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
                                            }
                                            else if (!timeStop2)
                                            {
                                                tiempoParado2 = 75;
                                                timeStop2 = true;
                                                oldTime2 = timeLive;
                                            }
                                            else
                                            {
                                                tiempoParado2 += 75;
                                            }
                                            break;
                                    }

                                    break;
                                // Direct balls from player two's slots mirror CutBola: bomb,
                                // block, distortion and smoke all land on player one.
                                case 6:
                                    Game1.player1.Bomba = true;
                                    playSound(bombaSound, "explosion");
                                    break;
                                case 7:
                                    bloqueo = true;
                                    playSound(bloqueoSound, "bloqueo");
                                    break;
                                case 8:
                                    distorsion = true;
                                    playSound(distosionSound, "distorsion");
                                    break;
                                case 9:
                                    playSound(humoSound, "sonidoHumo");
                                    smoke = true;
                                    break;
                                // A direct thief starts player two's steal only when player one
                                // holds a ball. The selector moves to 80 and the timeout counts
                                // from oldTimeLadron2.
                                case 10:
                                    playSound(ladronSound, "sonidoLadron");
                                    int numero = -1;
                                    for (int k = 0; k < 4; k++)
                                    {
                                        if (bolaPrizeList[k].numer != -1)
                                        {
                                            numero = bolaPrizeList[k].numer;
                                        }
                                    }
                                    if (numero == -1)
                                    {

                                        return;
                                    }
                                    oldTimeLadron2 = timeLive;

                                    numeroExplosion = bolaPrizeList2[i].x + 40;
                                    Game1.player2.LadronActive = true;
                                    selectPlayerTwo.SetXini = 80;
                                    selectPlayerTwo.SetX = 0;
                                    break;
                                // The same clamp as CutBola's ball 11, with the checks nested.
                                // Example while running: timeLive 30 and tiempoExtra2 0 give −75,
                                // and 30 − 75 < 0, so tiempoExtra2 becomes −30 and the clock shows
                                // 0.
                                case 11:
                                    playSound(masTiempoSound, "mastiempo");

                                    tiempoExtra2 -= 75;
                                    
                                    if (timeStop2)
                                    {
                                        if (oldTime2 + tiempoExtra2 < 0)
                                        {
                                            tiempoExtra2 += 75;
                                            tiempoExtra2 -= lookTime2;
                                        }
                                    }
                                    else
                                    {
                                        if (timeLive + tiempoExtra2 < 0)
                                        {
                                            tiempoExtra2 = -1 * timeLive;
                                        }
                                    }
                                    break;
                                // A direct time-loss ball from player two always adds 75 to player
                                // one's offset.
                                case 13:
                                    playSound(quitaTiempoSound, "sonidoQuitaTiempo");
                                    tiempoExtra += 75;
                                    break;
                                case 14:
                                    playSound(paraTiempoSound, "sonidoParaTiempo");
                                    if (!timeStop2)
                                    {
                                        tiempoParado2 = 75;
                                        timeStop2 = true;
                                        oldTime2 = timeLive;
                                    }
                                    else
                                    {
                                        tiempoParado2 += 75;
                                    }
                                    
                                    break;
                                case 12:
                                    playSound(quitaNumerosSound, "quitaNumerosSound");
                                    QuitaNumeros = true;
                                    break;
                            }


                            // Emptied last, as in CutBola, so a refused or returned cut keeps the
                            // ball in the slot.
                            bolaPrizeList2[i].numer = -1;

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Draws the panel and also advances game state. Each player's clock, the end of the match,
        /// the bonus bar fill and the automatic cut of surprise balls happen only when Render runs.
        /// It should therefore run once per frame, after Update.
        /// </summary>
        public void Render()
        {
            consola.correct_720i = false;
            consola.render();
            // Portals are drawn at x 580 on rows 160, 280, 400 and 520, the same rows NumerPortal
            // hands to the ball through SetPosRecPortal.
            portal1.render(580, 160);
            portal2.render(580, 280);
            portal3.render(580, 400);
            portal4.render(580, 520);

            // Example of a stop: oldTime 100, tiempoParado 75 and tiempoExtra 0 hold the clock at
            // 100 until timeLive reaches 175. Then tiempoExtra becomes −75, so 175 − 75 resumes at
            // 100 with no jump.
            if (statePlayer1 == PlayerState.play)
            {
                
                if (!timeStop)
                {
                    lookTime1 = timeLive + tiempoExtra;
                }
                else
                {
                    lookTime1 = oldTime + tiempoExtra;
                    if (timeLive >= oldTime + tiempoParado)
                    {
                        timeStop = false;
                        tiempoExtra -= tiempoParado;
                    }
                }
                
                    
                // Either player's clock reaching 521 ends the match for both and picks the higher
                // score; equal scores give 0.
                if (lookTime1 >= 521)
                {
                    statePlayer1 = PlayerState.end;
                    statePlayer2 = PlayerState.end;
                    if (score1 == score2) ganador = 0;
                    else if (score1 > score2) ganador = 1;
                    else ganador = 2;
                }
                
            }
            else if (statePlayer1 == PlayerState.stop)
            {
                // In stop the bar fills 4 units per frame and pays ScorePlusTime per step.
                // Example: the first to stop at a clock of 321 runs 50 steps at 120 for 6000
                // points. A second player at the starting 40 would get 2000 over the same
                // distance. Player one's branch runs first, so on a shared frame player one gets
                // the 120.
                if (onePlayer)
                {
                    ScorePlusTime = 120;
                }
                onePlayer = false;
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
                        
                    // Pitch climbs by 0.08 per step; after 50 steps it has reached 4.0.
                    pitchSoundBarra += .08f;
                    BarraTiempo.SetVariable("Pitch", pitchSoundBarra);
                }
                else
                {
                    // Bar full: the player moves to nextLevel and the cue state resets, so the
                    // next stop starts a new cue at pitch 0.
                    statePlayer1 = PlayerState.nextLevel;
                    pitchSoundBarra = 0.0f;
                    sonidoActive = false;
                    if (BarraTiempo.IsPlaying)
                        BarraTiempo.Stop(AudioStopOptions.Immediate);
                }
            }
            // Player two's clock follows the same rules, including resuming after a stop without a
            // jump.
            if (statePlayer2 == PlayerState.play)
            {
                if (!timeStop2)
                {
                    lookTime2 = timeLive + tiempoExtra2;
                }
                else
                {
                    lookTime2 = oldTime2 + tiempoExtra2;
                    if (timeLive >= oldTime2 + tiempoParado2)
                    {
                        timeStop2 = false;
                        tiempoExtra2 -= tiempoParado2;
                    }
                }
                if (lookTime2 >= 521)
                {
                    statePlayer1 = PlayerState.end;
                    statePlayer2 = PlayerState.end;
                    if (score1 == score2) ganador = 0;
                    else if (score1 > score2) ganador = 1;
                    else ganador = 2;
                }
            }
            else if (statePlayer2 == PlayerState.stop)
            {
                // Player two gets the 120 rate only by reaching stop on an earlier frame than
                // player one, because player one's branch runs first within a Render.
                if (onePlayer)
                {
                    ScorePlusTime2 = 120;
                }
                onePlayer = false;
                if (lookTime2 < 521)
                {
                    lookTime2 += 4;
                    score2 += ScorePlusTime2;
                    if (!sonidoActive2)
                    {
                        BarraTiempo2 = Sound.GetCue("sonidobarra");
                        BarraTiempo2.Play();
                        sonidoActive2 = true;
                    }
                    pitchSoundBarra2 += .08f;
                    BarraTiempo2.SetVariable("Pitch", pitchSoundBarra2);
                }
                else
                {
                    statePlayer2 = PlayerState.nextLevel;
                    pitchSoundBarra2 = 0.0f;
                    sonidoActive2 = false;
                    if (BarraTiempo2.IsPlaying)
                        BarraTiempo2.Stop(AudioStopOptions.Immediate);
                }
            }

            // Bars are rebuilt each frame: source rows from lookTime down to 520, drawn at y 61 +
            // lookTime, so the bottom stays at y 581 and the bar shrinks from the top. Example:
            // lookTime 120 draws 400 rows starting at y 181.
            barra1 = new Sprite(barraTex, new Rectangle(0, lookTime1, 40, 520 - lookTime1));
            barra2 = new Sprite(barraTex, new Rectangle(0, lookTime2, 40, 520 - lookTime2));
            barra1.render(20, 61 + lookTime1);
            barra2.render(1220, 61 + lookTime2);
            scorePlayer1.render(120, 20, score1);
            scorePlayer2.render(920, 20, score2);
            bolas.render(600, 0);
            // Every filled slot is drawn with its ball number; surprise balls are also timed here.
            for (int i = 0; i < 4; i++)
            {
                if (bolaPrizeList[i].numer != -1)
                {
                    bolaComodin.render(bolaPrizeList[i].x, bolaPrizeList[i].y, bolaPrizeList[i].numer);
                    if (bolaPrizeList[i].numer == 5)
                    {
                        // The first frame a 5 is seen stamps timeSorpresa with timeLive, and the
                        // ball is cut 10 units later; stamped at 300, it fires at 310. Outside
                        // play the timer is held at 10, so no cut fires. Back in play, 10 is
                        // already at least 10 units old once timeLive reaches 20, so the cut fires
                        // at once.
                        if (timeSorpresa == 0)
                        {
                            timeSorpresa = timeLive;
                        }
                        if(statePlayer1 != PlayerState.play)
                            timeSorpresa = 10;
                        if (timeSorpresa <= timeLive -10 && statePlayer1 == PlayerState.play)
                        {

                            // The automatic cut goes through CutBola like a player's cut, so the
                            // surprise roll runs and the slot empties.
                            CutBola(bolaPrizeList[i].x);
                            timeSorpresa = 0;

                        }


                    }
                }
            }
            // Same automatic timing for player two's surprise balls, through CutBola2.
            for (int i = 0; i < 4; i++)
            {
                if (bolaPrizeList2[i].numer != -1)
                {
                    bolaComodin2.render(bolaPrizeList2[i].x, bolaPrizeList2[i].y, bolaPrizeList2[i].numer);
                    if (bolaPrizeList2[i].numer == 5)
                    {
                        if (timeSorpresa2 == 0)
                        {
                            timeSorpresa2 = timeLive;
                        }
                        if (statePlayer2 != PlayerState.play)
                            timeSorpresa2 = 10;
                        if (timeSorpresa2 <= timeLive - 10 && statePlayer2 == PlayerState.play)
                        {
                            CutBola2(bolaPrizeList2[i].x);
                            timeSorpresa2 = 0;

                        }

                    }
                }
            }
            
            // Piles are drawn at x 420 and 820; their meters follow further down, under the glass.
            pila.render(420, 20);
            pila2.render(820, 20);
            // The owner's flare marks the active portal, player one's at x 560 and player two's at
            // 660, at y numerPortal × 120.
            if (numerPortal > 0 && numerPrizePlayer == 1)
            {
                flareJugador.render(new Vector2(560, (numerPortal * 120)), BlendState.Additive);
            }
            if (numerPortal > 0 && numerPrizePlayer == 2)
            {
                flareJugador2.render(new Vector2(660, (numerPortal * 120)), BlendState.Additive);
            }
            // Water is drawn only while active, at the row set by the portal case in Update.
            if (water.active)
            {
                water.render(waterX, waterY);
            }
            // One segment per meter point, 10 pixels apart: player one's from x 495, player two's
            // from 679. A full meter draws 10 segments.
            for (int i = 0; i < nivelPila; i++)
            {
                nivelPilaSprite.render(495 + (10 * i), 20);
            }
            for (int i = 0; i < nivelPila2; i++)
            {
                nivelPilaSprite2.render(679 + (10 * i), 20);
            }
            if (bolaLuzPanel.Active)
            {
                bolaLuzPanel.render(luzPortaBolaX, luzPortaBolaY);
            }
            // Glass overlays are drawn after the slots, meters and light so they sit on top of
            // them.
            glass.render(80, 75);
            glass.render(718, 75);
            glassPower.render( 415,15);
            glassPowerGreen.render(815, 15);
            glassScore.render(75,15);
            glassScore.render(875,15);
            selectPlayerOne.Render();
            selectPlayerTwo.Render();
            // Blocking flares show while a player's meter is full and the portal is held by the
            // other player or still running.
            if (pintaFlareBloque)
            {
                renderBloqueoFlare(1);
            }
            if (pintaFlareBloque2)
            {
                renderBloqueoFlare(2);
            }
            // nivel is copied on every frame before drawing, and the overlay is drawn 60 pixels up
            // and left of its stored point.
            if(bloqueoPlayer1.BloqueoActive)
            {
                bloqueoPlayer1.Nivel = nivel;
                bloqueoPlayer1.render(posxBloqueo-60, posyBloqueo-60);
            }

            if (bloqueoPlayer2.BloqueoActive)
            {
                bloqueoPlayer2.Nivel = nivel;
                bloqueoPlayer2.render(posxBloqueo2 - 60, posyBloqueo2 - 60);
            }

            // Popups draw last so they appear above the panel and selectors.
            if (puntosExtras.Active)
            {
                puntosExtras.render();
                
            }

            if (puntosExtras2.Active)
            {
                puntosExtras2.render();

            }
        }

        /// <summary>
        /// Draws the blocking flare on all four portal rows, 120 to 480. It goes on x 560 for
        /// player 1 and on x 660 for any other number.
        /// </summary>
        public void renderBloqueoFlare(int numeroJugador)
        {
            if (numeroJugador == 1)
            {
                flareJugadorBloqueo.render(560, 120);
                flareJugadorBloqueo.render(560, 240);
                flareJugadorBloqueo.render(560, 360);
                flareJugadorBloqueo.render(560, 480);
            }
            else
            {
                flareJugadorBloqueo.render(660, 120);
                flareJugadorBloqueo.render(660, 240);
                flareJugadorBloqueo.render(660, 360);
                flareJugadorBloqueo.render(660, 480);
            }
        }

        /// <summary>
        /// The owner sets this each frame; nothing in this class increments it.
        /// </summary>
        public int TimeLive
        {
            get { return timeLive; }
            set
            {
                timeLive = value;
            }
        }

        /// <summary>
        /// Picks the portal from the ball's position: between 300 and 350 opens portal 1, 500–550
        /// portal 2, below 10 portal 3, and 100–150 portal 4. The windows do not overlap, so at
        /// most one matches. A match activates that portal, clears ActivePortal, hands the ball the
        /// portal's row and starts the portal cue unless it is already playing. With no match it
        /// returns 0, and Update tries again on the next frame.
        /// </summary>
        private int NumerPortal()
        {

            numerPortal = 0;

            if (bolas.GetPosition > 500 && bolas.GetPosition < 550)
            {
                ActivePortal = false;
                portal2.Active = true;
                numerPortal = 2;
                bolas.SetPosRecPortal = 280;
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
            // The checks run in sequence without else, but the windows are disjoint, so only one
            // of them can set numerPortal.
            if (bolas.GetPosition > 300 && bolas.GetPosition < 350)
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
            // Portal 4's window is 100–150 and its row is 520, matching where Render draws it.
            if (bolas.GetPosition > 100 && bolas.GetPosition < 150)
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
            // Portal 3 opens for positions below 10, and the ball is sent to row 400.
            if (bolas.GetPosition < 10)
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

            // Returns the value just stored in numerPortal; Update assigns it back to the same
            // field.
            return numerPortal;

        }

        /// <summary>
        /// Fetches and plays a new cue by name when the handle passed is null or not playing; while
        /// that handle is still playing, the call does nothing.
        /// </summary>
        private void playSound(Cue sound, string name)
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

    }
}
