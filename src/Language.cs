/*
 * Keeps one project language: a culture, an enabled flag and six text, audio and send settings.
 * The State property builds a detached copy through WriteState and restores one through ReadState,
 * each chaining to the base class. SetProperty and GetProperty map case-insensitive names to
 * culture and enabled and pass other names to the base class. Create picks an id for a new
 * language but does not add it to the group.
 */
namespace Norvovex
{
    using System;
    using System.Globalization;

    public sealed class Language : Groupable
    {
        internal const string TagXml = "Language";
        public const string TagCulture = "culture";
        public const string TagEnabled = "enabled";
        
        private CultureInfo culture;
        private bool enabled;
        
        /// <summary>
        /// These six fields are read and written only through the Get and Set methods below;
        /// ReadState and WriteState leave them out of State snapshots.
        /// </summary>
        private string textSession;
        private string textVisor;
        private string audioSession;
        private string audioVisor;
        
        private bool sendTextMercurio;
        private bool sendAudioMercurio;

        internal Language()
            : base(new GroupableValidator())
        {
            this.culture = CultureInfo.CurrentCulture;
            this.enabled = true;
        }

        public override Groupable State
        {
            get 
            {
                Language target = new Language();
                // A fresh Language receives this object's values, so later edits here do not
                // change the returned snapshot.
                return this.WriteState(target);
            }
            set
            {
                // Only a Language is accepted; a null or any other Groupable throws
                // InvalidCastException.
                Language target = value as Language;
                if (target == null)
                {
                    throw new InvalidCastException();
                }
                this.ReadState(target);
            }
        }

        public CultureInfo Culture
        {
            get
            {
                return this.culture;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                this.culture = value;
                // Fires on every assignment, even when the culture is unchanged; ReadState writes
                // the field directly and raises nothing.
                this.OnCultureChanged();
            }
        }

        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }

        public event EventHandler<EventArgs> CultureChanged;

        public override void SetProperty(string name, object value)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            switch (name.ToLowerInvariant())
            {
                case "culture":
                    // A value that is not a CultureInfo turns into null here, which the Culture
                    // setter rejects with ArgumentNullException.
                    this.Culture = value as CultureInfo;
                    return;

                case "enabled":
                    // Takes a bool or text reading true or false in any letter case; a null value
                    // throws before parsing and other text throws FormatException.
                    this.Enabled = bool.Parse(value.ToString());
                    return;
            }
            base.SetProperty(name, value);
        }

        public override object GetProperty(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            switch (name.ToLowerInvariant())
            {
                case "culture":
                    return this.Culture;

                case "enabled":
                    return this.Enabled;
            }
            return base.GetProperty(name);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} ({1})", new object[] { this.Id, this.Culture.DisplayName });
        }

        public static Language Create()
        {
            // The default id is used only while the group is empty; after that GetNewId builds one
            // from the format resource.
            string newId = Norvovex.Properties.Resources.Language_Id_Default;
            LanguageGroup languages = ProjectManager.Instance.Project.Languages;
            if (languages.Count > 0)
            {
                newId = languages.GetNewId(Norvovex.Properties.Resources.Language_Id_Format);
            }
            return new Language { Id = newId };
        }
			
        public string GetTextSession(){
			return textSession;
		}
		
		public void SetTextSession(string textSession){
			this.textSession = textSession;
		}
		
		public string GetTextVisor(){
			return textVisor;
		}
		
		public void SetTextVisor(string textVisor){
			this.textVisor = textVisor;
		}
		
		public void SetAudioSession(string audioSession){
			this.audioSession = audioSession;
		}
		
		public string GetAudioSession(){
			return audioSession;
		}
		
		public string GetAudioVisor(){
			return audioVisor;
		}
		
		public void SetAudioVisor(string audioVisor){
			this.audioVisor = audioVisor;
		}
		
		public bool GetSendTextMercurio(){
			return sendTextMercurio;
		}
		
		public void SetSendTextMercurio(bool sendTextMercurio){
			this.sendTextMercurio = sendTextMercurio;
		}
		
		public bool GetSendAudioMercurio(){
			return sendAudioMercurio;
		}
		
		public void SetSendAudioMercurio(bool sendAudioMercurio){
			this.sendAudioMercurio = sendAudioMercurio;
		}
		
        private void ReadState(Language state)
        {
            // Rebuilding from the LCID gives this object its own CultureInfo instead of sharing
            // the snapshot's instance.
            this.culture = new CultureInfo(state.culture.LCID);
            this.enabled = state.enabled;
            base.ReadState(state);
        }

        private Language WriteState(Language state)
        {
            // The base class copies its members first; if what it returns is not a Language, the
            // whole copy yields null.
            state = base.WriteState(state) as Language;
            if (state == null)
            {
                return null;
            }
            state.culture = new CultureInfo(this.culture.LCID);
            state.enabled = this.enabled;
            return state;
        }

        private void OnCultureChanged()
        {
            if (this.CultureChanged != null)
            {
                this.CultureChanged(this, EventArgs.Empty);
            }
        }
    }
}
