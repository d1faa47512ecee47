/*
 * Drives a sliding-tile puzzle game for one or two players as a state machine held in stateGame.
 * That field starts at carga because carga is the enum's zero value. Update advances the current
 * state each frame (loading, title menu, level banner, scramble, play, pause menus, waiting for a
 * second controller, game over), while Draw switches on the same field and also writes some state
 * back, such as stopping a console once its board is solved. The level clock timeLive is the total
 * game seconds scaled by multiplicaTiempo, minus the base oldTime, and each timed effect stores
 * the clock at activation and ends 100 units later. Initialize runs again from Update each time a
 * game is started from the title, rebuilding players and the one- or two-player console, and
 * NextLevel walks through board sizes and numberless rounds between levels.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using System.Globalization;
#endregion

namespace PuzzXXI
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>

    public class Game1 : Microsoft.Xna.Framework.Game
    {
        //Metodos provisionales
        int width = 1280;
        int height = 720;


        //PROPIEDADES
        public static bool onePlayer = false;
        /// <summary>
        /// Set in the constructor from the current culture; CargaJuego uses it to pick the Spanish
        /// or English game-over texture.
        /// </summary>
        public static bool Español = true;
        /// <summary>
        /// Becomes true once the second controller is confirmed in the esperaJugadorDos state.
        /// While it is false in two-player mode, TextoLevel diverts to that waiting state and
        /// resuming from pause goes back to waiting instead of Play. The two-player game-over
        /// screen clears it, so each new two-player game asks for the second controller again.
        /// </summary>
        public static bool controladorDOsEstado = false;
        /// <summary>
        /// Board side length per level, indexed by nivel: level 0 gives a 3 by 3 board, level 1 a 4
        /// by 4 and level 2 a 5 by 5. NextLevel brings nivel back into 0 to 2 before any index, and
        /// lookEnd uses the same entry as its loop bound.
        /// </summary>
        int[] ladoPuzz = { 3, 4, 5};
        int[] xPosExplo = { 140, 210, 360, 500 };
        int[] xPosExplo2 = { 780, 900, 1020, 1190 };
        int[] xPosExploOnePlayer ={260,380,500,620};
        /// <summary>
        /// Fixed y coordinate of two-player explosions; the console supplies only the x value.
        /// </summary>
        int yPosExplo = 640;
        /// <summary>
        /// One-shot gate for UpdateExplosion. Update sets it just before each call and
        /// UpdateExplosion clears it as it adds particles, so each pending explosion spawns a
        /// single burst.
        /// </summary>
        bool activaParticulas = true;
        bool ParticulasHumo = true;
        /// <summary>
        /// Blink phase of the game-over image. Draw flips it each time contadorFin passes 20 and
        /// draws the image only while it is true.
        /// </summary>
        bool pintaGameOver = true;
        /// <summary>
        /// Speed factor of the level clock, which advances 4 × multiplicaTiempo units per second. A
        /// new game resets it to 1 and each completed numberless cycle in NextLevel adds 2, so
        /// effects lasting 100 units shrink from 25 seconds at 1 to about 8.3 seconds at 3.
        /// </summary>
        int multiplicaTiempo = 1; 
        /// <summary>
        /// Music and effect volumes shared by the title menu, the pause sound menu and the two XACT
        /// categories. Whichever menu is active copies its values here, and they are applied to the
        /// categories and handed to the other menu.
        /// </summary>
        float musicValue=0.8f;
        float fxSoundValue=1.0f;
        //Enumerados
        // ESTADOS PRECARGA...
        private enum StateGame { carga,TextoLevel, Remove, Play,presentacion,GameOver,pause,esperaJugadorDos};
        /// <summary>
        /// Sub-states of pause. Marco is the main pause menu, sonido, control, credits and pregunta
        /// are its submenus, and back and exit are transient states that Update acts on and leaves
        /// within the same frame.
        /// </summary>
        public enum StateMenuPause { Marco,sonido,control,credits,back,pregunta,exit};


        //*********************************GESTION DE PARTICULAS...**************************
        //VARIABLES...

        private const float TimeBetweenSmoke = 0.5f;

        //PARTICULAS HUMO
        SmokeParticleSystem smoke;
        SmokeParticlesSystemPlayer2 smoke2;

        //Particulas Explosion... 
        ExplosionBolaParticleSystem explosionBola;

        /// <summary>
        /// Tiempo entre particulas de humo...
        /// </summary>
        float timeTillSmoke;

        GraphicsDeviceManager graphics;

        //texto
        private SpriteFont font;

        // textos variables

        private TextoLevel levelTexto;
        /// <summary>
        /// Level-complete banner. Update sets active when a level ends, and once
        /// complete.fullComplete is true, Update clears both flags and calls NextLevel.
        /// </summary>
        private Complete complete;
        /// <summary>
        /// Time-out text shown in GameOver. Its fullComplete flag gates the winner banner in
        /// two-player mode and the blinking game-over image.
        /// </summary>
        private TimeOut timeOut;
        /// <summary>
        /// Two-player winner banner, placed over the left or right board by Update. On a tie,
        /// Update sets its fullComplete directly, so no winner text is drawn.
        /// </summary>
        private WinnerIs winner;
        /// <summary>
        /// Current top-level state; both Update and Draw switch on it, and its default value carga
        /// makes the first Update load the game.
        /// </summary>
        private StateGame stateGame;// de prueba...
        /// <summary>
        /// Current pause submenu. It is only consulted while stateGame is pause, and it returns to
        /// Marco whenever a submenu is left.
        /// </summary>
        private StateMenuPause statePause;//de prueba..

        //Sprite de Nuestro PuzzXXI*
        private Sprite spriteGoodPuzz;

        //Carga puzzles...
        Texture2D[] imageTex;

        //Fx de la imagen al transofmarse subgame...
        Texture2D refraTex;
        //image final del game Over...
        Texture2D gameOverTex;
        //Texto de game over...
        Sprite gameOver;

        //Menu Objects...
        presentacion preseMenu;
        MenuPause menuPause;

        //Objetos Posibles
        public static Player player1;
        public static Player player2;

        //Shader efecto parabólico para un jugador
        Effect fx;

        //Logica de cada jugador ...
        consolaTwoPlayers consolaTwo;
        consolaOnePlayer consolaOne;

        //water Portal...
        Water waterPortal;

        /// <summary>
        /// Control bloqueo y distorsion...
        /// </summary>
        bool activeSmoke;
        bool activeSmoke2;
        /// <summary>
        /// Reloj de subcontrol entre niveles...
        /// </summary>
        int timeLive;
        int timeExtra;
        int timeExtra2;

        SpriteBatch spriteBatch;
        /// <summary>
        /// número de puzzle que removeran jugador...
        /// </summary>
        int numRemove;
        /// <summary>
        /// pila de dirección sin destrucción de la actual...
        /// </summary>
        int oldDirec;
        /// <summary>
        /// Pila de tiempo de nivel...
        /// </summary>
        int oldTime;
        /// <summary>
        /// pila distorsión...
        /// </summary>
        int oldTimeSmoke;
        int oldTimeSmoke2;
        /// <summary>
        /// Pila de bloqueo...
        /// </summary>
        int oldTimeBloqueo;
        int oldTimeBloqueo2;
        /// <summary>
        /// Pila de distorsión...
        /// </summary>
        int oldTimeDistorsion;
        int oldTimeDistorsion2;
        //pila invertido...
        int oldTimeInvertir;
        int oldTimeInvertir2;
        //Pila correcto...
        bool puzzGood;
        bool puzzGood2;
        //pila tiempo números quitados...
        int oldTimeQuitaNumeros;
        int oldTimeQuitaNumeros2;
        //nivel...
        int nivel;
        int sublevel;
        //puzzles resueltos en el juego de un jugador...
        int oldfoto;
        int foto;
        // nivelar la dificultad de los puzzles...
        bool unoSin;
        bool dosSin;
        bool tresSin;
        bool toSinNumero;
        // activacion explosion bola...
        bool ActiveExplosion;
        bool ActiveExplosion2;
        //Recoloca la carga de bitmaps dependiendo de un jugador o dos...
        /// <summary>
        /// 0 dos players
        /// 9 one player...
        /// </summary>
        int tamañoImagen;
        //Fade fin del gameOver...
        float contadorFin;
        int contadorGameOver;

        /// <summary>
        /// Pause submenus and the quit confirmation; each reports through a back flag (and the
        /// confirmation also through salir), and Update clears the flag it acts on.
        /// </summary>
        MenuSonido sonido;
        MenuControl control;
        MenuCredits credit;
        MenuPreguntaFinish menuPreguntaFinish;

        //Pila de Marco del menu de Pausa para congelar el juego...
        int timepause;

        //PRUEBAS DE SDK 2.0
        AudioEngine engine;
        SoundBank soundBank;
        WaveBank waveBank;
        Cue musica;
        Cue musicaGame;
        Cue movimientoSound;
        Cue CompletoSound;

        /// <summary>
        /// Volume categories for the music and for all other sounds, set from musicValue and
        /// fxSoundValue.
        /// </summary>
        AudioCategory music;
        AudioCategory fxSound;

        public bool priceLine1 = false;
        public bool priceLine2 = false;
        public bool priceLine3 = false;
        public bool priceLine4 = false;


        //Carga de recursos por Thread...

        Loading CargaThread;

        //Idioma...
        Idioma EligeIdioma;

        //Jugadores XBOX name...
        public static SignedInGamer jugador1;
        public static SignedInGamer jugador2;

        //Recogida de mandos player 1 y 2
        public static PlayerIndex mandoJugadorUno;
        public static PlayerIndex mandoJugadorDos;

        /// <summary>
        /// Screen shown while waiting for the second controller; it reports through its hecho flag,
        /// which Update clears.
        /// </summary>
        EsperaJugadorDos esperaJugador;
      

        /// <summary>
        /// Single shared generator for pictures, scramble moves, scramble counts and particle
        /// positions.
        /// </summary>
        static Random random = new Random();

        public SpriteBatch SpriteBatch { get { return spriteBatch; } }

        public static Random Random { get { return random; } }

        /// <summary>
        /// Uniform float in [min, max): for example, RandomBetween(100, 450) with NextDouble
        /// returning 0.5 gives 275.
        /// </summary>
        public static float RandomBetween(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
        

        /// <summary>
        /// Creates the graphics manager and the objects that live for the whole run; the gamer
        /// services and particle systems are added to Components so the framework updates and draws
        /// them alongside this game.
        /// </summary>
        public Game1()
            : base()
        {
            //NO lo comentes este codigo o peta la ayuda.. sobre todo el GamerServicesComponent !!!!! 
                              
                graphics = new GraphicsDeviceManager(this);
                Content.RootDirectory = "Content";

                // Vertical sync with a variable time step: Update runs once per rendered frame and
                // ElapsedGameTime varies. The effect timers, based on TotalGameTime, therefore do
                // not depend on frame rate, while per-frame work such as adding smoke does.
                graphics.SynchronizeWithVerticalRetrace = true;
                IsFixedTimeStep = false;
                graphics.PreferredBackBufferWidth = width;
                graphics.PreferredBackBufferHeight = height;

                GamerServicesComponent gamerServicesComponent = new GamerServicesComponent(this);


                //comprueba el idioma por defecto y recoloca todos los textos y las letras correspondientes...
                if (CultureInfo.CurrentCulture.EnglishName == "Spanish (Spain)") { Español = true; } else { Español = false; }
                //motor de particulas
                smoke = new SmokeParticleSystem(this, 1);
                smoke2 = new SmokeParticlesSystemPlayer2(this, 1);
                //sistema de explosion particulas...
                explosionBola = new ExplosionBolaParticleSystem(this, 8);

            Components.Add(gamerServicesComponent);
            Components.Add(smoke);
            Components.Add(smoke2);
            Components.Add(explosionBola);
            // The loading helper and the language screen exist before Initialize, so LoadContent
            // and the carga state can use them.
            CargaThread = new Loading();

            EligeIdioma = new Idioma();
            
        }

        /// <summary>
        /// Runs once at startup and again from Update each time a game is started from the title,
        /// so it must be safe to repeat. Audio objects are created only when missing, while
        /// players, consoles, overlays and menus are rebuilt for the current value of onePlayer.
        /// base.Initialize at the end runs LoadContent again, which rebuilds the sprite batch and
        /// reloads the font.
        /// </summary>
        protected override void Initialize()
        {
            EligeIdioma.inicialize(Content);

            // The loading helper and all Sprite drawing share the graphics device, which first
            // exists at Initialize.
            CargaThread.device = GraphicsDevice;
            Sprite.device = graphics.GraphicsDevice;
            // Presence modes lets you choose the gamerscore or presence display. Look in the reference to see your other options. 
            foreach (SignedInGamer signedInGamer in Gamer.SignedInGamers)
            {
                signedInGamer.Presence.PresenceMode = (GamerPresenceMode)33;
                // Did you know? Once you've set the presence mode, you don't have to set it again for the rest
                // of your game's lifetime. It is remembered by the guide. 
            }

            //Sonido...
            if (engine==null)
            engine = new AudioEngine("Content\\sonido\\sonido.xgs");
            // Like the engine check above it, each check creates its audio object only when
            // missing, so a repeated Initialize keeps the engine, banks and cues already in use.
            if (soundBank==null)
            soundBank = new SoundBank(engine, "Content\\sonido\\Sound Bank.xsb");
            if (waveBank==null)
            waveBank = new WaveBank(engine, "Content\\sonido\\Wave Bank.xwb");
            if (musica == null)
                musica = soundBank.GetCue("presentationMusicPuzXXI");
            if (musicaGame==null)
            musicaGame = soundBank.GetCue("gameMusicPuzzXXI");

            //parametros de la categoria
            music = engine.GetCategory("Music");
            fxSound = engine.GetCategory("Default");

            music.SetVolume(musicValue);
            fxSound.SetVolume(fxSoundValue);

            // A new game starts at level 0, and the consoles below take that level.
            nivel = 0;
            //CAMBIO DE SISTEMA DE CONTROL INICIALIZACIÓN...
            if (!onePlayer)
            {
                // Two-player mode gets its console and a second Player; one-player mode gets
                // consolaOne, which also receives the sound bank here.
                consolaTwo = new consolaTwoPlayers();
                consolaTwo.nivel = nivel;
                player2 = new Player(width, height);
            }
            else
            {
                consolaOne = new consolaOnePlayer();
                consolaOne.SoundSet = soundBank;
                consolaOne.nivel = nivel;
            }

                // player1 exists in both modes and is rebuilt on every run; its onePlayer flag is
                // set only when the mode is one player.
                player1 = new Player(width, height);

            if (onePlayer) player1.onePlayer = true;

            levelTexto = new TextoLevel();
            // The level banner starts active, so the first TextoLevel frames show it until
            // levelTexto.active turns false.
            levelTexto.active = true;
            complete = new Complete();
            timeOut = new TimeOut();
            winner = new WinnerIs();
            waterPortal = new Water();
            preseMenu = new presentacion();
            menuPause = new MenuPause();
            sonido = new MenuSonido();
            sonido.SetFxValor = fxSoundValue;
            sonido.SetMusicValor = musicValue;
            control = new MenuControl();
            credit = new MenuCredits();
            menuPreguntaFinish = new MenuPreguntaFinish();
            menuPreguntaFinish.queMenu = false;
            esperaJugador = new EsperaJugadorDos();
            // First level's scramble length: Next(30, 50) gives 30 to 49 moves.
            numRemove = random.Next(30, 50);
            unoSin = false;
            dosSin = false;
            tresSin = false;
            toSinNumero = false;
            sublevel = 0;

            // Each menu's Initialize is called again on every run, reloading its content.
            preseMenu.Initialize(Content);
            menuPause.Initialize(Content);
            sonido.Initialize(Content);
            control.Initialize(Content);
            credit.Initialize(Content);
            menuPreguntaFinish.Initialize(Content);
            esperaJugador.Initialize(Content);

            // Hands the current volumes to the title menu, which Update reads back every frame
            // while the title screen is shown.
            preseMenu.SetFx = fxSoundValue;
            preseMenu.SetMusic = musicValue;
         


            base.Initialize();
        }




        /// <summary>
        /// Creates the sprite batch used for text overlays, loads the font and lets the loading
        /// helper and language screen load their content; the puzzle pictures and the effect are
        /// loaded later by CargaJuego.
        /// </summary>
        protected override void LoadContent()
        {
            // Each new game runs Initialize, and so this, again: the last game's batch goes first.
            if (spriteBatch != null)
                spriteBatch.Dispose();
            spriteBatch = new SpriteBatch(GraphicsDevice);
            //font
            font = Content.Load<SpriteFont>("font");
            //Carga del thread...
            CargaThread.load(Content);

          
            EligeIdioma.inicialize(Content);
           
        }

        /// <summary>
        /// Loads the puzzle pictures, the game-over texture for the current language, the
        /// refraction effect and its displacement texture, then moves the game to the title screen.
        /// It runs on the main thread during the single carga frame, with the loading thread
        /// already started by Update; the last two steps stop that thread and wait for it to end
        /// before Update returns.
        /// </summary>
        private void CargaJuego()
        {
            //Carga imagenes de los puzzles...
            imageTex = new Texture2D[18];
            //PEQUEÑO TWO PLAYERS!
            imageTex[0] = Content.Load<Texture2D>("DibujoPequeno/pic01480");
            imageTex[1] = Content.Load<Texture2D>("DibujoPequeno/pic02480");
            imageTex[2] = Content.Load<Texture2D>("DibujoPequeno/pic03480");
            imageTex[3] = Content.Load<Texture2D>("DibujoPequeno/pic04480");
            imageTex[4] = Content.Load<Texture2D>("DibujoPequeno/pic05480");
            imageTex[5] = Content.Load<Texture2D>("DibujoPequeno/pic06480");
            imageTex[6] = Content.Load<Texture2D>("DibujoPequeno/pic07480");
            imageTex[7] = Content.Load<Texture2D>("DibujoPequeno/pic08480");
            imageTex[8] = Content.Load<Texture2D>("DibujoPequeno/pic09480");
            //ONE PLAYER...
            imageTex[9] = Content.Load<Texture2D>("DibujoGrande/pic01");
            imageTex[10] = Content.Load<Texture2D>("DibujoGrande/pic02");
            imageTex[11] = Content.Load<Texture2D>("DibujoGrande/pic03");
            imageTex[12] = Content.Load<Texture2D>("DibujoGrande/pic04");
            imageTex[13] = Content.Load<Texture2D>("DibujoGrande/pic05");
            imageTex[14] = Content.Load<Texture2D>("DibujoGrande/pic06");
            imageTex[15] = Content.Load<Texture2D>("DibujoGrande/pic07");
            imageTex[16] = Content.Load<Texture2D>("DibujoGrande/pic08");
            imageTex[17] = Content.Load<Texture2D>("DibujoGrande/pic09");

            //Fx imagen...
            if (Español)
                gameOverTex = Content.Load<Texture2D>("graficos/GameOveres");
            else
                gameOverTex = Content.Load<Texture2D>("graficos/GameOver");

            fx = Content.Load<Effect>("refraction");
            refraTex = Content.Load<Texture2D>("waterfall");

           
            // Setting the state before stopping the loading thread means the next Update goes
            // straight to the title menu; nothing sets carga again.
            stateGame = StateGame.presentacion;

            //Estados de menu....
            preseMenu.Initialize(Content);
            menuPause.Initialize(Content);

            // Signal the loading thread to finish, then block until it has ended, so its work
            // never overlaps the title screen.
            CargaThread.backgroundThreadExit.Set();
            CargaThread.backgroundThread.Join();
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
          
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        /// 
        protected override void Update(GameTime gameTime)
        {


            // Each branch advances one state. The code after the switch runs in every state and
            // handles level completion, the complete banner, explosions and the audio engine.
            switch (stateGame)
            {
                case StateGame.carga:
                    // Renders the carga screen directly before the blocking load below, then
                    // starts the loading thread if one exists.
                    Draw(gameTime);
                    CargaThread.loadStartTime = gameTime;
                    if (CargaThread.backgroundThread!=null)
                    CargaThread.backgroundThread.Start();
                    CargaJuego();
                    break;
                case StateGame.presentacion:

                    // While the title menu is shown it owns the volume settings; they are read
                    // back and applied every frame.
                    musicValue = preseMenu.GetMusic;
                    fxSoundValue = preseMenu.GetFx;
                    music.SetVolume(musicValue);
                    fxSound.SetVolume(fxSoundValue);

                    // Game music is stopped when arriving here from a game, and the title music is
                    // restarted with a fresh cue whenever it is not playing, because a stopped
                    // XACT cue cannot be played again.
                    if(musicaGame!=null)
                    if (musicaGame.IsPlaying)
                        musicaGame.Stop(AudioStopOptions.Immediate);

                    if (!musica.IsPlaying)
                    {
                        musica = soundBank.GetCue("presentationMusicPuzXXI");
                        musica.Play();
                    }


                    preseMenu.update(gameTime);

                    if (presentacion.statePresentacion == presentacion.StatePresentacion.exit)
                        this.Exit();

                    // Starting a game: the chosen mode is stored in onePlayer before Initialize
                    // runs, because Initialize builds the consoles and players for that mode.
                    if (presentacion.statePresentacion == presentacion.StatePresentacion.OnePlayer ||
                        presentacion.statePresentacion == presentacion.StatePresentacion.TwoPlayer)
                    {
                        // A fresh loading thread is created and started for the duration of this
                        // setup; it is signalled and joined at the end of the block.
                        CargaThread.loadStartTime = gameTime;
                        if (CargaThread.backgroundThread != null)
                        {
                            CargaThread.newThread();
                            CargaThread.backgroundThread.Start();
                        }

                        if (musica.IsPlaying)
                            musica.Stop(AudioStopOptions.Immediate);

                        if (presentacion.statePresentacion == presentacion.StatePresentacion.OnePlayer)
                        {
                            onePlayer = true;
                            presentacion.statePresentacion = presentacion.StatePresentacion.Titulo;
                            Marco.state = Marco.stateMarcoMenu.menu;
                        }

                        else
                        {
                            onePlayer = false;
                            presentacion.statePresentacion = presentacion.StatePresentacion.Titulo;
                            Marco.state = Marco.stateMarcoMenu.menu;
                        }

                        // The state is set before Initialize, so the new game begins with the
                        // level banner; Initialize also resets nivel to 0 and draws numRemove for
                        // the first scramble.
                        stateGame = StateGame.TextoLevel;
                        Initialize();

                        if (!onePlayer)
                            tamañoImagen = 0;
                        else
                            tamañoImagen = 9;

                        // The first picture is random from 0 to 8; tamañoImagen shifts it into the
                        // large bank in one-player mode.
                        foto = random.Next(0, 9);
                        spriteGoodPuzz = new Sprite(imageTex[foto + tamañoImagen], null);
                        //img,speed,vel max, especial, play, velocidad, 
                        player1.Inicialize(mandoJugadorUno, ladoPuzz[nivel], ladoPuzz[nivel], imageTex[foto+tamañoImagen], Content,nivel);
                        player1.SetSoundBank = soundBank;
                        if (!onePlayer)
                        {
                            // Player two is bound here to PlayerIndex.Two and uses the small
                            // picture directly; its controller is rebound to mandoJugadorDos once
                            // the second controller is confirmed.
                            player2.Inicialize(PlayerIndex.Two, ladoPuzz[nivel], ladoPuzz[nivel], imageTex[foto], Content, nivel);
                            consolaTwo.SoundSet = soundBank;
                            consolaTwo.Inicialize(Content);
                            player2.SetSoundBank = soundBank;
                        }
                        else
                        {
                            consolaOne.Inicialize(Content);
                        }
                        levelTexto.inicialize(Content);
                        complete.inicialize(Content);
                        timeOut.inicialize(Content);
                        winner.inicialize(Content);
                        waterPortal.Initialize(Content);
                        multiplicaTiempo = 1;  // multiplicado por cada puzzle completo... "Puzzles que no salen y que se vuelven a repetir"
                        // Per-game state that Initialize does not touch is cleared here: solved
                        // flags, smoke, clocks, every effect timer and the reward flags.
                        puzzGood = false;
                        if (!onePlayer)
                            puzzGood2 = false;
                        //partículas
                        activeSmoke = false;
                        activeSmoke2 = false;

                        //tiempo de nivel ...
                        timeLive = 0;
                        timeExtra = 0;
                        timeExtra2 = 0;

                        //pilas...
                        oldTimeSmoke = 0;
                        oldTimeSmoke2 = 0;
                        oldTimeBloqueo = 0;
                        oldTimeBloqueo2 = 0;
                        oldTimeDistorsion = 0;
                        oldTimeDistorsion2 = 0;
                        oldTimeInvertir = 0;
                        oldTimeInvertir2 = 0;
                        oldTimeQuitaNumeros = 0;
                        oldTimeQuitaNumeros2 = 0;

                        //price...
                        priceLine1 = false;
                        priceLine2 = false;
                        priceLine3 = false;
                        priceLine4 = false;

                        //Cargamos musica... ON GAME...
                        if (musicaGame != null)
                        {
                            // A fresh in-game music cue is fetched and played, replacing the one
                            // stopped on the title screen.
                            musicaGame = soundBank.GetCue("gameMusicPuzzXXI");             
                            musicaGame.Play();
                        }
                        // Stop and join the setup loading thread before the first level frame.
                        CargaThread.backgroundThreadExit.Set();
                        CargaThread.backgroundThread.Join();
                    }

                    break;
                case StateGame.pause:
                    //Congela todas las pilas del juego...
                    //para despues reanudar el relog del timepo...
                    // Level time runs at 4 × multiplicaTiempo units per real second, measured from
                    // oldTime. With multiplicaTiempo 1 and 30 s since oldTime, the value is 120.
                    // The (int) cast truncates TotalSeconds before the multiply, so the clock only
                    // moves in whole-second steps of that size.
                    int relojActual =(int)gameTime.TotalGameTime.TotalSeconds * (4 * multiplicaTiempo) - oldTime;
                    // Only one submenu is updated per frame, and its flags move statePause; Draw
                    // renders the matching menu over the frozen game view.
                    switch (statePause)
                    {
                        // The main pause menu's own state picks the submenu; exit first goes
                        // through the confirmation question.
                        case StateMenuPause.Marco:
                            menuPause.update(gameTime);
                            if (MenuPause.state == MenuPause.statePauseMenu.configure)
                                statePause = StateMenuPause.sonido;
                            if (MenuPause.state == MenuPause.statePauseMenu.control)
                                statePause = StateMenuPause.control;
                            if (MenuPause.state == MenuPause.statePauseMenu.back)
                                statePause = StateMenuPause.back;
                            if (MenuPause.state == MenuPause.statePauseMenu.exit)
                                statePause = StateMenuPause.pregunta;
                            break;
                        // Sound settings are applied live and copied to the title menu, so both
                        // menus hold the same volumes.
                        case StateMenuPause.sonido:
                            sonido.update(gameTime);

                            fxSoundValue = sonido.GetFxValor;
                            musicValue = sonido.GetMusicValor;
                            music.SetVolume(musicValue);
                            fxSound.SetVolume(fxSoundValue);
                            preseMenu.SetFx = fxSoundValue;
                            preseMenu.SetMusic = musicValue;

                            // Leaving a submenu clears its back flag, returns to the main pause
                            // menu and resets that menu to its top level.
                            if (sonido.back)
                            {
                                sonido.back = false;
                                statePause = StateMenuPause.Marco;
                                MenuPause.state = MenuPause.statePauseMenu.menu;
                            }
                            break;
                        case StateMenuPause.pregunta:
                            menuPreguntaFinish.update(gameTime);
                            if (menuPreguntaFinish.back)
                            {
                                menuPreguntaFinish.back = false;
                                statePause = StateMenuPause.Marco;
                                MenuPause.state = MenuPause.statePauseMenu.menu;
                            }
                            // A confirmed quit goes through the transient exit state on the next
                            // frame.
                            if (menuPreguntaFinish.salir)
                            {
                                menuPreguntaFinish.salir = false;
                                statePause = StateMenuPause.exit;
                            }
                            break;
                        case StateMenuPause.control:
                            control.update(gameTime);
                            if (control.back)
                            {
                                control.back = false;
                                statePause = StateMenuPause.Marco;
                                MenuPause.state = MenuPause.statePauseMenu.menu;
                            }
                            break;
                        case StateMenuPause.credits:
                            credit.update(gameTime);
                            if (credit.back)
                            {
                                credit.back = false;
                                menuPause.SetState = MenuPause.statePauseMenu.menu;
                                statePause = StateMenuPause.Marco;
                            }
                            break;
                        // Resume: in two-player mode, without a confirmed second controller, the
                        // game goes back to waiting instead of Play.
                        case StateMenuPause.back:
                            statePause = StateMenuPause.Marco;
                            menuPause.SetState = MenuPause.statePauseMenu.menu;
                            if (!onePlayer)
                            {
                                if (controladorDOsEstado)
                                {
                                    stateGame = StateGame.Play;
                                }
                                else
                                {
                                    stateGame = StateGame.esperaJugadorDos;
                                }
                            }
                            else
                            {
                                stateGame = StateGame.Play;
                            }
                            //descongelamos la pila del juego...
                            oldTime += relojActual - timepause;
                            break;
                        // Quit to title: the pause menu is reset, the game music is stopped and
                        // the title music restarted with a fresh cue; players and consoles stay as
                        // they are until the next start rebuilds them.
                        case StateMenuPause.exit:
                            statePause = StateMenuPause.Marco;
                            menuPause.SetState = MenuPause.statePauseMenu.menu;
                            presentacion.statePresentacion = presentacion.StatePresentacion.Titulo;
                            stateGame = StateGame.presentacion;

                            if (musicaGame != null)
                            {
                                if (musicaGame.IsPlaying)
                                    musicaGame.Stop(AudioStopOptions.Immediate);
                            }

                            if (musica != null)
                            {
                                    musica = soundBank.GetCue("presentationMusicPuzXXI");
                                    musica.Play();
                            }
                            

                            break;

                    }
                            
                    break;
                case StateGame.esperaJugadorDos:
                    //Congela todas las pilas del juego...
                    //para despues reanudar el relog del timepo...
                   // This is the same frozen-clock reading as in pause. Whichever way this state
                   // is left, the pause gap has to go into oldTime first so the level clock does
                   // not jump.
                   int relojPausadoDos = (int)gameTime.TotalGameTime.TotalSeconds * (4 * multiplicaTiempo) - oldTime;

                    esperaJugador.update(gameTime);

                    // Only the first player's controller can open the pause menu from this waiting
                    // screen.
                    GamePadState stateMandoDos = GamePad.GetState(mandoJugadorUno);
                    GamePadButtons buttonsMandoDos = stateMandoDos.Buttons;

                    if (buttonsMandoDos.Start == ButtonState.Pressed)
                    {
                        //descongelamos la pila del juego...
                        oldTime += relojPausadoDos - timepause;
                        stateGame = StateGame.pause;
                    }

                    // Second controller confirmed: the flag stops TextoLevel from diverting here,
                    // the controller indexes are bound to player two and both selectors, and the
                    // selectors are repositioned.
                    if (esperaJugador.hecho)
                    {
                        esperaJugador.hecho = false;
                        //descongelamos la pila del juego...
                        oldTime += relojPausadoDos - timepause;

                        controladorDOsEstado = true;
                        stateGame = StateGame.TextoLevel;

                       player2.control = mandoJugadorDos;
                       consolaTwo.selectPlayerTwo.control = mandoJugadorDos;
                       consolaTwo.selectPlayerOne.control = mandoJugadorUno;

                        consolaTwo.selectPlayerOne.recoloca();
                        consolaTwo.selectPlayerTwo.recoloca();


                    }
                        
                    break;
                case StateGame.TextoLevel:
                    // In two-player mode the banner hands over to the waiting screen until the
                    // second controller is confirmed.
                    if (!onePlayer)
                    {
                        if (!controladorDOsEstado)
                        {
                            stateGame = StateGame.esperaJugadorDos;
                        }
                    }
                    // oldTime follows the current scaled time every frame here and in Remove, so
                    // timeLive starts from 0 when Play begins.
                    oldTime = (int)gameTime.TotalGameTime.TotalSeconds * (4 * multiplicaTiempo);
                    levelTexto.update(gameTime);

                    if(!levelTexto.active)
                        stateGame = StateGame.Remove;
                    break;
                case StateGame.Remove:
                    // removePuzz makes at most one random move per frame and only when no slide is
                    // running; SlidePuzz then continues that slide until it returns false.
                    removePuzz();
                    oldTime = (int)gameTime.TotalGameTime.TotalSeconds * (4 * multiplicaTiempo);
                    if (player1.slide)
                        player1.slide = player1.SlidePuzz();
                    if (!onePlayer)
                        if (player2.slide)
                            player2.slide = player2.SlidePuzz();

                    if (!onePlayer)
                    {
                        // Play starts once every board has stopped sliding and the move budget is
                        // used up. Play speeds are lower than the scramble speeds set in
                        // removePuzz, and lower still on the largest board.
                        if (!player1.slide && !player2.slide && numRemove<=0)
                        {
                            if (nivel == 2)
                            {
                                player1.velocidad = 8;
                                player2.velocidad = 8;
                            }
                            else
                            {
                                player1.velocidad = 10;
                                player2.velocidad = 10;
                            }
                            stateGame = StateGame.Play;
                        }
                    }
                    else
                    {
                        if (!player1.slide && numRemove<=0)
                        {
                            if(nivel==2)
                            player1.velocidad = 16;
                            else
                            player1.velocidad = 20;

                            stateGame = StateGame.Play;
                        }
                        
                    }
                   
                    break;

                case StateGame.GameOver:
                    timeOut.update(gameTime);
                    // One-player mode starts the blink counter once the time-out text finishes;
                    // two-player mode first runs the winner banner and waits for it to finish.
                    // Draw shows the blinking image and returns to the title.
                    if (onePlayer)
                    {
                        if (timeOut.fullComplete)
                        {
                            contadorFin += 10.0f * (float)gameTime.ElapsedGameTime.TotalSeconds;
                        }

                    }
                    else
                    {
                        if (timeOut.fullComplete)
                        {
                            winner.update(gameTime);
                            if (winner.fullComplete)
                            {
                                contadorFin += 10.0f * (float)gameTime.ElapsedGameTime.TotalSeconds;
                            }

                        }

                    }
                    
                    break;
                case StateGame.Play:

                    // Any of these conditions pauses play, except while the level-complete banner
                    // runs: the guide being open, the first controller disconnecting, in
                    // two-player mode either controller disconnecting, or Start on either
                    // controller. timeLive is saved each time so the clock can resume from it.
                    if (Guide.IsVisible && !complete.active)//comprueba que esté visible la guida y que el complete no está activo...
                    {
                        timepause = timeLive;
                        stateGame = StateGame.pause;
                    }

                    GamePadState stateMando = GamePad.GetState(mandoJugadorUno);
                    if (!stateMando.IsConnected && !complete.active)
                    {
                        timepause = timeLive;
                        stateGame = StateGame.pause;
                    }
                    if (!onePlayer)
                    {
                        GamePadState stateMando1 = GamePad.GetState(mandoJugadorUno);
                        if (stateMando1.IsConnected)
                        {
                            GamePadState stateMando2 = GamePad.GetState(mandoJugadorDos);
                            if (!stateMando2.IsConnected)
                            {                                
                                if (!complete.active)
                                {
                                    timepause = timeLive;
                                    stateGame = StateGame.pause;
                                }

                            }
                        }
                        else
                        {
                            if (!complete.active)
                            {
                                timepause = timeLive;
                                stateGame = StateGame.pause;
                            }
                        }
                    }

                    //CONTROLLER BACK....
                    GamePadState stateMandoMarco = GamePad.GetState(mandoJugadorUno);
                    GamePadButtons buttonsMando = stateMandoMarco.Buttons;
                    GamePadState stateMandoMarco2 = GamePad.GetState(mandoJugadorDos);
                    GamePadButtons buttonsMando2 = stateMandoMarco2.Buttons;

                    if (buttonsMando.Start == ButtonState.Pressed || buttonsMando2.Start == ButtonState.Pressed)//comprueba que esté visible la guida y que el complete no está activo...
                    {
                        if (!complete.active)
                        {
                            timepause = timeLive;
                            stateGame = StateGame.pause;
                        }
                    }


                    // UpdateSmoke adds one puff per call, so while smoke is active a puff is added
                    // on every Play frame.
                    float timeElapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

                    if (activeSmoke)
                        UpdateSmoke(timeElapsed);

                    if (!onePlayer)
                        if (activeSmoke2)
                            UpdateSmoke2(timeElapsed);

                   
                                       

                    //COMPRUEBA GAMEOVER
                    if (onePlayer)
                    {
                        if(consolaOne.GetStatePlayer1 == consolaOnePlayer.PlayerState.end)
                        { 
                            stateGame = StateGame.GameOver;
                        }
                    }
                    else
                    {
                        // The game ends for both players as soon as either console reports end.
                        if (consolaTwo.GetStatePlayer1 == consolaTwoPlayers.PlayerState.end ||
                            consolaTwo.GetStatePlayer2 == consolaTwoPlayers.PlayerState.end)
                        {
                            stateGame = StateGame.GameOver;
                            // GetWinner 0 is a tie, and the banner is marked finished so no winner
                            // text is drawn; 1 places the banner over the left board at x 100, and
                            // any other value places it over the right board at x 740.
                            if (consolaTwo.GetWinner == 0)
                            {
                                winner.fullComplete = true;//empate
                            }
                            else
                            {
                                if (consolaTwo.GetWinner == 1)
                                {
                                    winner.posx = 100;
                                    winner.posy = 300;
                                }
                                else
                                {
                                    winner.posx = 740;
                                    winner.posy = 300;
                                }
                            }
                        }
                    }
                    
                    // Computed after the pause checks, so a pause requested this frame saved the
                    // previous frame's value in timepause.
                    timeLive = (int)gameTime.TotalGameTime.TotalSeconds * (4 * multiplicaTiempo) - oldTime;
                    
                    //cuadros de tiempo bloqueo...
                    if (!onePlayer)
                    {
                        consolaTwo.posxBloqueo = 240;
                        consolaTwo.posyBloqueo = 218;
                        consolaTwo.posxBloqueo2 = 880;
                        consolaTwo.posyBloqueo2 = 218;

                    }
                    else
                    {
                        consolaOne.posxBloqueo = 740;
                        consolaOne.posyBloqueo = 200;
                    }

                    // While no slide runs, the lock indicator follows player1.Bloqueo and is reset
                    // only on the frame the lock turns on, and the player takes input only while
                    // its console is in play state. While a slide runs it is continued, and the
                    // board is checked for order only on the frame the slide ends.
                    if (!player1.slide)
                    {
                        if (player1.Bloqueo)
                        {  if (!onePlayer)
                            {
                                if (!consolaTwo.bloqueoPlayer1.BloqueoActive)
                                    consolaTwo.bloqueoPlayer1.reset();
                                consolaTwo.bloqueoPlayer1.BloqueoActive = true;
                            }
                          else
                            {
                                if (!consolaOne.bloqueoPlayer1.BloqueoActive)
                                    consolaOne.bloqueoPlayer1.reset();
                                consolaOne.bloqueoPlayer1.BloqueoActive = true;
                            }
                        }
                        else
                        { if (!onePlayer)
                                consolaTwo.bloqueoPlayer1.BloqueoActive = false;
                          else
                                consolaOne.bloqueoPlayer1.BloqueoActive = false;
                        }
                        //CAMBIO DE FUNCIONAMIENTO ONE PLAYER 
                        //actualización del jugador...
                        if (!onePlayer)
                        {
                            if (consolaTwo.GetStatePlayer1 == consolaTwoPlayers.PlayerState.play)
                                player1.update();
                        }
                        else
                        {
                            if (consolaOne.GetStatePlayer1 == consolaOnePlayer.PlayerState.play)
                                player1.update();
                        }
                    }
                    else
                    {
                        player1.slide = player1.SlidePuzz();
                        if (!player1.slide)
                            lookEnd();
                    }
                    if (!onePlayer)
                    {
                        if (!player2.slide)
                        {
                            if (player2.Bloqueo)
                            {
                                if (!consolaTwo.bloqueoPlayer2.BloqueoActive)
                                    consolaTwo.bloqueoPlayer2.reset();
                                consolaTwo.bloqueoPlayer2.BloqueoActive = true;
                            }
                            else
                                consolaTwo.bloqueoPlayer2.BloqueoActive = false;
                            if (!onePlayer)
                                if (consolaTwo.GetStatePlayer2 == consolaTwoPlayers.PlayerState.play)
                                    player2.update();
                        }
                        else
                        {
                            player2.slide = player2.SlidePuzz();
                            if (!player2.slide)
                                lookEnd2();
                        }
                    }
                    
                    if (!onePlayer)
                    { //Actualización de la consola 2.1 jugadores
                        // The console receives the fresh clock before its update, so anything it
                        // raises this frame is applied below with the same timeLive.
                        consolaTwo.TimeLive = timeLive;//transmitimos el tiempo actualizado...                       
                        consolaTwo.Update(gameTime);
                    //update sobre la actividad de efectos y comodines "POSIBLE CAMBIO"...

                        //ELIMINA TODOS LOS ENEMIGOS DEL JUGADOR1...
                        if (consolaTwo.Comodin)
                        {
                            // When the console raises Comodin, every effect on player one is
                            // cleared at once and its timer zeroed; the numbers come back by
                            // setting ActiveNumeros to true.
                            consolaTwo.Comodin = false;
                            //quitamos efecto distorsión del player1
                            player1.ActiveEfecto = false;
                            oldTimeDistorsion = 0;
                            //quitamos cuadrados del player 
                            player1.Bloqueo = false;
                            consolaTwo.ActiveBloqueo = false;
                            consolaTwo.bloqueoPlayer1.BloqueoActive = false;
                            oldTimeBloqueo = 0;
                            //quitamos efecto quitaNumeros...
                            player1.ActiveNumeros = true;
                            oldTimeQuitaNumeros = 0;
                            //quitamos invertidor numeros das
                            player1.SetEjes = false;
                            oldTimeInvertir = 0;
                            //quitamos disturbio humo...
                            oldTimeSmoke = 0;
                            activeSmoke = false;
                        }
                        //ELIMINA TODOS LOS ENEMIGOS DEL JUGADOR2...
                        if (consolaTwo.Comodin2)
                        {
                            // Comodin2 clears every effect on player two in the same way.
                            consolaTwo.Comodin2 = false;
                            //quitamos efecto distorsión del player2
                            player2.ActiveEfecto = false;
                            oldTimeDistorsion2 = 0;
                            //quitamos cuadrados del player 
                            player2.Bloqueo = false;
                            consolaTwo.ActiveBloqueo2 = false;
                            consolaTwo.bloqueoPlayer2.BloqueoActive = false;
                            oldTimeBloqueo2 = 0;
                            //quitamos efecto quitaNumeros...
                            player2.ActiveNumeros = true;
                            oldTimeQuitaNumeros2 = 0;
                            //quitamos invertidor numeros das
                            player2.SetEjes = false;
                            oldTimeInvertir2 = 0;
                            //quitamos disturbio humo...
                            oldTimeSmoke2= 0;
                            activeSmoke2 = false;
                        }
                        //ACTIVA DISTORSIÓN BY 2
                        if (consolaTwo.ActiveDistorsion2)
                        {
                            // Each effect follows the same two steps: the console's request flag
                            // switches the effect on, clears itself and stamps the current
                            // timeLive; the effect then ends on the first frame at least 100 units
                            // later. Example: stamped at 40, it ends once timeLive reaches 140,
                            // which is 25 seconds at multiplicaTiempo 1. A new request while
                            // active restarts the timer.
                            player2.ActiveEfecto = true;
                            consolaTwo.ActiveDistorsion2 = false;
                            oldTimeDistorsion2 = timeLive;
                        }
                        //PILA EFECTO DURACIÓN DISTORSIÓN BY 2
                        if (player2.ActiveEfecto)
                        {
                            if (oldTimeDistorsion2 <= (timeLive - 100))
                            {
                                player2.ActiveEfecto = false;
                                oldTimeDistorsion2 = 0;
                            }
                        }
                        //ACTIVA BLOQUEO BY 2...
                        if (consolaTwo.ActiveBloqueo2)
                        {
                            // Player two's lock lasts 100 units like the other effects; on expiry
                            // the console's lock indicator is switched off too.
                            player2.Bloqueo = true;
                            oldTimeBloqueo2 = timeLive;
                            consolaTwo.ActiveBloqueo2 = false;
                        }
                        //PILA BLOQUEO BY 2...
                        if (player2.Bloqueo)
                        {
                            if (oldTimeBloqueo2 <= (timeLive - 100))
                            {
                                player2.Bloqueo = false;
                                consolaTwo.ActiveBloqueo2 = false;
                                consolaTwo.bloqueoPlayer2.BloqueoActive = false;
                                oldTimeBloqueo2 = 0;
                            }
                        }
                        //ACTIVA QUITA NUMEROS BY 2...
                        if (consolaTwo.QuitaNumeros2)
                        {
                            // Hidden numbers are stored inverted: ActiveNumeros false means the
                            // effect is on, so expiry sets it back to true.
                            player2.ActiveNumeros = false;
                            consolaTwo.QuitaNumeros2 = false;
                            oldTimeQuitaNumeros2 = timeLive;
                        }
                        //PILA QUITAR NUMEROS BY 2...
                        if (!player2.ActiveNumeros)
                        {
                            if (oldTimeQuitaNumeros2 <= (timeLive - 100))
                            {
                                player2.ActiveNumeros = true;
                                oldTimeQuitaNumeros2 = 0;
                            }
                        }
                        //ACTIVA INVERTIR NUMEROS BY 2...
                        if(consolaTwo.ActiveInvertir2)
                        {
                            player2.SetEjes = true;
                            consolaTwo.ActiveInvertir2 = false;
                            oldTimeInvertir2 = timeLive;
                        }
                        //PILA INVERTIR NUMEROS BY 2 
                        if (player2.SetEjes)
                        {
                            if (oldTimeInvertir2 <= (timeLive - 100))
                            {
                                player2.SetEjes = false;
                                oldTimeInvertir2 = 0;
                            }
                        }
                        //ACTIVA DISTORSIÓN BY HUMO2 
                        if (consolaTwo.ActiveSmoke2)
                        {
                            // Smoke on player two only raises activeSmoke2; UpdateSmoke2 adds the
                            // puffs near the start of each Play frame.
                            activeSmoke2 = true;
                            oldTimeSmoke2 = timeLive;
                            consolaTwo.ActiveSmoke2 = false;
                        }
                        //PILA FX HUMO BY 2...
                        if (activeSmoke2)
                        {
                            if (oldTimeSmoke2 <= (timeLive - 100))
                            {
                                oldTimeSmoke2 = 0;
                                activeSmoke2 = false;
                            }
                        }

                        //*************ACTIVA DISTORSIÓN BY 1...
                        if ( consolaTwo.ActiveDistorsion)
                        {
                            // The blocks below repeat the same activation and expiry steps for
                            // player one's effects.
                            player1.ActiveEfecto = true;
                            consolaTwo.ActiveDistorsion = false;
                            oldTimeDistorsion = timeLive;
                        }
                        //PILA EFECTO DURACIÓN DISTORSIÓN BY 1...
                        if (player1.ActiveEfecto)
                        {
                            if (oldTimeDistorsion <= (timeLive - 100))
                            {
                                player1.ActiveEfecto = false;
                                oldTimeDistorsion = 0;
                            }
                        }
                        //ACTIVA QUITA NUMEROS BY 1...
                        if (consolaTwo.QuitaNumeros)
                        {
                            player1.ActiveNumeros = false;
                            consolaTwo.QuitaNumeros = false;
                            oldTimeQuitaNumeros = timeLive;
                        }
                        //PILA QUITAR NUMEROS BY 1...
                        if (!player1.ActiveNumeros)
                        {
                            if (oldTimeQuitaNumeros <= (timeLive - 100))
                            {
                                player1.ActiveNumeros = true;
                                oldTimeQuitaNumeros = 0;
                            }
                        }
                        //ACTIVA INVERTIR NUMEROS BY 1...
                        if (consolaTwo.ActiveInvertir)
                        {
                            player1.SetEjes = true;
                            consolaTwo.ActiveInvertir = false;
                            oldTimeInvertir = timeLive;
                        }
                        //PILA INVERTIR NUMEROS BY 1 
                        if (player1.SetEjes)
                        {
                            if (oldTimeInvertir <= (timeLive - 100))
                            {
                                player1.SetEjes = false;
                                oldTimeInvertir = 0;
                            }
                        }
                        //ACTIVA DISTORSIÓN BY HUMO1 
                        if (consolaTwo.ActiveSmoke)
                        {
                            activeSmoke = true;
                            oldTimeSmoke = timeLive;
                            consolaTwo.ActiveSmoke = false;
                        }
                        //PILA FX HUMO BY 1...
                        if (activeSmoke)
                        {
                            if (oldTimeSmoke <= (timeLive - 100))
                            {
                                oldTimeSmoke = 0;
                                activeSmoke = false;
                            }
                        }
                        //PILA ACTIVA FX 4 PARTIDA BLOQUEO1...
                        if (consolaTwo.ActiveBloqueo)
                        {
                            player1.Bloqueo = true;
                            oldTimeBloqueo = timeLive;
                            consolaTwo.ActiveBloqueo = false;
                        }
                        //PILA DURABILIDAD FX 4 PARTIDA BLOQUEO 1...
                        if (player1.Bloqueo)
                        {
                            if (oldTimeBloqueo <= (timeLive - 100))
                            {
                                player1.Bloqueo = false;
                                consolaTwo.ActiveBloqueo = false;
                                oldTimeBloqueo = 0;
                                consolaTwo.bloqueoPlayer1.BloqueoActive = false;
                            }
                        }
                    }//ONE PLAYER...
                    else //Console One Player...
                    {
                        // One-player mode applies the same effect handling, with consolaOne as the
                        // source of requests.
                        consolaOne.TimeLive = timeLive;
                        consolaOne.Update(gameTime);

                        //ELIMINA TODOS LOS ENEMIGOS DEL JUGADOR1...
                        if (consolaOne.Comodin)
                        {
                            consolaOne.Comodin = false;
                            //quitamos efecto distorsión del player1
                            player1.ActiveEfecto = false;
                            oldTimeDistorsion = 0;
                            //quitamos cuadrados del player 
                            player1.Bloqueo = false;
                            consolaOne.ActiveBloqueo = false;
                            consolaOne.bloqueoPlayer1.BloqueoActive = false;
                            oldTimeBloqueo = 0;
                            //quitamos efecto quitaNumeros...
                            player1.ActiveNumeros = true;
                            oldTimeQuitaNumeros = 0;
                            //quitamos invertidor numeros das
                            player1.SetEjes = false;
                            oldTimeInvertir = 0;
                            //quitamos disturbio humo...
                            oldTimeSmoke = 0;
                            activeSmoke = false;
                        }
                        //ACTIVA DISTORSIÓN BY 1...
                        if (consolaOne.ActiveDistorsion)
                        {
                            player1.ActiveEfecto = true;
                            consolaOne.ActiveDistorsion = false;
                            oldTimeDistorsion = timeLive;
                        }
                        //PILA EFECTO DURACIÓN DISTORSIÓN BY 1...
                        if (player1.ActiveEfecto)
                        {
                            if (oldTimeDistorsion <= (timeLive - 100))
                            {
                                player1.ActiveEfecto = false;
                                oldTimeDistorsion = 0;
                            }
                        }
                        //ACTIVA QUITA NUMEROS BY 1...
                        if (consolaOne.QuitaNumeros)
                        {
                            player1.ActiveNumeros = false;
                            consolaOne.QuitaNumeros = false;
                            oldTimeQuitaNumeros = timeLive;
                        }
                        //PILA QUITAR NUMEROS BY 1...
                        if (!player1.ActiveNumeros)
                        {
                            if (oldTimeQuitaNumeros <= (timeLive - 100))
                            {
                                player1.ActiveNumeros = true;
                                oldTimeQuitaNumeros = 0;
                            }
                        }
                        //ACTIVA INVERTIR NUMEROS BY 1...
                        if (consolaOne.ActiveInvertir)
                        {
                            player1.SetEjes = true;
                            consolaOne.ActiveInvertir = false;
                            oldTimeInvertir = timeLive;
                        }
                        //PILA INVERTIR NUMEROS BY 1 
                        if (player1.SetEjes)
                        {
                            if (oldTimeInvertir <= (timeLive - 100))
                            {
                                player1.SetEjes = false;
                                oldTimeInvertir = 0;
                            }
                        }
                        //ACTIVA DISTORSIÓN BY HUMO1 
                        if (consolaOne.ActiveSmoke)
                        {
                            activeSmoke = true;
                            oldTimeSmoke = timeLive;
                            consolaOne.ActiveSmoke = false;
                        }
                        //PILA FX HUMO BY 1...
                        if (activeSmoke)
                        {
                            if (oldTimeSmoke <= (timeLive - 100))
                            {
                                oldTimeSmoke = 0;
                                activeSmoke = false;
                            }
                        }
                        //PILA ACTIVA FX 4 PARTIDA BLOQUEO1...
                        if (consolaOne.ActiveBloqueo)
                        {
                            player1.Bloqueo = true;
                            oldTimeBloqueo = timeLive;
                            consolaOne.ActiveBloqueo = false;
                        }
                        //PILA DURABILIDAD FX 4 PARTIDA BLOQUEO 1...
                        if (player1.Bloqueo)
                        {
                            if (oldTimeBloqueo <= (timeLive - 100))
                            {
                                player1.Bloqueo = false;
                                consolaOne.ActiveBloqueo = false;
                                oldTimeBloqueo = 0;
                                consolaOne.bloqueoPlayer1.BloqueoActive = false;
                            }
                        }
                    }
                    break;
            }

            //Consola 2.1 lógica para iniciar un puzzle y comenzar un nuevo nivel...
            if (!onePlayer)
            {
                // A level ends only when both players are at nextLevel and the console is ready.
                // This check runs in every state: the first such frame clears all effects and
                // shows the complete banner, and a later frame, once the banner reports
                // fullComplete, hides it and calls NextLevel.
                if (consolaTwo.GetStatePlayer1 == consolaTwoPlayers.PlayerState.nextLevel &&
                    consolaTwo.GetStatePlayer2 == consolaTwoPlayers.PlayerState.nextLevel &&
                    consolaTwo.ReadyNextLevel)
                {
                    if (!complete.active) { 
                        //limpiamos cola de efectos player 2...

                        player2.ActiveEfecto = false;
                        oldTimeDistorsion2 = 0;
                        player2.ActiveNumeros = true;
                        oldTimeQuitaNumeros2 = 0;
                        player2.SetEjes = false;
                        oldTimeInvertir2 = 0;

                        oldTimeSmoke2 = 0;
                        activeSmoke2 = false;

                        //limpiamos cola de efectos player 1

                        player1.ActiveEfecto = false;
                        oldTimeDistorsion = 0;
                        player1.ActiveNumeros = true;
                        oldTimeQuitaNumeros = 0;
                        player1.SetEjes = false;
                        oldTimeInvertir = 0;

                        oldTimeSmoke = 0;
                        activeSmoke = false;

                        player1.Bloqueo = false;
                        player2.Bloqueo = false;
                        //**************

                        complete.active = true;
                    }
                    else if (complete.fullComplete)
                    {
                        complete.active = false;
                        complete.fullComplete = false;
                        consolaTwo.ReadyNextLevel = false;
                        NextLevel();
                    }
                }
            }
            else
            {
                // One-player version of the same two-step handshake.
                if (consolaOne.GetStatePlayer1 == consolaOnePlayer.PlayerState.nextLevel && consolaOne.ReadyNextLevel)
                {
                    if (!complete.active)
                    {
                        //limpiamos cola de efectos player 1

                        player1.ActiveEfecto = false;
                        oldTimeDistorsion = 0;
                        player1.ActiveNumeros = true;
                        oldTimeQuitaNumeros = 0;
                        player1.SetEjes = false;
                        oldTimeInvertir = 0;

                        oldTimeSmoke = 0;
                        activeSmoke = false;

                        consolaOne.ActiveBloqueo = false;
                        oldTimeBloqueo = 0;
                        consolaOne.bloqueoPlayer1.BloqueoActive = false;

                        complete.active = true;
                    }
                    else if (complete.fullComplete)
                    {
                        complete.active = false;
                        complete.fullComplete = false;
                        consolaOne.ReadyNextLevel = false;
                        NextLevel();
                    }
                }
            }

            

            // The banner is updated outside the state switch, so it keeps animating whatever
            // stateGame is.
            if (complete.active)
            {
                complete.update(gameTime);
            }

            if (!onePlayer)
            {   //**PARTICULAS EXPLOSION 
                // numeroExplosion is a pending request while it is 0 or more; resetting it to -1
                // consumes it, so each request spawns one burst.
                if (consolaTwo.numeroExplosion >= 0)
                {
                    activaParticulas = true;
                    ActiveExplosion = false;
                    float timeElapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
                    // In two-player mode the console's numeroExplosion is passed as the x
                    // coordinate with the fixed yPosExplo. In one-player mode, below, x is fixed
                    // at 180 and numeroExplosion is used as y.
                    UpdateExplosion(timeElapsed, consolaTwo.numeroExplosion, yPosExplo);
                    consolaTwo.numeroExplosion = -1;
                }
            }
            else
            {
                if (consolaOne.numeroExplosion >= 0)
                {
                    activaParticulas = true;
                    ActiveExplosion = false;
                    float timeElapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
                    // numeroExplosion is passed as y here, because this layout stacks the explosions
                    // vertically.
                    UpdateExplosion(timeElapsed, 180, consolaOne.numeroExplosion);
                    consolaOne.numeroExplosion = -1;
                }
            }

            if (!onePlayer)
            {
                // Player two's explosion uses the same fixed y and is handled separately, so both
                // players can trigger a burst in the same frame.
                if (consolaTwo.numeroExplosion2 >= 0)
                {
                    activaParticulas = true;
                    ActiveExplosion2 = false;
                    float timeElapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
                    UpdateExplosion(timeElapsed, consolaTwo.numeroExplosion2, yPosExplo);
                    consolaTwo.numeroExplosion2 = -1;

                }
            }
             

            // The XACT engine must be updated every frame for cues to play and volume changes to
            // apply; base.Update then updates the registered components.
            engine.Update();
            base.Update(gameTime);
        }

        /// <summary>
        /// Advances to the next puzzle after the complete banner. It moves sublevel and nivel,
        /// manages the numberless rounds, picks a new picture, rebuilds the boards at the new size,
        /// returns to the level banner and resets the clocks and console scoring. From nivel 0,
        /// sublevel 0 and all flags off, successive calls give (0,1), (0,2), (1,0) … (2,2); the
        /// next call passes level 2, sets unoSin and restarts at level 0 with one numberless
        /// puzzle.
        /// </summary>
        protected void NextLevel()
        {
            // There are three sublevels (0 to 2) per level, and levels go 0 to 2 as indexes into
            // ladoPuzz, which holds board sizes 3, 4 and 5.
            sublevel += 1;
            //puzzles sin números...
            player1.QuitaNumerosLevel = false;
            if (!onePlayer) player2.QuitaNumerosLevel = false;
            //logica de los subniveles
            if (sublevel > 2)
            {
                sublevel = 0;
                nivel += 1;
                // Once all three single numberless puzzles have been given and level 2 is passed
                // again, the pass in which every puzzle is numberless starts at level 0.
                if (nivel > 2 && unoSin && dosSin && tresSin && !toSinNumero)
                {
                    nivel = 0;
                    toSinNumero = true;
                }
            }
            // Each overflow past level 2 gives one numberless puzzle and restarts at a later
            // level: the first at level 0, the second at 1, the third at 2. These checks run in
            // order and each brings nivel back below 3, so at most one fires per call.
            if (nivel > 2 && !unoSin)
            {
                unoSin = true;
                player1.QuitaNumerosLevel = true;
                if (!onePlayer) player2.QuitaNumerosLevel = true;
                nivel = 0;
            }
            if (nivel > 2 && unoSin && !dosSin)
            {
                dosSin = true;
                player1.QuitaNumerosLevel = true;
                if (!onePlayer) player2.QuitaNumerosLevel = true;
                nivel = 1;
            }
            if (nivel > 2 && unoSin && dosSin && !tresSin)
            {
                tresSin = true;
                player1.QuitaNumerosLevel = true;
                if (!onePlayer) player2.QuitaNumerosLevel = true;
                nivel = 2;
            }
            if (toSinNumero)
            {
                player1.QuitaNumerosLevel = true;
                if (!onePlayer) player2.QuitaNumerosLevel = true;
                // The full cycle ends when level 2 is passed in toSinNumero mode. The flags are
                // then reset and the clock runs 8 units faster per second (multiplicaTiempo 1, 3,
                // 5 …).
                if (nivel > 2)
                {
                    nivel = 0;
                    sublevel = 0;
                    unoSin = false;
                    dosSin = false;
                    tresSin = false;
                    toSinNumero = false;
                    multiplicaTiempo += 2;
                    player1.QuitaNumerosLevel = false;
                    if (!onePlayer) player2.QuitaNumerosLevel = false;
                }

            }

            // Draws until the picture differs from the last one; with nine pictures, each try
            // repeats the old one with probability 1/9.
            oldfoto = foto;
            do
            {
                foto = random.Next(0, 9);
            }
            while (oldfoto == foto);
            // tamañoImagen chooses the bank of pictures: offset 0 for the small two-player images
            // and 9 for the large one-player images.
            spriteGoodPuzz = new Sprite(imageTex[foto + tamañoImagen], null);
            player1.Inicialize(mandoJugadorUno, ladoPuzz[nivel], ladoPuzz[nivel], imageTex[foto + tamañoImagen], Content, nivel);
            // Player two is rebuilt with its own controller index; in two-player mode tamañoImagen
            // is 0, so imageTex[foto] is the same picture as player one's.
            if (!onePlayer) player2.Inicialize(mandoJugadorDos, ladoPuzz[nivel], ladoPuzz[nivel], imageTex[foto], Content, nivel);
            // Back to the level banner; TextoLevel and Remove then reset the clock base and
            // scramble the new boards.
            stateGame = StateGame.TextoLevel;
            //estados 
            if (!onePlayer)
            {
                consolaTwo.SetStatePlayer1 = consolaTwoPlayers.PlayerState.play;
                consolaTwo.SetStatePlayer2 = consolaTwoPlayers.PlayerState.play;
            }
            else
            { consolaOne.SetStatePlayer1 = consolaOnePlayer.PlayerState.play; }

            levelTexto.reInicialize();
            // láminas que se sobreescribiran...
            numRemove = random.Next((20*(nivel+1)), (30*(nivel+1)));
            //reset pilas...
            timeLive = 0;
            // Scramble direction, clock, solved flags and reward lines start fresh for the new
            // puzzle.
            oldDirec = 0;
            oldTime = 0;
            puzzGood = false;
            if (!onePlayer) puzzGood2 = false;
            //rest price...
            priceLine1 = false;
            priceLine2 = false;
            priceLine3 = false;
            priceLine4 = false;

            if (!onePlayer)
            {
                consolaTwo.onePlayer = true; //condición activador de nivel...
                consolaTwo.ScorePlusTime = 40;//condición de puntos que han de salir al pasar de nivel...
                consolaTwo.ScorePlusTime2 = 40;
                consolaTwo.TimeLive = 0;
                consolaTwo.nivel = nivel;
            }
            else
            {
                consolaOne.onePlayer = true;
                consolaOne.ScorePlusTime = 40;
                consolaOne.TimeLive = 0;
                consolaOne.nivel = nivel;
            }

            // The complete banner is reset so it can run again at the end of this level.
            complete.reInicialize();
        }

        /// <summary>
        /// Callback that completes a message box shown with Guide.BeginShowMessageBox.
        /// </summary>
        private void FinMensage(IAsyncResult result)
        {
            Guide.EndShowMessageBox(result);
        }
        /// <summary>
        /// Checks player one's board after a slide. It walks rows top to bottom and each row left
        /// to right, expecting the numbers 1, 2, 3 … in that order, and returns at the first tile
        /// out of place with puzzGood false. Only a board where every cell matches, the last
        /// holding ladoPuzz² (9 on a 3 by 3 board), keeps puzzGood true. Every row completed before
        /// the first mismatch is rewarded once through its priceLine flag and the console's
        /// pilaStop.
        /// </summary>
        protected void lookEnd()
        {
            int numBuscar = 1;
            int numCorrectas = 0;
            puzzGood = true;
            for (int iy = 0; iy < ladoPuzz[nivel]; iy++)
            {
                for (int ix = 0; ix < ladoPuzz[nivel]; ix++)
                {
                    if (player1.puzz[ix, iy].num == numBuscar){
                        numBuscar++;
                        numCorrectas++;
                        // A row's count reaches the side length only when the whole row is in
                        // order, because any mismatch returns first. The last row is never
                        // rewarded: a 3 by 3 board rewards rows 0 and 1, a 4 by 4 board rows 0 to
                        // 2 because case 2 needs nivel > 0, and a 5 by 5 board rows 0 to 3 because
                        // case 3 needs nivel > 1.
                        if (numCorrectas == ladoPuzz[nivel])
                        {
                            switch(iy){
                                case 0:
                                    // The Player's own priceLine flag stops the same row from
                                    // being rewarded again on later checks.
                                    if (!player1.priceLine1){
                                        if (!onePlayer) consolaTwo.pilaStop = true;
                                        else consolaOne.pilaStop = true;

                                        player1.priceLine1 = true;
                                    } break;
                                case 1:
                                    if (!player1.priceLine2){
                                        if(!onePlayer) consolaTwo.pilaStop = true;
                                        else consolaOne.pilaStop = true;

                                        player1.priceLine2 = true;
                                    } break;
                                case 2:
                                    if (nivel > 0) if (!player1.priceLine3){
                                        if (!onePlayer) consolaTwo.pilaStop = true;
                                        else consolaOne.pilaStop = true;

                                        player1.priceLine3 = true;
                                    } break;
                                case 3:
                                    if (nivel > 1) if (!player1.priceLine4){
                                        if (!onePlayer) consolaTwo.pilaStop = true;
                                        else consolaOne.pilaStop = true;

                                        player1.priceLine4 = true;
                                    } break;

                            }
                           
                        }
                    } else {
                        puzzGood = false;
                        return;
                    }                    
                }
                // The count restarts for each row, but numBuscar keeps running, so row 1 of a 3 by
                // 3 board must read 4, 5, 6.
                numCorrectas = 0;
            }
        }
        //funcion secundaria por si salen dos lineas a la vez
        protected void lookEnd2()
        {
            int numBuscar = 1;
            int numCorrectas = 0;
            puzzGood2 = true;
            for (int iy = 0; iy < ladoPuzz[nivel]; iy++)
            {
                for (int ix = 0; ix < ladoPuzz[nivel]; ix++)
                {
                    if (player2.puzz[ix, iy].num == numBuscar)
                    {
                        numBuscar++;
                        numCorrectas++;
                        if (numCorrectas == ladoPuzz[nivel])
                        {
                            switch(iy){
                                case 0:
                                    if (!player2.priceLine1){
                                        consolaTwo.pila2Stop = true;
                                        player2.priceLine1 = true;
                                    } break;
                                case 1:
                                    if (!player2.priceLine2){
                                        consolaTwo.pila2Stop = true;
                                        player2.priceLine2 = true;
                                    } break;
                                case 2:
                                    if (nivel > 0) if (!player2.priceLine3){
                                        consolaTwo.pila2Stop = true;
                                        player2.priceLine3 = true;
                                    } break;
                                case 3:
                                    if (nivel > 1) if (!player2.priceLine4){
                                        consolaTwo.pila2Stop = true;
                                        player2.priceLine4 = true;
                                    } break;
                            }
                        }
                    }
                    else
                    {
                        puzzGood2 = false;
                        return;
                    }
                }
                numCorrectas = 0;
            }
        }


        /// <summary>
        /// Renders the current state and also changes game state: a solved board sets its console
        /// to stop, and the game-over screen decides when to return to the title. The game view is
        /// drawn in several passes, each ended by Sprite.DrawSprites and base.Draw, and the Visible
        /// flags of the smoke and explosion systems are toggled so each system is drawn in its own
        /// pass.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {

            switch (stateGame)
            {
                case StateGame.carga:
                    graphics.GraphicsDevice.Clear(Color.Black);
                    EligeIdioma.Render(graphics.GraphicsDevice);
                    base.Draw(gameTime);
                    break;
                case StateGame.presentacion:
                    preseMenu.Render();
                    Sprite.DrawSprites(width, height);
                    base.Draw(gameTime);
                    break;
                default:

                    //*****************DRAW JUEGO ******************
                    if (!onePlayer)
                    {

                        // Smoke is visible and the explosion hidden for the board pass, so the
                        // base.Draw below draws smoke over the boards; the flags are swapped back
                        // right after.
                        smoke.Visible = true;
                        smoke2.Visible = true;
                        explosionBola.Visible = false;

                        graphics.GraphicsDevice.Clear(Color.Black);
                        // The left board is drawn at (80, 80), or the solved picture once lookEnd
                        // has set puzzGood.
                        if (!puzzGood)
                        {

                            player1.drawPuzz(80, 80);
                        }
                        else{

                            // Setting stop on every draw keeps the solved player's console idle
                            // until NextLevel puts it back in play.
                            consolaTwo.SetStatePlayer1 = consolaTwoPlayers.PlayerState.stop;
                            spriteGoodPuzz.render(80, 80);
                        }
                         // Flushing here with player one's ActiveEfecto limits the refraction to
                         // player one's board; player two's board is flushed separately with its
                         // own flag.
                         Sprite.DrawSprites(width, height, fx, player1.ActiveEfecto);
                         if (!puzzGood2){

                            player2.drawPuzz(720, 80);
                        }
                        else
                        {
                            consolaTwo.SetStatePlayer2 = consolaTwoPlayers.PlayerState.stop;
                            spriteGoodPuzz.render(720, 80);
                        }

                        // The displacement scroll is updated between the two flushes, each frame
                        // before player two's flush.
                        UpdateDistorsion(gameTime);

                        Sprite.DrawSprites(width, height, fx, player2.ActiveEfecto);
                        base.Draw(gameTime);
                        smoke.Visible = false;
                        smoke2.Visible = false;
                        explosionBola.Visible = true;
                        //logica de la consola de dos jugadores...
                        consolaTwo.Render();
                    }
                    else
                    { //Logica de la consola de un jugador...
                        smoke.Visible = true;
                        explosionBola.Visible = false;
                        graphics.GraphicsDevice.Clear(Color.Black);
                        // The board is replaced by the solved picture when lookEnd found it solved
                        // or when the console has already stopped the player; both cases force
                        // puzzGood and stop, and clear the lock.
                        if (!puzzGood && consolaOne.GetStatePlayer1!=consolaOnePlayer.PlayerState.stop){

                            player1.drawPuzz(520, 0);
                        }
                        else
                        {
                            puzzGood = true;
                            consolaOne.SetStatePlayer1 = consolaOnePlayer.PlayerState.stop;
                            spriteGoodPuzz.render(520, 0);
                            player1.Bloqueo = false;
                        }
                        Sprite.DrawSprites(width, height, fx, player1.ActiveEfecto);
                        UpdateDistorsion(gameTime);
                        base.Draw(gameTime);
                        smoke.Visible = false;
                        explosionBola.Visible = true;
                        //logica de la consola de un jugador...
                        consolaOne.Render();
                    }

                    // Second pass with plain sprites; with smoke hidden and explosionBola visible,
                    // this base.Draw draws the explosions.
                    Sprite.DrawSprites(width, height);
                    base.Draw(gameTime);
                    // Text overlay: in two-player mode without a confirmed second controller, the
                    // waiting screen replaces the level banner while waiting or paused.
                    if (!onePlayer)
                    {
                        if (!controladorDOsEstado)
                        {
                            if (stateGame == StateGame.esperaJugadorDos || stateGame == StateGame.pause)
                            {
                                esperaJugador.Render(spriteBatch);

                            }
                            else
                        levelTexto.renderTexto(spriteBatch);
                        }
                        else
                            levelTexto.renderTexto(spriteBatch);
                    }
                    else
                        levelTexto.renderTexto(spriteBatch);

                    if (stateGame == StateGame.GameOver)
                    {
                        // Game over shows the time-out text first; once it finishes, the image
                        // blinks on the contadorFin cycle.
                        if (!timeOut.fullComplete)
                        {
                            timeOut.renderTexto(spriteBatch);
                        }
                        else
                        {
                            if (onePlayer)
                            {
                                if (contadorFin > 20.0f)
                                {
                                    pintaGameOver = !pintaGameOver;
                                    contadorFin = 0.0f;
                                    contadorGameOver++;
                                }

                                if (pintaGameOver)
                                {
                                    spriteBatch.Begin();
                                    spriteBatch.Draw(gameOverTex, new Vector2(480, 340), null,
                                                   new Color(new Vector4(1.0f, 1.0f, 1.0f, 1.0f)), 0.0f,
                                                   new Vector2(0.0f, 0.0f), 1.0f, SpriteEffects.None, 0);
                                    spriteBatch.End();
                                }

                                
                                // Returns to the title after more than six blinks, or as soon as A
                                // is pressed on controller One or Two.
                                if (contadorGameOver > 6 ||
                                    GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed ||
                                    GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed)
                                {
                                    contadorGameOver = 0;
                                    contadorFin = 0.0f;
                                    timeOut.fullComplete = false;
                                    stateGame = StateGame.presentacion;
                                    presentacion.statePresentacion = presentacion.StatePresentacion.Titulo;

                                }
                            }
                            else
                            {
                                if (winner.fullComplete)
                                {
                                    // The two-player ending waits for the winner banner, clears
                                    // the second-controller flag and draws winner text only when
                                    // there is a winner.
                                    controladorDOsEstado = false;
                                    if (consolaTwo.GetWinner != 0)
                                        winner.renderTexto(spriteBatch);
                                    if (contadorFin > 20.0f)
                                    {
                                        pintaGameOver = !pintaGameOver;
                                        contadorFin = 0.0f;
                                        contadorGameOver++;
                                    }

                                    if (pintaGameOver)
                                    {
                                        spriteBatch.Begin();
                                        spriteBatch.Draw(gameOverTex, new Vector2(480, 340), null,
                                                       new Color(new Vector4(1.0f, 1.0f, 1.0f, 1.0f)), 0.0f,
                                                       new Vector2(0.0f, 0.0f), 1.0f, SpriteEffects.None, 0);
                                        spriteBatch.End();
                                    }

                                
                                    if (contadorGameOver > 6 ||
                                        GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed ||
                                        GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed)
                                    {
                                        contadorGameOver = 0;
                                        contadorFin = 0.0f;
                                        winner.fullComplete = false;
                                        stateGame = StateGame.presentacion;
                                        presentacion.statePresentacion = presentacion.StatePresentacion.Titulo;

                                    }
                                }

                            }
                        }
                    }
                    
                    // The complete banner is drawn over any game state while it is active.
                    if (complete.active)
                    {
                        complete.renderTexto(spriteBatch);
                    }
                        

                    // Pause menus are drawn last, over the frozen game view; back and exit have no
                    // view because Update leaves them in the same frame.
                    if (stateGame == StateGame.pause)
                    {
                        switch (statePause)
                        {
                            case StateMenuPause.Marco:
                                menuPause.Render();
                                Sprite.DrawSprites(width, height);
                                base.Draw(gameTime);
                                break;
                            case StateMenuPause.pregunta:
                                menuPreguntaFinish.Render();
                                Sprite.DrawSprites(width, height);
                                base.Draw(gameTime);
                                break;
                            case StateMenuPause.sonido:
                                sonido.Render();
                                Sprite.DrawSprites(width, height);
                                base.Draw(gameTime);
                                break;
                            case StateMenuPause.control:
                                control.Render();
                                Sprite.DrawSprites(width, height);
                                base.Draw(gameTime);
                                break;
                            case StateMenuPause.credits:
                                credit.Render();
                                Sprite.DrawSprites(width, height);
                                base.Draw(gameTime);
                                break;

                        }
                    }

                    break;
            }

            //** FIN DRAW JUEGO**

        }

        //FX Distorsión de parado a moviminto...
        private void UpdateDistorsion(GameTime gameTime)
        {
            // Feeds the refraction effect its displacement texture and a scroll offset that moves
            // around the unit circle, so the distortion drifts continuously.
            fx.Parameters["DisplacementTexture"].SetValue(refraTex);
            fx.Parameters["DisplacementScroll"].SetValue(MoveInCircle(gameTime, 0.2f));
        }

        /// <summary>
        /// Point on the unit circle at an angle of TotalSeconds × speed radians. At speed 0.2 one
        /// turn takes 2π / 0.2, about 31.4 seconds; at 0 seconds it returns (1, 0).
        /// </summary>
        private static Vector2 MoveInCircle(GameTime gameTime, float speed)
        {
            double time = gameTime.TotalGameTime.TotalSeconds * speed;

            float x = (float)Math.Cos(time);
            float y = (float)Math.Sin(time);

            return new Vector2(x, y);
        }

        /// <summary>
        /// Adds one smoke puff at a random point over player one's board: x 100 to 450 and y 220 to
        /// 520 in two-player mode, or x 550 to 1100 and y 30 to 650 over the large one-player
        /// board, where MulParticle is also set to 2.
        /// </summary>
        private void UpdateSmoke(float dt)
        {
            ParticulasHumo = false;
            Vector2 position = Vector2.Zero;
            if (!onePlayer)
            {
                position.X = RandomBetween(100,450);
                position.Y = RandomBetween(220,520);
            }
            else
            {
                smoke.MulParticle = 2;
                position.X = RandomBetween(550, 1100);
                position.Y = RandomBetween(30, 650);

            }
            smoke.AddParticles(position);
            timeTillSmoke = TimeBetweenSmoke;
        }

        /// <summary>
        /// Same for player two's board on the right half: x 750 to 1150, y 220 to 520.
        /// </summary>
        private void UpdateSmoke2(float dt)
        {
            ParticulasHumo = false;
            Vector2 position = Vector2.Zero;
            position.X = RandomBetween(750, 1150);
            position.Y = RandomBetween(220, 520);
            smoke2.AddParticles(position);
            timeTillSmoke = TimeBetweenSmoke;
        }

        /// <summary>
        /// Adds one explosion at (x + 20, y − 20) if the one-shot gate is open. Example: x 500 with
        /// yPosExplo 640 gives a burst at (520, 620).
        /// </summary>
        private void UpdateExplosion(float dt, int x, int y)
        {
            if (activaParticulas)
            {
                activaParticulas = false;
                Vector2 position = Vector2.Zero;
                position.X = x + 20;
                position.Y = y - 20;
                explosionBola.AddParticles(position);
            }
        }

        //subrutina de elminar puzzles aleatoriamente...
        private void removePuzz()
        {
            // Makes at most one random scramble move per call, after setting scramble speeds
            // higher than the play speeds set when Remove ends. A move is tried only while player
            // one is not sliding, and Next(0, 5) returning 0 makes no move this frame. Player
            // one's puzzBlack decides whether a move is allowed, and player two receives the same
            // offset, so both boards get the same sequence of moves.
            bool mov = false;
            int direccion=0;
            //velocidad en cada nivel...
            if (nivel == 2)
            {
                if (onePlayer)
                    player1.velocidad = 48;
                if (!onePlayer)
                {
                    player1.velocidad = 32;
                    player2.velocidad = 32;
                }
            }
            else
            {
                if(onePlayer)
                player1.velocidad = 60;
                if (!onePlayer)
                {
                    player2.velocidad = 40;
                    player1.velocidad = 40;
                }
            }
            
            
            if (!player1.slide)
            {
                direccion = random.Next(0, 5);
                switch (direccion)
                {
                    case 1://abajo
                        // A move is rejected when puzzBlack is already on the edge in that
                        // direction, or when it would reverse the previous move (down after up,
                        // right after left and so on).
                        if (player1.puzzBlack.y != player1.yMax && oldDirec != 2)
                        {
                            player1.movePuzz.y++;
                            player1.movePuzz.x = 0;
                            if (!onePlayer) player2.movePuzz.y++;
                            if (!onePlayer) player2.movePuzz.x = 0;
                            mov = true;
                        }
                        break;
                    case 2://arriba
                        if (player1.puzzBlack.y != 0 && oldDirec != 1)
                        {
                            player1.movePuzz.y--;
                            player1.movePuzz.x = 0;
                            if (!onePlayer) player2.movePuzz.y--;
                            if (!onePlayer) player2.movePuzz.x = 0;
                            mov = true;
                        }
                        break;
                    case 3://derecha
                        if (player1.puzzBlack.x != player1.xMax && oldDirec != 4)
                        {
                            player1.movePuzz.y = 0; player1.movePuzz.x++;
                            if (!onePlayer) player2.movePuzz.y = 0; 
                            if (!onePlayer) player2.movePuzz.x++;
                            mov = true;
                        }
                        break;
                    case 4://Izquierda
                        if (player1.puzzBlack.x != 0 && oldDirec != 3)
                        {
                            player1.movePuzz.y = 0; player1.movePuzz.x--;
                            if (!onePlayer) player2.movePuzz.y = 0; 
                            if (!onePlayer) player2.movePuzz.x--;
                            mov = true;
                        }
                        break;
                }
                // An accepted move plays the move sound, starts the slide on both boards and
                // copies the current position of the tile at puzzBlack + movePuzz into its
                // old-position fields.
                if (mov)
                {
                    playSound(movimientoSound, "movimiento");
                    player1.slide = true;
                    if (!onePlayer) player2.slide = true;

                    player1.puzz[player1.puzzBlack.x + player1.movePuzz.x, player1.puzzBlack.y + player1.movePuzz.y].oldPositionX = player1.puzz[player1.puzzBlack.x + player1.movePuzz.x, player1.puzzBlack.y + player1.movePuzz.y].positionX;
                    player1.puzz[player1.puzzBlack.x + player1.movePuzz.x, player1.puzzBlack.y + player1.movePuzz.y].oldPositionY = player1.puzz[player1.puzzBlack.x + player1.movePuzz.x, player1.puzzBlack.y + player1.movePuzz.y].positionY;
                    if (!onePlayer) player2.puzz[player2.puzzBlack.x + player2.movePuzz.x, player2.puzzBlack.y + player2.movePuzz.y].oldPositionX = player2.puzz[player2.puzzBlack.x + player2.movePuzz.x, player2.puzzBlack.y + player2.movePuzz.y].positionX;
                    if (!onePlayer) player2.puzz[player2.puzzBlack.x + player2.movePuzz.x, player2.puzzBlack.y + player2.movePuzz.y].oldPositionY = player2.puzz[player2.puzzBlack.x + player2.movePuzz.x, player2.puzzBlack.y + player2.movePuzz.y].positionY;

                    //resto a limite y sigo...
                    numRemove--;
                    oldDirec = direccion;
                    direccion = 0;
                }
            }
        }

        /// <summary>
        /// Starts a fresh cue named name when the given cue is null or not playing. The new cue is
        /// stored only in the parameter, so the caller's field keeps its old value; movimientoSound
        /// is never assigned in this class, so each call fetches and plays a new cue.
        /// </summary>
        private void playSound(Cue sound, string name)
        {
            if (sound != null)
            {
                if (!sound.IsPlaying)
                {
                    sound = soundBank.GetCue(name);
                    sound.Play();
                }
            }
            else
            {
                sound = soundBank.GetCue(name);
                sound.Play();
            }
        }

    }
}
