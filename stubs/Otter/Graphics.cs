// Stand-in for Otter's graphics and sound: each reads its file when made, so a missing asset fails
// as it would in the engine, but nothing is drawn and nothing sounds. Sound.Play() reports
// "N sound FILE VOLUME" on standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Otter
{
    public class Graphic
    {
        public string Source;
        public int Width, Height;
        public float OriginX, OriginY, Scale = 1;
        public bool FlippedX, FlippedY;
        public Color Color = new Color(Color.White);

        protected Graphic(string source, int width, int height)
        {
            File.ReadAllBytes(source);
            Source = source;
            Width = width;
            Height = height;
        }

        public void CenterOrigin()
        {
            OriginX = Width / 2f;
            OriginY = Height / 2f;
        }

        /// <summary>
        /// Empty in this stub, so no graphic changes over time, while in Otter a graphic's update
        /// advances things such as a spritemap's animation.
        /// </summary>
        public virtual void Update() { }
    }

    public class Image : Graphic
    {
        public Image(string source) : base(source, 0, 0) { }
    }

    public class Spritemap<T> : Graphic
    {
        readonly Dictionary<T, int[]> animations = new Dictionary<T, int[]>();

        public Spritemap(string source, int width, int height) : base(source, width, height) { }

        public T CurrentAnim { get; private set; }

        /// <summary>
        /// The frame delays are dropped here, so animations have no timing, while Otter uses them
        /// as the length of each frame.
        /// </summary>
        public void Add(T name, int[] frames, params float[] frameDelays) => animations[name] = frames;

        // Plays an animation that was added; the same one again only starts over with retrigger.
        public void Play(T name, bool retrigger = true)
        {
            if (!animations.ContainsKey(name)) throw new ArgumentException("No animation " + name);
            CurrentAnim = name;
        }

        public void Clear()
        {
            animations.Clear();
            CurrentAnim = default(T);
        }
    }

    public class Tilemap : Graphic
    {
        public readonly Dictionary<string, int> Layers = new Dictionary<string, int>();
        public readonly Dictionary<(string, int, int), int> Tiles = new Dictionary<(string, int, int), int>();
        public string DefaultLayerName;

        public Tilemap(string source, int width, int height, int tileWidth, int tileHeight) : base(source, width, height) { }

        public void AddLayer(string name, int depth) => Layers[name] = depth;

        public void SetTile(int x, int y, int index, string layer) => Tiles[(layer, x, y)] = index;
    }

    public class Color
    {
        public float R, G, B, A;

        public Color(float r, float g, float b, float a = 1)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public Color(Color copy) : this(copy.R, copy.G, copy.B, copy.A) { }

        public static Color Mix(params Color[] colors) =>
            new Color(colors.Average(c => c.R), colors.Average(c => c.G), colors.Average(c => c.B), colors.Average(c => c.A));

        public static readonly Color White = new Color(1, 1, 1), Black = new Color(0, 0, 0), Grey = new Color(0.5f, 0.5f, 0.5f),
            Red = new Color(1, 0, 0), Green = new Color(0, 1, 0), Blue = new Color(0, 0, 1), Cyan = new Color(0, 1, 1),
            Magenta = new Color(1, 0, 1), Yellow = new Color(1, 1, 0), Orange = new Color(1, 0.5f, 0), Gold = new Color(1, 0.84f, 0);
    }

    public class Sound
    {
        public string Source;
        public bool Loop;
        public float Volume = 1;

        public Sound(string source, bool looping = false)
        {
            File.ReadAllBytes(source);
            Source = source;
            Loop = looping;
        }

        /// <summary>
        /// Always false in this stub, while Otter reports whether the sound is playing at that
        /// moment.
        /// </summary>
        public bool IsPlaying => false;

        public void Play() => Console.WriteLine(Game.Frame + " sound " + Source + " " + Volume.ToString(CultureInfo.InvariantCulture));
    }
}
