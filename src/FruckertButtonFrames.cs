/*
 * Extension methods that simulate input for scripted sequences. Each one forces a button or axis
 * into a state, waits the given number of frames through Otter's coroutine, then releases it.
 * These are iterator methods, so nothing happens until Coroutine runs the returned IEnumerator.
 */
using System.Collections;
using Otter;

namespace Puppyups
{
    public static class FruckertButtonFrames
    {
        public static IEnumerator Press(this Button button, int frames)
        {
            button.ForceState(true);
            // Holds the forced state. With frames set to 3, the input reads as pressed for three
            // frames before ReleaseState runs.
            yield return Coroutine.Instance.WaitForFrames(frames);
            button.ReleaseState();
        }

        public static IEnumerator PressX(this Axis axis, float amount, int frames)
        {
            axis.ForceStateX(amount);
            yield return Coroutine.Instance.WaitForFrames(frames);
            axis.ReleaseState();
        }

        public static IEnumerator PressY(this Axis axis, float amount, int frames)
        {
            axis.ForceStateY(amount);
            yield return Coroutine.Instance.WaitForFrames(frames);
            axis.ReleaseState();
        }

        public static IEnumerator Press(this Axis axis, float x, float y, int frames)
        {
            axis.ForceState(x, y);
            yield return Coroutine.Instance.WaitForFrames(frames);
            axis.ReleaseState();
        }
    }
}
