/*
 * Shows the defeat screen: a background image plus several lines of text built one character
 * entity at a time, then waits for the Start button to go back to the title screen. The
 * constructor lays everything out once, and Update only polls input.
 */
using Otter;
using Puppyups;
using Puppyups.UI;

namespace Puppyups.Scenes
{
	class LoseScreen : Scene
	{
		public Image TitleImage = new Image("assets/gfx/ui/TitleScreen.png");
		private Color colorOption;
		public LoseScreen() : base(0, 0)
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
			// Each message is written twice: a colored copy offset right and down (1 px here, 3 px
			// for the larger line), then a white copy at the base position, so the color shows as
			// an edge.
			WriteWord(121, 101, "You Lose!", Color.Gold, 2, 1, 13);
			WriteWord(120, 100, "You Lose!", Color.White, 2, 1, 13);
			WriteWord(121, 151, "Aweeeeeeeeeeeee!", Color.Gold, 2, 1, 13);
			WriteWord(120, 150, "Aweeeeeeeeeeeee!", Color.White, 2, 1, 13);
			WriteWord(123, 203, "Smog Monster Got You!", Color.Red, 5, 1, 23);
			WriteWord(120, 200, "Smog Monster Got You!", Color.White, 5, 1, 23);
			// The prompt line is drawn once, with no colored copy.
			WriteWord(120, 300, "Press Enter to Title Screen!", Color.Cyan, 2, 1, 15);
		}

		public override void Update()
		{
			base.Update();
			if(Global.PlayerSession.Controller.Button("Start").Pressed)
			{
				// The current scene is removed before the title screen is added, so this screen is
				// not left underneath it.
				Global.GAME.RemoveScene();
				Global.GAME.AddScene(new TitleScreen());
			}
		}

		/// <summary>
		/// Adds one Numbers entity per character, stepping x by spacer whatever the scale; an empty
		/// word adds nothing.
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
