/*
 * Plays one audio file at a time on a chosen output device through WASAPI, and reports start, stop
 * and failure through events. Play decodes the file, wraps it in a loop stream and starts a new
 * output. Pause, Resume, Stop and Replay act on that output and stream, so Play must have run
 * first. Release disposes both on a background thread, while Play disposes the previous pair
 * inline before opening the next file.
 */
using System;
using CSCore;
using CSCore.Codecs;
using CSCore.SoundOut;
using CSCore.Streams;
using System.Threading;

namespace Norvovex.Media.Audio
{
    public class AudioFilePlayer
    {
        private WasapiOut player;
        private IWaveSource source;
        private bool manualStop, active;
        private readonly string deviceId;

        public bool ManualStop => manualStop;
        public bool Active => active;

        /// <summary>
        /// Loop and Volume are read only when Play starts a file; changing them later does not
        /// alter the stream or output already playing.
        /// </summary>
        public bool Loop { get; set; }
        public float Volume { get; set; }
        public int Position
        {
            get
            {
                // Milliseconds of the stream already played; for example 44100 bytes at 176400
                // bytes per second gives 250.
                return (int)(source.Position * 1000 / source.WaveFormat.BytesPerSecond);
            }
        }
        public double Duration => source.GetLength().TotalMilliseconds;

        public event EventHandler<EventArgs> Playing;
        public event EventHandler<EventArgs> Stopped;
        public event EventHandler<ErrorEventArgs> Error;

        internal AudioFilePlayer(string deviceId)
        {
            this.deviceId = deviceId;
        }

        public void Play(string fileName)
        {
            try
            {
                // A file played before is released first, without a Stopped for it, so only one
                // file plays at a time and Release frees this one.
                if (player != null)
                {
                    player.Stopped -= Player_Stopped;
                    ThreadRun();
                }
                // Create the file analyzer
                source = CodecFactory.Instance.GetCodec(fileName);
                source = new LoopStream(source) { EnableLoop = Loop };
                // Initialize the player
                player = new WasapiOut { Device = AudioManager.Instance.GetDevice(deviceId) };
                player.Stopped += Player_Stopped;
                player.Initialize(source);
                player.Volume = Volume;
                player.Play();
                manualStop = false;
                OnPlaying();
            }
            catch (Exception e)
            {
                // Any failure while opening the file or device is raised as a warning-level Error
                // and clears Active instead of propagating to the caller.
                OnError(e);
            }
        }

        public void Pause()
        {
            player.Pause();
        }

        public void Resume()
        {
            player.Resume();
        }

        public void Stop()
        {
            // Set before stopping so that Stopped handlers can tell a user stop from the stream
            // ending on its own.
            manualStop = true;
            player.Stop();
        }

        public void Replay()
        {
            // Rewinds the loop stream to its start while the output keeps playing from there.
            source.Position = 0;
        }

        public void Release()
        {
            Thread thr = new Thread(ThreadRun) { Name = "AudioFilePlayer-Thread" };
            thr.Start();
        }

        private void ThreadRun()
        {
            if (source != null) source.Dispose();
            if (player != null) player.Dispose();
        }

        private void OnPlaying()
        {
            active = true;
            Playing?.Invoke(this, EventArgs.Empty);
        }

        private void OnStopped()
        {
            active = false;
            Stopped?.Invoke(this, EventArgs.Empty);
        }

        private void OnError(Exception e)
        {
            active = false;
            Error?.Invoke(this, new ErrorEventArgs(e, ErrorLevel.Warning));
        }

        private void Player_Stopped(object s, PlaybackStoppedEventArgs e)
        {
            OnStopped();
        }
    }
}
