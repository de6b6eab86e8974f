namespace Norvovex.Components.Playing
{
    using System;
    using System.Collections.Generic;
    #region Using Directives

    using Playback;
    using Utils;

    #endregion

    /// <summary>
    /// A Player can play <see cref="Cue">cues</see>, given that they
    /// are in fact supported by the player.
    /// </summary>
    public abstract class Player : Component
    {
        /// <summary>
        /// A single lock per player serialises play, pause, resume, stop and replay. Concurrent
        /// calls on different cues therefore also wait for each other.
        /// </summary>
        private readonly object locker = new object();
        /// <summary>
        /// Holds at most one output per language. AddOutput skips a language that is already
        /// present.
        /// </summary>
        private readonly IDictionary<Language, Output> outputs;
        protected Project Project;

        public IDictionary<Language, Output> Outputs
        {
            get { return outputs; }
        }

        #region Properties

        /// <summary>
        /// Returns whether the player has a view to show - all players
        /// have not - this is the case for say LTC Out.
        /// </summary>
        public abstract bool HasView { get; }

        public abstract bool IsNotifyer { get; }

        /// <summary>
        /// Returns whether this player reports active position or not
        /// </summary>
        public abstract bool ReportsPosition { get; }

        #endregion

        #region Events

        public event EventHandler<EventArgs> Playing;

        public event EventHandler<EventArgs> Stopped;

        #endregion

        protected Player()
        {
            outputs = new Dictionary<Language, Output>();
        }

        public abstract Cue CueToStop(Cue cue);

        protected override void OnInit()
        {
            // Project is taken during init, and CreateOutputs depends on it being set before
            // OnRun.
            Project = Proxy.Project;
        }

        protected override void OnRun()
        {
            // Outputs are only built once the player runs, one for each language the project has
            // at that moment.
            CreateOutputs();
        }

        #region Plugin overrides

        internal void ShowViews()
        {
            if (!HasView)
            {
                return;
            }

            OnShowViews();
        }

        internal void CreateView(Output output)
        {
            if (!HasView)
            {
                return;
            }

            OnCreateView(output);
        }

        protected virtual void OnCreateView(Output output)
        {
        }

        protected abstract void OnShowViews();

        #endregion

        #region Output management
        private void CreateOutputs()
        {
            foreach (Language language in Project.Languages)
            {
                AddOutput(language);
            }
        }
        internal Output AddOutput(Language language)
        {
            // Returning null for a duplicate means callers have to handle null as "nothing new".
            if (outputs.ContainsKey(language))
            {
                return null;
            }

            Output output = OnAddOutput(language);

            if (output == null)
            {
                return null;
            }

            // Init runs before the output is stored, so an output whose Init throws is never added
            // to the dictionary.
            output.Init();

            outputs.Add(language, output);

            return output;
        }

        internal void RemoveOutput(Language language)
        {
            if (!Outputs.ContainsKey(language))
            {
                return;
            }

            Output output = outputs[language];
            // The subclass is notified while the output is still in the dictionary, and it is
            // removed afterwards.
            OnRemoveOutput(output);

            outputs.Remove(language);
        }

        protected abstract Output OnAddOutput(Language language);
        protected abstract void OnRemoveOutput(Output output);

        #endregion

        /// <summary>
        /// Returns whether a cue is supported by this player.
        /// </summary>
        /// <param name="cue">
        /// The cue
        /// </param>
        /// <returns>
        /// Whether the cue is supported
        /// </returns>
        public abstract bool IsSupported(Cue cue);

        protected virtual bool IsPlayable(Cue cue)
        {
            return true;
        }

        #region Interactive methods

        /// <summary>
        /// Requests a cue for its current position
        /// </summary>
        /// <param name="cue">
        /// The cue.
        /// </param>
        /// <returns>
        /// The position in millieseconds - if the cue is not dynamic 0 is returned always
        /// </returns>
        public int GetPosition(Cue cue)
        {
            // The order of the checks means a player that does not report position returns 0
            // without consulting IsSupported.
            if (!ReportsPosition)
            {
                return 0;
            }

            if (!IsSupported(cue))
            {
                return 0;
            }

            if (cue.IsDynamic)
            {
                return OnGetPosition(cue);
            }
            return 0;
        }

        /// <summary>
        /// Plays a cue thread-safely
        /// </summary>
        /// <param name="cue">
        /// The cue.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Cue is null.
        /// </exception>
        public void Play(Cue cue)
        {
            // The status is checked outside the lock, so it can change before the lock is taken.
            if (Status != ComponentStatus.Running)
            {
                return;
            }

            lock (locker)
            {
                try
                {
                    // This exception is caught below and reported as a warning, so it never
                    // reaches the caller despite the documentation.
                    if (cue == null)
                    {
                        throw new ArgumentNullException("cue");
                    }
                    if (!IsSupported(cue))
                    {
                        return;
                    }

                    // Muted cues are skipped silently, and the Playing event is not raised for
                    // them.
                    if (cue.Mute)
                    {
                        return;
                    }

                    if (!IsPlayable(cue))
                    {
                        return;
                    }

                    OnPlay(cue);
                    // The Playing event is raised only after OnPlay returns without throwing, and
                    // it runs while the lock is held.
                    OnPlaying(cue);
                }
                catch (Exception e)
                {
                    OnWarning(e);
                }
            }
        }

        /// <summary>
        /// Pauses a cue, thread-safely
        /// </summary>
        /// <param name="cue">
        /// The cue.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Cue is null.
        /// </exception>
        public void Pause(Cue cue)
        {
            if (Status != ComponentStatus.Running)
            {
                return;
            }

            lock (locker)
            {
                try
                {
                    if (cue == null)
                    {
                        throw new ArgumentNullException("cue");
                    }
                    if (!IsSupported(cue))
                    {
                        return;
                    }

                    // Pause, resume and replay apply only to dynamic cues. Static cues are
                    // ignored.
                    if (!cue.IsDynamic)
                    {
                        return;
                    }

                    OnPause(cue);
                }
                catch (Exception e)
                {
                    OnWarning(e);
                }
            }
        }

        /// <summary>
        /// 	Requests to resume play of a cue, thread-safely
        /// </summary>
        /// <param name="cue">The cue</param>
        /// <exception cref="ArgumentNullException">Cue is null</exception>
        public void Resume(Cue cue)
        {
            if (Status != ComponentStatus.Running)
            {
                return;
            }

            lock (locker)
            {
                try
                {
                    if (cue == null)
                    {
                        throw new ArgumentNullException("cue");
                    }
                    if (!IsSupported(cue))
                    {
                        return;
                    }

                    if (!cue.IsDynamic)
                    {
                        return;
                    }

                    OnResume(cue);
                }
                catch (Exception e)
                {
                    OnWarning(e);
                }
            }
        }

        /// <summary>
        /// Stops a cue, tread-safely
        /// </summary>
        /// <param name="cue">
        /// The cue.
        /// </param>
        public void Stop(Cue cue)
        {
            if (Status != ComponentStatus.Running)
            {
                return;
            }

            lock (locker)
            {
                try
                {
                    // Unlike the other actions, there is no null check here, so a null cue reaches
                    // IsSupported and any exception it throws becomes a warning.
                    if (!IsSupported(cue))
                    {
                        return;
                    }

                    OnStop(cue);
                    // Stopped is raised while the lock is held, so a handler that calls back into
                    // this player on another thread can deadlock.
                    OnStopped(cue);
                }
                catch (Exception e)
                {
                    OnWarning(e);
                }
            }
        }

        public void Replay(Cue cue)
        {
            if (Status != ComponentStatus.Running)
            {
                return;
            }

            lock (locker)
            {
                try
                {
                    if (cue == null)
                    {
                        throw new ArgumentNullException("cue");
                    }
                    if (!IsSupported(cue))
                    {
                        return;
                    }
                    if (!cue.IsDynamic)
                    {
                        return;
                    }
                    OnReplay(cue);
                }
                catch (Exception e)
                {
                    OnWarning(e);
                }
            }
        }

        /// <summary>
        /// Returns the position in milliseconds for this cue.
        /// </summary>
        /// <param name="cue">
        /// The cue.
        /// </param>
        /// <returns>
        /// The position
        /// </returns>
        protected abstract int OnGetPosition(Cue cue);
        protected abstract void OnPlay(Cue cue);
        protected abstract void OnPause(Cue cue);
        protected abstract void OnResume(Cue cue);
        protected abstract void OnStop(Cue cue);
        protected abstract void OnReplay(Cue cue);

        protected void OnStopped(Cue cue)
        {
            if (Stopped == null)
            {
                return;
            }

            // The cue is passed as the event sender, not the player.
            Stopped(cue, EventArgs.Empty);
        }

        private void OnPlaying(Cue cue)
        {
            if (Playing == null)
            {
                return;
            }
            Playing(cue, EventArgs.Empty);
        }

        #endregion
    }
}
