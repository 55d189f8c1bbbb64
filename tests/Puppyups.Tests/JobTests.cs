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
    // One test a job of JOBS.md, each through Program.Main with the keys a player gives.
    public class JobTests
    {
        static Scene Scene => GameRun.Scene;

        [Fact]
        public void StartShowsTheTitleScreenWithEverythingLoaded()
        {
            var run = new GameRun().Play();

            Assert.Equal(new[] { "0 scene TitleScreen" }, run.Lines);
            Assert.IsType<TitleScreen>(Global.GAME.Scene);
            Assert.Equal((1440, 960, 420, 10), (Global.GAME.WindowWidth, Global.GAME.WindowHeight, Global.GAME.WindowX, Global.GAME.WindowY));
            Assert.False(Global.GAME.MouseVisible);
            Assert.NotNull(Global.PlayerSession.Controller.Button("J"));
            Assert.NotNull(Global.Player2Session.Controller.Button("NumZero"));
            Assert.Equal(129, SoundManager.sounds.Count);
            Assert.Equal("assets/sfx/dogSTun2.ogg", SoundManager.sounds["_dogstun2"].Source);
        }

        [Fact]
        public void TitleScreenYipsAndEnterLeavesForTheQuestion()
        {
            var run = new GameRun().Frames("", 5).Frames("Return").Frames("").Play();

            Assert.Equal(6, run.Lines.Count(l => l.Contains(" sound assets/sfx/yip") && l.EndsWith(" 0.1")));
            Assert.True(run.Printed("6 scene TwoPlayerQuestion"));
            Assert.IsType<TwoPlayerQuestion>(Scene);
        }

        [Fact]
        public void EnterAnswersTwoPlayersAndSpaceOne()
        {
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
            var run = new GameRun().ToLab(twoPlayers: true)
                .Then(() => { texts[Scene.Timer] = GameRun.Row(222, 221, 7) + "/" + GameRun.Row(222, 261, 7); return "W Left"; }, () => Scene.Timer > 1202)
                .Play();

            int start = run.SceneFrame("InLab");
            Assert.True(run.Printed(start + 51 + " sound assets/sfx/PAbeep.ogg 1"));
            Assert.True(run.Printed(start + 101 + " sound assets/sfx/warning.ogg 1"));
            Assert.True(run.Printed(start + 151 + " sound assets/sfx/smogmonster.ogg 1"));
            Assert.True(run.Printed(start + 301 + " sound assets/sfx/takewhat.ogg 1"));
            Assert.Equal("WARNING:/", texts[600]);
            Assert.Equal("Controls:/ARROW KEYS To move around! Try it!", texts[1200]);
            Assert.Equal("Go:/", texts[1202]);
            Assert.Equal(48, Global.PlayerY);
            Assert.Equal(32, Global.Player2X);
        }

        [Fact]
        public void PlayerOneWalkingOutOfTheLabEntersTheHall()
        {
            var run = new GameRun().ToLab().Then("D", () => Global.PlayerX >= 720).Play();

            Assert.True(run.Printed(run.Frame + " scene InHall"));
            Assert.IsType<InHall>(Scene);
        }

        [Fact]
        public void PickingUpTheGunsSetsTheFlagsAndShowsTheControls()
        {
            var run = new GameRun().ToGuns().Frames("", 2).Play();
            Assert.True(Global.IsPlayer1GunCollected && Global.IsPlayer2GunCollected);
            Assert.Empty(Scene.GetEntities<LabGun>());
            Assert.Single(run.Sounds("Aaaa.ogg"));
            Assert.Equal("Press J to shoot! Try it!", GameRun.Row(401, 41, 7));

            run = new GameRun().ToHall(twoPlayers: true).Then(() => GameRun.Walk(330, 170), () => Global.IsPlayer1GunCollected).Frames("", 2).Play();
            Assert.False(Global.IsPlayer2GunCollected);
            Assert.Single(Scene.GetEntities<LabGun2>());
            Assert.Equal("GET YOUR GUN!", GameRun.Row(401, 31, 7));

            run = new GameRun().ToGuns(twoPlayers: true).Frames("", 2).Play();
            Assert.True(Global.IsPlayer2GunCollected);
            Assert.Empty(Scene.GetEntities<LabGun2>());
            Assert.Single(run.Sounds("Aaaa2.ogg"));
            Assert.Equal("press NUMZERO to shoot! Try it!", GameRun.Row(401, 61, 7));
        }

        [Fact]
        public void DogsComeInOnceBothPlayersPressTheirButton()
        {
            var run = new GameRun().ToGuns(twoPlayers: true).Frames("J").Frames("", 2).Play();
            Assert.Empty(Scene.GetEntities<Dog>());

            run = new GameRun().ToGuns(twoPlayers: true).Frames("J").Frames("Numpad0").Frames("", 2).Play();
            Assert.Equal(new[] { 32f, 632f }, Scene.GetEntities<Dog>().Select(d => d.X));
            Assert.Equal("A Couple of Dogs have gotten in. Catch them!", GameRun.Row(401, 21, 7));
            Assert.True(run.Printed(run.Frame - 1 + " sound assets/sfx/PAbeep.ogg 1"));
        }

        [Fact]
        public void TheHallOpensOnTheYardOnlyWithBothGuns()
        {
            new GameRun().ToHall().Then("D", () => Global.PlayerX >= 740).Frames("", 2).Play();
            Assert.IsType<InHall>(Scene);

            var run = new GameRun().ToYard().Play();
            Assert.True(run.Printed(run.Frame - 1 + " scene Yard"));
        }
    }
}
