/*
 * Entry point that builds the Otter game at 720x480 and 60 frames per second. It maps keyboard
 * keys to named buttons for two player sessions, creates the sound manager and sets the title
 * screen as the first scene. Start is called last, because everything it uses must already be set.
 */
using Otter;
using Puppyups.Scenes;

namespace Puppyups
{
    internal class Program
    {
        static void Main(string[] args)
        {
            Global.GAME = new Game("Puppyups", Global.MW, Global.MH, 60, false);
            Global.GAME.MouseVisible = false;
            // The window is 1440x960, twice the game's resolution, so each game pixel is drawn as
            // a 2x2 block.
            Global.GAME.SetWindow(Global.MW * 2, Global.MH * 2, false, false);
            Global.GAME.WindowX = 420;
            Global.GAME.WindowY = 10;

            // here I am setting my Player1 Controls
            Session player = Global.PlayerSession = Global.GAME.AddSession("Player");

            // Gameplay code looks these buttons up by their string names, so renaming one breaks
            // every lookup that uses it.
            player.Controller.AddButton("Start");
            player.Controller.Button("Start").AddKey(Key.Return);

            player.Controller.AddButton("W");
            player.Controller.Button("W").AddKey(Key.W);

            player.Controller.AddButton("A");
            player.Controller.Button("A").AddKey(Key.A);

            player.Controller.AddButton("S");
            player.Controller.Button("S").AddKey(Key.S);

            player.Controller.AddButton("D");
            player.Controller.Button("D").AddKey(Key.D);

            player.Controller.AddButton("M");
            player.Controller.Button("M").AddKey(Key.M);

            player.Controller.AddButton("R");
            player.Controller.Button("R").AddKey(Key.R);

            player.Controller.AddButton("E");
            player.Controller.Button("E").AddKey(Key.E);

            player.Controller.AddButton("Space");
            player.Controller.Button("Space").AddKey(Key.Space);

            player.Controller.AddButton("J");
            player.Controller.Button("J").AddKey(Key.J);

            // The second player uses the arrow keys and numpad 0. These sessions are stored in
            // Global so entities can read them.
            Session player2 = Global.Player2Session = Global.GAME.AddSession("Player2");

            player2.Controller.AddButton("Up");
            player2.Controller.Button("Up").AddKey(Key.Up);

            player2.Controller.AddButton("Left");
            player2.Controller.Button("Left").AddKey(Key.Left);

            player2.Controller.AddButton("Down");
            player2.Controller.Button("Down").AddKey(Key.Down);

            player2.Controller.AddButton("Right");
            player2.Controller.Button("Right").AddKey(Key.Right);

            player2.Controller.AddButton("NumZero");
            player2.Controller.Button("NumZero").AddKey(Key.Numpad0);

            new Puppyups.Utilities.SoundManager();

            //// Defines which is first scene shown when game starts
            Global.GAME.FirstScene = new TitleScreen();

            // Runs the game using the FirstScene set above.
            Global.GAME.Start();
        }
    }
}
