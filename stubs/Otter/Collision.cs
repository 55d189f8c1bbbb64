// Stand-in for Otter's colliders and BasicMovement: boxes and a grid of solid tiles, tested for
// overlap against the other entities of the scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Otter
{
    public abstract class Collider
    {
        public float X, Y, Width, Height;
        public Entity Entity;
        public readonly List<int> Tags;

        protected Collider(float width, float height, int[] tags)
        {
            Width = width;
            Height = height;
            Tags = tags.ToList();
        }

        // The first other collider of the scene with one of the tags that this one overlaps
        // when its entity stands at (x, y), else null.
        public Collider Collide(float x, float y, params int[] tags)
        {
            if (Entity?.Scene == null) return null;
            float left = x + X, top = y + Y;
            foreach (var other in Entity.Scene.Entities)
            {
                var c = other.Collider;
                if (c != null && other != Entity && c.Tags.Any(tags.Contains)
                    && c.Overlaps(left - other.X - c.X, top - other.Y - c.Y, Width, Height))
                    return c;
            }
            return null;
        }

        public Collider Collide(float x, float y, Enum tag) => Collide(x, y, Convert.ToInt32(tag));

        // Whether a box at (left, top) relative to this collider's corner overlaps it.
        internal virtual bool Overlaps(float left, float top, float width, float height) =>
            left < Width && left + width > 0 && top < Height && top + height > 0;
    }

    public class BoxCollider : Collider
    {
        public BoxCollider(int width, int height, params int[] tags) : base(width, height, tags) { }
    }

    public class GridCollider : Collider
    {
        readonly bool[,] tiles;
        public int TileWidth, TileHeight;

        public GridCollider(int width, int height, int tileWidth, int tileHeight, params int[] tags) : base(width, height, tags)
        {
            TileWidth = tileWidth;
            TileHeight = tileHeight;
            tiles = new bool[(width + tileWidth - 1) / tileWidth, (height + tileHeight - 1) / tileHeight];
        }

        public void SetTile(int x, int y, bool solid = true) => tiles[x, y] = solid;

        internal override bool Overlaps(float left, float top, float width, float height)
        {
            int x0 = Math.Max(0, (int)Math.Floor(left / TileWidth)), x1 = Math.Min(tiles.GetLength(0), (int)Math.Ceiling((left + width) / TileWidth));
            int y0 = Math.Max(0, (int)Math.Floor(top / TileHeight)), y1 = Math.Min(tiles.GetLength(1), (int)Math.Ceiling((top + height) / TileHeight));
            for (int x = x0; x < x1; x++)
                for (int y = y0; y < y1; y++)
                    if (tiles[x, y]) return true;
            return false;
        }
    }

    public class Speed
    {
        public float X, Y, MaxX, MaxY;

        public Speed(float max) : this(max, max) { }

        public Speed(float maxX, float maxY)
        {
            MaxX = maxX;
            MaxY = maxY;
        }
    }

    // Moves its entity from its Axis: the speed grows toward the axis direction by Accel, falls
    // back to 0 without input and is scaled down to stay within Speed's max, keeping its direction.
    // The entity moves speed / SpeedScale px a frame, a pixel at a time, stopping against colliders
    // whose tags are in CollisionsSolid.
    public class BasicMovement : Component
    {
        float remainderX, remainderY;
        public Axis Axis;
        public Collider Collider;
        public Speed Speed;
        public float Accel, SpeedScale = 100;
        public bool Freeze;
        public readonly List<int> CollisionsSolid = new List<int>();

        public BasicMovement(float xMax, float yMax, float accel)
        {
            Speed = new Speed(xMax, yMax);
            Accel = accel;
        }

        public void AddCollision(int tag) => CollisionsSolid.Add(tag);

        public void RemoveCollision(int tag) => CollisionsSolid.Remove(tag);

        public override void Update()
        {
            if (Freeze || Axis == null)
            {
                Speed.X = Speed.Y = 0;
                return;
            }
            Speed.X = Accelerate(Speed.X, Axis.X);
            Speed.Y = Accelerate(Speed.Y, Axis.Y);
            float scale = Math.Min(1, Math.Min(Speed.MaxX / Math.Max(Math.Abs(Speed.X), 1e-6f), Speed.MaxY / Math.Max(Math.Abs(Speed.Y), 1e-6f)));
            Speed.X *= scale;
            Speed.Y *= scale;
            remainderX = Move(remainderX + Speed.X / SpeedScale, 1, 0);
            remainderY = Move(remainderY + Speed.Y / SpeedScale, 0, 1);
        }

        float Accelerate(float speed, float axis)
        {
            if (axis != 0) return speed + axis * Accel;
            return Math.Sign(speed) * Math.Max(0, Math.Abs(speed) - Accel);
        }

        // Moves the whole pixels of amount along (dx, dy); returns what is left.
        float Move(float amount, int dx, int dy)
        {
            int sign = Math.Sign(amount);
            int[] solid = CollisionsSolid.ToArray();
            for (int steps = (int)Math.Abs(amount); steps > 0; steps--)
            {
                if (Collider != null && Collider.Collide(Entity.X + sign * dx, Entity.Y + sign * dy, solid) != null)
                    return 0;
                Entity.X += sign * dx;
                Entity.Y += sign * dy;
                amount -= sign;
            }
            return amount;
        }
    }
}
