/*
 * Imports regions and styles from another project file the user picks, then reports how many were
 * added. The region and style counts are taken when the command is constructed. After
 * ProjectManager's import succeeds, the difference from the new counts is shown. The class derives
 * from Command, not LoggableCommand, and defines no undo.
 */
using System.Windows.Forms;

using Norvovex.View;
using Norvovex.Utils;
using Norvovex.Properties;


namespace Norvovex.Commands
{
    internal class ImportRegionsAndStylesCmd : Command
    {
        private string filename;

        public override string Name
        {
            get { return Resources.CmdImport2_Name; }
        }

        private readonly ProjectManager prjmgr;
        private readonly Project project;
        private readonly int prvStyles;
        private readonly int prvRegions;

        public ImportRegionsAndStylesCmd(object owner)
            : base(owner)
        {
            this.prjmgr = ProjectManager.Instance;
            this.project = this.prjmgr.Project;
            // Because the counts are taken here, the report covers everything added between
            // construction and ShowReport.
            this.prvRegions = project.Regions.Count;
            this.prvStyles = project.Styles.Count;
        }

        public override bool DoWork()
        {
            if (!SelectFile())
            {
                return false;
            }
            Culture.Change();
            // If the import fails, no report is shown and the command returns false.
            if (!this.prjmgr.ImportRegionsAndStyles(filename))
            {
                return false;
            }
            ShowReport();
            return true;
        }

        private bool SelectFile()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.FileName = string.Empty;
                dlg.Multiselect = false;
                dlg.Filter = Resources.Project_DialogFilter;
                dlg.Title = Resources.CmdImport2_DialogTitle;
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                filename = dlg.FileName;
            }
            return true;
        }

        private void ShowReport()
        {
            // Example: 4 regions before and 7 after reports 3 regions. The same calculation is
            // done for styles.
            int regions = project.Regions.Count - prvRegions;
            int styles = project.Styles.Count - prvStyles;
            UserMessage.ShowInfo(string.Format(Resources.CmdImport2_MessageFormat, regions, styles));
        }
    }
}
