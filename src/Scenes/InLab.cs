/*
 * Builds the lab scene from a Tiled map and plays a timed intercom sequence driven only by the
 * scene's Timer. The constructor loads four named TMX layers into tilemaps, marks filled Layer 1
 * cells solid in a grid collider, and adds the players, lights and score labels. Update shows
 * three messages at Timer 100, 600 and 1200, each preceded by a beep 50 units earlier. The one,
 * two and three flags hand off from one to the next, so each message runs once and only after the
 * one before it. Each later message clears every Numbers entity and redraws the score labels
 * first.
 */
using Otter;
using TiledSharp;
using System.Collections;
using System.Collections.Generic;
using Puppyups;
using Puppyups.Utilities;
using Puppyups.objects;
using Puppyups.entities;
using Puppyups.UI;

namespace Puppyups.scenes
{
    class InLab : Scene
    {
        /// <summary>
        /// Pixel size shared by the collision grid and the four tilemaps.
        /// </summary>
        public const int _w = Global.MW;
        public const int _h = Global.MH;

        /// <summary>
        /// The constructor reads Layers[0] to Layers[3], so the map must hold at least four layers.
        /// </summary>
        public TmxMap tmxMap = new TmxMap("assets/gfx/maps/InLab.tmx");
        public GridCollider grid = null;
        public Tilemap layerOne = new Tilemap("assets/gfx/maps/tiles.png", _w, _h, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerTwo = new Tilemap("assets/gfx/maps/tiles.png", _w, _h, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerThree = new Tilemap("assets/gfx/maps/tiles.png", _w, _h, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerFour = new Tilemap("assets/gfx/maps/tiles.png", _w, _h, Global.GRID_WIDTH, Global.GRID_HEIGHT);

        /// <summary>
        /// Message gates chained in order: one starts true, the first message sets two, and the
        /// second message sets three. Each gate is cleared when its message runs.
        /// </summary>
        bool one = true;
        bool two = false;
        bool three = false;

        /// <summary>
        /// Separate one-shot gates for the three lead-in beeps, independent of the message gates.
        /// </summary>
        bool soundOne = true;
        bool soundTwo = true;
        bool soundThree = true;

        public InLab()
            : base(0, 0)
        {
            // Starts with no solid cells; Layer 1 tiles fill it in below.
            grid = new GridCollider(_w, _h, Global.GRID_WIDTH, Global.GRID_HEIGHT, (int)Global.Type.SOLID);
            Add(new Entity(0, 0, null, grid));

            // Names are assigned in reverse TMX order, so layerOne takes the fourth layer's name.
            layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
            layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
            layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
            layerFour.DefaultLayerName = tmxMap.Layers[0].Name;

            for (int l = 0; l < tmxMap.Layers.Count; l++)
            {
                TmxLayer layer = tmxMap.Layers[l];

                // Depth is the layer count minus the TMX index, so with four layers the first
                // layer gets 4 and the last gets 1.
                if (layer.Name == "Layer 1")
                    layerOne.AddLayer(layer.Name, (tmxMap.Layers.Count - l));
                else if (layer.Name == "Layer 2")
                    layerTwo.AddLayer(layer.Name, (tmxMap.Layers.Count - l));
                else if (layer.Name == "Layer 3")
                    layerThree.AddLayer(layer.Name, (tmxMap.Layers.Count - l));
                else if (layer.Name == "Layer 4")
                    layerFour.AddLayer(layer.Name, (tmxMap.Layers.Count - l));

                for (int x = 0; x < tmxMap.Width; x++)
                {
                    for (int y = 0; y < tmxMap.Height; y++)
                    {
                        // Row-major index: cell (5, 1) on a 20-wide map is 1 * 20 + 5 = 25.
                        int tileIndex = y * tmxMap.Width + x;

                        if (layer.Name == "Layer 1")
                        {
                            // Gid 0 is an empty cell. A nonzero Gid minus one is the zero-based
                            // tile in tiles.png.
                            if (layer.Tiles[tileIndex].Gid != 0)
                                layerOne.SetTile(x, y, (layer.Tiles[tileIndex].Gid - 1), layer.Name);
                            // Any Layer 1 tile is also solid, which makes it the collision layer.
                            if (layer.Tiles[tileIndex].Gid != 0)
                                grid.SetTile(x, y, true);
                        }
                        else if (layer.Name == "Layer 2")
                        {
                            if (layer.Tiles[tileIndex].Gid != 0)
                                layerTwo.SetTile(x, y, (layer.Tiles[tileIndex].Gid - 1), layer.Name);
                        }
                        else if (layer.Name == "Layer 3")
                        {
                            if (layer.Tiles[tileIndex].Gid != 0)
                                layerThree.SetTile(x, y, (layer.Tiles[tileIndex].Gid - 1), layer.Name);
                        }
                        else if (layer.Name == "Layer 4" && layer.Tiles[tileIndex].Gid != 0)
                            layerFour.SetTile(x, y, (layer.Tiles[tileIndex].Gid - 1), layer.Name);
                    }
                }
            }

            // Added back to front, with layerOne last.
            AddGraphic(layerFour);
            AddGraphic(layerThree);
            AddGraphic(layerTwo);
            AddGraphic(layerOne);


            Add(new PA(300.0f,80.0f));

            Add(new SpinningLight(200.0f, 80.0f));
            Add(new SpinningLight(400.0f, 80.0f));
            Add(new SpinningLight(600.0f, 80.0f));

            // Both players are added whether or not two-player mode is on. Only player two's score
            // label depends on the mode.
            Add(new Player(360f, 290.0f));
            Add(new Player2(320f, 290.0f));

            WriteWord(14, 2, "P1 Score:", Color.Gold, 1f, -2, 10);
            Add(new Puppyups.UI.Score(104, 4));
            if (Global.IsTwoPlayerActive)
            {
                WriteWord(470, 2, "P2 Score:", Color.Magenta, 1f, -2, 10);
                Add(new Puppyups.UI.Score2(570, 4));
            }
        }

        public override void Update()
        {
            base.Update();

            // Beep 50 units ahead of the first message.
            if ((Timer > 50.0f) && soundOne)
            {
                soundOne = false;
                SoundManager.PlayRequestedSound("_pabeep", 1.0f);
            }

            // Setting two here is what allows the second message at 600; without it that block
            // never runs.
            if ((Timer > 100.0f) && one)
            {
                one = false;
                two = true;

                // Plays the warning, smog and take clips over 200 frames, while the text below
                // appears at once.
                Global.GAME.Coroutine.Start(WarningSound());

                // Each line is drawn in color at x and again in white one pixel to the right.
                WriteWord(221, 201, "INTERCOM:", Color.Gold, 1f, 1, 7);
                WriteWord(222, 201, "INTERCOM:", Color.White, 1f, 1, 7);
                WriteWord(221, 221, "WARNING:", Color.Red, 1f, 1, 7);
                WriteWord(222, 221, "WARNING:", Color.White, 1f, 1, 7);
                WriteWord(221, 231, "SMOG MONSTER HAS INVADED THE CITY!", Color.Orange, 1f, 1, 7);
                WriteWord(222, 231, "SMOG MONSTER HAS INVADED THE CITY!", Color.White, 1f, 1, 7);
                WriteWord(221, 241, "TAKE WHAT YOU CAN, BUT SACRIFICES MUST BE MADE!", Color.Black, 1f, 1, 7);
                WriteWord(222, 241, "TAKE WHAT YOU CAN, BUT SACRIFICES MUST BE MADE!", Color.White, 1f, 1, 7);
            }

            if ((Timer > 550.0f) && soundTwo)
            {
                soundTwo = false;
                SoundManager.PlayRequestedSound("_pabeep", 1.0f);
            }

            // Destroys all Numbers entities, both the first message and the score labels, then
            // redraws the labels before the controls text.
            if ((Timer > 600.0f) && two)
            {
                List<Puppyups.UI.Numbers> numbers = GetEntities<Puppyups.UI.Numbers>();

                foreach (Puppyups.UI.Numbers number in numbers) {
                    number.Destroy();
                }

                WriteWord(14, 2, "P1 Score:", Color.Gold, 1f, -2, 10);
                Add(new Puppyups.UI.Score(104, 4));
                if (Global.IsTwoPlayerActive)
                {
                    WriteWord(470, 2, "P2 Score:", Color.Magenta, 1f, -2, 10);
                    Add(new Puppyups.UI.Score2(570, 4));
                }

                two = false;
                three = true;

                // Played directly rather than as a coroutine, so this clip and the beep at 550 are
                // the only sounds for this message.
                SoundManager.PlayRequestedSound("_paattention", 1.0f);

                WriteWord(221, 201, "INTERCOM:", Color.Gold, 1f, 1, 7);
                WriteWord(222, 201, "INTERCOM:", Color.White, 1f, 1, 7);
                WriteWord(221, 221, "Controls:", Color.Orange, 1f, 1, 7);
                WriteWord(222, 221, "Controls:", Color.White, 1f, 1, 7);
                WriteWord(221, 231, "PlayerOne!", Color.Blue, 1f, 1, 7);
                WriteWord(222, 231, "PlayerOne!", Color.White, 1f, 1, 7);
                WriteWord(221, 241, "W, A, S, D, To move around! Try it!", Color.Black, 1f, 1, 7);
                WriteWord(222, 241, "W, A, S, D, To move around! Try it!", Color.White, 1f, 1, 7);
                if (Global.IsTwoPlayerActive) {
                    WriteWord(221, 251, "PlayerTwo!", Color.Magenta, 1f, 1, 7);
                    WriteWord(222, 251, "PlayerTwo!", Color.White, 1f, 1, 7);
                    WriteWord(221, 261, "ARROW KEYS To move around! Try it!", Color.Black, 1f, 1, 7);
                    WriteWord(222, 261, "ARROW KEYS To move around! Try it!", Color.White, 1f, 1, 7);
                }
            }

            // Beep ahead of the final message.
            if ((Timer > 1150.0f) && soundThree)
            {
                soundThree = false;
                SoundManager.PlayRequestedSound("_pabeep", 1.0f);
            }

            // three is set only by the second message, so this block runs once and only after that
            // message.
            if ((Timer > 1200.0f) && three)
            {
                List<Puppyups.UI.Numbers> numbers = GetEntities<Puppyups.UI.Numbers>();

                foreach (Puppyups.UI.Numbers number in numbers) {
                    number.Destroy();
                }

                // The labels are rewritten because the loop above destroyed them along with the
                // old message.
                WriteWord(14, 2, "P1 Score:", Color.Gold, 1f, -2, 10);
                Add(new Puppyups.UI.Score(104, 4));
                if (Global.IsTwoPlayerActive)
                {
                    WriteWord(470, 2, "P2 Score:", Color.Magenta, 1f, -2, 10);
                    Add(new Puppyups.UI.Score2(570, 4));
                }

                three = false;

                SoundManager.PlayRequestedSound("_paattention", 1.0f);

                WriteWord(221, 201, "INTERCOM:", Color.Gold, 1f, 1, 7);
                WriteWord(222, 201, "INTERCOM:", Color.White, 1f, 1, 7);
                WriteWord(221, 221, "Go:", Color.Orange, 1f, 1, 7);
                WriteWord(222, 221, "Go:", Color.White, 1f, 1, 7);
                WriteWord(221, 231, "Save your stuff!", Color.Blue, 1f, 1, 7);
                WriteWord(222, 231, "Save your stuff!", Color.White, 1f, 1, 7);
                WriteWord(221, 241, "------------------>>>>>>>", Color.Black, 1f, 1, 7);
                WriteWord(222, 241, "------------------>>>>>>>", Color.White, 1f, 1, 7);
            }
        }

        /// <summary>
        /// Warning clip, then smog after 50 frames, then take after 150 more.
        /// </summary>
        public static IEnumerator WarningSound()
        {
            SoundManager.PlayRequestedSound("_pawarning", 1.0f);
            yield return Coroutine.Instance.WaitForFrames(50);
            SoundManager.PlayRequestedSound("_pasmog", 1.0f);
            yield return Coroutine.Instance.WaitForFrames(150);
            SoundManager.PlayRequestedSound("_patake", 1.0f);
        }

        /// <summary>
        /// One Numbers entity per character, spacer pixels apart. With spacer 7, a 9-character word
        /// spans x to x + 56.
        /// </summary>
        public void WriteWord(float x, float y, string word, Otter.Color color, float scale, int layer, int spacer = 10) {
            int this_x = 0;

            for (int i = 0; i < word.Length; ++i) {
                Add(new Puppyups.UI.Numbers(x + this_x, y, word[i].ToString(), color, scale, layer));

                this_x += spacer;
            }
        }

        /// <summary>
        /// Adds nothing to the base rendering.
        /// </summary>
        public override void Render() {
            base.Render();
        }
    }
}
