// Stand-in for the Unity engine's audio, animation and web access (UnityEngine): AudioClip,
// AudioSource (no sound device: time runs with the frames), Animator (triggers, weights, speed)
// and WWW (real HTTP and file:/// reads, done when it returns so a run gives the same result each time;
// with no network reachable, a request fails as on a phone).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using UnityStub;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public int samples { get; private set; }
        public int frequency { get; private set; }
        public int channels { get; private set; }
        public float length => frequency == 0 ? 0 : (float)samples / frequency;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };

        /// <summary>The clip of an mp3's data; its length is read by decoding it (NLayer).</summary>
        internal static AudioClip FromMp3(string name, byte[] data)
        {
            try
            {
                using (var mp3 = new NLayer.MpegFile(new MemoryStream(data)))
                {
                    var buffer = new float[4096];
                    long total = 0;
                    int n;
                    while ((n = mp3.ReadSamples(buffer, 0, buffer.Length)) > 0) total += n;
                    return Create(name, (int)(total / mp3.Channels), mp3.Channels, mp3.SampleRate, false);
                }
            }
            catch (Exception)
            {
                return Create(name, 0, 1, 44100, false);
            }
        }
    }

    public sealed class AudioSource : Behaviour
    {
        AudioClip _clip;
        public bool loop;
        public bool playOnAwake = true;
        public float volume = 1;
        [NonSerialized] bool playing, paused, seeked;
        [NonSerialized] float _time;

        public AudioClip clip
        {
            get => _clip;
            set { _clip = value; playing = paused = seeked = false; _time = 0; }
        }
        public bool isPlaying => playing;
        public float time
        {
            get => _time;
            set { _time = Mathf.Clamp(value, 0, _clip == null ? 0 : _clip.length); seeked = true; }
        }

        public void Play()
        {
            if (!enabled || !gameObject.activeInHierarchy) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            if (_clip == null) return;
            // Play on a paused source resumes it; otherwise it starts from 0 unless time was set.
            if (!seeked && !paused) _time = 0;
            seeked = false; paused = false; playing = true;
        }
        public void Stop() { playing = paused = seeked = false; _time = 0; }
        public void Pause() { if (playing) { playing = false; paused = true; } }
        public void UnPause() { if (paused) { paused = false; playing = true; } }

        internal override void SetLive(bool value)
        {
            if (value && !live && playOnAwake) Play();
            if (!value && live) Stop();
            base.SetLive(value);
        }

        internal override void Tick(float dt)
        {
            if (!playing || _clip == null) return;
            _time += dt;
            if (_time >= _clip.length)
            {
                if (loop && _clip.length > 0) _time %= _clip.length;
                else Stop();
            }
        }
    }

    public sealed class Animator : Behaviour
    {
        public float speed = 1;
        [NonSerialized] readonly HashSet<string> triggers = new HashSet<string>();
        [NonSerialized] readonly Dictionary<int, float> weights = new Dictionary<int, float>();

        /// <summary>
        /// Triggers are only stored: with no state machine nothing consumes them, so one stays set
        /// until ResetTrigger or the next enable, where Unity clears a trigger once a transition
        /// uses it.
        /// </summary>
        public void SetTrigger(string name) => triggers.Add(name);
        public void ResetTrigger(string name) => triggers.Remove(name);
        public bool IsTriggerSet(string name) => triggers.Contains(name);
        public IEnumerable<string> Triggers => triggers.OrderBy(t => t, StringComparer.Ordinal);
        public void SetLayerWeight(int layerIndex, float weight) => weights[layerIndex] = weight;
        public float GetLayerWeight(int layerIndex) => weights.TryGetValue(layerIndex, out var w) ? w : layerIndex == 0 ? 1 : 0;

        internal override void SetLive(bool value)
        {
            // Unity's Animator starts from its default state each time it is enabled.
            if (value && !live) triggers.Clear();
            base.SetLive(value);
        }
    }

    public sealed class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
        public string url { get; }
        public byte[] bytes { get; private set; } = new byte[0];
        public string error { get; private set; }
        public bool isDone { get; private set; }
        public float progress => isDone ? 1 : 0;
        public string text => System.Text.Encoding.UTF8.GetString(bytes);
        AudioClip clip;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, byte[] postData) : this(url, postData, new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            try
            {
                if (url.StartsWith("file://"))
                {
                    var path = Uri.UnescapeDataString(url.Substring("file://".Length));
                    if (path.StartsWith("//")) path = path.Substring(1);
                    bytes = File.ReadAllBytes(path);
                }
                else if (Application.internetReachability == NetworkReachability.NotReachable) error = "Cannot resolve destination host";
                else
                {
                    var req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                    string type = null;
                    if (headers != null)
                        foreach (var h in headers)
                            if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) type = h.Value;
                            else req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    if (postData != null)
                    {
                        req.Content = new ByteArrayContent(postData);
                        req.Content.Headers.TryAddWithoutValidation("Content-Type", type ?? "application/x-www-form-urlencoded");
                    }
                    var res = http.Send(req);
                    bytes = res.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                    if (!res.IsSuccessStatusCode) error = (int)res.StatusCode + " " + res.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e is HttpRequestException || e.InnerException is System.Net.Sockets.SocketException ? "Cannot connect to destination host" : e.Message;
            }
            isDone = true;
        }

        /// <summary>
        /// The data is always decoded as mp3, whatever the URL's extension, and data that fails to
        /// decode gives a clip of 0 samples and length 0, where Unity picks the audio format from
        /// the URL.
        /// </summary>
        public AudioClip audioClip => clip ?? (clip = AudioClip.FromMp3(Path.GetFileNameWithoutExtension(Uri.UnescapeDataString(url)), bytes));

        /// <summary>
        /// Empty here, where Unity's Dispose aborts a request still running and releases its data.
        /// </summary>
        public void Dispose() { }
    }
}
