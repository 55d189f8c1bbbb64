using System.Collections.Generic;
using System.Linq;
using Otter;
using Puppyups.entities;
using Puppyups.objects;
using Puppyups.scenes;
using Puppyups.Scenes;
using Puppyups.UI;
using Puppyups.Utilities;
using Xunit;

namespace Puppyups.Tests
{
    // One test a job of the game, each through Program.Main with the keys a player gives.
    public class JobTests
    {
        static Scene Scene => GameRun.Scene;

        [Fact]
        public void StartShowsTheTitleScreenWithEverythingLoaded()
        {
            // With no stages the first ReadLine returns null, so no frame is read and only the
            // title scene is reported, at frame 0.
            var run = new GameRun().Play();

            Assert.Equal(new[] { "0 scene TitleScreen" }, run.Lines);
            Assert.IsType<TitleScreen>(Global.GAME.Scene);
            Assert.Equal((1440, 960, 420, 10), (Global.GAME.WindowWidth, Global.GAME.WindowHeight, Global.GAME.WindowX, Global.GAME.WindowY));
            Assert.False(Global.GAME.MouseVisible);
            Assert.NotNull(Global.PlayerSession.Controller.Button("J"));
            Assert.NotNull(Global.Player2Session.Controller.Button("NumZero"));
            // All 129 sounds are registered at start; keys are lower-case names with a leading
            // underscore, while Source keeps the file name's own case.
            Assert.Equal(129, SoundManager.sounds.Count);
            Assert.Equal("assets/sfx/dogSTun2.ogg", SoundManager.sounds["_dogstun2"].Source);
        }

        [Fact]
        public void TitleScreenYipsAndEnterLeavesForTheQuestion()
        {
            // Frames 1 to 5 give no keys, Return comes in frame 6 and frame 7 is idle, so the
            // question scene is reported with frame 6.
            var run = new GameRun().Frames("", 5).Frames("Return").Frames("").Play();

            // Only yip lines at volume 0.1 count; six of them appear over the seven frames.
            Assert.Equal(6, run.Lines.Count(l => l.Contains(" sound assets/sfx/yip") && l.EndsWith(" 0.1")));
            Assert.True(run.Printed("6 scene TwoPlayerQuestion"));
            Assert.IsType<TwoPlayerQuestion>(Scene);
        }

        [Fact]
        public void EnterAnswersTwoPlayersAndSpaceOne()
        {
            // The answer key sets the mode: Return gives two players, and only then is the second
            // score counter, Score2, placed in the lab.
            new GameRun().ToLab(twoPlayers: true).Play();
            Assert.True(Global.IsTwoPlayerActive);
            Assert.IsType<InLab>(Scene);
            Assert.Single(Scene.GetEntities<Score2>());

            new GameRun().ToLab().Play();
            Assert.False(Global.IsTwoPlayerActive);
            Assert.IsType<InLab>(Scene);
            Assert.Empty(Scene.GetEntities<Score2>());
        }

        [Fact]
        public void LabIntercomTeachesTheControlsWhilePlayersWalk()
        {
            var texts = new Dictionary<int, string>();
            // The keys function runs once for each frame, before it, so texts maps each scene
            // timer value to what the intercom rows at y 221 and 261 show then, the slash between
            // them. Meanwhile W moves player 1 up and Left moves player 2 left.
            var run = new GameRun().ToLab(twoPlayers: true)
                .Then(() => { texts[Scene.Timer] = GameRun.Row(222, 221, 7) + "/" + GameRun.Row(222, 261, 7); return "W Left"; }, () => Scene.Timer > 1202)
                .Play();

            // The intercom sounds are timed from the frame the lab was reported: 51, 101, 151 and
            // 301 frames later.
            int start = run.SceneFrame("InLab");
            Assert.True(run.Printed(start + 51 + " sound assets/sfx/PAbeep.ogg 1"));
            Assert.True(run.Printed(start + 101 + " sound assets/sfx/warning.ogg 1"));
            Assert.True(run.Printed(start + 151 + " sound assets/sfx/smogmonster.ogg 1"));
            Assert.True(run.Printed(start + 301 + " sound assets/sfx/takewhat.ogg 1"));
            // At timer 600 only the first row has text; at 1200 the second row teaches the arrow
            // keys, and two frames later the first row reads Go: and the second is empty.
            Assert.Equal("WARNING:/", texts[600]);
            Assert.Equal("Controls:/ARROW KEYS To move around! Try it!", texts[1200]);
            Assert.Equal("Go:/", texts[1202]);
            // After over a thousand frames of holding one direction, player 1 is at y 48 and
            // player 2 at x 32.
            Assert.Equal(48, Global.PlayerY);
            Assert.Equal(32, Global.Player2X);
        }

        [Fact]
        public void PlayerOneWalkingOutOfTheLabEntersTheHall()
        {
            // Once X reaches 720 no stage is left and the script ends, so run.Frame is the last
            // frame read, and the hall is reported in that same frame.
            var run = new GameRun().ToLab().Then("D", () => Global.PlayerX >= 720).Play();

            Assert.True(run.Printed(run.Frame + " scene InHall"));
            Assert.IsType<InHall>(Scene);
        }

        [Fact]
        public void PickingUpTheGunsSetsTheFlagsAndShowsTheControls()
        {
            // In a one-player game player 1's pickup sets both gun flags and removes the single
            // LabGun; the row at (401, 41) then shows player 1's shooting hint.
            var run = new GameRun().ToGuns().Frames("", 2).Play();
            Assert.True(Global.IsPlayer1GunCollected && Global.IsPlayer2GunCollected);
            Assert.Empty(Scene.GetEntities<LabGun>());
            Assert.Single(run.Sounds("Aaaa.ogg"));
            Assert.Equal("Press J to shoot! Try it!", GameRun.Row(401, 41, 7));

            // In a two-player game only player 1 takes a gun here, so LabGun2 stays and the row at
            // y 31 asks for it.
            run = new GameRun().ToHall(twoPlayers: true).Then(() => GameRun.Walk(330, 170), () => Global.IsPlayer1GunCollected).Frames("", 2).Play();
            Assert.False(Global.IsPlayer2GunCollected);
            Assert.Single(Scene.GetEntities<LabGun2>());
            Assert.Equal("GET YOUR GUN!", GameRun.Row(401, 31, 7));

            // When player 2 also walks to (330, 370), LabGun2 goes, with its own sound and the
            // NUMZERO hint at y 61.
            run = new GameRun().ToGuns(twoPlayers: true).Frames("", 2).Play();
            Assert.True(Global.IsPlayer2GunCollected);
            Assert.Empty(Scene.GetEntities<LabGun2>());
            Assert.Single(run.Sounds("Aaaa2.ogg"));
            Assert.Equal("press NUMZERO to shoot! Try it!", GameRun.Row(401, 61, 7));
        }

        [Fact]
        public void DogsComeInOnceBothPlayersPressTheirButton()
        {
            // J alone is not enough in a two-player game: without player 2's Numpad0 no dog
            // appears.
            var run = new GameRun().ToGuns(twoPlayers: true).Frames("J").Frames("", 2).Play();
            Assert.Empty(Scene.GetEntities<Dog>());

            run = new GameRun().ToGuns(twoPlayers: true).Frames("J").Frames("Numpad0").Frames("", 2).Play();
            // The two dogs come in at x 32 and then 632. J is frame f, Numpad0 f + 1 and the idle
            // frames f + 2 and f + 3, so the beep at run.Frame - 1 comes in the frame after
            // Numpad0.
            Assert.Equal(new[] { 32f, 632f }, Scene.GetEntities<Dog>().Select(d => d.X));
            Assert.Equal("A Couple of Dogs have gotten in. Catch them!", GameRun.Row(401, 21, 7));
            Assert.True(run.Printed(run.Frame - 1 + " sound assets/sfx/PAbeep.ogg 1"));
        }

        [Fact]
        public void TheHallOpensOnTheYardOnlyWithBothGuns()
        {
            // Without the guns, walking right until x 740 leaves player 1 in the hall.
            new GameRun().ToHall().Then("D", () => Global.PlayerX >= 740).Frames("", 2).Play();
            Assert.IsType<InHall>(Scene);

            // ToYard ends with one idle frame, so the yard is reported one frame before the last.
            var run = new GameRun().ToYard().Play();
            Assert.True(run.Printed(run.Frame - 1 + " scene Yard"));
        }
    
        // After the guns, J brings the dogs in and opens the aimer, and J again fires its grapple away.
        static GameRun ToDogs(bool twoPlayers = false) =>
            new GameRun().ToGuns(twoPlayers).Frames("").Frames("J").Frames("", 2).Frames("J").Frames("", 80);

        // Player 1 walks to (x, y), turned toward the last of the two, then aims and fires.
        static GameRun Fire(GameRun run, float x, float y) =>
            run.Then(() => GameRun.Walk(x, y), () => GameRun.Near(x, y)).Frames("").Frames("J").Frames("").Frames("J");

        [Fact]
        public void TheAimerTurnsWithWasdAndJFiresAGrappleThatLeavesAChain()
        {
            // The aimer's offset from player 1 is captured after it opens and before W is pressed.
            float aimerX = 0, aimerY = 0;
            var run = new GameRun().ToGuns().Frames("").Frames("J").Frames("")
                .Do(() => { var aimer = Scene.GetEntities<Player1Aimer>().Single(); aimerX = aimer.X - Global.PlayerX; aimerY = aimer.Y - Global.PlayerY; })
                .Frames("W").Frames("").Frames("J").Frames("", 20).Play();

            // Freshly opened, the aimer sits 30 px right of the player. After W the grapple flies
            // straight up: same X, more than 120 px above, with more than five chain links behind
            // it.
            Assert.Equal((30f, 0f), (aimerX, aimerY));
            Assert.Single(run.Sounds("p1Aimer.ogg"));
            Assert.Single(run.Sounds("grapple1.ogg"));
            // Firing removes the aimer, and the aimer and grapple sounds each play once.
            Assert.Empty(Scene.GetEntities<Player1Aimer>());
            var grapple = Scene.GetEntities<Grapple>().Single();
            Assert.Equal(Global.PlayerX, grapple.X);
            Assert.True(grapple.Y < Global.PlayerY - 120);
            Assert.True(Scene.GetEntities<Chain>().Count > 5);
        }

        [Fact]
        public void AGrappleThatReachesADogBringsItToThePlayer()
        {
            var run = Fire(ToDogs(), 400, 220).Then("", () => Global.score > 0).Frames("").Play();

            // Stun sound names differ in case, so both spellings are matched, yet there must be
            // exactly one such line.
            Assert.Single(run.Lines, l => l.Contains(" sound assets/sfx/dogSt") || l.Contains(" sound assets/sfx/dogST"));
            Assert.Single(run.Sounds("pickup.ogg"));
            // A caught dog gives 100 points and counts one dog for player 1; the dog left is the
            // one at x 32.
            Assert.Equal((100, 1), (Global.score, Global.Player1DogsCollected));
            Assert.Equal(32f, Scene.GetEntities<Dog>().Single().X);
        }

        [Fact]
        public void WalkingOverTheChainCollectsItsRings()
        {
            var run = ToDogs().Then(() => GameRun.Walk(700, 172), () => GameRun.Near(700, 172)).Play();

            // Gold rings are worth 3, silver 2 and platinum 4. Each score must equal its player's
            // sum exactly, and each ring makes one coin sound.
            int rings = Global.Player1GoldRingsCollected + Global.Player1SilverRingsCollected + Global.Player1PlatRingsCollected;
            Assert.True(rings > 10);
            Assert.Equal(3 * Global.Player1GoldRingsCollected + 2 * Global.Player1SilverRingsCollected + 4 * Global.Player1PlatRingsCollected, Global.score);
            Assert.Equal(3 * Global.Player2GoldRingsCollected + 2 * Global.Player2SilverRingsCollected + 4 * Global.Player2PlatRingsCollected, Global.score2);
            Assert.Equal(rings, run.Sounds("goldCoin.ogg").Count + run.Sounds("silverCoin.ogg").Count + run.Sounds("platCoin.ogg").Count);
        }

        // In a two-player game player 2 stands to the right of player 1, who fires at it.
        static GameRun FireAtPlayerTwo() =>
            new GameRun().ToGuns(twoPlayers: true).Then(() => GameRun.Walk2(500, 172), () => System.Math.Abs(Global.Player2X - 500) <= 1 && System.Math.Abs(Global.Player2Y - 172) <= 1)
                .Then(() => GameRun.Walk(318, 172), () => GameRun.Near(318, 172)).Frames("D").Frames("").Frames("J").Frames("").Frames("J");

        [Fact]
        public void AGrappleThatReachesTheOtherPlayerPullsTheShooter()
        {
            // FireAtPlayerTwo puts player 2 at x 500 and player 1 at x 318, turns player 1 right
            // with one D frame, then aims and fires. This run waits for the pull to start and then
            // to end: player 1 lands near x 500 and the grapple is gone.
            var run = FireAtPlayerTwo().Then("", () => Player.Pulled).Then("", () => !Player.Pulled).Frames("").Play();

            Assert.Single(run.Sounds("pull.ogg"));
            Assert.InRange(Global.PlayerX, 470, 510);
            Assert.Empty(Scene.GetEntities<Grapple>());

            // J pressed three frames into the pull stops it. Pulled is cleared, the grapple
            // removed, and player 1 stays between x 330 and 400, short of player 2.
            FireAtPlayerTwo().Then("", () => Player.Pulled).Frames("", 3).Frames("J").Frames("", 20).Play();
            Assert.False(Player.Pulled);
            Assert.Empty(Scene.GetEntities<Grapple>());
            Assert.InRange(Global.PlayerX, 330, 400);
        }
    
        // The digits a score counter shows, from its highest place down to its units.
        static string Shown(Entity counter) => string.Concat(counter.GetType().GetFields().Where(f => f.FieldType == typeof(Numbers))
            .Select(f => (Numbers)f.GetValue(counter)).OrderBy(n => n.X).Select(n => n.c));

        [Fact]
        public void InTheYardDogsWanderStandAndYipWhileTheSmogMonsterRoams()
        {
            // Dog and monster positions are snapshotted when the yard begins, before the 400 idle
            // frames.
            List<(float, float)> dogs = null;
            (float, float) smog = default;
            var run = new GameRun().ToYard(twoPlayers: true)
                .Do(() => { dogs = Scene.GetEntities<Dog>().Select(d => (d.X, d.Y)).ToList(); var s = Scene.GetEntities<SmogMonster>().Single(); smog = (s.X, s.Y); })
                .Frames("", 400).Play();

            Assert.Equal(100, dogs.Count);
            Assert.Equal(100, Global.DogsLeft);
            // Except works on distinct positions, so more than 50 positions must be ones that no
            // dog started at.
            Assert.True(Scene.GetEntities<Dog>().Select(d => (d.X, d.Y)).Except(dogs).Count() > 50);
            Assert.NotEqual(smog, Scene.GetEntities<SmogMonster>().Select(s => (s.X, s.Y)).Single());
            // Yard yips play at 0.08, not the title's 0.1.
            Assert.Contains(run.Lines, l => l.Contains(" sound assets/sfx/yip") && l.EndsWith(" 0.08"));
            // Trimmed, both score counters show 00 and the dog counter 100.
            Assert.Equal(new[] { "00", "100", "00" }, new Entity[] { Scene.GetEntities<Score>().Single(), Scene.GetEntities<DogsScore>().Single(), Scene.GetEntities<Score2>().Single() }.Select(c => Shown(c).Trim()));
        }

        [Fact]
        public void TheSmogMonsterTouchingAPlayerLosesTheGame()
        {
            // Each frame recomputes the walk keys toward the monster's current spot, until the
            // lose screen appears.
            var run = new GameRun().ToYard()
                .Then(() => { var smog = Scene.GetEntities<SmogMonster>().Single(); return GameRun.Walk(smog.X, smog.Y); }, GameRun.In<LoseScreen>)
                .Frames("").Frames("Return").Frames("").Play();

            // The death sound plays in the frame the lose screen is reported. An idle frame, then
            // Return, reaches the title two frames later.
            int lost = run.SceneFrame("LoseScreen");
            Assert.True(run.Printed(lost + " sound assets/sfx/DEATH.ogg 1"));
            Assert.True(run.Printed(lost + 2 + " scene TitleScreen"));
        }

        [Fact]
        public void CatchingTheLastDogWinsTheGame()
        {
            // The first shot from (400, 220) scores; the second, from (150, 220), catches the
            // other dog, and that leads to the win screen.
            var run = Fire(Fire(ToDogs(), 400, 220).Then("", () => Global.score > 0), 150, 220)
                .Then("", GameRun.In<WinScreen>).Frames("").Frames("Return").Frames("").Play();

            // Two dogs at 100 points each give 200.
            Assert.Equal(200, Global.score);
            Assert.True(run.Printed(run.SceneFrame("WinScreen") + 2 + " scene TitleScreen"));
        }

        [Fact]
        public void InAOnePlayerGamePlayerTwoWalksToPlayerOneAndStopsClose()
        {
            var positions = new List<(float, float)>();
            // Player 1 walks down for 60 frames, then player 2's position is sampled before each
            // of the next 60 frames.
            new GameRun().ToLab().Frames("S", 60).Then(() => { positions.Add((Global.Player2X, Global.Player2Y)); return ""; }, () => positions.Count == 60).Play();

            // The first sample is not (320, 290), samples 50 and 59 are the same, and player 2
            // ends within 20 px of player 1.
            Assert.NotEqual((320f, 290f), positions[0]);
            Assert.Equal(positions[50], positions[59]);
            Assert.InRange(Util.Distance(Scene.GetEntities<Player>().Single(), Scene.GetEntities<Player2>().Single()), 0, 20);
        }
    
        [Fact]
        public void HoldingRDropsADogAtTheMouseEachFrame()
        {
            // A keys line can carry a mouse position after the keys; R held at (200, 150) for
            // three frames adds one dog a frame, each within 5 px of that point.
            new GameRun().ToLab().Frames("R 200,150", 3).Frames("").Play();

            Assert.Equal(3, Scene.GetEntities<Dog>().Count);
            // The new Entity serves only as the point (200, 150) for Util.Distance.
            Assert.All(Scene.GetEntities<Dog>(), d => Assert.InRange(Util.Distance(d, new Entity(200, 150)), 0, 5));
        }

        [Fact]
        public void ScoreCountersShowTheirNumberRightAligned()
        {
            var shown = new List<string>();
            // Do runs between frames, so each frame draws the values set just before it, and Shown
            // reads them after.
            new GameRun().ToYard(twoPlayers: true)
                .Do(() => { Global.score = 7; Global.score2 = 12345; })
                .Frames("").Do(() => shown.AddRange(new Entity[] { Scene.GetEntities<Score>().Single(), Scene.GetEntities<Score2>().Single(), Scene.GetEntities<DogsScore>().Single() }.Select(Shown)))
                .Do(() => { Global.score = 1234567; Global.score2 = 40; })
                .Frames("").Do(() => shown.AddRange(new Entity[] { Scene.GetEntities<Score>().Single(), Scene.GetEntities<Score2>().Single() }.Select(Shown)))
                .Do(() => Global.score = 42)
                .Frames("").Do(() => shown.Add(Shown(Scene.GetEntities<Score>().Single())))
                .Play();

            // A counter shows only as many digits as its number: 7 gives one digit, and going from
            // 1234567 to 42 leaves no old digits behind.
            Assert.Equal(new[] { "7", "12345", "100", "1234567", "40", "42" }, shown);
        }

        [Fact]
        public void SoundRequestsPlayTheNamedSoundAtItsVolume()
        {
            // Do runs at the first read, before any frame, so each sound line carries frame 0.
            var run = new GameRun().Do(() =>
            {
                // At 0.5 _pabeep prints, _goldcoin prints at its default volume of 1, an unknown
                // name prints nothing, and after sounds are turned off _pickup prints nothing.
                SoundManager.PlayRequestedSound("_pabeep", 0.5f);
                SoundManager.PlayRequestedSound("_goldcoin");
                SoundManager.PlayRequestedSound("_nosuchsound", 1);
                SoundManager.isSoundEnabled = false;
                SoundManager.PlayRequestedSound("_pickup");
            }).Play();

            Assert.Equal(new[] { "0 scene TitleScreen", "0 sound assets/sfx/PAbeep.ogg 0.5", "0 sound assets/sfx/goldCoin.ogg 1" }, run.Lines);
        }

        [Fact]
        public void WritingAWordAddsALetterEntityForEachCharacter()
        {
            // The word is written just before the first frame, which then draws it.
            var run = new GameRun().Do(() => Global.WriteWord(300, 450, "Hi!", Color.Red, 1, 1, Global.GAME.Scene)).Frames("").Play();

            var letters = Scene.GetEntities<Numbers>().Where(n => n.Y == 450).ToList();
            // Each character becomes a Numbers entity, 10 px from the last, whose sprite animation
            // has the names asserted here; the sprite field is private, so it is read by
            // reflection.
            Assert.Equal(new[] { 300f, 310f, 320f }, letters.Select(n => n.X));
            var sprite = typeof(Numbers).GetField("sprite", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Assert.Equal(new[] { "20", "21", "11" }, letters.Select(n => ((Spritemap<string>)sprite.GetValue(n)).CurrentAnim));
            // The title scene writes its welcome line at (120, 100) with letters 13 px apart.
            Assert.Equal("Welcome To PUPPYUPS", GameRun.Row(120, 100, 13));
        }

        [Fact]
        public void ScriptedPressesHoldAButtonOrAnAxisForSomeFrames()
        {
            var held = new List<string>();
            Axis wasd = Axis.CreateWASD(), arrows = Axis.CreateArrowKeys(), other = Axis.CreateWASD();
            // The four presses start as coroutines just before the first frame. After that, each
            // read samples the inputs and then returns Down as the keys, six times.
            new GameRun().Frames("").Do(() =>
            {
                Global.GAME.Coroutine.Start(Global.PlayerSession.Controller.Button("Start").Press(3));
                Global.GAME.Coroutine.Start(wasd.PressX(0.5f, 2));
                Global.GAME.Coroutine.Start(arrows.PressY(-1, 1));
                Global.GAME.Coroutine.Start(other.Press(0.25f, 1, 2));
            }).Then(() => { held.Add($"{Global.PlayerSession.Controller.Button("Start").Down} {wasd.X} {arrows.Y} {other.X},{other.Y}"); return "Down"; }, () => held.Count == 6).Play();

            // Samples come before each frame. The axis presses show from the second sample:
            // PressX(0.5, 2) and Press(0.25, 1, 2) for two samples, PressY(-1, 1) for one, after
            // which the held Down key gives 1. Start's Down shows one sample later and lasts
            // three.
            Assert.Equal(new[] { "False 0 0 0,0", "False 0.5 -1 0.25,1", "True 0.5 1 0.25,1", "True 0 1 0,0", "True 0 1 0,0", "False 0 1 0,0" }, held);
        }
    }
}
