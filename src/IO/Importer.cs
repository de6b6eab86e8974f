/*
 * Chooses and builds the importer for a file by its extension; Create returns the instance, or
 * null when no reader matches, and callers then run Import to load the file into the project
 * passed in.
 */
using System.IO;
using Norvovex.IO.Ass;
using Norvovex.IO.Srt;
using Norvovex.IO.Vicom;
using Norvovex.Utils;

namespace Norvovex.IO
{
    abstract class Importer
    {
        public abstract void Import();
        protected string Filename { get; }
        protected Project Project { get; }

        protected Importer(Project project, string filename)
        {
            project.IsNotNull();
            Project = project;
            filename.IsNotNullOrEmpty();
            Filename = filename;
        }

        public static Importer Create(Project project, string filename)
        {
            string ext = Path.GetExtension(filename);
            if (string.IsNullOrEmpty(ext)) return null;

            Importer importer;
            // Matching is exact and case-sensitive, so "a.ASS" or "a.txt" falls to the default
            // case and yields null.
            switch (ext)
            {
                case ".ass":
                    importer = new AssImporter(project, filename);
                    break;

                case ".srt":
                    importer = new SrtImporter(project, filename);
                    break;

                case ".vs4":
                    importer = new VicomImporter(project, filename);
                    break;

                default:
                    importer = null;
                    break;
            }

            return importer;
        }
    }
}
