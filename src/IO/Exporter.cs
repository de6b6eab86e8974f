/*
 * Picks the exporter for a project from the target file's extension; callers get an instance from
 * Create and then call Export for one language, while subclasses read the checked project and file
 * name.
 */
using System;
using System.IO;
using Norvovex.IO.Srt;
using Norvovex.IO.PPT;
using Norvovex.IO.Ass;

namespace Norvovex.IO
{
    abstract class Exporter
    {
        public abstract void Export(Language language);
        protected string Filename { get; }
        protected Project Project { get; }

        /// <summary>
        /// Both arguments are checked here, so every subclass can rely on a non-null project and a
        /// non-empty file name.
        /// </summary>
        protected Exporter(Project project, string filename)
        {
            if (project == null)
                throw new ArgumentNullException("project");
            if (string.IsNullOrEmpty(filename))
                throw new ArgumentNullException("filename");
            this.Project = project;
            this.Filename = filename;
        }

        public static Exporter Create(Project project, string filename)
        {
            string ext = Path.GetExtension(filename);
            if (string.IsNullOrEmpty(ext)) return null;

            Exporter exprt = null;
            // Matching is exact and case-sensitive, so "out.SRT" or an unlisted extension leaves
            // exprt null and Create returns null.
            switch (ext)
            {
                case ".ass":
                    exprt = new AssExporter(project, filename);
                    break;

                case ".srt":
                    exprt = new SrtExporter(project, filename);
                    break;

                case ".ppt":
                case ".pptx":
                    exprt = new PptExporter(project, filename);
                    break;
            }

            return exprt;
        }
    }
}
