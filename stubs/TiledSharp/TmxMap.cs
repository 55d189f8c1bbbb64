// A small replacement for TiledSharp: reads a TMX map's size and its tile layers, in file order,
// from layer data in CSV.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace TiledSharp
{
    public class TmxMap
    {
        public int Width, Height, TileWidth, TileHeight;
        public readonly List<TmxLayer> Layers;

        public TmxMap(string path)
        {
            var map = XDocument.Load(path).Root;
            Width = (int)map.Attribute("width");
            Height = (int)map.Attribute("height");
            TileWidth = (int)map.Attribute("tilewidth");
            TileHeight = (int)map.Attribute("tileheight");
            Layers = map.Elements("layer").Select(layer => new TmxLayer(layer)).ToList();
        }
    }

    public class TmxLayer
    {
        public string Name;
        public readonly List<TmxLayerTile> Tiles;

        public TmxLayer(XElement layer)
        {
            Name = (string)layer.Attribute("name");
            // Only CSV data is read here, while TiledSharp also decodes base64 and compressed
            // layer data, which int.Parse rejects.
            Tiles = layer.Element("data").Value.Split(',').Select(gid => new TmxLayerTile(int.Parse(gid.Trim()))).ToList();
        }
    }

    public class TmxLayerTile
    {
        public int Gid;

        public TmxLayerTile(int gid)
        {
            Gid = gid;
        }
    }
}
