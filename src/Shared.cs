/*
 * Plays the animation only if it is not already running, so calling this every frame does not
 * restart it.
 */
using Otter;

namespace Puppyups
{
    class Shared
    {

        public static void ChangeAnimTo(string desiredAnimation, Spritemap<string> _spriteMap)
        {

            if (_spriteMap.CurrentAnim != desiredAnimation)
                _spriteMap.Play(desiredAnimation, true);

        }
    }
}
