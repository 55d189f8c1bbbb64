/*
 * Checks two edge rules through GameRun: Space at the question ends a two-player game, and a dog
 * dropped in a wall is placed in the open.
 */
using Puppyups.objects;
using Puppyups.scenes;
using Xunit;

namespace Puppyups.Tests
{
    // The rules and branches that the jobs rest on.
    public class RuleTests
    {
        [Fact]
        public void SpaceAfterATwoPlayerGameGivesAOnePlayerGame()
        {
            // The flag is forced on after Return, so Space must clear it.
            new GameRun().Frames("").Frames("Return").Do(() => Global.IsTwoPlayerActive = true).Frames("").Frames("Space").Frames("").Play();

            Assert.False(Global.IsTwoPlayerActive);
            Assert.IsType<InLab>(GameRun.Scene);
        }

        [Fact]
        public void ADogDroppedInAWallIsReplacedInTheOpen()
        {
            // R at (10, 10) drops a 101st dog, and no dog may remain left of x 54.
            new GameRun().ToYard().Frames("R 10,10").Frames("", 2).Play();

            var dogs = GameRun.Scene.GetEntities<Dog>();
            Assert.Equal(101, dogs.Count);
            Assert.DoesNotContain(dogs, d => d.X < 54);
        }
    }
}
