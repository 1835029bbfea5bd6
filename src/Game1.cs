/*
 * Runs a short, mostly timed story game on XNA. Update moves through a title scroll, a monitor
 * slide-in, a scripted scan sequence, a keyboard-driven question menu and one of two timed
 * endings, and then exits. Update never draws: it only sets selector integers (N_title, N_Begin,
 * N_scan, N_core, N_quest, N_ans, N_end) and position vectors, and Draw turns each nonzero
 * selector into one texture. The frame counter i is set back to 0 at each hand-off between timed
 * states, so every frame window is counted from the start of its own state. The answer pages are
 * the exception: Draw reads the keyboard snapshot taken in Update to step through them, set the
 * answer flags and send control back to the menu or on to GameOver.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Prototipo_1_Ludum_26
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// Fixed origin for the background. The camera translation in Draw shifts it, so on screen
        /// it sits at -cameraPosition.
        /// </summary>
        Vector2 Sfondo = new Vector2(0, 0);
        /// <summary>
        /// Origin where every overlay page is drawn (sentences, scans, core images, menus, answers,
        /// end pages). It is also the Y that entrata_Multi slides to in the Multivac state.
        /// </summary>
        Vector2 Multivac = new Vector2(0, 0);
        Texture2D sfondo;
        Texture2D screen;
        Texture2D answer1_1;
        Texture2D answer2_1;
        Texture2D answer3_1;
        Texture2D answer3_2;
        Texture2D answer3_3;
        Texture2D answer4_1;
        Texture2D answer5_1;
        Texture2D answer6_1;
        Texture2D answer6_2;
        Texture2D answer7_1;
        Texture2D answer8_1;
        Texture2D answer9_1;
        Texture2D answerK;
        Texture2D answerO;
        Texture2D answerL;
        Texture2D answerP;
        Texture2D questions;
        Texture2D core1;
        Texture2D core2;
        Texture2D core3;
        Texture2D core4;
        Texture2D end1;
        Texture2D end2;
        Texture2D end3;
        Texture2D end4;
        Texture2D frase1;
        Texture2D frase2;
        Texture2D frase3;
        Texture2D head;
        Texture2D POTATO;
        Texture2D MULTIVAC;
        Texture2D scan1;
        Texture2D scan2;
        Texture2D scan3;
        Texture2D up;
        Texture2D down;
        Texture2D enter;
        Texture2D pg;
        Texture2D title1;
        Texture2D title2;
        Texture2D title3;
        Texture2D title4;
        Texture2D title5;
        Texture2D title6;
        Texture2D nero;
        Texture2D prequest;
        Texture2D quest1;
        Texture2D quest2;
        Texture2D thanks;
        Texture2D ending;
        // Entrata dello schermo: 
        Vector2 entrata_nero = new Vector2(0, -400);
        /// <summary>
        /// The head image starts 800 above the origin. The title script moves it down 2 per frame,
        /// and the title ends on the frame its Y equals cameraPosition.Y.
        /// </summary>
        Vector2 entrata_compelta = new Vector2(0, -800);
        /// <summary>
        /// The monitor screen starts 500 below the origin and rises 1 per frame in the Multivac
        /// state until it reaches Multivac.Y (0), which takes 500 frames.
        /// </summary>
        Vector2 entrata_Multi = new Vector2(0, 500);
        Song song;
        /// <summary>
        /// Draw subtracts this as a world translation. During the title its Y falls from 800, which
        /// scrolls the scene. It is set to 0 when the title ends, so later draws land at their raw
        /// coordinates.
        /// </summary>
        Vector3 cameraPosition = new Vector3(0, 800, 0);
        // Counter per l'ombra in fondo.
        int Counter_click = 100;
        //contatore per lo scurimento
        int Counter_click_2 = 0;
        // Varibile dello scurimento.
        int scurire = 100;
        int scurire_2 = 0;
        // Attiva la collisione.
        bool IsColliding = false;
        // Attiva l'ombra.
        bool ombra = false;
        // Screen attivo 
        bool IsScreenVisible = false;
        // 1° Transizione Titolo.
        bool titleEnd = false;
        // Attiva o disattiva la schermata della Core.
        bool Core = false;
        bool Core_list = false;
        // Ritorno al menu precedente.
        bool RETURNS = false;
        // ENUM 
        enum GameStates { TitleScreen, Playing, Multivac , Skip , Scelte , GameOver , VideoSearch , ending };
        /// <summary>
        /// Chooses which block of Update runs. Draw also writes it from the answer pages, to Scelte
        /// or to GameOver.
        /// </summary>
        GameStates gameState = GameStates.TitleScreen;
        //Attiva la schermata delle domande.
        bool question_sheet = false;

        //controllo per gli end
        bool a_1 = false;
        /// <summary>
        /// a_1 through a_8 are set only by Enter on the last page of answers 1–8 and are never
        /// cleared, so choosing an answer again changes nothing. Scelte switches to the bonus
        /// ending once all eight are true.
        /// </summary>
        bool a_2 = false;
        bool a_3 = false;
        bool a_4 = false;
        bool a_5 = false;
        bool a_6 = false;
        bool a_7 = false;
        bool a_8 = false;
        /// <summary>
        /// When false, Draw stops drawing the head. Both endings clear it partway through, and
        /// nothing sets it back.
        /// </summary>
        bool head_b = true;


        /// <summary>
        /// Character start. With the camera at Y 800 it appears at screen Y 175 (975 − 800). The
        /// title lowers both values by the same step, so the character stays at screen Y 175 while
        /// the background scrolls.
        /// </summary>
        Vector2 personaggio = new Vector2(235, 975);
        //Variabile per le immagini dei titoli
        int N_title = 0;
        //variabile per la riproduzione del video iniziale.
        int N_Begin = 0;
        //variabile per la riproduzione della scanning sfera
        int N_scan = 0;
        //controllo per le immagini di quando si analizza la core.
        int N_core = 0;
        // controllo delle per le domande del sito.
        int N_quest = 0;
        // Tasto ENTER.
        int N_ans = 0;
        // Dialoghi di fine
        int N_end = 0;

        /// <summary>
        /// Frame count inside the scan loop. It wraps to 0 at 100, so N_scan repeats 1, 2, 3 every
        /// 100 frames.
        /// </summary>
        int TickCounter = 0;

        /// <summary>
        /// Snapshots from this Update and the one before. A key counts as newly pressed only when
        /// it is down in tastiera and up in tastiera_precedente, which stops a held key from
        /// repeating.
        /// </summary>
        KeyboardState tastiera;
        KeyboardState tastiera_precedente;
        /// <summary>
        /// Frame counter shared by the timed states. Each state reads it from 0 because the state
        /// that hands over resets it.
        /// </summary>
        int i = 0;
        
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            //Risoluzione modalita finestra
            graphics.PreferredBackBufferHeight = 400;
            // Sets a 500 by 400 window. Every full-screen page is drawn from the window's top-left
            // corner.
            graphics.PreferredBackBufferWidth = 500;
            
            //chiamata    
            graphics.ApplyChanges();
            // ApplyChanges comes first so the back buffer already has its size when
            // base.Initialize goes on to LoadContent.
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Caricamento delle immagini per le risposte alle domande.
            answer1_1 = Content.Load<Texture2D>("answer1_1");
            answer2_1 = Content.Load<Texture2D>("answer2_1");
            answer3_1 = Content.Load<Texture2D>("answer3_1");
            answer3_2 = Content.Load<Texture2D>("answer3_2");
            answer3_3 = Content.Load<Texture2D>("answer3_3");
            answer4_1 = Content.Load<Texture2D>("answer4_1");
            answer5_1 = Content.Load<Texture2D>("answer5_1");
            answer6_1 = Content.Load<Texture2D>("answer6_1");
            answer6_2 = Content.Load<Texture2D>("answer6_2");
            answer7_1 = Content.Load<Texture2D>("answer7_1");
            answer8_1 = Content.Load<Texture2D>("answer8_1");
            answer9_1 = Content.Load<Texture2D>("answer9_1");
            // answerP, answerO, answerL and answerK are the pages for keys P, O, L and K. Draw
            // shows them as N_ans 10, 11, 12 and 13, and none of them sets a flag.
            answerK = Content.Load<Texture2D>("answerK");
            answerL = Content.Load<Texture2D>("answerL");
            answerP = Content.Load<Texture2D>("answerP");
            answerO = Content.Load<Texture2D>("answerO");

            //Caricamento delle frasi del video
            frase1 = Content.Load<Texture2D>("frase1");
            frase2 = Content.Load<Texture2D>("frase2");
            frase3 = Content.Load<Texture2D>("frase3");

            //Caricamento delle immagini che appaiono nella sfera
            core1 = Content.Load<Texture2D>("core1");
            core2 = Content.Load<Texture2D>("core2");
            core3 = Content.Load<Texture2D>("core3");
            core4 = Content.Load<Texture2D>("core4");

            //Caricamento Istruzioni schermo
            down = Content.Load<Texture2D>("down");
            up = Content.Load<Texture2D>("up");
            enter = Content.Load<Texture2D>("enter");

            //Caricamento Dialoghi di Fine
            end1 = Content.Load<Texture2D>("end1");
            end2 = Content.Load<Texture2D>("end2");
            end3 = Content.Load<Texture2D>("end3");
            end4 = Content.Load<Texture2D>("end4");

            //caricamento dei titoli
            title1 = Content.Load<Texture2D>("title1");
            title2 = Content.Load<Texture2D>("title2");
            title3 = Content.Load<Texture2D>("title3");
            title4 = Content.Load<Texture2D>("title4");
            title5 = Content.Load<Texture2D>("title5");
            title6 = Content.Load<Texture2D>("title6");

            //Caricamento delle scansioni
            scan1 = Content.Load<Texture2D>("scan1");
            scan2 = Content.Load<Texture2D>("scan2");
            scan3 = Content.Load<Texture2D>("scan3");

            
            prequest = Content.Load<Texture2D>("prequest");

            //Caricamento delle immagini del personaggio
            pg = Content.Load<Texture2D>("pg");

            //Caricamento vari
            
            screen = Content.Load<Texture2D>("screen");
            head = Content.Load<Texture2D>("head");
            sfondo = Content.Load<Texture2D>("sfondo");
            nero = Content.Load<Texture2D>("nero");
            questions = Content.Load<Texture2D>("quest0");
            quest1 = Content.Load<Texture2D>("quest1");
            quest2 = Content.Load<Texture2D>("quest2");
            thanks = Content.Load<Texture2D>("thanks");
            ending = Content.Load<Texture2D>("thanks");
            // The song starts playing and looping as soon as content is loaded, so it covers the
            // whole game from the title onward.
            song = Content.Load<Song>("ad556fcedc1addadb8bf474d34a20450");
            // Chiamata alla musica
            MediaPlayer.Play(song);
            // Ripete la musica.
            MediaPlayer.IsRepeating = true;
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
        protected override void Update(GameTime gameTime)
        {
            //tastiera è precedente
            tastiera_precedente = tastiera;
            //For di quando l'utente mette un tasto
            tastiera = Keyboard.GetState();
            //Controllo della gamestate
            switch (gameState)
            {
                //Title.        
                case GameStates.TitleScreen:

                 
                    // Title timeline in frames: titles 1–4 each show for about 300 frames with
                    // 50-frame gaps. Frames 1601–2399 lower the camera and the character by 799
                    // (camera 800 to 1). Titles 5 and 6 follow, then frames 3201–3239 lower both
                    // by 39 more, leaving the camera at -38.
                    i++;
                    //Control per le immagini con tempistiche e fa scomparire il personaggio
                    if (i > 200 && i < 500) { N_title = 1; }
                    else
                        if (i > 550 && i < 850) { N_title = 2; }
                        else
                            if (i > 900 && i < 1200) { N_title = 3; }
                            else
                                if (i > 1250 && i < 1550) { N_title = 4; }
                                else
                                    if (i > 1600 && i < 2400)
                                    {
                                        // No title is shown while the scene scrolls.
                                        N_title = 0;
                                        personaggio.Y -=1;
                                        cameraPosition.Y -= 1;
                                    }
                                    else
                                        if (i > 2500 && i < 2800) { N_title = 5; }
                                        else
                                            if (i > 2850 && i < 3150) { N_title = 6; }
                                            else
                                                if (i > 3151 && i < 3153) { N_title = 0; }
                                                else
                                                    if (i > 3200 && i < 3240)
                                                    {
                                                        personaggio.Y -= 1;
                                                        cameraPosition.Y -= 1;
                                                        scurire_2 = scurire;
                                                        ombra = true;
                                                    }
                                                    else
                                                        if (i > 3400 && i < 4200)
                                                        {
                                                            // The head slides down 2 per frame, with nero kept 2
                                                            // below it. From -800 it meets the camera's -38
                                                            // after 381 steps, at frame 3781. The test is an
                                                            // exact equality, so the starting values must leave
                                                            // an even gap that closes within the 800-frame
                                                            // window, or the title state never ends.
                                                            entrata_compelta.Y += 2;
                                                            entrata_nero.Y = entrata_compelta.Y + 2;
                                                            if (entrata_compelta.Y == cameraPosition.Y)
                                                            {
                                                                // Hand-off: the camera and the head both go to 0
                                                                // together. The head was at screen Y 0 (-38 minus
                                                                // -38), and it stays at screen Y 0 once the
                                                                // translation is gone.
                                                                gameState = GameStates.Multivac;
                                                                IsScreenVisible = true;
                                                                cameraPosition.Y = 0;
                                                                entrata_compelta.Y = 0;
                                                                titleEnd = true;
                                                                i = 0;
                                                            }
                                                        }

                    break;
                // Raises the monitor by 1 per frame. Once entrata_Multi.Y equals Multivac.Y (after
                // 500 frames), the next Update starts VideoSearch, with i still 0 from the title
                // hand-off.
                case GameStates.Multivac:
                    // Scorrimento del monitor da Center a Top
                    if (Multivac.Y != entrata_Multi.Y) { entrata_Multi.Y -= 1; }
                    else
                    { gameState = GameStates.VideoSearch; }
                    break;
                //Inizio sequenza di analisi della core 
                case GameStates.VideoSearch:

                    // Sentences 1–3 show at frames 101–599, 651–1049 and 1101–1499. Single frames
                    // between them reset N_Begin to 0. Frames 1601–2600 run the scan and core
                    // images, 2701–3099 bring up the prequest page, and after 3200 the menu opens.
                    i++;
                    //Inizierà a riprodurre il video dello scambio di parole.
                    //Frasi del video.
                    if (i > 100 && i < 600) { N_Begin = 1; }
                    else
                        if (i >= 600 && i < 601) { N_Begin = 0; }
                        else
                            if (i > 650 && i < 1050) { N_Begin = 2; }
                            else
                                if (i >= 1051 && i < 1052) { N_Begin = 0; }
                                else
                                    if (i > 1100 && i < 1500) { N_Begin = 3; }
                                    else
                                        if (i >= 1501 && i < 1502) { N_Begin = 0; }
                                        else
                                            if (i > 1600 && i < 2601)
                                            {
                                                //Scansione della sfera e immagini che si vedono sul monitor.
                                                if (i < 2300) {
                                                    // The scan animation runs only up to frame 2299: 699
                                                    // ticks that end on 99, so N_scan is left at 3.
                                                    TickCounter++;


                                                    if (TickCounter <= 33) N_scan = 1;


                                                    if (TickCounter > 33 && TickCounter <= 66) N_scan = 2;


                                                    if (TickCounter > 66) N_scan = 3;


                                                    // At 100 this frame has already chosen scan3. So
                                                    // scan1 shows for 33 frames, scan2 for 33 and scan3
                                                    // for 34 (67–100), and the next frame starts again
                                                    // at scan1.
                                                    if (TickCounter == 100) TickCounter = 0;
                                            }

                                                // The core image changes at frames 1701, 1900 and
                                                // 2150, and core3 stays up until the clear at 2600.
                                                if (i > 1700 && i < 1900)
                                                {
                                                   
                                                    N_core = 1;
                                                }

                                                 if (i >= 1900 && i < 2150)
                                                {
                                                    
                                                    N_core = 2;
                                                }

                                                if (i >= 2150)
                                                {
                                                    
                                                    N_core = 3;
                                                }

                                                // From frame 2301, core4 is drawn on top of core3
                                                // and of the frozen scan3.
                                                if (i > 2300) { Core_list = true; }


                                                // Clears every scan overlay on the last frame of
                                                // this block, so frames 2601–2700 draw no overlay at
                                                // all.
                                                if (i == 2600)
                                                {
                                                    Core_list = false;
                                                    N_core = 0;
                                                    N_scan = 0;
                                                }

                                            }
                                            else
                                                if (i > 2700 && i < 3100)
                                                {
                                                    // Nothing clears N_Begin 4 before the hand-off, so
                                                    // the prequest page stays on through frame 3200.
                                                    N_Begin = 4;
                                                }
                                                else
                                                    if (i > 3200)
                                                    {
                                                        // Hand-off to the menu: i restarts for the later
                                                        // timed states, and the question sheet opens on page
                                                        // 1 with the sentence cleared.
                                                        i = 0;
                                                        gameState = GameStates.Scelte;
                                                        question_sheet = true;
                                                        N_quest = 1;
                                                        N_Begin = 0;
                                                    }

                    break;
                //Skip per scambiare da scelte a scelte. 
                case GameStates.Skip:
                    // Update does nothing here. Draw steps through the answer pages and sets
                    // gameState back to Scelte (through N_ans 100) or to GameOver.
                    break;
                //Scelte
                case GameStates.Scelte:
                    {
                        //Se l'utente completa tutte le quest va ad un diverso Finale
                        if (a_1 == true && a_2 == true && a_3 == true && a_4 == true && a_5 == true && a_6 == true && a_7 == true && a_8 == true) { gameState = GameStates.ending; }
                        else
                        {
                            //ritorno al menu precedente.
                            if (RETURNS == true) { N_quest = 1; RETURNS = false; }

                            //Chiamata delle quest per farle visualizzare.


                            if (tastiera.IsKeyDown(Keys.Up) && N_quest > 1 && tastiera_precedente.IsKeyUp(Keys.Up))
                            {
                                // Menu pages run from 1 to 3. The N_quest > 1 guard means Up does
                                // nothing on page 1, and testing 2 before 3 moves one page per
                                // press.
                                if (N_quest == 2) { N_quest = 1; }
                                if (N_quest == 3) { N_quest = 2; }
                            }
                            if ((tastiera.IsKeyDown(Keys.Down)) && N_quest < 3 && tastiera_precedente.IsKeyUp(Keys.Down))
                            {
                                // Page 2 is tested before page 1 so that Down from page 1 stops at
                                // 2. In the reverse order, the second test would see the new 2 and
                                // move on to 3 in the same frame.
                                if (N_quest == 2) { N_quest = 3; }
                                if (N_quest == 1) { N_quest = 2; }
                            }
                            // Answer keys need no new-press check, because the state switches to
                            // Skip at once and a held key chooses only once. If several keys are
                            // down in the same frame the later test wins, K last. Setting N_quest
                            // to 0 hides the menu page while the answer shows.
                            if (tastiera.IsKeyDown(Keys.D1)) { N_quest = 0; N_ans = 1; gameState = GameStates.Skip; }
                            if (tastiera.IsKeyDown(Keys.D2)) {N_quest = 0; N_ans = 2; gameState = GameStates.Skip; }
                            if (tastiera.IsKeyDown(Keys.D3)) { N_quest = 0; N_ans = 3; gameState = GameStates.Skip; }
                            if (tastiera.IsKeyDown(Keys.D4)) {N_quest = 0; N_ans = 4; gameState = GameStates.Skip; }
                            if (tastiera.IsKeyDown(Keys.D5)) { N_quest = 0; N_ans = 5; gameState = GameStates.Skip; }
                            if (tastiera.IsKeyDown(Keys.D6)) { N_quest = 0; N_ans = 6; gameState = GameStates.Skip; }
                            if (tastiera.IsKeyDown(Keys.D7)) { N_quest = 0; N_ans = 7; gameState = GameStates.Skip; }
                            if (tastiera.IsKeyDown(Keys.D8)) { N_quest = 0; N_ans = 8; gameState = GameStates.Skip; }
                            if (tastiera.IsKeyDown(Keys.D9)) { N_quest = 0; N_ans = 9; gameState = GameStates.Skip; }
                            if (tastiera.IsKeyDown(Keys.P)) { N_quest = 0; N_ans = 10; gameState = GameStates.Skip; }
                            if (tastiera.IsKeyDown(Keys.O)) { N_quest = 0; N_ans = 11; gameState = GameStates.Skip; }
                            if (tastiera.IsKeyDown(Keys.L)) { N_quest = 0; N_ans = 12; gameState = GameStates.Skip; }
                            if (tastiera.IsKeyDown(Keys.K)) { N_quest = 0; N_ans = 13; gameState = GameStates.Skip; i = 0; }
                        }
                        // The eight-flag test runs before any input. So the Update after the
                        // eighth flag's N_ans 100 return goes straight to ending without the
                        // RETURNS reset: N_quest stays 0 and the menu stays hidden.
                        break;
                    }
                //Finale bonus           
                case GameStates.ending:


                    // Counts from 0, because nothing advances i in Scelte or Skip after
                    // VideoSearch reset it.
                    i++;

                    //Chiamante dei dialoghi per quando l'utente fa il finale bonus. (tutte le scelte corrette)
                    if (i > 100 && i < 300) { N_end = 1; }
                    else
                        if (i > 400 && i < 750) { N_end = 2; }
                        else
                            if (i > 800 && i < 1100) { N_end = 3; }
                            else
                                if (i > 1101 && i < 1500) { N_end = 4; }
                                else
                                    if (i > 1550 && i < 1800)
                                    {
                                        // Frames 1551–1799 hide the head. end4 stays on screen
                                        // during them, because N_end is not changed here.
                                        head_b = false;
                                    }
                                    else
                                        if (i > 1850 && i < 2200)
                                        {
                                            N_end = 5;
                                        }
                                        else
                                            if (i > 2050 && i < 2400)
                                            {
                                                // This range overlaps the one above it. Frames
                                                // 2051–2199 are caught by the N_end 5 branch, so
                                                // page 6 shows only from 2200 to 2399.
                                                N_end = 6;
                                            }
                                            else
                                                if (i == 2500)
                                                {
                                                    // Exits at frame 2500. Frames 2400–2499 keep page 6.
                                                    Exit();
                                                }

                    break;
                //GameOver           
                case GameStates.GameOver:
                    // Clearing N_ans removes the answer9 page that sent control here and stops
                    // Draw from reading Enter for it.
                    N_ans = 0;


                    // Also counts from 0, for the same reason as the bonus ending.
                    i++;

                    //Chiamante dei dialoghi per quando l'utente non fa il finale bonus. (Sbaglia una domanda)
                    if (i > 100 && i < 500) { N_end = 4; }
                    else
                        if (i > 501 && i < 800)
                        {
                            // Frames 502–799 hide the head while end4 stays up. Pages 5 and 6 then
                            // follow, and the game exits at frame 1400.
                            head_b = false;
                        }
                        else
                            if (i > 801 && i < 1000) { N_end = 5; }
                            else
                                if (i > 1001 && i < 1350) { N_end = 6; }
                                else
                                    if (i == 1400) { Exit(); }
                    break;
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // Everything is drawn in one deferred batch, so textures appear in call order and each
            // later one covers the earlier ones. The world matrix subtracts cameraPosition: camera
            // Y 800 puts the background's origin at screen Y -800.
            GraphicsDevice.Clear(Color.Black);

            // Avvia un nuovo SpriteBatch che si può disegnare a texture.
            spriteBatch.Begin(SpriteSortMode.Deferred,null,null,null,null,null, Matrix.CreateTranslation(-cameraPosition));
            //Contollo per l'intro.
            if (titleEnd == false)
            {
                // Background and character are drawn only until the title hand-off sets titleEnd.
                spriteBatch.Draw(sfondo, Sfondo, Color.White);
                spriteBatch.Draw(pg, personaggio, Color.White);
                switch (N_title)
                {
                    case 1:
                        // Titles are drawn at the camera position, which the translation cancels
                        // out. So they stay at screen (0,0) while the scene scrolls.
                        spriteBatch.Draw(title1, new Vector2(cameraPosition.X, cameraPosition.Y), Color.White);
                        break;
                    case 2:
                        spriteBatch.Draw(title2, new Vector2(cameraPosition.X, cameraPosition.Y), Color.White);
                        break;
                    case 3:
                        spriteBatch.Draw(title3, new Vector2(cameraPosition.X, cameraPosition.Y), Color.White);
                        break;
                    case 4:
                        spriteBatch.Draw(title4, new Vector2(cameraPosition.X, cameraPosition.Y), Color.White);
                        break;
                    case 5:
                        spriteBatch.Draw(title5, new Vector2(cameraPosition.X, cameraPosition.Y), Color.White);
                        break;
                    case 6:
                        spriteBatch.Draw(title6, new Vector2(cameraPosition.X, cameraPosition.Y), Color.White);
                        break;
                }
            }
            //Metodo per far comparire l'immagine del multivac arghgg s.
            spriteBatch.Draw(nero, entrata_nero, Color.White);
            // The screen is drawn before the head, so the head covers it wherever they overlap.
            if (IsScreenVisible) spriteBatch.Draw(screen, entrata_Multi, Color.White);
            // Gestione di quando la testa si piega
            if (head_b) spriteBatch.Draw(head, entrata_compelta, Color.White);

            // Gestione dei caratteri
            switch (N_Begin)
            {
                // The selector switches below draw in fixed layers: sentences, scan, core, core
                // list, menu, answer, end page. A selector value with no case draws nothing.
                case 0:
                    break;
                case 1:
                    spriteBatch.Draw(frase1, Multivac, Color.White);
                    break;
                case 2:
                    spriteBatch.Draw(frase2, Multivac, Color.White);
                    break;
                case 3:
                    spriteBatch.Draw(frase3, Multivac, Color.White);
                    break;
                case 4:
                    spriteBatch.Draw(prequest, Multivac, Color.White);
                    break;
            }
            switch (N_scan)
            {
                case 0:
                    break;
                case 1:
                    spriteBatch.Draw(scan1, Multivac, Color.White);
                    break;
                case 2:
                    spriteBatch.Draw(scan2, Multivac, Color.White);
                    break;
                case 3:
                    spriteBatch.Draw(scan3, Multivac, Color.White);
                    break;
            }
            switch (N_core)
            {
                case 0:
                    break;
                case 1:
                    spriteBatch.Draw(core1, Multivac, Color.White);
                    break;
                case 2:
                    spriteBatch.Draw(core2, Multivac, Color.White);
                    break;
                case 3:
                    spriteBatch.Draw(core3, Multivac, Color.White);
                    break;
            }

            // Drawn after the core switch, so it sits over core3.
            if (Core_list) spriteBatch.Draw(core4, Multivac, Color.White);
            // question_sheet is set once and never cleared, so N_quest 0 is what hides the menu.
            if (question_sheet)
            {   
                switch (N_quest)
                {
                    case 0:
                        break;
                    case 1:
                        spriteBatch.Draw(questions, Multivac, Color.White);
                        break;
                    case 2:
                        spriteBatch.Draw(quest1, Multivac, Color.White);
                        break;
                    case 3:
                        spriteBatch.Draw(quest2, Multivac, Color.White);
                        break;

                }
            }
            // This switch draws and also changes state. It runs in Draw with the keyboard snapshot
            // from the latest Update. Its N_ans 100 step needs one more Draw call to send control
            // back to Scelte.
            switch (N_ans)
            {
                case 0:
                    break;
                // Answers advance on a new press of Enter (down now, up in the previous Update),
                // so a held Enter steps forward one page only.
                // Answers 3 and 6 pass through extra pages (32, 33 and 62) before setting their
                // flag.
                case 1:
                    spriteBatch.Draw(answer1_1, Multivac, Color.White);
                    if (tastiera.IsKeyDown(Keys.Enter) && tastiera_precedente.IsKeyUp(Keys.Enter)) { N_ans = 100; a_1 = true; }
                    break;
                case 2:
                    spriteBatch.Draw(answer2_1, Multivac, Color.White);
                    if (tastiera.IsKeyDown(Keys.Enter) && tastiera_precedente.IsKeyUp(Keys.Enter)) { N_ans = 100; a_2 = true; }
                    break;
                case 3:
                    spriteBatch.Draw(answer3_1, Multivac, Color.White);
                    if (tastiera.IsKeyDown(Keys.Enter) && tastiera_precedente.IsKeyUp(Keys.Enter)) { N_ans = 32; }
                    break;
                case 4:
                    spriteBatch.Draw(answer4_1, Multivac, Color.White);
                    if (tastiera.IsKeyDown(Keys.Enter) && tastiera_precedente.IsKeyUp(Keys.Enter)) { N_ans = 100; a_4 = true; }
                    break;
                case 5:
                    spriteBatch.Draw(answer5_1, Multivac, Color.White);
                    if (tastiera.IsKeyDown(Keys.Enter) && tastiera_precedente.IsKeyUp(Keys.Enter)) { N_ans = 100; a_5 = true; }
                    break;
                case 6:
                    spriteBatch.Draw(answer6_1, Multivac, Color.White);
                    if (tastiera.IsKeyDown(Keys.Enter) && tastiera_precedente.IsKeyUp(Keys.Enter)) { N_ans = 62; }
                    break;
                case 7:
                    spriteBatch.Draw(answer7_1, Multivac, Color.White);
                    if (tastiera.IsKeyDown(Keys.Enter) && tastiera_precedente.IsKeyUp(Keys.Enter)) { N_ans = 100; a_7 = true; }
                    break;
                case 8:
                    spriteBatch.Draw(answer8_1, Multivac, Color.White);
                    if (tastiera.IsKeyDown(Keys.Enter) && tastiera_precedente.IsKeyUp(Keys.Enter)) { N_ans = 100; a_8 = true; }
                    break;
                case 9:
                    spriteBatch.Draw(answer9_1, Multivac, Color.White);
                    // Answer 9 is the only page that leads to GameOver. It sets no flag and leaves
                    // N_ans at 9 until GameOver's first Update clears it.
                    if (tastiera.IsKeyDown(Keys.Enter) && tastiera_precedente.IsKeyUp(Keys.Enter)) { gameState = GameStates.GameOver; }
                    break;
                case 10:
                    spriteBatch.Draw(answerP, Multivac, Color.White);
                    // Pages P, O, L and K return to the menu without setting a flag, so they
                    // neither help nor block the bonus ending.
                    if (tastiera.IsKeyDown(Keys.Enter) && tastiera_precedente.IsKeyUp(Keys.Enter)) { N_ans = 100; }
                    break;
                case 11:
                    spriteBatch.Draw(answerO, Multivac, Color.White);
                    if (tastiera.IsKeyDown(Keys.Enter) && tastiera_precedente.IsKeyUp(Keys.Enter)) { N_ans = 100; }
                    break;
                case 12:
                    spriteBatch.Draw(answerL, Multivac, Color.White);
                    if (tastiera.IsKeyDown(Keys.Enter) && tastiera_precedente.IsKeyUp(Keys.Enter)) { N_ans = 100; }
                    break;
                case 13:
                    spriteBatch.Draw(answerK, Multivac, Color.White);
                    if (tastiera.IsKeyDown(Keys.Enter) && tastiera_precedente.IsKeyUp(Keys.Enter)) { N_ans = 100; }
                    break;
                case 32:
                    spriteBatch.Draw(answer3_2, Multivac, Color.White);
                    if (tastiera.IsKeyDown(Keys.Enter) && tastiera_precedente.IsKeyUp(Keys.Enter)) { N_ans = 33; }
                    break;
                case 33:
                    spriteBatch.Draw(answer3_3, Multivac, Color.White);
                    if (tastiera.IsKeyDown(Keys.Enter) && tastiera_precedente.IsKeyUp(Keys.Enter)) { N_ans = 100; a_3 = true; }
                    break;
                case 62:
                    spriteBatch.Draw(answer6_2, Multivac, Color.White);
                    if (tastiera.IsKeyDown(Keys.Enter) && tastiera_precedente.IsKeyUp(Keys.Enter)) { N_ans = 100; a_6 = true; }
                    break;
                // N_ans goes back to 0 here, so Scelte is forced and the sheet reset to page 1
                // only once.
                case 100:
                    RETURNS = true;
                    N_ans = 0;
                    gameState = GameStates.Scelte; break;
             }
            // Only the two ending states set N_end. Values 5 and 6 draw the thanks and ending
            // textures.
            switch (N_end)
            {
                case 0:
                    break;
                case 1:
                    spriteBatch.Draw(end1, Multivac, Color.White);
                    break;
                case 2:
                    spriteBatch.Draw(end2, Multivac, Color.White);
                    break;
                case 3:
                    spriteBatch.Draw(end3, Multivac, Color.White);
                    break;
                case 4:
                    spriteBatch.Draw(end4, Multivac, Color.White);
                    break;
                case 5:
                    spriteBatch.Draw(thanks, Multivac, Color.White);
                    break;
                case 6:
                    spriteBatch.Draw(ending, Multivac, Color.White);
                    break;
            }   
           
     
           

            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
