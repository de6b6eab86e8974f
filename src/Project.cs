/*
 * Holds one project's info, its language, region, speaker, style and property groups, and its
 * track, all created empty by the private constructor and never replaced since the fields are
 * readonly. Create returns that bare project; Init adds one default entry to four of the groups,
 * while Read instead fills the project from an XML file through ProjectXmlReader. Write builds a
 * new XML document through ProjectXmlWriter. Import and Export pass the project to the IO importer
 * and exporter. ImportRegionsAndStyles reads a second project and moves its styles and regions in
 * under fresh ids.
 */
using System;

using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Diagnostics.CodeAnalysis;

namespace Norvovex
{
	public sealed class Project
	{
		#region Constants
		/// <summary>
		/// Name of the root element that Read looks up and that the written file is expected to
		/// carry.
		/// </summary>
		internal const string TagXml = "Project";
		#endregion

		#region Fields
		private readonly ProjectInfo info;

		private readonly LanguageGroup languages;
		private readonly RegionGroup regions;
		private readonly SpeakerGroup speakers;
		private readonly StyleGroup styles;
		private readonly PropertyCollectionGroup properties;
		private readonly Track track;
		#endregion

		#region Properties
		public ProjectInfo Info { get { return this.info; } }

		public LanguageGroup Languages { get { return this.languages; } }
		
		public RegionGroup Regions { get { return this.regions; } }
		
		public SpeakerGroup Speakers { get { return this.speakers; } }
		
		public StyleGroup Styles { get { return this.styles; } }
		
		public PropertyCollectionGroup Properties { get { return this.properties; } }

		public Track Track { get { return this.track; } }
		#endregion
		
		#region Construction, Disposal
		/// <summary>
		/// Private, so instances come only from Create or from ImportRegionsAndStyles inside this
		/// class.
		/// </summary>
		private Project()
		{
			this.info = new ProjectInfo();
			
			this.languages = new LanguageGroup();
			this.regions = new RegionGroup();
			this.speakers = new SpeakerGroup();
			this.styles = new StyleGroup();
			this.properties = new PropertyCollectionGroup();
			
			this.track = new Track();
		}
		#endregion

        #region Static

		[SuppressMessage( "Microsoft.Security", "CA2100:ReviewSqlQueriesForSecurityVulnerabilities")]
		internal static Project Create() { return new Project(); }
		#endregion

		#region Methods
		/// <summary>
		/// Gives a new project one default language, region, style and speaker.
		/// </summary>
		internal void Init()
		{
			this.Languages.Add(Language.Create());
			this.Regions.Add(Region.Create());
			this.Styles.Add(Style.Create());
			this.Speakers.Add(Speaker.Create());
		}
		
		[SuppressMessage( "Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		internal void Read(string filename)
		{
			// XContainer.Element returns null when the root element is not named TagXml, and that
			// null is passed to the reader as is.
			XElement xproj = XDocument.Load(filename, LoadOptions.None).Element(TagXml);
			Xml.ProjectXmlReader reader = new Xml.ProjectXmlReader(this);
			reader.Read(xproj);
		}
		
		[SuppressMessage( "Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		internal void Write(string filename)
		{
			// The declaration is written at the head of the saved file; Save replaces any existing
			// file of that name.
			XDocument xdoc = new XDocument(new XDeclaration("1.0", "UTF-8", "yes"));
			Xml.ProjectXmlWriter writer = new Xml.ProjectXmlWriter(this);
			XElement xproj = writer.Write();
			xdoc.Add(xproj);
			xdoc.Save(filename);
		}
		
		internal void Import(string filename) { IO.Importer.Create(this, filename).Import(); }
		
		internal void Export(string filename, Language language)
		{
            // Without the export license the user is told and nothing is written; the caller still
            // sees success.
            if (!Licensing.LicenseManager.Instance.IsEnabled(Licensing.LicenseSkill.Export)) 
            {
                View.UserMessage.ShowInfo(Norvovex.Properties.Resources.License_Required); return; 
            }
			// Only languages of this project can be exported.
			if (!this.Languages.Contains(language)) { throw new InvalidOperationException(); }
			IO.Exporter.Create(this, filename).Export(language); 
		}

		internal void ImportRegionsAndStyles(string filename)
		{
			// A bare project without Init, so it holds only the styles and regions found in the
			// file.
			Project source = new Project();
			source.Read(filename);

			// Imported ids count up from 0 and skip any id already taken here, so existing styles
			// and regions are never overwritten. The counter restarts for regions.
			int idNumber = 0;
			foreach(Style style in source.Styles)
			{
				string id;
				// With numbers 0 and 1 already taken here, the first imported style gets number 2
				// and the next gets 3.
				do { id = string.Format(Norvovex.Properties.Resources.Style_ImportedId_Format, idNumber++); }
				while(this.styles.Find(id) != null);
				// The imported objects are renamed and added themselves, not copies.
				style.Id = id;
				this.styles.Add(style);
			}
			idNumber = 0;
			foreach(Region region in source.Regions)
			{
				string id;
				do { id = string.Format(Norvovex.Properties.Resources.Region_ImportedId_Format, idNumber++); }
				while(this.regions.Find(id) != null);
				region.Id = id;
				this.regions.Add(region);
			}
		}
		#endregion
	}
}
