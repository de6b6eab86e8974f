using System;
using System.Xml;
using System.Xml.Linq;
namespace Norvovex.Xml {
	/// <summary>
	/// Concreta lettore di cue specializzato per il RemInputCue.
	/// </summary>
	sealed class RemInputCueReader : InputCueReader {

		/// <summary>
		/// Inizializza una nuova intanza della classe RemInputCueReader
		/// </summary>
		/// <param name="cue">Istanza di cue da inizializzare.</param>
		/// <param name="project">Riferimento al progetto cui appartiene il cue.</param>
		public RemInputCueReader(InputCue cue, Project project) : base(cue, project) {}

		/// <summary>
		/// Aggiunge al contenitore di contenuti aggiunti alla lettura un nuovo RemInputContent.
		/// </summary>
		/// <param name="xc">XML del contenuto da generare.</param>
		/// <param name="language">Lingua a cui associare il contenuto.</param>
		/// <returns>L'oggetto RemInputContent generato dal processo.</returns>
		protected override Content OnReadContent(XElement xc, Language language) {
			// A fresh content is built for each language and filled before it is returned, so the
			// caller never receives an unread one.
			var content = new RemInputContent(language);
			var reader	= new ContentReader(content);
			reader.Read(xc);
			return content;
		}
		
		
		/// <summary>
		/// Legge il contenuto di tipo RemInputContent.
		/// </summary>
		private class ContentReader : IXmlReader {
			
			/// <summary>
			/// The rem input content
			/// </summary>
			private readonly RemInputContent content;
			
			/// <summary>
			/// Inizializza una nuova intanza della classe ContentReader
			/// </summary>
			/// <param name="content">Istanza di contenuto da leggere.</param>
			public ContentReader(RemInputContent content) {
				this.content = content;
			}

			/// <summary>
			/// Legge il contenuto specializzato a partire da uno specifico XML element.
			/// </summary>
			/// <param name="xe">XML element da cui leggere il contenuto specializzato.</param>
			/// <exception cref="T:System.ArgumentNullException">
			/// <paramref name="xe"/>ArgumentNullException
			/// </exception>
			public void Read(XElement xe) {
				// Checked before the attribute lookup so a null element raises
				// ArgumentNullException rather than a null reference error.
				if(xe == null)
					throw new ArgumentNullException("xe");
				var attenabled = xe.Attribute("enabled");
				// The element must carry an enabled attribute; its text is stored unparsed as the
				// enabled property, so any conversion is left to the content.
				this.content.SetProperty("enabled", attenabled.Value);
			}
		}
	}
}
