// Stand-in for Unity's audio: AudioClip (no samples; an MP3's length is read from its frame
// headers) and AudioSource, whose play position advances with the frames. No sound is made.
using System;

namespace UnityEngine
{
    public enum AudioType
    {
        UNKNOWN = 0,
        MPEG = 13
    }

    public enum FFTWindow
    {
        Rectangular,
        Triangle,
        Hamming,
        Hanning,
        Blackman,
        BlackmanHarris
    }

    public sealed class AudioClip : Object
    {
        float m_Length;

        public float length
        {
            get { return m_Length; }
        }

        internal static AudioClip FromFile(byte[] data, string extension)
        {
            // Only an .mp3 gets a length. Any other extension gives 0 seconds, where Unity reports
            // the decoded clip's real length.
            return new AudioClip { m_Length = extension == ".mp3" ? Mp3Length(data) : 0 };
        }

        static readonly int[] s_Mpeg1Bitrates = { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 };
        static readonly int[] s_Mpeg2Bitrates = { 0, 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160 };
        static readonly int[] s_SampleRates = { 44100, 48000, 32000 };

        /// <summary>Seconds of an MPEG layer III stream: the samples of its frames over the sample rate.</summary>
        internal static float Mp3Length(byte[] data)
        {
            var i = 0;
            if (data.Length > 10 && data[0] == 'I' && data[1] == 'D' && data[2] == '3')
                i = 10 + ((data[6] & 0x7f) << 21 | (data[7] & 0x7f) << 14 | (data[8] & 0x7f) << 7 | (data[9] & 0x7f));
            double seconds = 0;
            while (i + 4 <= data.Length)
            {
                var version = (data[i + 1] >> 3) & 3; // 3: MPEG 1, 2: MPEG 2, 0: MPEG 2.5
                var layer = (data[i + 1] >> 1) & 3; // 1: layer III
                var bitrateIndex = data[i + 2] >> 4;
                var rateIndex = (data[i + 2] >> 2) & 3;
                if (data[i] != 0xFF || (data[i + 1] & 0xE0) != 0xE0 || version == 1 || layer != 1
                    || bitrateIndex == 0 || bitrateIndex == 15 || rateIndex == 3)
                {
                    i++;
                    continue;
                }
                var mpeg1 = version == 3;
                var sampleRate = s_SampleRates[rateIndex] >> (mpeg1 ? 0 : version == 2 ? 1 : 2);
                var bitrate = (mpeg1 ? s_Mpeg1Bitrates : s_Mpeg2Bitrates)[bitrateIndex] * 1000;
                var samples = mpeg1 ? 1152 : 576;
                seconds += (double)samples / sampleRate;
                i += samples / 8 * bitrate / sampleRate + ((data[i + 2] >> 1) & 1);
            }
            return (float)seconds;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [NonSerialized] bool m_Playing;
        [NonSerialized] float m_Time;

        public AudioClip clip
        {
            get { return m_Clip; }
            set
            {
                m_Clip = value;
                m_Playing = false;
                m_Time = 0;
            }
        }

        public float time
        {
            get { return m_Time; }
            set { m_Time = value; }
        }

        public bool isPlaying
        {
            get { return m_Playing; }
        }

        public void Play()
        {
            m_Playing = m_Clip != null;
        }

        public void Pause()
        {
            m_Playing = false;
        }

        public void Stop()
        {
            m_Playing = false;
            m_Time = 0;
        }

        // A one-shot does not touch the source's own clip or position.
        public void PlayOneShot(AudioClip clip)
        {
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }

        /// <summary>
        /// Play time follows the Engine's virtual frame time, not an audio device. The clip stops
        /// at its end because this stub has no looping.
        /// </summary>
        void Update()
        {
            if (!m_Playing)
                return;
            m_Time += Time.deltaTime;
            if (m_Clip == null || m_Time >= m_Clip.length)
                Stop();
        }

        void OnDisable()
        {
            m_Playing = false;
        }
    }
}
