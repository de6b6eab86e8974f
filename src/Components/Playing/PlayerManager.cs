/*
 * Keeps one process-wide manager that loads a proxy for each stub and ties them to the open
 * project. On project load it subscribes to the project's language list and then loads the project
 * into every proxy. On project dispose it unsubscribes and then disposes the project in every
 * proxy. While the project is open, each added or removed language is forwarded to every proxy so
 * that running players gain or drop an output for it. Handle picks the running players that
 * support a cue and passes them to a PlaybackHandler.
 */
namespace Norvovex.Components.Playing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Playing.View;
    #region Using Directives

    using Norvovex.Playback;

    #endregion

    /// <summary>
    /// The player manager is a singleton that handles the
    /// player, configures it etc.
    /// </summary>
    public sealed class PlayerManager : ComponentManager<PlayerProxy>
    {
        /// <summary>
        /// Created once, during static initialization of the class; Instance always hands back this
        /// holder's manager, and the private constructor leaves Holder as the only place one is
        /// made.
        /// </summary>
        private static readonly Holder holder = new Holder();

        #region Properties

        /// <summary>
        /// Gets the name of this instance
        /// </summary>
        protected override string Name
        {
            get { return "norvovex.playing.manager"; }
        }

        public static PlayerManager Instance
        {
            get { return holder.Manager; }
        }

        #endregion

        public IEnumerable<Player> RunningPlayers
        {
            get
            {
                // The query is deferred, so proxy statuses are read each time the result is
                // enumerated, not when the property is read.
                IEnumerable<PlayerProxy> runningProxies = Proxies.Where(p => p.Status == ComponentStatus.Running);

                IEnumerable<Component> components = runningProxies.Select(p => p.Component);

                // Cast throws InvalidCastException on enumeration if a running proxy's component
                // is not a Player.
                return components.Cast<Player>();
            }
        }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PlayerManager"/> class.
        /// Is dealt with as a singleton via a <see cref="Holder"/>
        /// </summary>
        private PlayerManager()
            : base(typeof(PlayerManager))
        {
        }

        #endregion

        public override Control GetSettingsEditor()
        {
            return new EmptyControl();
        }

        protected override void OnLoad()
        {
            base.OnLoad();

            foreach (Stub stub in Stubs)
            {
                CreateProxy(stub);
            }
        }

        protected override bool IsSupported(Type type)
        {
            if (type == null)
            {
                return false;
            }

            // The walk starts at the base type, so PlayerProxy itself yields false, while a class
            // deriving from it, directly or through further subclasses, yields true.
            Type t = type.BaseType;
            while (t != null)
            {
                if (t == typeof(PlayerProxy))
                {
                    return true;
                }

                t = t.BaseType;
            }

            return false;
        }

        protected override void OnLoadProject()
        {
            // Subscribing before loading the proxies means a language added while they load is
            // still forwarded.
            Project.Languages.ItemAdded += Languages_ItemAdded;
            Project.Languages.ItemRemoved += Languages_ItemRemoved;

            LoadProxies();
        }

        protected override void OnDisposeProject()
        {
            Project.Languages.ItemAdded -= Languages_ItemAdded;
            Project.Languages.ItemRemoved -= Languages_ItemRemoved;

            DisposeProxies();
        }

        /// <summary>
        /// Shows the plugin views for all plugins.
        /// </summary>
        public void ShowViews()
        {
            foreach (PlayerProxy proxy in Proxies)
            {
                proxy.ShowView();
            }
        }

        internal PlaybackHandler Handle(Cue cue)
        {
            // Deferred as well, so support and running status are checked when the handler
            // enumerates the players.
            IEnumerable<Player> players = RunningPlayers.Where(p => p.IsSupported(cue));
            return new PlaybackHandler(cue, players);
        }

        private void AddOutput(Language language)
        {
            // Proxies that are not running ignore the call, and a player that already has an
            // output for the language returns null, so repeats are harmless.
            foreach (PlayerProxy proxy in Proxies)
            {
                proxy.AddOutput(language);
            }
        }

        private void RemoveOutput(Language language)
        {
            foreach (PlayerProxy proxy in Proxies)
            {
                proxy.RemoveOutput(language);
            }
        }

        private void LoadProxies()
        {
            Exception exception = null;

            // A failing proxy does not stop the rest from loading; after every proxy has been
            // tried, only the last caught exception is rethrown and earlier ones are lost.
            foreach (PlayerProxy proxy in Proxies)
            {
                try
                {
                    proxy.LoadProject(Project);
                }
                catch (Exception e)
                {
                    exception = e;
                }
            }

            if (exception != null)
            {
                throw exception;
            }
        }

        private void DisposeProxies()
        {
            Exception exception = null;

            // Same collect-then-rethrow pattern as LoadProxies, so every proxy gets its dispose
            // call.
            foreach (PlayerProxy proxy in Proxies)
            {
                try
                {
                    proxy.DisposeProject();
                }
                catch (Exception e)
                {
                    exception = e;
                }
            }

            if (exception != null)
            {
                throw exception;
            }
        }

        private void Languages_ItemAdded(object s, StateEventArgs e)
        {
            // Items that are not a Language are ignored.
            var language = e.Item as Language;
            if (language == null)
            {
                return;
            }

            AddOutput(language);
        }

        private void Languages_ItemRemoved(object s, StateEventArgs e)
        {
            var language = e.Item as Language;
            if (language == null)
            {
                return;
            }

            RemoveOutput(language);
        }

        private class Holder : IDisposable
        {
            private readonly PlayerManager manager = new PlayerManager();

            public PlayerManager Manager
            {
                get { return manager; }
            }

            public Holder()
            {
                manager = new PlayerManager();
            }

            public void Dispose()
            {
                manager.Dispose();
            }
        }
    }
}
