using System;
using Otter;
using Puppyups.Scenes;

/// <summary>
/// Static state shared by every scene for the whole process; the initial values below apply once,
/// at startup.
/// </summary>
class Global
{
    // The games main game object
    public static Game GAME = null;

    public static Session PlayerSession;

    public static Session Player2Session;

    /// <summary>
    /// Game resolution in pixels; Program opens the window at twice this size.
    /// </summary>
    public const int MW = 720;
    public const int MH = 480;
    /// <summary>
    /// 720 / 32 = 22.5 and 480 / 32 = 15, so the screen is 15 cells tall but not a whole number of
    /// cells wide.
    /// </summary>
    public const int GRID_WIDTH = 32;
    public const int GRID_HEIGHT = 32;

    public static Puppyups.entities.Player Player = null;
    public static Puppyups.entities.Player2 Player2 = null;

    /// <summary>
    /// Members take ints in declaration order (PLAYER = 0, PLAYER2 = 1, ...), so inserting one
    /// shifts the value of every member after it.
    /// </summary>
    public enum Type
    {
        PLAYER,
        PLAYER2,
        SOLID,
        NUMBERS,
        PLANT,
        DOG,
        GRAPPLE,
        GRAPPLE2,
        CHAIN,
        LABGUN,
        LABGUN2,
        SMOGMONSTER
    }

    /// <summary>
    /// The player's position
    /// </summary>
    public static float PlayerX = 0;
    public static float PlayerY = 0;
    public static int PlayerHealth = 10;
    public static Speed PlayerSpeed = new Speed(200);

    /// <summary>
    /// The second player's position
    /// </summary>
    public static float Player2X = 0;
    public static float Player2Y = 0;
    public static int Player2Health = 10;
    public static Speed Player2Speed = new Speed(200);

    /// <summary>
    /// Used for dividing screen and 2 player effects
    /// </summary>
    public static bool IsTwoPlayerActive = false;

    public static bool IsPlayer1GunCollected = false;
    public static bool IsPlayer2GunCollected = false;

    /// <summary>
    /// The grappling hooks' positions
    /// </summary>
    public static float GrappleX = 0;
    public static float Grapple2X = 0;
    public static float GrappleY = 0;
    public static float Grapple2Y = 0;

    /// <summary>
    /// Dog speed for animations
    /// </summary>
    public static float dogSpeed = 0.1f;

    /// <summary>
    /// Used for timer in DogCount entity
    /// </summary>
    public static int Player1DogsCollected = 0;
    public static int Player2DogsCollected = 0;
    public static int DogsLeft = 0;

    /// <summary>
    /// Keeps track of collected rings for both players
    /// </summary>
    public static int Player1SilverRingsCollected = 0;
    public static int Player1GoldRingsCollected = 0;
    public static int Player1PlatRingsCollected = 0;
    public static int Player2SilverRingsCollected = 0;
    public static int Player2GoldRingsCollected = 0;
    public static int Player2PlatRingsCollected = 0;

    /// <summary>
    /// Score system tracked in the DogFounder scene
    /// </summary>
    public static long score = 0;
    public static long score2 = 0;

    /// <summary>
    /// Each character becomes its own Numbers entity, placed 10 pixels right of the previous one
    /// whatever the scale; "AB" at x = 100 puts A at 100 and B at 110. An empty word adds nothing,
    /// and a null word throws.
    /// </summary>
    public static void WriteWord(float x, float y, string word, Color color, float scale, int layer, Scene scene)
    {
        int cnt = 0;
        for (int i = 0; i < word.Length; i++)
        {
            scene.Add<Puppyups.UI.Numbers>(new Puppyups.UI.Numbers(x + cnt, y, "" + word[i], color, scale, layer));
            cnt += 10;
        }
    }
}
