/*
 * Builds the yard level from a Tiled map and fills it with dogs, both players and the smog
 * monster, while keeping a shared count of remaining dogs. The constructor loads four named TMX
 * layers into tilemaps and marks filled Layer 1 cells solid. Update then recounts the Dog entities
 * on every frame and stores the result in Global.DogsLeft.
 */
using Otter;
using TiledSharp;
using Puppyups.objects;
using Puppyups.entities;
using Puppyups.UI;

namespace Puppyups.scenes
{
    class Yard : Scene
    {
        public const int _w = Global.MW;
        public const int _h = Global.MH;

        /// <summary>
        /// The constructor reads Layers[0] to Layers[3], so the map must have at least four layers.
        /// </summary>
        public TmxMap tmxMap = new TmxMap("assets/gfx/maps/yard.tmx");
        public GridCollider grid = null;
        public Tilemap layerOne = new Tilemap("assets/gfx/maps/tiles.png", _w, _h, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerTwo = new Tilemap("assets/gfx/maps/tiles.png", _w, _h, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerThree = new Tilemap("assets/gfx/maps/tiles.png", _w, _h, Global.GRID_WIDTH, Global.GRID_HEIGHT);
        public Tilemap layerFour = new Tilemap("assets/gfx/maps/tiles.png", _w, _h, Global.GRID_WIDTH, Global.GRID_HEIGHT);

        public Yard()
            : base(0, 0)
        {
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

                // Depth is the layer count minus the TMX index, running from 4 down to 1 for a
                // four-layer map.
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
                        // Row-major index into the TMX tile list: cell (x, y) is tile y * Width +
                        // x.
                        int tileIndex = y * tmxMap.Width + x;

                        if (layer.Name == "Layer 1")
                        {
                            // Gid 0 is an empty cell, and Gid minus one is the zero-based tile in
                            // tiles.png. Layer 1 tiles are also marked solid in the grid.
                            if (layer.Tiles[tileIndex].Gid != 0)
                                layerOne.SetTile(x, y, (layer.Tiles[tileIndex].Gid - 1), layer.Name);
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

            AddGraphic(layerFour);
            AddGraphic(layerThree);
            AddGraphic(layerTwo);
            AddGraphic(layerOne);

            // Spawns 100 dogs at random points between 64 and 656 across and between 64 and 416
            // down.
            for (int i = 0; i < 100; ++i)
                Add(new Dog(Rand.Float(64.0f, 656.0f), Rand.Float(64.0f, 416.0f)));

            Add(new Player(62f, 240.0f));
            Add(new Player2(42f, 240.0f));

            WriteWord(14, 2, "P1 Score:", Color.Gold, 1f, -2, 10);
            Add(new Puppyups.UI.Score(64, 4));
            WriteWord(204, 2, "DogsLeft:", Color.Green, 1f, -2, 10);
            Add(new Puppyups.UI.DogsScore(244, 4));
            if (Global.IsTwoPlayerActive)
            {
                WriteWord(470, 2, "P2 Score:", Color.Magenta, 1f, -2, 10);
                Add(new Puppyups.UI.Score2(570, 4));
            }

            // Added last, after the dogs, players and labels.
            Add(new SmogMonster(360.0f, 240.0f));
        }

        public override void Update()
        {
            base.Update();

            // Recounted on every frame after the base update rather than tracked per catch, so the
            // value follows the scene's current Dog entities.
            Global.DogsLeft = GetEntities<Dog>().Count;
        }

        /// <summary>
        /// Places one Numbers entity per character, spacer pixels apart. "DogsLeft:" with spacer 10
        /// runs from 204 to 284.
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
