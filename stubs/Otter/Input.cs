// Stand-in for Otter's keyboard input: the keys held come from the frame's line of standard input.
using System.Collections.Generic;
using System.Linq;

namespace Otter
{
    /// <summary>
    /// Only these keys exist here, so a key name from a frame's input that is not in this list is
    /// dropped, while Otter's Key covers the whole keyboard.
    /// </summary>
    public enum Key { A, D, E, J, M, R, S, W, Space, Return, Up, Down, Left, Right, Numpad0 }

    public class Controller
    {
        readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();

        public Button AddButton(string name) => buttons[name] = new Button();

        public Button Button(string name) => buttons[name];

        internal void Update()
        {
            foreach (var button in buttons.Values) button.Update();
        }
    }

    public class Button
    {
        readonly List<Key> keys = new List<Key>();
        bool? forced;
        bool down, wasDown;

        public Button AddKey(params Key[] added)
        {
            keys.AddRange(added);
            return this;
        }

        public bool Down => down;

        public bool Pressed => down && !wasDown;

        public bool Released => !down && wasDown;

        public void ForceState(bool state) => forced = state;

        public void ReleaseState() => forced = null;

        internal void Update()
        {
            wasDown = down;
            down = forced ?? keys.Any(Game.KeysDown.Contains);
        }
    }

    // X and Y from -1 to 1 from four keys, unless forced to other values.
    public class Axis : Component
    {
        readonly Key? up, left, down, right;
        float? forcedX, forcedY;

        public Axis() { }

        Axis(Key up, Key left, Key down, Key right)
        {
            this.up = up;
            this.left = left;
            this.down = down;
            this.right = right;
        }

        public static Axis CreateWASD() => new Axis(Key.W, Key.A, Key.S, Key.D);

        public static Axis CreateArrowKeys() => new Axis(Key.Up, Key.Left, Key.Down, Key.Right);

        public float X => forcedX ?? Held(right) - Held(left);

        public float Y => forcedY ?? Held(down) - Held(up);

        static float Held(Key? key) => key.HasValue && Game.KeysDown.Contains(key.Value) ? 1 : 0;

        public void ForceState(Vector2 state) => ForceState(state.X, state.Y);

        public void ForceState(float x, float y)
        {
            forcedX = x;
            forcedY = y;
        }

        public void ForceStateX(float x) => forcedX = x;

        public void ForceStateY(float y) => forcedY = y;

        public void ReleaseState() => forcedX = forcedY = null;
    }
}
