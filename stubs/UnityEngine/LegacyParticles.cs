// Stand-in for Unity's engine: the legacy particle emitter and animator hold their settings;
// nothing is emitted or drawn.
namespace UnityEngine
{
    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    public class ParticleAnimator : Component
    {
        public bool autodestruct;
    }
}
