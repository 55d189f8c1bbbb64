/*
 * Asks whether a second player joins, then records the answer in Global.IsTwoPlayerActive and
 * replaces itself with the InLab scene. Start means yes and Space means no. Both paths lead to the
 * same scene and differ only in the flag they set.
 */
using Otter;
using Puppyups;
using Puppyups.UI;

namespace Puppyups.Scenes
{
	class TwoPlayerQuestion : Scene
	{
		public Image TitleImage = new Image("assets/gfx/ui/TitleScreen.png");
		private Color colorOption;
		public TwoPlayerQuestion() : base(0, 0)
		{
			AddGraphic(TitleImage);
			
			for(int i = 0; i < 100; i++)
			{
				switch(Rand.Int(1, 3))
				{
					case 1:
						colorOption = Color.Mix(Color.Magenta, Color.Red);
					break;
					case 2:
						colorOption = Color.Mix(Color.Blue, Color.Red);
					break;
				}
			}
			// Colored copies sit 3 px right and down of the white text. The two answer lines start
			// further left (x 43/40 and 23/20) than the question lines.
			WriteWord(123, 103, "Do You Want", Color.Blue, 5, 1, 33);
			WriteWord(120, 100, "Do You Want", Color.White, 5, 1, 33);
			WriteWord(123, 153, "Two Players", Color.Blue, 5, 1, 33);
			WriteWord(120, 150, "Two Players", Color.White, 5, 1, 33);
			WriteWord(43, 203, "CLICK ENTER FOR YES", Color.Blue, 4, 1, 30);
			WriteWord(40, 200, "CLICK ENTER FOR YES", Color.White, 4, 1, 30);
			WriteWord(23, 253, "CLICK SPACEBAR FOR NO", Color.Blue, 4, 1, 30);
			WriteWord(20, 250, "CLICK SPACEBAR FOR NO", Color.White, 4, 1, 30);
		}

		public override void Update()
		{
			base.Update();
			if(Global.PlayerSession.Controller.Button("Start").Pressed)
			{
				// The flag is set before InLab is constructed, so anything the new scene reads
				// during construction already sees the choice.
				Global.IsTwoPlayerActive = true;
				Global.GAME.RemoveScene();
				Global.GAME.AddScene(new Puppyups.scenes.InLab());
			}

			if(Global.PlayerSession.Controller.Button("Space").Pressed)
			{
				Global.IsTwoPlayerActive = false;
				Global.GAME.RemoveScene();
				Global.GAME.AddScene(new Puppyups.scenes.InLab());
			}
		}

		/// <summary>
		/// Spaces get their own entity too. At spacer 30, the 21-character "CLICK SPACEBAR FOR NO"
		/// puts its last glyph 600 px to the right of its first.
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
