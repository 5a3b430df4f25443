// Stand-in for UnityEngine.AudioSource: keeps what is playing; no sound is made.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;

        public bool isPlaying { get; private set; }

        /// <summary>The last clip played once over the music.</summary>
        public AudioClip LastOneShot { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            LastOneShot = clip;
        }
    }
}
