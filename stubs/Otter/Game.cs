// Stand-in for Otter's Game, Session and Coroutine: no window. Start() reads one frame a line of
// standard input (the names of the keys held, and "X,Y" for the mouse) and reports on standard
// output "N scene NAME" when the active scene changes; Sound reports "N sound FILE VOLUME".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Otter
{
    public class Game
    {
        internal static int Frame;
        internal static readonly HashSet<Key> KeysDown = new HashSet<Key>();
        internal static float MouseX, MouseY;

        readonly List<Scene> scenes = new List<Scene>();
        readonly List<Action> sceneChanges = new List<Action>();
        readonly List<Session> sessions = new List<Session>();
        Scene reported;

        public string Title;
        /// <summary>
        /// WindowX, WindowY and MouseVisible are only stored here, where no window exists, while
        /// Otter applies them to its window.
        /// </summary>
        public int Width, Height, WindowWidth, WindowHeight, WindowX, WindowY, TargetFramerate;
        public bool MouseVisible = true;
        public Scene FirstScene;
        public Coroutine Coroutine = new Coroutine();

        /// <summary>
        /// The fullscreen argument is ignored in this stub, while Otter opens a fullscreen window
        /// when it is true.
        /// </summary>
        public Game(string title, int width, int height, int targetFramerate, bool fullscreen)
        {
            Title = title;
            Width = width;
            Height = height;
            TargetFramerate = targetFramerate;
            Frame = 0;
            KeysDown.Clear();
            MouseX = MouseY = 0;
            Coroutine.Instance = Coroutine;
        }

        /// <summary>
        /// Fullscreen and vsync are ignored here and only the size is stored, while Otter applies
        /// all of them to its window.
        /// </summary>
        public void SetWindow(int width, int height, bool fullscreen, bool vsync)
        {
            WindowWidth = width;
            WindowHeight = height;
        }

        public Session AddSession(string name)
        {
            var session = new Session(name);
            sessions.Add(session);
            return session;
        }

        public Scene Scene => scenes.Count > 0 ? scenes[scenes.Count - 1] : null;

        public IEnumerable<Scene> Scenes => scenes;

        public T GetScene<T>() where T : Scene => scenes.OfType<T>().FirstOrDefault();

        // Scene changes asked during a frame take effect at its end, in order.
        public void AddScene(Scene scene) => sceneChanges.Add(() => scenes.Add(scene));

        public void RemoveScene() => sceneChanges.Add(() => { if (scenes.Count > 0) scenes.RemoveAt(scenes.Count - 1); });

        public void Start()
        {
            if (FirstScene != null) scenes.Add(FirstScene);
            Report();
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                Frame++;
                KeysDown.Clear();
                foreach (var token in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                {
                    var xy = token.Split(',');
                    if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var x)
                        && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var y))
                    {
                        MouseX = x;
                        MouseY = y;
                    }
                    else if (char.IsLetter(token[0]) && Enum.TryParse(token, out Key key))
                        KeysDown.Add(key);
                }
                foreach (var session in sessions) session.Controller.Update();
                Scene?.UpdateScene();
                Coroutine.Update();
                var changes = sceneChanges.ToList();
                sceneChanges.Clear();
                foreach (var change in changes) change();
                Report();
            }
        }

        void Report()
        {
            if (Scene == reported) return;
            reported = Scene;
            if (Scene != null) Console.WriteLine(Frame + " scene " + Scene.GetType().Name);
        }
    }

    public class Session
    {
        public string Name;
        public Controller Controller = new Controller();

        public Session(string name)
        {
            Name = name;
        }
    }

    // Runs routines one step a frame, after the scene's update, from the frame they start in;
    // a routine that yields another runs it to its end first.
    public class Coroutine
    {
        public static Coroutine Instance = new Coroutine();

        readonly List<Stack<IEnumerator>> routines = new List<Stack<IEnumerator>>();

        public void Start(IEnumerator routine)
        {
            var stack = new Stack<IEnumerator>();
            stack.Push(routine);
            routines.Add(stack);
        }

        public void Update()
        {
            foreach (var stack in routines.ToList()) Step(stack);
            routines.RemoveAll(stack => stack.Count == 0);
        }

        public IEnumerator WaitForFrames(int frames)
        {
            for (int i = 0; i < frames; i++) yield return null;
        }

        static void Step(Stack<IEnumerator> stack)
        {
            while (stack.Count > 0)
            {
                if (!stack.Peek().MoveNext())
                    stack.Pop();
                else if (stack.Peek().Current is IEnumerator nested)
                    stack.Push(nested);
                else
                    return;
            }
        }
    }
}
