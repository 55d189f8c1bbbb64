/*
 * Builds the hall scene from a Tiled map and runs a three-step intercom tutorial on top of it. The
 * constructor loads four named TMX layers into four tilemaps, marks every filled Layer 1 cell
 * solid in one grid collider, and adds the players, guns, lights and score labels. Update moves
 * through the one, two and three flags in order: first a timed greeting, then the shooting
 * controls once both guns are collected, then two dogs once both players have pressed fire. Each
 * later step clears every Numbers entity, so it redraws the score labels before it writes its own
 * message.
 */
using Otter;
using TiledSharp;
using System.Collections;
using System.Collections.Generic;
using Puppyups;
using Puppyups.Utilities;
using Puppyups.objects;
using Puppyups.entities;

namespace Puppyups.scenes
{
    class InHall : Scene
    {
        /// <summary>
        /// Pixel size shared by the collision grid and all four tilemaps, so tile coordinates line
        /// up across them.
        /// </summary>
        public const int _w = Global.MW;
        public const int _h = Global.MH;

        /// <summary>
        /// Loaded when the scene is constructed. The constructor indexes Layers[0] to Layers[3], so
        /// the map must hold at least four layers.
        /// </summary>
        public TmxMap tmxMap = new TmxMap("assets/gfx/maps/InHall.tmx");
        /// <summary>
        /// Stays null until the constructor builds it. Its cells become solid only from Layer 1
        /// tiles.
        /// </summary>
        public GridCollider grid = null;
        public Tilemap layerOne = new Tilemap("assets/gfx/maps/tiles.png", _w, _h, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerTwo = new Tilemap("assets/gfx/maps/tiles.png", _w, _h, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerThree = new Tilemap("assets/gfx/maps/tiles.png", _w, _h, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerFour = new Tilemap("assets/gfx/maps/tiles.png", _w, _h, Global.GRID_WIDTH, Global.GRID_HEIGHT);

        /// <summary>
        /// One-shot gates for the three intercom steps. Each is cleared as soon as its step runs,
        /// so no step repeats. two also gates player one's fire key at the end of Update.
        /// </summary>
        bool one = true;
        bool two = true;
        bool three = true;

        /// <summary>
        /// Set when each player presses fire after the controls message. Both must be true before
        /// the third step runs.
        /// </summary>
        private bool hasPlayerClickTheButton = false;
        private bool hasPlayer2ClickTheButton = false;

        public InHall()
            : base(0, 0)
        {
            // Every cell starts empty; the tile loop below marks the solid ones.
            grid = new GridCollider(_w, _h, Global.GRID_WIDTH, Global.GRID_HEIGHT, (int)Global.Type.SOLID);
            Add(new Entity(0, 0, null, grid));

            // Default layer names are assigned in reverse TMX order, so layerOne takes the fourth
            // layer's name and layerFour takes the first.
            layerOne.DefaultLayerName = tmxMap.Layers[3].Name;
            layerTwo.DefaultLayerName = tmxMap.Layers[2].Name;
            layerThree.DefaultLayerName = tmxMap.Layers[1].Name;
            layerFour.DefaultLayerName = tmxMap.Layers[0].Name;

            // Layers are matched by name, not by position. A layer with any other name gets no
            // tilemap, but the grid loop below still walks every cell for it.
            for (int l = 0; l < tmxMap.Layers.Count; l++)
            {
                TmxLayer layer = tmxMap.Layers[l];

                // Depth is the layer count minus the TMX index: with four layers, index 0 gets 4
                // and index 3 gets 1.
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
                        // TMX tiles are stored row-major, so cell (3, 2) on a 20-wide map is tile
                        // 2 * 20 + 3 = 43.
                        int tileIndex = y * tmxMap.Width + x;

                        if (layer.Name == "Layer 1")
                        {
                            // Gid 0 marks an empty cell. A nonzero Gid is shifted down by one to a
                            // zero-based tile in tiles.png.
                            if (layer.Tiles[tileIndex].Gid != 0)
                                layerOne.SetTile(x, y, (layer.Tiles[tileIndex].Gid - 1), layer.Name);
                            // Layer 1 doubles as the collision layer: any tile drawn on it also
                            // blocks movement.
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

            // Added back to front, so layerOne is added last.
            AddGraphic(layerFour);
            AddGraphic(layerThree);
            AddGraphic(layerTwo);
            AddGraphic(layerOne);

            Add(new PA(300.0f,50.0f));

            Add(new SpinningLight(200.0f, 180.0f));
            Add(new SpinningLight(400.0f, 180.0f));
            Add(new SpinningLight(600.0f, 140.0f));
            
            Add(new LabGun(320.0f, 130.0f));
            
            // The second gun appears only in two-player mode, while Player2 below is added either
            // way.
            if (Global.IsTwoPlayerActive)
                Add(new LabGun2(320.0f, 340.0f));

            Add(new Player(32f, 290.0f));
            Add(new Player2(32f, 310.0f));

            // Score labels are made of Numbers entities, which is why each later step that clears
            // Numbers writes them again.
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

            // First step, once the scene's Timer passes 50: start the spoken greeting and show the
            // intercom text.
            if ((Timer > 50.0f) && one)
            {
                one = false;

                // Started on the game's coroutine runner, so the spaced clips play over later
                // frames while Update returns at once.
                Global.GAME.Coroutine.Start(FirstSound());

                // Each line is drawn twice, once in color at x and once in white one pixel to the
                // right, giving a two-tone edge.
                WriteWord(400, 8, "INTERCOM:", Color.Gold, 1f, 1, 7);
                WriteWord(401, 8, "INTERCOM:", Color.White, 1f, 1, 7);
                WriteWord(400, 21, "Hey, I see you there.", Color.Red, 1f, 1, 7);
                WriteWord(401, 21, "Hey, I see you there.", Color.White, 1f, 1, 7);
                WriteWord(400, 31, "GET YOUR GUN!", Color.Orange, 1f, 1, 7);
                WriteWord(401, 31, "GET YOUR GUN!", Color.White, 1f, 1, 7);
                WriteWord(400, 41, "TAKE WHAT YOU CAN, BUT SACRIFICES MUST BE MADE!", Color.Black, 1f, 1, 6);
                WriteWord(401, 41, "TAKE WHAT YOU CAN, BUT SACRIFICES MUST BE MADE!", Color.White, 1f, 1, 6);
            }

            // The second step needs both gun flags from Global. It can run on the same frame as
            // the first step if both flags are already set.
            if (Global.IsPlayer1GunCollected && Global.IsPlayer2GunCollected && two)
            {
                // Destroys every Numbers entity, both the intercom text and the score labels,
                // before rewriting them.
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

                Global.GAME.Coroutine.Start(RegularSound());

                WriteWord(400, 8, "INTERCOM:", Color.Gold, 1f, 1, 7);
                WriteWord(401, 8, "INTERCOM:", Color.White, 1f, 1, 7);
                WriteWord(400, 21, "Controls:", Color.Orange, 1f, 1, 7);
                WriteWord(401, 21, "Controls:", Color.White, 1f, 1, 7);
                WriteWord(400, 31, "PlayerOne!", Color.Blue, 1f, 1, 7);
                WriteWord(401, 31, "PlayerOne!", Color.White, 1f, 1, 7);
                WriteWord(400, 41, "Press J to shoot! Try it!", Color.Black, 1f, 1, 7);
                WriteWord(401, 41, "Press J to shoot! Try it!", Color.White, 1f, 1, 7);

                if (Global.IsTwoPlayerActive) {
                    WriteWord(400, 51, "PlayerTwo!", Color.Magenta, 1f, 1, 7);
                    WriteWord(401, 51, "PlayerTwo!", Color.White, 1f, 1, 7);
                    WriteWord(400, 61, "press NUMZERO to shoot! Try it!", Color.Black, 1f, 1, 7);
                    WriteWord(401, 61, "press NUMZERO to shoot! Try it!", Color.White, 1f, 1, 7);
                }
            }

            // Third step. Its flags are set by the fire-key checks at the end of Update, so a
            // press is seen here on the next frame.
            if (hasPlayerClickTheButton && hasPlayer2ClickTheButton && three)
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

                three = false;

                // One dog near each side of the hall.
                Add(new Dog(32f, 220f));
                Add(new Dog(632f, 220.0f));

                Global.GAME.Coroutine.Start(RegularSound());

                WriteWord(400, 8, "INTERCOM:", Color.Gold, 1f, 1, 7);
                WriteWord(401, 8, "INTERCOM:", Color.White, 1f, 1, 7);
                WriteWord(400, 21, "A Couple of Dogs have gotten in. Catch them!", Color.Orange, 1f, 1, 7);
                WriteWord(401, 21, "A Couple of Dogs have gotten in. Catch them!", Color.White, 1f, 1, 7);
                WriteWord(400, 31, "After that Go Save All Of Them!", Color.Blue, 1f, 1, 7);
                WriteWord(401, 31, "After that Go Save All Of Them!", Color.White, 1f, 1, 7);
                WriteWord(400, 41, "------------------>>>>>>>", Color.Black, 1f, 1, 7);
                WriteWord(401, 41, "------------------>>>>>>>", Color.White, 1f, 1, 7);
            }

            // Player one's fire press counts only after the controls message has shown, since two
            // is false from then on. In single-player mode the same press also sets player two's
            // flag, so the third step can still start.
            if (Global.PlayerSession.Controller.Button("J").Pressed && !two)
            {
                hasPlayerClickTheButton = true;

                if (!Global.IsTwoPlayerActive)
                    hasPlayer2ClickTheButton = true;
            }
            // Player two's press is recorded at any time, even before the controls message.
            if (Global.Player2Session.Controller.Button("NumZero").Pressed)
                hasPlayer2ClickTheButton = true;
        }

        /// <summary>
        /// Beep, then the attention clip 50 frames later.
        /// </summary>
        public static IEnumerator RegularSound() {
            SoundManager.PlayRequestedSound("_pabeep", 1.0f);
            yield return Coroutine.Instance.WaitForFrames(50);
            SoundManager.PlayRequestedSound("_paattention", 1.0f);
        }

        /// <summary>
        /// Plays four clips spaced 50, 120 and 120 frames apart, 290 frames in all after the first
        /// beep.
        /// </summary>
        public static IEnumerator FirstSound() {
            SoundManager.PlayRequestedSound("_pabeep", 1.0f);
            yield return Coroutine.Instance.WaitForFrames(50);
            SoundManager.PlayRequestedSound("_paheyisee", 1.0f);
            yield return Coroutine.Instance.WaitForFrames(120);
            SoundManager.PlayRequestedSound("_paguns", 1.0f);
            yield return Coroutine.Instance.WaitForFrames(120);
            SoundManager.PlayRequestedSound("_patake", 1.0f);
        }

        /// <summary>
        /// Lays out the word one character per Numbers entity, each spacer pixels to the right of
        /// the last. "INTERCOM:" with spacer 7 spans x to x + 56. An empty word adds nothing.
        /// </summary>
        public void WriteWord(float x, float y, string word, Otter.Color color, float scale, int layer, int spacer = 10)
        {
            int this_x = 0;

            for (int i = 0; i < word.Length; ++i)
            {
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
