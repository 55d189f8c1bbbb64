using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Otter;
using Puppyups.entities;
using Puppyups.objects;
using Puppyups.UI;
using Puppyups.Utilities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Puppyups.Tests
{
    // Runs the game through Program.Main, as a player would: each frame is a line of keys given by
    // the script's stages, in turn; what the game printed is kept, a line each.
    class GameRun : TextReader
    {
        /// <summary>
        /// Each stage gives its keys as long as its done is false. Done is asked again before every
        /// frame, so it reads the state the last frame left.
        /// </summary>
        readonly List<(Func<string> keys, Func<bool> done)> stages = new List<(Func<string>, Func<bool>)>();
        int stage, frame;
        public int Frame => frame;
        public List<string> Lines;

        // Gives keys each frame until done holds (checked before each frame).
        public GameRun Then(Func<string> keys, Func<bool> done)
        {
            stages.Add((keys, done));
            return this;
        }

        public GameRun Then(string keys, Func<bool> done) => Then(() => keys, done);

        public GameRun Frames(string keys, int frames = 1)
        {
            int left = frames;
            // The countdown lives in the closure and is never reset. With frames = 2, done sees 2
            // and 1 (false, two frames given), then 0 (true).
            return Then(() => keys, () => left-- <= 0);
        }

        /// <summary>
        /// The action runs inside done, which then holds, so Do costs no frame and runs between the
        /// frames around it.
        /// </summary>
        public GameRun Do(Action action) => Then("", () => { action(); return true; });

        public override string ReadLine()
        {
            while (stage < stages.Count && stages[stage].done()) stage++;
            // Stages whose done already holds are passed over in the same call. Null, as at the
            // end of input, is given once no stage is left.
            if (stage == stages.Count) return null;
            // A done that never holds would otherwise keep the game running without end.
            Assert.True(++frame < 5000, "the script did not end");
            return stages[stage].keys();
        }

        // The statics that the program sets, as they start, put back before each run.
        static readonly List<(FieldInfo, object)> statics = new[] { typeof(Global), typeof(SoundManager), typeof(Player), typeof(Player2), typeof(Player1Aimer), typeof(Player2Aimer) }
            .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(field => !field.IsLiteral && !field.IsInitOnly).Select(field => (field, field.GetValue(null))).ToList();

        public GameRun Play()
        {
            // Asset paths such as "assets/gfx/..." are relative, so they must resolve from the
            // test output folder.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            // The values were read once, when this class was first used, and readonly or const
            // fields are left out. Setting a field back restores only the reference, so a
            // collection keeps what earlier runs put in it. That is why sounds is cleared next.
            foreach (var (field, value) in statics) field.SetValue(null, value);
            SoundManager.sounds.Clear();
            // Fresh Speed objects, so no run starts with a speed a previous run left.
            Global.PlayerSpeed = new Speed(200);
            Global.Player2Speed = new Speed(200);
            var output = new StringWriter();
            TextReader stdin = Console.In;
            TextWriter stdout = Console.Out;
            Console.SetIn(this);
            Console.SetOut(output);
            try
            {
                typeof(Program).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                // Restored in finally, since a failed Assert in ReadLine throws out through Main.
                Console.SetIn(stdin);
                Console.SetOut(stdout);
            }
            // Each printed line is "frame kind detail", e.g. "6 scene TwoPlayerQuestion" or "0
            // sound assets/sfx/PAbeep.ogg 0.5". Dropping empty entries removes the blank after the
            // last newline.
            Lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).ToList();
            return this;
        }

        public bool Printed(string line) => Lines.Contains(line);

        // The frame at which the game reported that scene.
        public int SceneFrame(string name) => int.Parse(Lines.Last(l => l.EndsWith(" scene " + name)).Split(' ')[0]);

        /// <summary>
        /// The space after the file name, before the volume, keeps a longer name that starts the
        /// same from matching.
        /// </summary>
        public List<string> Sounds(string file) => Lines.Where(l => l.Contains(" sound assets/sfx/" + file + " ")).ToList();

        public static Scene Scene => Global.GAME.Scene;

        public static bool In<T>() where T : Scene => Scene is T;

        // The keys that walk player 1 (WASD) or player 2 (arrows) toward (x, y).
        public static string Walk(float x, float y) =>
            Keys(Global.PlayerX, Global.PlayerY, x, y, "A", "D", "W", "S");

        public static string Walk2(float x, float y) =>
            Keys(Global.Player2X, Global.Player2Y, x, y, "Left", "Right", "Up", "Down");

        /// <summary>
        /// A one-pixel dead zone on each axis, as in Near, so the walker stops instead of stepping
        /// back and forth. From (300, 170) toward (330, 170), player 1 gets "D ".
        /// </summary>
        static string Keys(float fromX, float fromY, float x, float y, string left, string right, string up, string down) =>
            (fromX < x - 1 ? right : fromX > x + 1 ? left : "") + " " + (fromY < y - 1 ? down : fromY > y + 1 ? up : "");

        public static bool Near(float x, float y) => Math.Abs(Global.PlayerX - x) <= 1 && Math.Abs(Global.PlayerY - y) <= 1;

        // The characters written from (x, y), spacer px apart, as the scene shows them.
        public static string Row(float x, float y, int spacer) =>
            string.Concat(Scene.GetEntities<Numbers>().Where(n => n.Y == y && n.X >= x && (n.X - x) % spacer == 0).OrderBy(n => n.X).Select(n => n.c));

        // Title screen, the question answered, and the lab.
        public GameRun ToLab(bool twoPlayers = false) =>
            Frames("").Frames("Return").Frames("").Frames(twoPlayers ? "Return" : "Space").Then("", In<Puppyups.scenes.InLab>).Frames("");

        /// <summary>
        /// D is held until the hall is the scene, walking player 1 out of the lab.
        /// </summary>
        public GameRun ToHall(bool twoPlayers = false) =>
            ToLab(twoPlayers).Then("D", In<Puppyups.scenes.InHall>).Frames("");

        // Player 1 takes LabGun; in a two-player game player 2 then takes LabGun2.
        public GameRun ToGuns(bool twoPlayers = false)
        {
            // Player 1 walks toward the gun at (330, 170) until its flag is set.
            ToHall(twoPlayers).Then(() => Walk(330, 170), () => Global.IsPlayer1GunCollected);
            return twoPlayers ? Then(() => Walk2(330, 370), () => Global.IsPlayer2GunCollected) : this;
        }

        public GameRun ToYard(bool twoPlayers = false) =>
            ToGuns(twoPlayers).Then(() => Walk(600, 290), () => Near(600, 290)).Then("D", In<Puppyups.scenes.Yard>).Frames("");
    }
}
