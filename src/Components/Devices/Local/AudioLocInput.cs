/*
 * Captures audio from a WASAPI input device chosen by the component's properties. It converts the
 * audio to the configured channel count, sample rate and bit depth, then runs it through a 10-band
 * equalizer. On each capture event it reads up to half a second of bytes and dispatches them as an
 * AudioUnit. A nested recorder task registers itself as an audio handler and writes those units to
 * a WAV file while recording is on. OnInit must build the capturer, the conversion chain, the
 * equalizer and the recorder in that order before OnRun starts capture. OnStartRecording then
 * opens the file.
 */
using System;
using System.Linq;
using System.IO;
using CSCore;

namespace Norvovex.Components.Devices.Local
{
    public sealed class AudioLocInput : LocInput
    {
        readonly InputProxy proxy;
        CSCore.SoundIn.WasapiCapture capturer;
        IWaveSource stream;
        CSCore.Streams.Equalizer equalizer;
        WaveFormat audioFormat;
        AudioRecorder recorder;

        protected override ComponentProxy Proxy => proxy;

        /// <summary>
        /// Builds a fresh audio cue. For every enabled content of the input cue, the content of the
        /// same language gets its own copy of the input cue's single location, so all enabled
        /// languages point at one file.
        /// </summary>
        public override Cue RecordingCue
        {
            get
            {
                var inp = (LocInputCue) InputCue;
                var cue = AudioCue.Create(true);
                foreach (var item in InputCue.Contents)
                    if (((LocInputContent) item).Enabled)
                        ((AudioContent) cue.GetContent(item.Language)).Location = new Uri(inp.Location.ToString());
                return cue;
            }
        }

        public override AudioFormat AudioFormat => new AudioFormat(audioFormat);

        public override VideoFormat VideoFormat => null;

        internal AudioLocInput(InputProxy proxy)
        {
            this.proxy = proxy;
        }

        protected override void OnInit()
        {
            // CreateCapturer sets both audioFormat and capturer, and Initialize and the recorder
            // read them, so this call must come first.
            CreateCapturer();
            capturer.DataAvailable += Capturer_OnDataAvailable;
            capturer.Stopped += Capturer_OnStopped;
            Initialize();
            InitializeEqualizer();
            InitializeRecorder();
        }

        protected override void OnRun()
        {
            capturer.Start();
            recorder.Run(false);
        }

        /// <summary>
        /// The recorder is cancelled and the handlers are detached before the capturer and stream
        /// are disposed, so no late DataAvailable event reads a disposed stream.
        /// </summary>
        protected override void OnDispose()
        {
            recorder.Cancel();
            capturer.Stop();
            capturer.DataAvailable -= Capturer_OnDataAvailable;
            capturer.Stopped -= Capturer_OnStopped;
            DisposeCapturer();
        }

        protected override void OnStartRecording()
        {
            var inp = InputCue as LocInputCue;
            if (inp == null)
                throw new InvalidOperationException();
            // The cue's location is used through its local path as a file path.
            recorder.OpenFile(inp.Location.LocalPath);
            recorder.Enabled = true;
        }

        protected override void OnStopRecording()
        {
            recorder.Enabled = false;
            recorder.CloseFile();
        }

        private void CreateCapturer()
        {
            var id = Properties.GetString("device");
            // An empty or missing "device" property falls back to the first active input.
            // Otherwise the device is looked up by name, and a failed lookup throws.
            var device = string.IsNullOrEmpty(id) ? AudioDevice.ActiveInputs.FirstOrDefault() : AudioDevice.GetByName(id);
            if (device == null)
                throw new NullReferenceException("device");

            var bits = Properties.GetInt32("bits");
            var channels = Properties.GetInt32("channels");
            var sampleRate = Properties.GetInt32("sampleRate");

            audioFormat = new WaveFormat(sampleRate, bits, channels, AudioEncoding.Pcm);
            // Shared mode with a 100 ms latency, requesting the configured format. The device may
            // still deliver a different format, which Initialize converts.
            capturer = new CSCore.SoundIn.WasapiCapture(false, CSCore.CoreAudioAPI.AudioClientShareMode.Shared, 100, audioFormat)
            {
                Device = device
            };
        }

        private void Initialize()
        {
            var bits = audioFormat.BitsPerSample;
            var channels = audioFormat.Channels;
            var sampleRate = audioFormat.SampleRate;

            // If any step fails, the capturer and any partly built stream are disposed and
            // audioFormat is cleared before the exception is rethrown.
            try
            {
                capturer.Initialize();
                stream = new CSCore.Streams.SoundInSource(capturer);

                // Only targets of one or two channels are converted. Any other requested count
                // leaves the device's channel layout unchanged, for example a stereo device with
                // channels=1 goes through ToMono.
                if (stream.WaveFormat.Channels != channels)
                {
                    if (channels == 1)
                        stream = stream.ToMono();

                    else if (channels == 2)
                        stream = stream.ToStereo();
                }

                var source = stream.ToSampleSource();

                // The rate is compared against the capturer's format. For example, a 48000 Hz
                // device with sampleRate=44100 is resampled to 44100.
                if (capturer.WaveFormat.SampleRate != sampleRate)
                    source = source.ChangeSampleRate(sampleRate);

                stream = source.ToWaveSource(bits);
            }
            catch (Exception)
            {
                DisposeCapturer();
                throw;
            }
        }

        private void InitializeEqualizer()
        {
            equalizer = CSCore.Streams.Equalizer.Create10BandEqualizer(stream);
            // The equalizer is always in the chain and its output is re-read at the configured
            // bit depth, the one the recording's header names. When eqEnabled is false, the band
            // gains keep their defaults.
            stream = equalizer.ToWaveSource(audioFormat.BitsPerSample);

            if (!Properties.GetBoolean("eqEnabled"))
                return;

            // The band count comes from the equalizer, so the gains are read from properties
            // eqGain0 through eqGain9.
            for (int n = 0; n < equalizer.SampleFilters.Count; n++)
            {
                var gain = Properties.GetSingle("eqGain" + n);
                equalizer.SampleFilters[n].AverageGainDB = gain;
            }
        }

        private void InitializeRecorder()
        {
            recorder = new AudioRecorder(this, audioFormat);
        }

        private void DisposeCapturer()
        {
            if (capturer != null)
            {
                capturer.Dispose();
                capturer = null;
            }

            if (stream != null)
            {
                stream.Dispose();
                stream = null;
            }

            audioFormat = null;
        }

        private void Capturer_OnDataAvailable(object s, CSCore.SoundIn.DataAvailableEventArgs e)
        {
            // The buffer holds half a second at the final stream format. For example, at 44100 Hz,
            // 16-bit stereo: 176400 / 2 = 88200 bytes. A new array is made on each event, so each
            // AudioUnit keeps its own data. A read may return fewer bytes than the buffer holds,
            // and an empty read dispatches nothing.
            var buffer = new byte[stream.WaveFormat.BytesPerSecond / 2];
            var length = stream.Read(buffer, 0, buffer.Length);
            if (length <= 0)
                return;

            var unit = new AudioUnit(buffer, 0, length);
            DispatchAudio(unit);
        }

        private void Capturer_OnStopped(object s, CSCore.SoundIn.RecordingStoppedEventArgs e)
        {
        }

        /// <summary>
        /// A queue-backed worker: Handle enqueues units on the capture side, and OnDoWork writes
        /// them to the current WaveWriter. OpenFile must be called before any unit reaches
        /// OnDoWork. OnPreWork and OnPostWork bracket the work by adding and removing this object
        /// as a handler of the input.
        /// </summary>
        private class AudioRecorder : Task<AudioUnit>, IAudioHandler
        {
            CSCore.Codecs.WAV.WaveWriter recorder;
            readonly WaveFormat format;
            readonly LocInput input;

            public AudioRecorder(LocInput input, WaveFormat format)
            {
                this.input = input;
                this.format = format;
            }

            public void Handle(AudioUnit audio)
            {
                Input.Enqueue(audio);
            }

            protected override void OnPreWork()
            {
                input.AddAudioHandler(this);
            }

            protected override void OnDoWork(AudioUnit item)
            {
                recorder.Write(item.Data, item.Offset, item.Count);
            }

            protected override void OnPostWork()
            {
                input.RemoveAudioHandler(this);
            }

            public void OpenFile(string fname)
            {
                // An existing file at the path is removed so the writer starts a new file.
                if (File.Exists(fname))
                    File.Delete(fname);
                recorder = new CSCore.Codecs.WAV.WaveWriter(fname, format);
            }

            public void CloseFile()
            {
                // Disposing the writer closes the file. The next recording needs a new OpenFile
                // call.
                recorder.Dispose();
            }
        }
    }
}
