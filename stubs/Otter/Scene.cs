// Stand-in for Otter's Scene, Entity and Component. Entities added to a scene join it at the start
// of its next update, in order, and then get Added(); RemoveSelf() takes effect at the end of it.
using System.Collections.Generic;
using System.Linq;

namespace Otter
{
    public class Scene
    {
        internal readonly List<Entity> Entities = new List<Entity>();
        readonly List<Entity> toAdd = new List<Entity>();
        readonly List<Entity> toRemove = new List<Entity>();
        public readonly List<Graphic> Graphics = new List<Graphic>();
        public int Width, Height, Timer;
        public float CameraX, CameraY;

        public Scene(int width = 0, int height = 0)
        {
            Width = width;
            Height = height;
        }

        public float MouseX => Game.MouseX;

        public float MouseY => Game.MouseY;

        public T Add<T>(T entity) where T : Entity
        {
            entity.Scene = this;
            toAdd.Add(entity);
            return entity;
        }

        public void AddGraphic(Graphic graphic) => Graphics.Add(graphic);

        public List<T> GetEntities<T>() where T : Entity => Entities.OfType<T>().ToList();

        internal void Remove(Entity entity)
        {
            if (!toRemove.Contains(entity)) toRemove.Add(entity);
        }

        public virtual void Update() { }

        /// <summary>
        /// Empty here, and the entities' Render is empty as well, so nothing is drawn, while
        /// Otter's scene and entities draw their graphics.
        /// </summary>
        public virtual void Render() { }

        internal void UpdateScene()
        {
            Timer++;
            while (toAdd.Count > 0)
            {
                var entity = toAdd[0];
                toAdd.RemoveAt(0);
                Entities.Add(entity);
                entity.Added();
            }
            foreach (var entity in Entities.ToList()) entity.UpdateEntity();
            Update();
            foreach (var entity in toRemove)
            {
                Entities.Remove(entity);
                toAdd.Remove(entity);
                entity.Scene = null;
            }
            toRemove.Clear();
            Render();
            foreach (var entity in Entities) entity.Render();
        }
    }

    public class Entity
    {
        static int nextInstanceId;
        readonly List<Component> components = new List<Component>();
        Collider collider;

        public float X, Y;
        public int Timer, Layer;
        public Graphic Graphic;
        public readonly int InstanceId = nextInstanceId++;

        public Entity(float x = 0, float y = 0, Graphic graphic = null, Collider collider = null)
        {
            X = x;
            Y = y;
            Graphic = graphic;
            Collider = collider;
        }

        public Scene Scene { get; internal set; }

        public Collider Collider
        {
            get => collider;
            set
            {
                collider = value;
                if (value != null) value.Entity = this;
            }
        }

        public void SetHitbox(int width, int height, int tag) => Collider = new BoxCollider(width, height, tag);

        public void AddComponents(params Component[] added)
        {
            foreach (var component in added)
            {
                component.Entity = this;
                components.Add(component);
            }
        }

        public List<T> GetEntities<T>() where T : Entity => Scene.GetEntities<T>();

        public void RemoveSelf() => Scene?.Remove(this);

        public virtual void Added() { }

        public virtual void Update() { }

        public virtual void Render() { }

        internal void UpdateEntity()
        {
            Timer++;
            foreach (var component in components) component.Update();
            Update();
        }
    }

    public class Component
    {
        public Entity Entity;

        public virtual void Update() { }
    }
}
