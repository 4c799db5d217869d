/*
 * Runs the whole game as one XNA Game, and the integer gameState chooses which screen is updated
 * and drawn each frame. At startup, assets load in seven batches, at most one per Update, and the
 * preloader is drawn between batches. After that, the intro leads to the controller index reader,
 * then to the menus, the two play modes, and the pause and result screens. After calling a
 * screen's Update, Game1 reads flags such as isExiting, pressedExit and selectedOption, clears
 * them, and turns them into a new gameState, often after first copying difficulty or debug values
 * into NormalMode or ReverseMode. All screens share one ControlReader and one SoundBank, and a
 * level's play time is the span from startTime to the level's end, minus the accumulated pause
 * time.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Chalked
{
  /// <summary>
  /// This is the main type for your game
  /// </summary>
  public class Game1 : Microsoft.Xna.Framework.Game
  {
    //These items are created in this file
    GraphicsDeviceManager graphicsDM;
    /// <summary>
    /// Created in the constructor and added to Components, so the framework services it; Update
    /// also calls its Update directly before handling the current state.
    /// </summary>
    GamerServicesComponent gamerServiceComponent;
    DebugMode debugMode;
    DebugStats debugStats;
    DifficultySelector difficulty;
    /// <summary>
    /// Copy of Guide.IsTrialMode. It is read in the constructor, again in the fifth loading batch,
    /// and every frame by checkForTrialMode once gameState is 2 or more.
    /// </summary>
    bool isInTrialMode;
    /// <summary>
    /// Set to true when either play mode reports hasUnlockedDebugMode; it is also passed by ref to
    /// the DifficultySelector constructor.
    /// </summary>
    bool hasUnlockedDebugMode;
    ExitAreYouSure exitAreYouSure;
    Preloader preloader;
    HowToPlay howToPlay;
    IndexReaderScreen indexReaderScreen;
    Intro intro;
    MainMenuSelector mainMenu;
    NormalMode normalMode;
    OptionSelector optionSelector;
    OptionControls optionControls;
    OptionCredits optionCredits;
    OptionVibration optionVibration;
    OptionVolume optionVolume;
    PauseSelector pauseSelector;
    /// <summary>
    /// The one ControlReader handed to every screen, so all of them read the same player index.
    /// resetControllerIdx clears its foundPlayerIdx before each switch to the index reader screen.
    /// </summary>
    public ControlReader controllerReaderMain = new ControlReader();
    /// <summary>
    /// Backdrop models for the menus. introPlayer is built with true and updated with playerROT.
    /// introPlayerAsEnemy is built with false and every one of its Update calls passes a rotation
    /// of MathHelper.Pi. Which of the two is shown depends on whether reverse mode is chosen.
    /// </summary>
    Player introPlayer;
    Player introPlayerAsEnemy;
    ResultScreen resultScreen;
    ReverseMode reverseMode;
    /// <summary>
    /// Set in the first loading batch and again on sign-out, and passed to indexReaderScreen.Draw.
    /// It is cleared when the index reader exits; checkController leaves it as it is.
    /// </summary>
    bool findingInitialPlayerIdx;
    /// <summary>
    /// True while a level is suspended behind the pause menu or a screen opened from it. The index
    /// reader, option selector and how-to-play screens read it to choose between returning to the
    /// pause menu (8) or to the menus (2 or 3).
    /// </summary>
    bool pausedInGame;
    /// <summary>
    /// Set after each of the first six loading batches and cleared by Draw in state 0. Update
    /// therefore skips the preloader until one frame has been drawn, so the loading screen is
    /// redrawn between batches.
    /// </summary>
    bool allowToDraw_FORCED;
    /// <summary>
    /// Update and Draw branch on this value with the same numbers. checkController and the sign-out
    /// handler can force it to 9 from other states.
    /// </summary>
    int gameState;  // 0 = initial load
                    // 1 = intro screen
                    // 2 = main menu selector
                    // 3 = difficulty selector
                    // 4 = play mode NORMAL
                    // 5 = play mode REVERSE
                    // 6 = options screen selector
                    // 7 = result screen
                    // 8 = pause player screen
                    // 9 = index reader
                    //10 = (not used)
                    //11 = options screen VOLUME
                    //12 = options screen LEARN
                    //13 = options screen CREDITS
                    //14 = debug screen VARIABLES
                    //15 = options screen VIBRATION
                    //16 = HOW TO PLAY screen
                    //17 = exit selector
    int prevGameState;
    /// <summary>
    /// Intro camera and character pose. They are set in the first loading batch and passed
    /// unchanged to every backdrop model Update.
    /// </summary>
    float playerROT;
    /// <summary>
    /// The last value chosen on the vibration screen; the same field in both play modes is written
    /// at the same moment.
    /// </summary>
    float vibrationMax;
    Vector3 playerPOS;
    Vector3 cameraPOS;
    Vector3 cameraLookAtPOS;
    /// <summary>
    /// Sum of the paused spans of the current level. returnToPlaying adds each span, and level end,
    /// restart, quitting to the menu and sign-out reset it to zero.
    /// </summary>
    TimeSpan pausedTime;
    /// <summary>
    /// Length of the last finished level, computed at level end and passed to the result screen
    /// every frame in state 7.
    /// </summary>
    TimeSpan playTime;
    /// <summary>
    /// TotalGameTime at which play was last suspended: by Start, by the Guide opening, or by
    /// checkController while a level runs.
    /// </summary>
    TimeSpan startPausedTime;
    /// <summary>
    /// TotalGameTime at which the current level was started or restarted.
    /// </summary>
    TimeSpan startTime;
    /// <summary>
    /// XACT objects created in the first loading batch. They are null before then, and updateAudio
    /// touches them only once gameState is 1 or more, which is after all batches have run.
    /// </summary>
    AudioEngine audioEngine;
    WaveBank waveBank;
    SoundBank soundBank;
    AudioCategory audioCategory_music;
    AudioCategory audioCategory_soundEffect;
    /// <summary>
    /// The music cue. updateAudio replaces it with a fresh cue from the sound bank whenever it is
    /// found stopped.
    /// </summary>
    Cue musicCue;


    /// <summary>
    /// Builds only what needs no GraphicsDevice: the device manager with multisampling, the content
    /// root and gamer services. The screens are created later, by Initialize and the loading
    /// batches.
    /// </summary>
    public Game1()
    {
      graphicsDM = new GraphicsDeviceManager(this);
      Content.RootDirectory = "Content";

      // Because it is in Components, base.Initialize and base.Update service it in addition to the
      // explicit call in Update.
      gamerServiceComponent = new GamerServicesComponent(this);
      Components.Add(gamerServiceComponent);

      // First read of the trial flag. It is read again when the menus are built and every frame
      // from the main menu on, so a change of licence is picked up while the game runs.
      isInTrialMode = Guide.IsTrialMode;

      // Turn on Multi-sampling
      graphicsDM.PreferMultiSampling = true;

      //CATCH THE ANTI-ALIASING SETTINGS
      graphicsDM.PreparingDeviceSettings +=
        new EventHandler<PreparingDeviceSettingsEventArgs>(graphics_PreparingDeviceSettings);
    }


    /// <summary>
    /// Asks for 4x multisampling. This setting applies only when
    /// PreferMultiSampling is true, as set in the constructor.
    /// </summary>
    void graphics_PreparingDeviceSettings(object sender, PreparingDeviceSettingsEventArgs e)
    {
      //ANTI-ALIASING STUFF
      e.GraphicsDeviceInformation.PresentationParameters.MultiSampleCount = 4;
    }


    /// <summary>
    /// Reacts only when the gamer who signed out is on the controller the game reads, and only
    /// after the intro (gameState above 1). It drops any suspended level by clearing pausedInGame
    /// and pausedTime, so the index reader exits to the main menu instead of the pause menu.
    /// </summary>
    void signedInGamer_signedOut(object obj, SignedOutEventArgs soea)
    {
      if (soea.Gamer.PlayerIndex == this.controllerReaderMain.playerIndex &&
          this.gameState > 1)
      {
        this.resetControllerIdx();
        this.pausedInGame = false;
        this.pausedTime = TimeSpan.Zero;
        // The index reader is shown in the same searching mode as at startup.
        this.findingInitialPlayerIdx = true;
        this.gameState = 9;
      }
    }


    /// <summary>
    /// Runs once before loading starts and creates only the preloader; updatePreloader builds the
    /// remaining screens across several frames.
    /// </summary>
    protected override void Initialize()
    {
      //CREATE "PRELOADER" - LOADS ASSETS THAT ARE NEEDED FOR INTRO SCREEN
      preloader = new Preloader(Content, GraphicsDevice);   //allow  Content object that can be used to Load Content


      pausedInGame = false;
      gameState = 0;  //reset the game state
      prevGameState = 0;


      // SignedOut is a static event, so this handler stays attached for the life of the game
      // object.
      SignedInGamer.SignedOut += this.signedInGamer_signedOut;


      base.Initialize();  //base class initializes all non-graphical services and enumerates other components to have them do the same
    }


    /// <summary>
    /// First loading batch: sets the intro camera and pose, zeroes the timers, and opens the XACT
    /// engine, wave bank and sound bank. Later batches pass soundBank into their screens, so this
    /// batch has to run first.
    /// </summary>
    private void initializeBatch_01(GameTime gameTime)
    {
      playerROT = 0.0f;
      playerPOS = new Vector3(93288.9f, 60.0f, 19818.7f);
      cameraPOS = new Vector3(93776.2f, 1440.0f, 17155.0f);
      cameraLookAtPOS = new Vector3(91339.8f, -120.0f, 21526.6f);
      // The first visit to the index reader uses the startup searching mode.
      findingInitialPlayerIdx = true;

      pausedTime = new TimeSpan();
      playTime = new TimeSpan();
      startPausedTime = new TimeSpan();
      startTime = new TimeSpan();

      // These paths are relative to the game's folder, not to Content.RootDirectory. The three
      // files must stay under Content\Audio.
      audioEngine = new AudioEngine("Content\\Audio\\ChalkedAudio.xgs");
      waveBank = new WaveBank(audioEngine, "Content\\Audio\\waveBank.xwb");
      soundBank = new SoundBank(audioEngine, "Content\\Audio\\soundBank.xsb");

      // Categories are looked up by name in the engine settings. Both are passed by ref to
      // OptionVolume, and updatePreloader sets their starting volumes.
      audioCategory_soundEffect = this.audioEngine.GetCategory("SoundEffect");
      audioCategory_music = this.audioEngine.GetCategory("Music");

      // The cue is started and paused at once, so no music plays during loading; updateAudio
      // resumes it once gameState reaches 1.
      musicCue = this.soundBank.GetCue("Chalked_fullMix");
      musicCue.Play();
      musicCue.Pause();
    }

    /// <summary>
    /// Second batch: the debug settings screen, the debug stats and the index reader screen, each
    /// given the shared ControlReader.
    /// </summary>
    private void initializeBatch_02(GameTime gameTime)
    {
      debugMode = new DebugMode(
        ref this.soundBank,
        this.controllerReaderMain,
        this.Content,
        this.GraphicsDevice);

      debugStats = new DebugStats(
        this.controllerReaderMain,
        this.Content,
        this.GraphicsDevice);

      indexReaderScreen = new IndexReaderScreen(
        ref this.soundBank,
        this.controllerReaderMain,
        this.Content,
        this.GraphicsDevice);
    }

    /// <summary>
    /// Third batch: constructs the World from the sound bank, the content manager and the device.
    /// </summary>
    private void initializeBatch_03(GameTime gameTime)
    {
      World world = new World(
        this.soundBank,
        this.Content,
        GraphicsDevice);
    }

    /// <summary>
    /// Fourth batch: the how-to-play and intro screens and the two backdrop models, which state 1
    /// needs as soon as loading ends.
    /// </summary>
    private void initializeBatch_04(GameTime gameTime)
    {
      howToPlay = new HowToPlay(
        this.controllerReaderMain,
        this.Content,
        this.GraphicsDevice);

      intro = new Intro(
        this.controllerReaderMain,
        this.Content,
        this.GraphicsDevice);

      introPlayer = new Player(
        true,
        this.soundBank,
        this.Content,
        this.GraphicsDevice);

      introPlayerAsEnemy = new Player(
        false,
        this.soundBank,
        this.Content,
        this.GraphicsDevice);
    }

    /// <summary>
    /// Fifth batch: menus, result screen and option screens. The trial flag is refreshed first
    /// because DifficultySelector receives it by ref.
    /// </summary>
    private void initializeBatch_05(GameTime gameTime)
    {
      this.isInTrialMode = Guide.IsTrialMode;

      // A ref argument lets a constructor read or write the field only during the call. Later
      // changes reach these screens through checkForTrialMode and the debug-unlock copies in the
      // play-mode updates.
      difficulty = new DifficultySelector(
        ref this.isInTrialMode,
        ref this.hasUnlockedDebugMode,
        ref this.soundBank,
        this.controllerReaderMain,
        this.Content,
        this.GraphicsDevice);

      exitAreYouSure = new ExitAreYouSure(
        ref this.soundBank,
        this.controllerReaderMain,
        this.Content,
        GraphicsDevice);

      mainMenu = new MainMenuSelector(
        ref this.soundBank,
        this.controllerReaderMain,
        this.Content,
        this.GraphicsDevice);

      optionSelector = new OptionSelector(
        ref this.soundBank,
        this.controllerReaderMain,
        this.Content,
        GraphicsDevice);

      pauseSelector = new PauseSelector(
        ref this.soundBank,
        this.controllerReaderMain,
        this.Content,
        this.GraphicsDevice);

      resultScreen = new ResultScreen(
        ref this.soundBank,
        this.controllerReaderMain,
        Content,
        GraphicsDevice);

      optionControls = new OptionControls(
        ref this.soundBank,
        this.controllerReaderMain,
        Content,
        this.GraphicsDevice);

      optionCredits = new OptionCredits(
        ref this.soundBank,
        this.controllerReaderMain,
        Content,
        GraphicsDevice);

      // OptionVolume also receives the music and sound-effect categories, by ref.
      optionVolume = new OptionVolume(
        ref this.soundBank,
        ref this.audioCategory_music,
        ref this.audioCategory_soundEffect,
        this.controllerReaderMain,
        Content,
        GraphicsDevice);

      optionVibration = new OptionVibration(
        ref this.soundBank,
        this.controllerReaderMain,
        Content,
        GraphicsDevice);
    }

    /// <summary>
    /// The sixth and seventh batches each build one play mode; both receive a ref to gameState and
    /// the current GameTime.
    /// </summary>
    private void initializeBatch_06(GameTime gameTime)
    {
      normalMode = new NormalMode(
          ref this.gameState,
          ref soundBank,
          this.controllerReaderMain,
          this.Content,
          this.GraphicsDevice,
          gameTime);
    }

    /// <summary>
    /// Last batch. updatePreloader marks loading as done right after it, in the same call.
    /// </summary>
    private void initializeBatch_07(GameTime gameTime)
    {
      reverseMode = new ReverseMode(
          ref this.gameState,
          ref soundBank,
          this.controllerReaderMain,
          this.Content,
          this.GraphicsDevice,
          gameTime);
    }




    /// <summary>
    /// Per-frame entry point. The trial flag, the controller check and audio run before the state
    /// switch, so a controller problem sends this same frame into the index reader branch. Most
    /// branches update the active screen first and then a backdrop model, so the model chosen
    /// depends on values the screen's update has just set.
    /// </summary>
    protected override void Update(GameTime gameTime)
    {

      // Gamer services are pumped before anything reads Guide this frame.
      this.gamerServiceComponent.Update(gameTime);


      this.checkForTrialMode();
      this.checkController(gameTime);
      this.updateAudio();


      // Loading runs at most one batch per frame, and none until Draw has cleared
      // allowToDraw_FORCED.
      if (this.gameState == 0)
      {
        if (!allowToDraw_FORCED)
          this.updatePreloader(gameTime);
      }

      else if (this.gameState == 1)   //INTRO
      {
        // The backdrop model keeps animating behind the intro.
        this.introPlayer.Update(
            this.cameraPOS,
            this.cameraLookAtPOS,
            this.playerPOS,
            this.playerROT,
            0);
        this.updateIntro();
      }
      else if (this.gameState == 2) //MENU
      {
        this.updateMainMenu();

        // Option 2 is the reverse-mode entry, so while it is selected the enemy model is shown
        // turned by Pi; any other option shows the player model.
        if (this.mainMenu.selectedOption == 2)
          this.introPlayerAsEnemy.Update(
            this.cameraPOS,
            this.cameraLookAtPOS,
            this.playerPOS,
            MathHelper.Pi,
            0);

        else if (this.mainMenu.selectedOption != 2)
          this.introPlayer.Update(
            this.cameraPOS,
            this.cameraLookAtPOS,
            this.playerPOS,
            this.playerROT,
            0);
      }
      else if (gameState == 3) //DIFFICULTY SELECTOR
      {
        this.updateDifficultyMenu(gameTime);

        // Still keyed on the main menu's selection, which keeps the value it had when the menu was
        // left.
        if (this.mainMenu.selectedOption == 2)
          this.introPlayerAsEnemy.Update(
            this.cameraPOS,
            this.cameraLookAtPOS,
            this.playerPOS,
            MathHelper.Pi,
            0);

        else if (this.mainMenu.selectedOption != 2)
          this.introPlayer.Update(
            this.cameraPOS,
            this.cameraLookAtPOS,
            this.playerPOS,
            this.playerROT,
            0);
      }
      else if (gameState == 4)    //NORMAL
      {
        this.updateNormalMode(gameTime);
      }
      else if (gameState == 5)    //REVERSE
      {
        this.updateReverseMode(gameTime);
      }
      else if (gameState == 6)    //OPTION SELECTOR
      {
        this.updateOptionSelector();

        // From here the model depends on gameModeSelected; if it is neither 1 nor 2, no model is
        // updated this frame.
        if (this.mainMenu.gameModeSelected == 1) //NORMAL
          this.introPlayer.Update(
            this.cameraPOS,
            this.cameraLookAtPOS,
            this.playerPOS,
            this.playerROT,
            0);
        else if (this.mainMenu.gameModeSelected == 2) //REVERSE
          introPlayerAsEnemy.Update(
            this.cameraPOS,
            this.cameraLookAtPOS,
            this.playerPOS,
            MathHelper.Pi,
            0);
      }
      else if (gameState == 7)     //RESULT SCREEN
      {
        // Passes the playTime field, which was fixed when the level ended.
        this.updateResultScreen(playTime, gameTime);

        if (this.mainMenu.gameModeSelected == 1) //NORMAL
          this.introPlayer.Update(
            this.cameraPOS,
            this.cameraLookAtPOS,
            this.playerPOS,
            this.playerROT,
            0);
        else if (this.mainMenu.gameModeSelected == 2) //REVERSE
          introPlayerAsEnemy.Update(
            this.cameraPOS,
            this.cameraLookAtPOS,
            this.playerPOS,
            MathHelper.Pi,
            0);
      }
      else if (gameState == 8)   //PAUSE MENU
      {
        this.updatePauseSelector(gameTime);

        if (this.mainMenu.gameModeSelected == 1) //NORMAL
          this.introPlayer.Update(
            this.cameraPOS,
            this.cameraLookAtPOS,
            this.playerPOS,
            this.playerROT,
            0);
        else if (this.mainMenu.gameModeSelected == 2) //REVERSE
          introPlayerAsEnemy.Update(
            this.cameraPOS,
            this.cameraLookAtPOS,
            this.playerPOS,
            MathHelper.Pi,
            0);
      }
      else if (gameState == 9)   //INDEX READER (from startup)
      {
        this.introPlayer.Update(
            this.cameraPOS,
            this.cameraLookAtPOS,
            this.playerPOS,
            this.playerROT,
            0);
        this.updateIndexReaderScreen();
      }
      else if (gameState == 11)  //OPTION SCREEN VOLUME
      {
        this.updateOptionVolumeScreen();

        if (this.mainMenu.gameModeSelected == 1) //NORMAL
          this.introPlayer.Update(
            this.cameraPOS,
            this.cameraLookAtPOS,
            this.playerPOS,
            this.playerROT,
            0);
        else if (this.mainMenu.gameModeSelected == 2) //REVERSE
          introPlayerAsEnemy.Update(
            this.cameraPOS,
            this.cameraLookAtPOS,
            this.playerPOS,
            MathHelper.Pi,
            0);
      }
      else if (gameState == 12)  //OPTION SCREEN HOW TO PLAY
      {
        this.updateOptionControlsScreen();

        // The controls screen picks the model from its own selectedOption, which
        // updateOptionSelector seeds from the game mode; any other value falls back to the player
        // model.
        if (this.optionControls.selectedOption == 1) //NORMAL
          this.introPlayer.Update(
            this.cameraPOS,
            this.cameraLookAtPOS,
            this.playerPOS,
            this.playerROT,
            0);
        else if (this.optionControls.selectedOption == 2) //REVERSE
          this.introPlayerAsEnemy.Update(
            this.cameraPOS,
            this.cameraLookAtPOS,
            this.playerPOS,
            MathHelper.Pi,
            0);
        else
          introPlayer.Update(
            this.cameraPOS,
            this.cameraLookAtPOS,
            this.playerPOS,
            this.playerROT,
            0);
      }
      else if (gameState == 13)  //OPTION SCREEN CREDITS
      {
        this.updateOptionCreditsScreen();

        if (this.mainMenu.gameModeSelected == 1) //NORMAL
          this.introPlayer.Update(
            this.cameraPOS,
            this.cameraLookAtPOS,
            this.playerPOS,
            this.playerROT,
            0);
        else if (this.mainMenu.gameModeSelected == 2) //REVERSE
          introPlayerAsEnemy.Update(
            this.cameraPOS,
            this.cameraLookAtPOS,
            this.playerPOS,
            MathHelper.Pi,
            0);
      }
      else if (this.gameState == 14)  //Debug VARIABLES
      {
        // The debug, how-to-play and exit states update no backdrop model.
        this.updateDebugScreen(gameTime);
      }
      else if (gameState == 15)  //OPTION SCREEN VIBRATION
      {
        this.updateOptionVibrationScreen();

        if (this.mainMenu.gameModeSelected == 1) //NORMAL
          this.introPlayer.Update(
            this.cameraPOS,
            this.cameraLookAtPOS,
            this.playerPOS,
            this.playerROT,
            0);
        else if (this.mainMenu.gameModeSelected == 2) //REVERSE
          introPlayerAsEnemy.Update(
            this.cameraPOS,
            this.cameraLookAtPOS,
            this.playerPOS,
            MathHelper.Pi,
            0);
      }
      else if (this.gameState == 16)  //HOW TO PLAY screen
      {
        this.updateHowToPlayScreen();
      }
      else if (this.gameState == 17)  //EXIT
      {
          this.updateExitAreYouSure();
      }

      // base.Update updates every registered component.
      base.Update(gameTime);
    }




    /// <summary>
    /// Guarded to gameState 2 and above; the three screens written here are built in the fifth
    /// loading batch. The chained assignment gives all four fields the value of a single
    /// Guide.IsTrialMode read.
    /// </summary>
    private void checkForTrialMode()
    {
      if (this.gameState >= 2)
      {
        this.difficulty.isInTrialMode =
            this.mainMenu.isInTrialMode =
                this.exitAreYouSure.isInTrialMode =
                    this.isInTrialMode = Guide.IsTrialMode;
      }
    }


    /// <summary>
    /// Switches to the index reader when checkForControllerMalfunc returns true, except during
    /// loading, the intro and the index reader itself. If a level was running, it is marked paused
    /// and the pause start is recorded. The index reader then returns to the pause menu, and the
    /// time away is left out of the play time.
    /// </summary>
    private void checkController(GameTime gameTime)
    {
      if (this.gameState >= 2 &&
          this.gameState != 9 &&
          this.controllerReaderMain.checkForControllerMalfunc())
      {
        this.prevGameState = this.gameState;
        if (this.prevGameState == 4 ||
            this.prevGameState == 5)
        {
          this.pausedInGame = true;
          this.startPausedTime = gameTime.TotalGameTime;
        }

        this.resetControllerIdx();
        this.gameState = 9;
      }
    }


    /// <summary>
    /// Every path into the index reader goes through here: it sets moveAllUp on that screen and
    /// clears foundPlayerIdx on the shared ControlReader.
    /// </summary>
    private void resetControllerIdx()
    {
      this.indexReaderScreen.moveAllUp = true;
      this.controllerReaderMain.foundPlayerIdx = false;
    }


    private void updateStopWatch()
    {
    }


    /// <summary>
    /// Runs from the intro on. XACT needs AudioEngine.Update every frame to advance its cues. A
    /// paused cue is resumed, which also ends the pause set in the first batch. A stopped XACT cue
    /// cannot be played again, so a new one is fetched from the sound bank and played, which keeps
    /// the music repeating.
    /// </summary>
    private void updateAudio()
    {
      if (this.gameState >= 1) //INTRO
      {
        audioEngine.Update();

        if (musicCue.IsPaused)
        {
          musicCue.Resume();
        }
        else if (musicCue.IsStopped)
        {
          musicCue = this.soundBank.GetCue("Chalked_fullMix");
          musicCue.Play();
        }
      }
    }


    /// <summary>
    /// When the preloader is ready and not delaying, preloaderLoadingInc picks the batch: values 1
    /// to 7 run initializeBatch_01 to _07 and step the counter. For example, with the counter at 3,
    /// this call builds the World, moves the counter to 4, clears preloaderIsWaiting and sets
    /// allowToDraw_FORCED, so Update skips loading until Draw has run. The seventh batch sets
    /// preloaderIsDone instead, so the volumes are set and the intro starts in that same call.
    /// </summary>
    private void updatePreloader(GameTime gameTime)
    {
      this.preloader.Update();

      if (this.preloader.preloaderIsReady &&
          !this.preloader.preloaderIsDelaying)
      {
        if (this.preloader.preloaderLoadingInc == 1)
        {
          this.initializeBatch_01(gameTime);

          this.preloader.preloaderLoadingInc++;
          this.preloader.preloaderIsWaiting = false;
          this.allowToDraw_FORCED = true;
        }
        else if (this.preloader.preloaderLoadingInc == 2)
        {
          this.initializeBatch_02(gameTime);

          this.preloader.preloaderLoadingInc++;
          this.preloader.preloaderIsWaiting = false;
          this.allowToDraw_FORCED = true;
        }
        else if (this.preloader.preloaderLoadingInc == 3)
        {
          this.initializeBatch_03(gameTime);

          this.preloader.preloaderLoadingInc++;
          this.preloader.preloaderIsWaiting = false;
          this.allowToDraw_FORCED = true;
        }
        else if (this.preloader.preloaderLoadingInc == 4)
        {
          this.initializeBatch_04(gameTime);

          this.preloader.preloaderLoadingInc++;
          this.preloader.preloaderIsWaiting = false;
          this.allowToDraw_FORCED = true;
        }
        else if (this.preloader.preloaderLoadingInc == 5)
        {
          this.initializeBatch_05(gameTime);

          this.preloader.preloaderLoadingInc++;
          this.preloader.preloaderIsWaiting = false;
          this.allowToDraw_FORCED = true;
        }
        else if (this.preloader.preloaderLoadingInc == 6)
        {
          this.initializeBatch_06(gameTime);

          this.preloader.preloaderLoadingInc++;
          this.preloader.preloaderIsWaiting = false;
          this.allowToDraw_FORCED = true;
        }
        else if (this.preloader.preloaderLoadingInc == 7)
        {
          this.initializeBatch_07(gameTime);

          this.preloader.preloaderLoadingInc++;
          this.preloader.preloaderIsWaiting = false;
          this.preloader.preloaderIsDone = true;
        }


        // Runs right after the last batch and before the intro's first frame: sound effects start
        // at 0.8 and music at 0.6.
        if (this.preloader.preloaderIsDone)
        {
          this.audioCategory_soundEffect.SetVolume(.8f);
          this.audioCategory_music.SetVolume(.6f);

          this.gameState = 1;
        }
      }
    }


    /// <summary>
    /// When the intro ends, the controller index is cleared and the index reader follows.
    /// </summary>
    private void updateIntro()
    {
      this.intro.Update();

      if (this.intro.isExiting)
      {
        this.intro.isExiting = false;
        this.resetControllerIdx();
        this.gameState = 9;
      }
    }


    /// <summary>
    /// Rumble is switched off every frame while the index reader shows. On exit, the startup
    /// searching flag is cleared. The screen returns to the pause menu if a level is suspended,
    /// otherwise to the main menu.
    /// </summary>
    private void updateIndexReaderScreen()
    {
      this.indexReaderScreen.Update();
      GamePad.SetVibration(this.controllerReaderMain.playerIndex, 0.0f, 0.0f);

      if (this.indexReaderScreen.isExiting)
      {
        this.indexReaderScreen.isExiting = false;
        this.findingInitialPlayerIdx = false;

        if (!this.pausedInGame)
          this.gameState = 2;
        else if (this.pausedInGame)
          this.gameState = 8;
      }
    }


    /// <summary>
    /// Once the menu reports isExiting, the flag is cleared so the choice is handled only once, and
    /// selectedOption picks the next screen. Options 2 and 3 go through the difficulty selector, 4
    /// opens settings, and 5 offers the full version in trial mode while staying on the menu.
    /// Option 1 asks before exiting.
    /// </summary>
    private void updateMainMenu()
    {
      this.mainMenu.Update();


      if (this.mainMenu.isExiting)
      {
        this.mainMenu.isExiting = false;

        if (mainMenu.selectedOption == 3 ||   // START GAME - NORMAL
            mainMenu.selectedOption == 2)     // START GAME - REVERSE
        {
          // The difficulty selector is reset and given the mode; returnToPlaying later uses that
          // mode to choose state 4 or 5.
          this.difficulty.resetOptions();
          this.difficulty.whichGameMode = this.mainMenu.gameModeSelected;
          this.gameState = 3;   //go to "DIFFICULTY SELECTOR"
        }
        else if (mainMenu.selectedOption == 4) // SETTINGS
        {
          this.gameState = 6;   //go to "OPTION SELECTOR"
        }
        else if (mainMenu.selectedOption == 5) // BUY FULL VERSION
        {
          if (Guide.IsTrialMode)
          {
            // ShowMarketplace throws GamerPrivilegeException when the gamer lacks the privilege to
            // buy; the catch opens sign-in with one pane, limited to online profiles.
            try
            {
              Guide.ShowMarketplace(this.controllerReaderMain.playerIndex);
            }
            catch (GamerPrivilegeException)
            {
              Guide.ShowSignIn(1, true);
            }
          }
        }
        else if (mainMenu.selectedOption == 1)  // EXIT
        {
          this.gameState = 17;   //go to "EXIT SELECTOR"
        }
      }
    }


    /// <summary>
    /// Confirmation dialog. pressedExit means it was backed out of, and play returns to the menu.
    /// Otherwise option 1 quits, 2 returns to the menu, and 3 opens the marketplace in trial mode
    /// while staying on this screen.
    /// </summary>
    private void updateExitAreYouSure()
    {
        this.exitAreYouSure.Update();


        if (this.exitAreYouSure.isExiting)
        {
            this.exitAreYouSure.isExiting = false;

            if (!this.exitAreYouSure.pressedExit)
            {
                if (exitAreYouSure.selectedOption == 1) //EXIT
                {
                    // Asks the framework to close the game.
                    this.Exit();
                }
                else if (exitAreYouSure.selectedOption == 2) // BACK
                {
                    this.exitAreYouSure.resetOptions();
                    this.gameState = 2;   //Go to Main Menu
                }
                else if (exitAreYouSure.selectedOption == 3)  // BUY FULL VERSION
                {
                    if (Guide.IsTrialMode)
                    {
                        try
                        {
                            Guide.ShowMarketplace(this.controllerReaderMain.playerIndex);
                        }
                        catch (GamerPrivilegeException)
                        {
                            Guide.ShowSignIn(1, true);
                        }
                    }
                }
            }
            else if (this.exitAreYouSure.pressedExit)
            {
                this.exitAreYouSure.pressedExit = false;

                this.exitAreYouSure.resetOptions();
                this.gameState = 2;   //Go to Main Menu
            }
        }
    }


    /// <summary>
    /// Options hub: entries 1 to 4 open controls (12), volume (11), vibration (15) and credits
    /// (13). On pressedExit it returns to the pause menu if a level is suspended, otherwise to the
    /// main menu, so the same screens serve both paths.
    /// </summary>
    private void updateOptionSelector()
    {
      this.optionSelector.Update();

      if (this.optionSelector.isExiting)
      {
        this.optionSelector.isExiting = false;

        if (!this.optionSelector.pressedExit)
        {
          if (this.optionSelector.selectedOption == 1) //CONTROLS
          {
            // The controls screen starts on the model of the current mode: 1 is the player, 2 the
            // enemy.
            if (mainMenu.gameModeSelected == 1)
              this.optionControls.selectedOption = 1; //PLAYER
            else if (mainMenu.gameModeSelected == 2)
              this.optionControls.selectedOption = 2; //ENEMY
            this.gameState = 12;
          }
          else if (this.optionSelector.selectedOption == 2) //VOLUME
          {
            this.gameState = 11;
          }
          else if (this.optionSelector.selectedOption == 3) //VIBRATION
          {
            this.gameState = 15;
          }
          else if (this.optionSelector.selectedOption == 4) //CREDITS
          {
            this.gameState = 13;
          }
        }

        else if (this.optionSelector.pressedExit)  //start PRESSED!!!
        {
          this.optionSelector.pressedExit = false;

          this.optionSelector.resetOptions();
          if (!this.pausedInGame)
          {
            this.gameState = 2;   //Go to Main Menu
          }
          else if (this.pausedInGame)
          {
            this.gameState = 8;   //go to "PAUSE THIS GAME"
          }
        }
      }
    }


    /// <summary>
    /// Each sub-option screen resets itself on exit and returns to the options hub (6), which then
    /// decides between the menu and the pause menu.
    /// </summary>
    private void updateOptionControlsScreen()
    {
      this.optionControls.Update();

      if (this.optionControls.isExiting)
      {
        this.optionControls.isExiting = false;


        this.optionControls.resetOptions();
        this.gameState = 6;
      }
    }


    private void updateOptionCreditsScreen()
    {
      this.optionCredits.Update();

      if (this.optionCredits.isExiting)
      {
        this.optionCredits.isExiting = false;


        this.optionCredits.resetOptions();
        this.gameState = 6;
      }
    }


    private void updateOptionVolumeScreen()
    {
      this.optionVolume.Update();

      if (this.optionVolume.isExiting)
      {
        this.optionVolume.isExiting = false;


        this.optionVolume.resetOptions();
        this.gameState = 6;
      }
    }


    /// <summary>
    /// Leaving the vibration screen copies its value into Game1 and both play modes, so whichever
    /// mode runs next uses it. Until the screen is left, the modes keep their earlier value.
    /// </summary>
    private void updateOptionVibrationScreen()
    {
      this.optionVibration.Update();

      if (this.optionVibration.isExiting)
      {
        this.optionVibration.isExiting = false;
        this.vibrationMax = this.optionVibration.vibration;
        normalMode.vibrationMax = this.optionVibration.vibration;
        reverseMode.vibrationMax = this.optionVibration.vibration;

        this.optionVibration.resetOptions();
        this.gameState = 6;
      }
    }


    /// <summary>
    /// Help returns to where it was opened from: the pause menu when a level is suspended,
    /// otherwise the difficulty selector.
    /// </summary>
    private void updateHowToPlayScreen()
    {
      this.howToPlay.Update();

      if (this.howToPlay.isExiting)
      {
        this.howToPlay.isExiting = false;

        if (!this.pausedInGame)
          this.gameState = 3;
        else if (this.pausedInGame)
          this.gameState = 8;
      }
    }


    /// <summary>
    /// Acts once the difficulty selector exits. pressedExit backs out to the main menu, and a debug
    /// choice goes to the debug screen. Otherwise the How to Play entry is difficultyLevel 2 in
    /// trial mode and 4 in the full game. Any other level copies the selector's NM or RM values
    /// into the chosen mode, sets characterSize to 1, records startTime and starts the level.
    /// </summary>
    private void updateDifficultyMenu(GameTime gameTime)
    {
      this.difficulty.Update();

      if (this.difficulty.isExiting)
      {
        this.difficulty.isExiting = false;

        if (!this.difficulty.pressedExit)
        {
          if (!this.difficulty.hasSelectedDebugMode)
          {
            // The trial and full-game blocks are separate ifs that each read Guide.IsTrialMode;
            // they differ only in the level number that stands for How to Play.
            if (Guide.IsTrialMode)
            {
              if (difficulty.difficultyLevel == 2)  // How to Play option
              {
                this.howToPlay.ResetVars();
                this.howToPlay.whichGameMode = this.mainMenu.gameModeSelected;
                this.gameState = 16;  //go to "HOW TO PLAY screen"
              }
              else if (this.mainMenu.gameModeSelected == 1) //NORMAL
              {
                // The tuning values are assigned before StartNormalMode is called, as on every
                // path in this class that starts a level.
                normalMode.amountOfEnemies = this.difficulty.NMamountOfEnemies;
                normalMode.enemyBombSetTime = this.difficulty.NMenemyBombSetTime;
                normalMode.enemyEvasionRange = this.difficulty.NMenemyEvasionRange;
                normalMode.enemySpeed = this.difficulty.NMenemySpeed;
                normalMode.amtOfFlags = this.difficulty.NMamtOfFlags;
                normalMode.helperWaitAtFlagTime = this.difficulty.NMhelperWaitAtFlagTime;
                normalMode.helperChaseEnemyRange = this.difficulty.NMhelperChaseEnemyRange;
                normalMode.helperSpeed = this.difficulty.NMhelperSpeed;
                normalMode.playerSpeedMultiplier = this.difficulty.NMplayerSpeedMultiplier;
                normalMode.playerArrowSpeedMultiplier = this.difficulty.NMplayerArrowSpeedMultiplier;
                normalMode.characterSize = 1.0f;

                // startTime is taken as the level starts, so its play time counts from this frame.
                this.startTime = gameTime.TotalGameTime;

                normalMode.StartNormalMode();
                this.gameState = 4;   //go to NORMAL MODE
              }
              else if (this.mainMenu.gameModeSelected == 2) //REVERSE
              {
                // Reverse mode takes its own set of values from the selector: hero speed, chase
                // ranges and wait, player speed, bomb count and difficulty number.
                reverseMode.heroSpeed = this.difficulty.RMheroSpeed;
                reverseMode.heroChaseRangeNormal = this.difficulty.RMheroChaseRangeNormal;
                reverseMode.heroChaseRangeAlerted = this.difficulty.RMheroChaseRangeAlerted;
                reverseMode.heroWaitSeconds = this.difficulty.RMheroWaitSeconds;
                reverseMode.playerSpeedMultiplier = this.difficulty.RMplayerSpeedMultiplier;
                reverseMode.playerBombSetCountMax = this.difficulty.RMplayerBombSetCountMax;
                reverseMode.difficultyNum = this.difficulty.RMdifficultyNum;
                reverseMode.characterSize = 1.0f;

                this.startTime = gameTime.TotalGameTime;

                reverseMode.StartReverseMode();
                this.gameState = 5;   //go to REVERSE MODE
              }
            }
            if (!Guide.IsTrialMode)
            {
              if (difficulty.difficultyLevel == 4)  // How to Play option
              {
                this.howToPlay.ResetVars();
                this.howToPlay.whichGameMode = this.mainMenu.gameModeSelected;
                this.gameState = 16;  //go to "HOW TO PLAY screen"
              }
              else if (this.mainMenu.gameModeSelected == 1) //NORMAL
              {
                normalMode.amountOfEnemies = this.difficulty.NMamountOfEnemies;
                normalMode.enemyBombSetTime = this.difficulty.NMenemyBombSetTime;
                normalMode.enemyEvasionRange = this.difficulty.NMenemyEvasionRange;
                normalMode.enemySpeed = this.difficulty.NMenemySpeed;
                normalMode.amtOfFlags = this.difficulty.NMamtOfFlags;
                normalMode.helperWaitAtFlagTime = this.difficulty.NMhelperWaitAtFlagTime;
                normalMode.helperChaseEnemyRange = this.difficulty.NMhelperChaseEnemyRange;
                normalMode.helperSpeed = this.difficulty.NMhelperSpeed;
                normalMode.playerSpeedMultiplier = this.difficulty.NMplayerSpeedMultiplier;
                normalMode.playerArrowSpeedMultiplier = this.difficulty.NMplayerArrowSpeedMultiplier;
                normalMode.characterSize = 1.0f;

                this.startTime = gameTime.TotalGameTime;

                normalMode.StartNormalMode();
                this.gameState = 4;   //go to NORMAL MODE
              }
              else if (this.mainMenu.gameModeSelected == 2) //REVERSE
              {
                reverseMode.heroSpeed = this.difficulty.RMheroSpeed;
                reverseMode.heroChaseRangeNormal = this.difficulty.RMheroChaseRangeNormal;
                reverseMode.heroChaseRangeAlerted = this.difficulty.RMheroChaseRangeAlerted;
                reverseMode.heroWaitSeconds = this.difficulty.RMheroWaitSeconds;
                reverseMode.playerSpeedMultiplier = this.difficulty.RMplayerSpeedMultiplier;
                reverseMode.playerBombSetCountMax = this.difficulty.RMplayerBombSetCountMax;
                reverseMode.difficultyNum = this.difficulty.RMdifficultyNum;
                reverseMode.characterSize = 1.0f;

                this.startTime = gameTime.TotalGameTime;

                reverseMode.StartReverseMode();
                this.gameState = 5;   //go to REVERSE MODE
              }
            }
          }
          else if (this.difficulty.hasSelectedDebugMode)
          {
            // The debug screen is told the mode, but updateDebugScreen itself branches on
            // mainMenu.gameModeSelected.
            this.debugMode.gameModeSelected = this.mainMenu.gameModeSelected;
            this.gameState = 14;    //go to DEBUG VARIABLES SCREEN
          }
        }
        else if (this.difficulty.pressedExit)
        {
          this.difficulty.pressedExit = false;
          this.difficulty.resetOptions();
          this.gameState = 2;   //go back to MAIN MENU
        }
      }
    }


    /// <summary>
    /// Starts a level from the debug values once the debug screen exits, using its playerSize as
    /// characterSize; reverse mode still takes difficultyNum from the difficulty selector. Backing
    /// out returns to the difficulty selector.
    /// </summary>
    private void updateDebugScreen(GameTime gameTime)
    {
      this.debugMode.Update(gameTime);


      if (this.debugMode.isExiting)
      {
        this.debugMode.isExiting = false;

        if (!debugMode.pressedExit)
        {
          if (this.mainMenu.gameModeSelected == 1) //NORMAL
          {
            this.normalMode.amountOfEnemies = this.debugMode.NMamountOfEnemies;
            normalMode.enemyBombSetTime = this.debugMode.NMenemyBombSetTime;
            normalMode.enemyEvasionRange = this.debugMode.NMenemyEvasionRange;
            normalMode.enemySpeed = this.debugMode.NMenemySpeed;
            normalMode.amtOfFlags = this.debugMode.NMamtOfFlags;
            normalMode.helperWaitAtFlagTime = this.debugMode.NMhelperWaitAtFlagTime;
            normalMode.helperChaseEnemyRange = this.debugMode.NMhelperChaseEnemyRange;
            normalMode.helperSpeed = this.debugMode.NMhelperSpeed;
            normalMode.playerSpeedMultiplier = this.debugMode.NMplayerSpeedMultiplier;
            normalMode.playerArrowSpeedMultiplier = this.debugMode.NMplayerArrowSpeedMultiplier;
            normalMode.characterSize = this.debugMode.playerSize;

            this.startTime = gameTime.TotalGameTime;

            normalMode.StartNormalMode();
            this.gameState = 4;   //go to NORMAL MODE
          }
          else if (this.mainMenu.gameModeSelected == 2) // REVERSE
          {
            reverseMode.heroSpeed = this.debugMode.RMheroSpeed;
            reverseMode.heroChaseRangeNormal = this.debugMode.RMheroChaseRangeNormal;
            reverseMode.heroChaseRangeAlerted = this.debugMode.RMheroChaseRangeAlerted;
            reverseMode.heroWaitSeconds = this.debugMode.RMheroWaitSeconds;
            reverseMode.playerSpeedMultiplier = this.debugMode.RMplayerSpeedMultiplier;
            reverseMode.playerBombSetCountMax = this.debugMode.RMplayerBombSetCountMax;
            reverseMode.difficultyNum = this.difficulty.RMdifficultyNum;
            reverseMode.characterSize = this.debugMode.playerSize;

            this.startTime = gameTime.TotalGameTime;

            reverseMode.StartReverseMode();
            this.gameState = 5;   //go to REVERSE MODE
          }
        }
        else if (this.debugMode.pressedExit)
        {
          this.debugMode.pressedExit = false;
          this.debugMode.resetOptions();
          this.gameState = 3;   //go back to DIFFICULTY SELECTOR
        }
      }
    }


    /// <summary>
    /// Runs one frame of normal play, then checks three ways out in this order: Start pressed,
    /// level end, Guide shown. Each later check overwrites gameState, so if several happen in one
    /// frame, the Guide check wins over level end and level end wins over Start.
    /// </summary>
    private void updateNormalMode(GameTime gameTime)
    {
      normalMode.Update();
      // A debug unlock earned in this mode is copied to the difficulty selector, reverse mode and
      // Game1.
      if (normalMode.hasUnlockedDebugMode)
      {
        this.difficulty.hasUnlockedDebugMode =
            this.reverseMode.hasUnlockedDebugMode =
                hasUnlockedDebugMode = true;
      }

      // startPausedTime marks when the pause began; returnToPlaying adds the span from here.
      if (this.controllerReaderMain.buttonStart == (int)ButtonPress.PRESSED)   //either START or BACK button
      {
        this.pausedInGame = true;
        this.startPausedTime = gameTime.TotalGameTime;
        this.gameState = 8;   //go back to "PAUSE THIS GAME"
      }


      //PLAYER WON! or PLAYER DIED ============================
      if (normalMode.levelEnd)
      {
        this.resultScreen.buildingsLeftStanding = normalMode.buildingsLeft;
        // For example, a level started at 10 s and ended at 130 s with 20 s paused gives 130 - 10
        // - 20 = 100 s.
        this.playTime = gameTime.TotalGameTime.Subtract(startTime);
        this.playTime -= this.pausedTime; //figure out how long... and take out time for stop progressing until player pushed "back"
        // pausedTime is cleared here and when the level is restarted or left, so only the pauses
        // of this level add up.
        this.pausedTime = TimeSpan.Zero;

        // The result card is reset before its fields are filled; Draw then shows it over the level
        // scene in state 7.
        this.resultScreen.ResetEndCard();
        this.resultScreen.playerWon = this.normalMode.playerWon;
        this.resultScreen.gameModeSelected = this.mainMenu.gameModeSelected;
        this.resultScreen.showingEndCard = true;
        this.gameState = 7;
      }


      // Opening the Guide overlay pauses the level the same way Start does.
      if (Guide.IsVisible)
      {
        this.pausedInGame = true;
        this.startPausedTime = gameTime.TotalGameTime;
        this.gameState = 8;   //go back to "PAUSE THIS GAME"
      }
    }


    /// <summary>
    /// Same flow as updateNormalMode, for reverse play; here the debug unlock is copied to normal
    /// mode instead.
    /// </summary>
    private void updateReverseMode(GameTime gameTime)
    {
      reverseMode.Update();
      if (reverseMode.hasUnlockedDebugMode)
      {
        this.difficulty.hasUnlockedDebugMode =
            this.normalMode.hasUnlockedDebugMode =
                hasUnlockedDebugMode = true;
      }

      if (this.controllerReaderMain.buttonStart == (int)ButtonPress.PRESSED)   //either START or BACK button
      {
        this.pausedInGame = true;
        this.startPausedTime = gameTime.TotalGameTime;
        this.gameState = 8;   //go back to "PAUSE THIS GAME"
      }


      //PLAYER WON! or PLAYER DIED ============================
      if (reverseMode.levelEnd)
      {
        this.resultScreen.buildingsLeftStanding = reverseMode.buildingsLeft;
        this.playTime = gameTime.TotalGameTime.Subtract(startTime);
        this.playTime = this.playTime.Subtract(pausedTime); //figure out how long... and take out time for stop progressing until player pushed "back"
        this.pausedTime = TimeSpan.Zero;

        this.resultScreen.ResetEndCard();
        this.resultScreen.playerWon = this.reverseMode.playerWon;
        this.resultScreen.gameModeSelected = this.mainMenu.gameModeSelected;
        this.resultScreen.showingEndCard = true;
        this.gameState = 7;
      }



      if (Guide.IsVisible)
      {
        this.pausedInGame = true;
        this.startPausedTime = gameTime.TotalGameTime;
        this.gameState = 8;   //go back to "PAUSE THIS GAME"
      }
    }


    /// <summary>
    /// Shows the result for the play time passed in and stops rumble. NEXT replays the same mode
    /// with the same values, taken from the selector or the debug screen according to
    /// hasSelectedDebugMode. characterSize is not assigned, so the size from the level's first
    /// start carries over, and pausedTime is already zero from level end. BACK resets the main menu
    /// and returns to it.
    /// </summary>
    private void updateResultScreen(TimeSpan playTime, GameTime gameTime)
    {
      this.resultScreen.Update(playTime);
      GamePad.SetVibration(this.controllerReaderMain.playerIndex, 0.0f, 0.0f);


      if (this.resultScreen.isExiting)
      {
        this.resultScreen.isExiting = false;


        if (resultScreen.selectedOption == 1)   //NEXT
        {
          if (!difficulty.hasSelectedDebugMode)
          {
            if (mainMenu.gameModeSelected == 1) //NORMAL
            {
              normalMode.amountOfEnemies = difficulty.NMamountOfEnemies;
              normalMode.enemyBombSetTime = difficulty.NMenemyBombSetTime;
              normalMode.enemyEvasionRange = difficulty.NMenemyEvasionRange;
              normalMode.enemySpeed = difficulty.NMenemySpeed;
              normalMode.amtOfFlags = difficulty.NMamtOfFlags;
              normalMode.helperWaitAtFlagTime = difficulty.NMhelperWaitAtFlagTime;
              normalMode.helperChaseEnemyRange = difficulty.NMhelperChaseEnemyRange;
              normalMode.helperSpeed = difficulty.NMhelperSpeed;
              normalMode.playerSpeedMultiplier = difficulty.NMplayerSpeedMultiplier;
              normalMode.playerArrowSpeedMultiplier = difficulty.NMplayerArrowSpeedMultiplier;
              //SET UP THESE VARIABLES
              startTime = gameTime.TotalGameTime;

              normalMode.StartNormalMode();
              gameState = 4;   //go to NORMAL MODE
            }
            else if (mainMenu.gameModeSelected == 2) // REVERSE
            {
              reverseMode.heroSpeed = difficulty.RMheroSpeed;
              reverseMode.heroChaseRangeNormal = difficulty.RMheroChaseRangeNormal;
              reverseMode.heroChaseRangeAlerted = difficulty.RMheroChaseRangeAlerted;
              reverseMode.heroWaitSeconds = difficulty.RMheroWaitSeconds;
              reverseMode.playerSpeedMultiplier = difficulty.RMplayerSpeedMultiplier;
              reverseMode.playerBombSetCountMax = difficulty.RMplayerBombSetCountMax;
              reverseMode.difficultyNum = difficulty.RMdifficultyNum;
              //SET UP THESE VARIABLES
              startTime = gameTime.TotalGameTime;

              reverseMode.StartReverseMode();
              gameState = 5;   //go to REVERSE MODE
            }
          }
          else if (difficulty.hasSelectedDebugMode)
          {
            if (mainMenu.gameModeSelected == 1) //NORMAL
            {
              normalMode.amountOfEnemies = debugMode.NMamountOfEnemies;
              normalMode.enemyBombSetTime = debugMode.NMenemyBombSetTime;
              normalMode.enemyEvasionRange = debugMode.NMenemyEvasionRange;
              normalMode.enemySpeed = debugMode.NMenemySpeed;
              normalMode.amtOfFlags = debugMode.NMamtOfFlags;
              normalMode.helperWaitAtFlagTime = debugMode.NMhelperWaitAtFlagTime;
              normalMode.helperChaseEnemyRange = debugMode.NMhelperChaseEnemyRange;
              normalMode.helperSpeed = debugMode.NMhelperSpeed;
              normalMode.playerSpeedMultiplier = debugMode.NMplayerSpeedMultiplier;
              normalMode.playerArrowSpeedMultiplier = debugMode.NMplayerArrowSpeedMultiplier;
              //SET UP THESE VARIABLES
              startTime = gameTime.TotalGameTime;

              normalMode.StartNormalMode();
              gameState = 4;   //go to NORMAL MODE
            }
            else if (mainMenu.gameModeSelected == 2) // REVERSE
            {
              reverseMode.heroSpeed = debugMode.RMheroSpeed;
              reverseMode.heroChaseRangeNormal = debugMode.RMheroChaseRangeNormal;
              reverseMode.heroChaseRangeAlerted = debugMode.RMheroChaseRangeAlerted;
              reverseMode.heroWaitSeconds = debugMode.RMheroWaitSeconds;
              reverseMode.playerSpeedMultiplier = debugMode.RMplayerSpeedMultiplier;
              reverseMode.playerBombSetCountMax = debugMode.RMplayerBombSetCountMax;
              // difficultyNum comes from the selector even on the debug path, as in
              // updateDebugScreen.
              reverseMode.difficultyNum = difficulty.RMdifficultyNum;
              //SET UP THESE VARIABLES
              startTime = gameTime.TotalGameTime;

              reverseMode.StartReverseMode();
              gameState = 5;   //go to REVERSE MODE
            }
          }
        }
        else if (resultScreen.selectedOption == 2)  //BACK
        {
          this.mainMenu.resetOptions();
          gameState = 2;    //go to MAIN MENU
        }
      }
    }




    /// <summary>
    /// Pause menu. Rumble stops every frame, and Back or B resumes at once, like the RESUME entry.
    /// On isExiting, 4 resumes, 3 restarts the level, 2 opens settings, 5 opens help and 1 quits to
    /// the main menu. Settings and help keep pausedInGame true, so their exits lead back here.
    /// </summary>
    private void updatePauseSelector(GameTime gameTime)
    {
      this.pauseSelector.Update();
      GamePad.SetVibration(this.controllerReaderMain.playerIndex, 0.0f, 0.0f);

      // Back and B are read directly from the shared ControlReader, before the pause menu's own
      // exit flag is looked at.
      if (this.controllerReaderMain.buttonBack == (int)ButtonPress.PRESSED ||
          this.controllerReaderMain.buttonB == (int)ButtonPress.PRESSED)
      {
        this.soundBank.PlayCue("interface_cancel");
        this.pausedInGame = false;
        this.pauseSelector.resetOptions();
        this.returnToPlaying(gameTime);
      }


      if (this.pauseSelector.isExiting)
      {
        this.pauseSelector.isExiting = false;


        if (pauseSelector.selectedOption == 4)  //RESUME GAME
        {
          this.pausedInGame = false;
          this.pauseSelector.resetOptions();

          this.returnToPlaying(gameTime);
        }
        else if (pauseSelector.selectedOption == 3)  //RESTART LEVEL
        {
          // A restart drops the pause without counting it: pausedTime is zeroed and startTime is
          // taken again, so the next play time counts from the restart.
          this.pauseSelector.resetOptions();

          this.pausedInGame = false;   //cancel paused screen....
          this.pausedTime = TimeSpan.Zero;

          if (!difficulty.hasSelectedDebugMode)
          {
            if (mainMenu.gameModeSelected == 1) //NORMAL
            {
              normalMode.amountOfEnemies = difficulty.NMamountOfEnemies;
              normalMode.enemyBombSetTime = difficulty.NMenemyBombSetTime;
              normalMode.enemyEvasionRange = difficulty.NMenemyEvasionRange;
              normalMode.enemySpeed = difficulty.NMenemySpeed;
              normalMode.amtOfFlags = difficulty.NMamtOfFlags;
              normalMode.helperWaitAtFlagTime = difficulty.NMhelperWaitAtFlagTime;
              normalMode.helperChaseEnemyRange = difficulty.NMhelperChaseEnemyRange;
              normalMode.helperSpeed = difficulty.NMhelperSpeed;
              normalMode.playerSpeedMultiplier = difficulty.NMplayerSpeedMultiplier;
              normalMode.playerArrowSpeedMultiplier = difficulty.NMplayerArrowSpeedMultiplier;
              //SET UP THESE VARIABLES
              this.startTime = gameTime.TotalGameTime;

              normalMode.StartNormalMode();
              this.gameState = 4;   //go to NORMAL MODE
            }
            else if (mainMenu.gameModeSelected == 2) // REVERSE
            {
              reverseMode.heroSpeed = difficulty.RMheroSpeed;
              reverseMode.heroChaseRangeNormal = difficulty.RMheroChaseRangeNormal;
              reverseMode.heroChaseRangeAlerted = difficulty.RMheroChaseRangeAlerted;
              reverseMode.heroWaitSeconds = difficulty.RMheroWaitSeconds;
              reverseMode.playerSpeedMultiplier = difficulty.RMplayerSpeedMultiplier;
              reverseMode.playerBombSetCountMax = difficulty.RMplayerBombSetCountMax;
              reverseMode.difficultyNum = difficulty.RMdifficultyNum;
              //SET UP THESE VARIABLES
              startTime = gameTime.TotalGameTime;

              reverseMode.StartReverseMode();
              gameState = 5;   //go to REVERSE MODE
            }
          }
          else if (difficulty.hasSelectedDebugMode)
          {
            if (mainMenu.gameModeSelected == 1) //NORMAL
            {
              normalMode.amountOfEnemies = debugMode.NMamountOfEnemies;
              normalMode.enemyBombSetTime = debugMode.NMenemyBombSetTime;
              normalMode.enemyEvasionRange = debugMode.NMenemyEvasionRange;
              normalMode.enemySpeed = debugMode.NMenemySpeed;
              normalMode.amtOfFlags = debugMode.NMamtOfFlags;
              normalMode.helperWaitAtFlagTime = debugMode.NMhelperWaitAtFlagTime;
              normalMode.helperChaseEnemyRange = debugMode.NMhelperChaseEnemyRange;
              normalMode.helperSpeed = debugMode.NMhelperSpeed;
              normalMode.playerSpeedMultiplier = debugMode.NMplayerSpeedMultiplier;
              normalMode.playerArrowSpeedMultiplier = debugMode.NMplayerArrowSpeedMultiplier;
              //SET UP THESE VARIABLES
              this.startTime = gameTime.TotalGameTime;

              normalMode.StartNormalMode();
              this.gameState = 4;   //go to NORMAL MODE
            }
            else if (mainMenu.gameModeSelected == 2) // REVERSE
            {
              reverseMode.heroSpeed = debugMode.RMheroSpeed;
              reverseMode.heroChaseRangeNormal = debugMode.RMheroChaseRangeNormal;
              reverseMode.heroChaseRangeAlerted = debugMode.RMheroChaseRangeAlerted;
              reverseMode.heroWaitSeconds = debugMode.RMheroWaitSeconds;
              reverseMode.playerSpeedMultiplier = debugMode.RMplayerSpeedMultiplier;
              reverseMode.playerBombSetCountMax = debugMode.RMplayerBombSetCountMax;
              reverseMode.difficultyNum = difficulty.RMdifficultyNum;
              //SET UP THESE VARIABLES
              startTime = gameTime.TotalGameTime;

              reverseMode.StartReverseMode();
              gameState = 5;   //go to REVERSE MODE
            }
          }
        }
        else
        {
          if (pauseSelector.selectedOption == 2)  //SETTINGS
          {
            // pausedInGame stays true, so the option selector returns here.
            this.gameState = 6;
          }
          else if (pauseSelector.selectedOption == 5)  //HOW TO PLAY
          {
            this.howToPlay.ResetVars();
            this.howToPlay.whichGameMode = this.mainMenu.gameModeSelected;
            this.gameState = 16;  //go to "HOW TO PLAY screen"
          }
          else if (pauseSelector.selectedOption == 1)  //EXIT
          {
            this.pauseSelector.resetOptions();
            this.mainMenu.resetOptions();
            // Quitting to the menu clears pausedInGame, so later option and help screens return to
            // the menu. pausedTime is cleared, as it is at a restart.
            this.pausedInGame = false;
            this.pausedTime = TimeSpan.Zero;
            this.gameState = 2;
          }
        }
      }
    }




    /// <summary>
    /// Adds the pause that just ended to pausedTime; for example, suspended at 50 s and resumed at
    /// 65 s adds 15 s. startPausedTime is set only when play is left, so time spent in settings,
    /// help or the index reader reached from a pause is also counted as paused.
    /// </summary>
    private void returnToPlaying(GameTime gameTime)
    {
      this.pausedTime += gameTime.TotalGameTime.Subtract(this.startPausedTime);


      // whichGameMode was set when the main menu handed off to the difficulty selector: 1 resumes
      // normal play, 2 reverse.
      if (this.difficulty.whichGameMode == 1)
        this.gameState = 4;
      else if (this.difficulty.whichGameMode == 2)
        this.gameState = 5;
    }




    /// <summary>
    /// Draws the screen chosen by gameState. Where a screen and a backdrop model are both drawn,
    /// the order of the calls sets what is drawn last. The menu states here pick the model from
    /// mainMenu.selectedOption.
    /// </summary>
    protected override void Draw(GameTime gameTime)
    {
      // Clearing allowToDraw_FORCED after drawing lets the next Update run the next loading batch.
      if (this.gameState == 0)
      {
        this.preloader.Draw(this.graphicsDM);
        //RESET
        this.allowToDraw_FORCED = false;
      }

      else if (this.gameState == 1)  //INTRO
      {
        // The intro is drawn last, after the preloader; once introShowState is 4, the index reader
        // and the player model are drawn beneath it.
        this.preloader.Draw(this.graphicsDM);

        if (this.intro.introShowState == 4)   //show index reader almost at the end
        {
            this.indexReaderScreen.Draw(this.findingInitialPlayerIdx, this.graphicsDM);
            this.introPlayer.Draw(this.graphicsDM);
        }

        this.intro.Draw(this.graphicsDM);
      }
      else if (this.gameState == 2) //MENU
      {
        this.mainMenu.Draw(this.graphicsDM);

        if (this.mainMenu.selectedOption == 2)
          this.introPlayerAsEnemy.Draw(this.graphicsDM);
        else if (this.mainMenu.selectedOption != 2)
          this.introPlayer.Draw(this.graphicsDM);
      }
      else if (gameState == 3) //DIFFICULTY SELECTOR
      {
        this.difficulty.Draw(this.graphicsDM);
        // While the selector's delayFlip is set, no model is drawn.
        if (!this.difficulty.delayFlip)
        {
          if (this.mainMenu.selectedOption == 2)
            this.introPlayerAsEnemy.Draw(this.graphicsDM);
          else if (this.mainMenu.selectedOption != 2)
            this.introPlayer.Draw(this.graphicsDM);
        }
      }
      else if (gameState == 4)    //NORMAL
      {
        this.normalMode.Draw(this.graphicsDM);
      }
      else if (gameState == 5)    //REVERSE
      {
        this.reverseMode.Draw(this.graphicsDM);
      }
      else if (gameState == 6)    //OPTION SELECTOR
      {
        this.optionSelector.Draw(this.graphicsDM);

        if (this.mainMenu.selectedOption == 2)
          this.introPlayerAsEnemy.Draw(this.graphicsDM);
        else if (this.mainMenu.selectedOption != 2)
          this.introPlayer.Draw(this.graphicsDM);
      }
      else if (gameState == 7)     //RESULT SCREEN
      {
        //CHECK IF PLAYER IS IN TRIAL MODE, OR HAS WON...
        if (!this.resultScreen.showBuyNowScreen)
        {
          //NOT IN TRIAL MODE
          if (this.resultScreen.showingEndCard)   //PLAYER JUST WON OR DIED
          {
            // Right after the level ends, the card is drawn over the scene of the mode just
            // played; that mode is not updated in state 7.
            if (mainMenu.gameModeSelected == 1) //NORMAL
              normalMode.Draw(this.graphicsDM);
            else if (mainMenu.gameModeSelected == 2) //REVERSE
              reverseMode.Draw(this.graphicsDM);

            this.resultScreen.Draw(this.graphicsDM);
          }
          else if (!this.resultScreen.showingEndCard)
          {
            // Once the end card is no longer showing, the result screen, the model and the card
            // moving down are drawn in that order.
            this.resultScreen.Draw(this.graphicsDM);
            if (this.mainMenu.selectedOption == 2)
              this.introPlayerAsEnemy.Draw(this.graphicsDM);
            else if (this.mainMenu.selectedOption != 2)
              this.introPlayer.Draw(this.graphicsDM);

            this.resultScreen.DrawEndCardMovingDown(this.graphicsDM);
          }
        }
        else if (this.resultScreen.showBuyNowScreen)
        {
          //TRIAL MODE CHECK
          this.resultScreen.Draw(this.graphicsDM);
        }
      }
      else if (gameState == 8)   //PAUSE MENU
      {
        this.pauseSelector.Draw(this.graphicsDM);

        if (this.mainMenu.selectedOption == 2)
          this.introPlayerAsEnemy.Draw(this.graphicsDM);
        else if (this.mainMenu.selectedOption != 2)
          this.introPlayer.Draw(this.graphicsDM);
      }
      else if (this.gameState == 9)   //INDEX READER (from startup)
      {
          this.indexReaderScreen.Draw(this.findingInitialPlayerIdx, this.graphicsDM);
          this.introPlayer.Draw(this.graphicsDM);
      }
      else if (gameState == 11)  //OPTION SCREEN VOLUME
      {
        this.optionVolume.Draw(this.graphicsDM);

        if (mainMenu.selectedOption == 2)
          introPlayerAsEnemy.Draw(graphicsDM);
        else if (mainMenu.selectedOption != 2)
          introPlayer.Draw(graphicsDM);
      }
      else if (gameState == 12)  //OPTION SCREEN HOW TO PLAY
      {
        this.optionControls.Draw(this.graphicsDM);

        if (this.optionControls.selectedOption == 1) //NORMAL
          introPlayer.Draw(this.graphicsDM);
        else if (this.optionControls.selectedOption == 2) // REVERSE
          this.introPlayerAsEnemy.Draw(this.graphicsDM);
        else
          introPlayer.Draw(this.graphicsDM);


        // The controls picture is drawn last, over the screen and the model.
        if (this.optionControls.showingControlsImg)
        {
          this.optionControls.DrawControlsOverlay(this.graphicsDM);
        }
      }
      else if (gameState == 13)  //OPTION SCREEN CREDITS
      {
        this.optionCredits.Draw(this.graphicsDM);

        if (mainMenu.selectedOption == 2)
          introPlayerAsEnemy.Draw(graphicsDM);
        else if (mainMenu.selectedOption != 2)
          introPlayer.Draw(graphicsDM);
      }
      else if (this.gameState == 14)  //Debug VARIABLES
      {
        this.debugMode.Draw(this.graphicsDM);
      }
      else if (gameState == 15)  //OPTION SCREEN VIBRATION
      {
        this.optionVibration.Draw(this.graphicsDM);

        if (this.mainMenu.selectedOption == 2)
          this.introPlayerAsEnemy.Draw(this.graphicsDM);
        else if (this.mainMenu.selectedOption != 2)
          this.introPlayer.Draw(this.graphicsDM);
      }
      else if (this.gameState == 16)    //HOW TO PLAY screen (from difficulty selector)
      {
        // Help is drawn over the screen it was opened from: the pause menu during a suspended
        // level, otherwise the difficulty selector.
        if (!this.pausedInGame)
        {
            this.difficulty.Draw(this.graphicsDM);
            if (!this.difficulty.delayFlip)
            {
                if (this.mainMenu.selectedOption == 2)
                    this.introPlayerAsEnemy.Draw(this.graphicsDM);
                else if (this.mainMenu.selectedOption != 2)
                    this.introPlayer.Draw(this.graphicsDM);
            }
        }
        else if (this.pausedInGame)
        {
            this.pauseSelector.Draw(this.graphicsDM);

            if (this.mainMenu.selectedOption == 2)
                this.introPlayerAsEnemy.Draw(this.graphicsDM);
            else if (this.mainMenu.selectedOption != 2)
                this.introPlayer.Draw(this.graphicsDM);
        }

        this.howToPlay.Draw(this.graphicsDM);
      }
      else if (this.gameState == 17)    //EXIT are you sure?
      {
          this.exitAreYouSure.Draw(this.graphicsDM);
      }

      // base.Draw draws the registered drawable components.
      base.Draw(gameTime);
    }
  }
}
