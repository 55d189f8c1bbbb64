/*
 * String constants holding asset paths relative to the working directory: sprites, tile maps and
 * sound effects. Because they are compile-time constants, each value is copied into the code that
 * uses it, so changing a path means rebuilding that code as well. Keep each file at the path given
 * here, because a wrong path only shows up when the asset is loaded.
 */
namespace Puppyups
{
    /// <summary>
    /// Holds only constants, so no instance of it is needed; refer to members as Assets.NAME.
    /// </summary>
    class Assets
    {
        /// <summary>
        /// Sprite sheets for the first and second player, each loaded from a separate image.
        /// </summary>
        public const string PLAYER = "assets/gfx/entities/player.png";

        public const string PLAYER2 = "assets/gfx/entities/player2.png";

        public const string DOG = "assets/gfx/entities/dog.png";

        /// <summary>
        /// Image of white letters and digits, used to draw text on the screen.
        /// </summary>
        public const string NUMBERS = "assets/gfx/ui/WhiteLettersAndNumbers.png";

        public const string TITLESCREEN = "assets/gfx/ui/TitleScreen.png";

        public const string SMOGMONSTER = "assets/gfx/entities/Smog.png";

        public const string SFX_DEATH = "assets/sfx/DEATH.ogg";

        /// <summary>
        /// Tile image, kept apart from the .tmx maps that follow.
        /// </summary>
        public const string TILES = "assets/gfx/maps/tiles.png";

        /// <summary>
        /// Maps in the Tiled .tmx format. The three scenes load them by these paths.
        /// </summary>
        public const string YARD = "assets/gfx/maps/yard.tmx";

        public const string INLAB = "assets/gfx/maps/InLab.tmx";

        public const string INHALL = "assets/gfx/maps/InHall.tmx";

        /// <summary>
        /// Two plant images at separate paths; use PLANT2 for the plant16 version.
        /// </summary>
        public const string PLANT = "assets/gfx/objects/plant.png";

        public const string PLANT2 = "assets/gfx/objects/plant16.png";

        public const string SPINNINGLIGHT = "assets/gfx/objects/SpinningLight.png";

        /// <summary>
        /// Aiming images for each player, followed by the grapple and chain images.
        /// </summary>
        public const string PLAYERONEAIMERS = "assets/gfx/objects/playerOneAimers.png";

        public const string PLAYERTWOAIMERS = "assets/gfx/objects/playerTwoAimers.png";

        public const string GRAPPLE = "assets/gfx/objects/grapple.png";

        public const string CHAIN = "assets/gfx/objects/chain.png";

        public const string PA = "assets/gfx/objects/PA.png";

        public const string LABGUN = "assets/gfx/entities/LabGun.png";

        public const string LABGUN2 = "assets/gfx/entities/LabGun2.png";

        /// <summary>
        /// Seven numbered yip sounds, from SFX_YIP1 to SFX_YIP7; code that plays one of them at
        /// random must cover the full range.
        /// </summary>
        public const string SFX_YIP1 = "assets/sfx/yip1.ogg";

        public const string SFX_YIP2 = "assets/sfx/yip2.ogg";

        public const string SFX_YIP3 = "assets/sfx/yip3.ogg";

        public const string SFX_YIP4 = "assets/sfx/yip4.ogg";

        public const string SFX_YIP5 = "assets/sfx/yip5.ogg";

        public const string SFX_YIP6 = "assets/sfx/yip6.ogg";

        public const string SFX_YIP7 = "assets/sfx/yip7.ogg";

        /// <summary>
        /// The SFX_PA constants are separate voice and beep clips, each with its own file.
        /// </summary>
        public const string SFX_BREATHING = "assets/sfx/breathing.ogg";

        public const string SFX_PAATTENTION = "assets/sfx/attention.ogg";

        public const string SFX_PABEEP = "assets/sfx/PAbeep.ogg";

        public const string SFX_PASMOGMONSTER = "assets/sfx/smogmonster.ogg";

        public const string SFX_PATAKEWHAT = "assets/sfx/takewhat.ogg";

        public const string SFX_PAWARNING = "assets/sfx/warning.ogg";

        public const string SFX_PAGUNS = "assets/sfx/getyourgun.ogg";

        public const string SFX_PAHEYISEE = "assets/sfx/heyiseeyou.ogg";

        public const string SFX_MAN_HAHAHA = "assets/sfx/manHahahaha.ogg";

        public const string SFX_MAN_IGOTIT = "assets/sfx/manIGotIt.ogg";

        public const string SFX_AAAA = "assets/sfx/Aaaa.ogg";

        public const string SFX_AAAA2 = "assets/sfx/Aaaa2.ogg";

        public const string SFX_GIRL_OHOK = "assets/sfx/girlOhOk.ogg";

        public const string SFX_MAN_WHATWAS = "assets/sfx/manWhatWasThat.ogg";

        /// <summary>
        /// Coin and ring pickup sounds, one for each of the silver, gold and platinum tiers.
        /// </summary>
        public const string SFX_GOLDCOIN = "assets/sfx/goldCoin.ogg";

        public const string SFX_GRAPPLE = "assets/sfx/grapple1.ogg";

        public const string SFX_GRAPPLE2 = "assets/sfx/grapple2.ogg";

        public const string SFX_P1AIMER = "assets/sfx/p1Aimer.ogg";

        public const string SFX_P2AIMER = "assets/sfx/p2Aimer.ogg";

        public const string SFX_PLATCOIN = "assets/sfx/platCoin.ogg";

        public const string SFX_PULL = "assets/sfx/pull.ogg";

        public const string SFX_PULL2 = "assets/sfx/pull2.ogg";

        public const string SFX_RINGCOLLECT = "assets/sfx/RingCollect.ogg";

        public const string SFX_SILVERCOIN = "assets/sfx/silverCoin.ogg";

        /// <summary>
        /// Three dog stun clips. The casing of each path must match the file on disk on file
        /// systems that treat case as significant.
        /// </summary>
        public const string SFX_DOGSTUN = "assets/sfx/dogStun.ogg";

        public const string SFX_DOGSTUN1 = "assets/sfx/dogStun1.ogg";

        public const string SFX_DOGSTUN2 = "assets/sfx/dogSTun2.ogg";

        public const string SFX_PICKUP = "assets/sfx/pickup.ogg";


    }
}
