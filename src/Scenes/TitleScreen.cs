/*
 * Runs the title screen: the constructor draws the background and the shadowed text once. On each
 * update it requests a random yip sound and, when Start is pressed, replaces itself with the
 * two-player question scene. RandomYip supplies the sound name, and WriteWord splits each string
 * into one entity per character.
 */
using Otter;
using Puppyups;
using Puppyups.UI;
using Puppyups.Utilities;

namespace Puppyups.Scenes
{
	class TitleScreen : Scene
	{
		/// <summary>
		/// Loads the same background asset path that the other screens use.
		/// </summary>
		public Image TitleImage = new Image("assets/gfx/ui/TitleScreen.png");
		private Color colorOption;
		public TitleScreen() : base(0, 0)
		{
			AddGraphic(TitleImage);
			
			for(int i = 0; i < 100; i++)
			{
				switch(Rand.Int(1, 3))
				{
					case 1:
						colorOption = Color.Magenta;
					break;
					case 2:
						colorOption = Color.Mix(Color.Blue, Color.Red);
					break;
				}
			}
			// Each line is drawn as an offset colored copy plus a white copy. The larger lines use
			// scale 5 or 4 with wider spacers (33, 25, 20) to match the bigger glyphs.
			WriteWord(121, 101, "Welcome To PUPPYUPS", Color.Gold, 2, 1, 13);
			WriteWord(120, 100, "Welcome To PUPPYUPS", Color.White, 2, 1, 13);
			WriteWord(121, 151, "HA!", Color.Gold, 2, 1, 13);
			WriteWord(120, 150, "HA!", Color.White, 2, 1, 13);
			WriteWord(123, 203, "Puppyups!", Color.Blue, 5, 1, 33);
			WriteWord(120, 200, "Puppyups!", Color.White, 5, 1, 33);
			WriteWord(120, 300, "Press Enter to start!", Color.Cyan, 4, 1, 25);
			WriteWord(100, 400, "By Marlowfinch!", Color.Cyan, 3, 1, 20);
		}

		public override void Update()
		{
			base.Update();
			// This runs before the input check on every update, so a sound request is made on each
			// frame the scene is active, including the frame Start is pressed.
			SoundManager.PlayRequestedSound(RandomYip(), 0.1f);
			if(Global.PlayerSession.Controller.Button("Start").Pressed)
			{
				Global.GAME.RemoveScene();
				Global.GAME.AddScene(new TwoPlayerQuestion());
			}
		}
		/// <summary>
		/// Maps a random integer to one of seven sound names; any value outside 1 to 7 falls
		/// through to the first name.
		/// </summary>
		private string RandomYip()
        {
            switch(Rand.Int(1, 8))
            {
                case 1:
                return "_yipOne1";
                case 2:
                return "_yipTwo1";
                case 3:
                return "_yipThree1";
                case 4:
                return "_yipFour1";
                case 5:
                return "_yipFive1";
                case 6:
                return "_yipSix1";
                case 7:
                return "_yipSeven1";
				default:
				return "_yipOne1";
            }

        }

		/// <summary>
		/// Example: "HA!" at x 120 with spacer 13 places entities at x 120, 133 and 146, all at the
		/// same y.
		/// </summary>
		public void WriteWord(float x, float y, string word, Color color, float scale, int layer, int spacer = 10)
		{
			int offset = 0;
			for(int i = 0; i < word.Length; i++)
			{
				Add(new Numbers(x + offset, y, word[i].ToString(), color, scale, layer));
				offset += spacer;
			}
		}
	}
}
