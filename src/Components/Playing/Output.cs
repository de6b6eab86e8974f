namespace Norvovex.Components.Playing
{
    using System;
    using System.Linq;

    /// <summary>
    /// Forms the relation between a language and its
    /// representation - the type of output type depends
    /// on the player
    /// </summary>
    public abstract class Output : IDisposable
    {
        public Language Language { get; private set; }

        public PropertyCollection Properties { get; private set; }

        /// <summary>
        /// Gets the project.
        /// </summary>
        /// <value>The project.</value>
        protected Project Project { get; private set; }

        /// <summary>
        /// Gets the status of this plugin.
        /// </summary>
        /// <value>
        /// The status of this plugin
        /// </value>
        public OutputStatus Status { get; private set; }

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public abstract string Id { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is ready.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is ready; otherwise, <c>false</c>.
        /// </value>
        public abstract bool IsReady { get; }

        /// <summary>
        /// Initializes a new instance of the Output class.
        /// </summary>
        /// <param name="language">
        /// The language.
        /// </param>
        /// <param name="project">
        /// The Project - required in order to find and create
        /// a valid properties collection.
        /// </param>
        /// <param name="properties">
        /// A template property collection
        /// </param>
        protected Output(Language language, Project project, PropertyCollection properties)
        {
            // New is set first so the status is defined even when validation throws.
            Status = OutputStatus.New;

            Exception exception = null;

            // Every argument is checked and the last null found wins. With all three null, the
            // report names "properties".
            if (language == null)
            {
                exception = new ArgumentNullException("language");
            }

            if (project == null)
            {
                exception = new ArgumentNullException("project");
            }

            if (properties == null)
            {
                exception = new ArgumentNullException("properties");
            }

            if (exception != null)
            {
                Status = OutputStatus.Error;
                throw exception;
            }

            Language = language;
            Language.StateChanged += Language_StateChanged;
            Project = project;

            // An existing collection is reused when it matches both this output's Id and the
            // language Id. Id is abstract and is read here from within the base constructor.
            PropertyCollection lookup =
                project.Properties.FirstOrDefault(
                    p => p.Id.Equals(Id) && p.Key.Equals(language.Id));

            if (lookup != null)
            {
                foreach (string key in properties.Keys)
                {
                    // There are cases when a properties collection
                    // already exists for a language, yet it has fewer properties
                    // than is actually now in use. We need to make sure
                    // that all properties are being used. - there maybe also
                    // been a bug previously, making it so that all properties
                    // are not being saved to project
                    if (lookup.Keys.Contains(key))
                    {
                        continue;
                    }

                    // Only missing keys are copied from the template. Keys already stored keep
                    // their saved values.
                    lookup.SetString(key, properties.GetString(key));
                }

                Properties = lookup;
            }
            else
            {
                Properties = properties;
                // A new collection is keyed by language Id so that the lookup above finds it next
                // time.
                Properties.Key = Language.Id;

                // We add the new lookup to the project - this must however
                // later be removed in the dispose method
                project.Properties.Add(Properties);
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with
        /// freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // If OnDispose throws, the removal below is skipped and the properties stay in the
            // project.
            Dispose(true);
            GC.SuppressFinalize(this);

            // We remove the properties we must have added in the Constructor
            Project.Properties.Remove(Properties);
        }
        private void Dispose(bool disposing)
        {
            try
            {
                OnDispose(disposing);
                Status = OutputStatus.Disposed;
            }
            catch (Exception)
            {
                Status = OutputStatus.Error;
                throw;
            }
        }

        /// <summary>
        /// Initializes this instance
        /// </summary>
        public void Init()
        {
            try
            {
                bool isRunning = OnInit();
                // When OnInit returns false, the output is left in Standby rather than Error.
                Status = isRunning
                             ? OutputStatus.Initialized
                             : OutputStatus.Standby;
            }
            catch (Exception)
            {
                Status = OutputStatus.Error;
                throw;
            }
        }

        /// <summary>
        /// Gets the properties editor.
        /// </summary>
        /// <returns>The properties editor for this output</returns>
        public abstract PropertiesEditor GetPropertiesEditor();
        #region Routing

        private void Language_StateChanged(object s, StateEventArgs e)
        {
            // Keeps the stored key in step with the language Id so that later lookups still match.
            Properties.Key = Language.Id;
        }

        #endregion

        protected abstract bool OnInit();
        protected abstract void OnDispose(bool disposing);
    }
}
