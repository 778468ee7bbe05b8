// Stand-in of the XNA Framework 3.1: AvatarAnimation.
// The clip lengths below are the stand-in's own figures, not XNA's; the eating rate depends on them.
using System;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.GamerServices
{
    // Keeps time only: every bone stays at its bind pose.
    public class AvatarAnimation
    {
        private readonly TimeSpan length;

        public AvatarAnimation(AvatarAnimationPreset animationPreset)
        {
            length = TimeSpan.FromSeconds(PresetSeconds(animationPreset));
        }

        public TimeSpan CurrentPosition { get; set; }

        public TimeSpan Length
        {
            get { return length; }
        }

        public ReadOnlyCollection<Matrix> BoneTransforms
        {
            get { return AvatarRenderer.IdentityBones; }
        }

        // Moves on by elapsed; a looping clip wraps round, otherwise it stops at its end.
        public void Update(TimeSpan elapsedAnimationTime, bool loop)
        {
            long ticks = CurrentPosition.Ticks + elapsedAnimationTime.Ticks;
            if (loop)
            {
                ticks %= length.Ticks;
                if (ticks < 0)
                {
                    ticks += length.Ticks;
                }
            }
            else if (ticks > length.Ticks)
            {
                ticks = length.Ticks;
            }
            CurrentPosition = new TimeSpan(ticks);
        }

        private static double PresetSeconds(AvatarAnimationPreset preset)
        {
            switch (preset)
            {
                case AvatarAnimationPreset.Celebrate:
                    return 3.0;
                case AvatarAnimationPreset.Clap:
                    return 2.0;
                case AvatarAnimationPreset.FemaleLaugh:
                    return 2.5;
                case AvatarAnimationPreset.MaleSurprised:
                    return 3.5;
                case AvatarAnimationPreset.MaleCry:
                    return 5.0;
                case AvatarAnimationPreset.MaleYawn:
                    return 4.0;
                default:
                    throw new ArgumentOutOfRangeException("preset");
            }
        }
    }
}
