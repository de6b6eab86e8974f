/*
 * Shows text cues in one VideoOutput window per language and tracks which cue occupies each
 * region. A newly played cue replaces the old one in its region. Stopping a cue clears the region
 * only if that cue is still the one displayed there. Regions added to or removed from the project
 * are passed on to every output. Views are built after creation or per output, and all of them are
 * shown together. Pause, resume and replay do nothing, and the reported position is always 0.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Norvovex.Commands;
using Norvovex.Components.Playing.View;

namespace Norvovex.Components.Playing.Video
{
    public sealed class VideoPlayer : Player
    {
        private VideoForm videoForm;
        private readonly VideoPlayerProxy proxy;
        /// <summary>
        /// Holds at most one cue per region: the one currently displayed.
        /// </summary>
        private readonly IDictionary<Region, TextCue> currents;

        protected override ComponentProxy Proxy
        {
            get { return proxy; }
        }

        public override bool HasView
        {
            get { return true; }
        }

        public override bool IsNotifyer
        {
            get { return true; }
        }

        public override bool ReportsPosition
        {
            get { return false; }
        }

        /// <summary>
        /// Created by VideoPlayerProxy.Create, which passes itself in as the proxy.
        /// </summary>
        internal VideoPlayer(VideoPlayerProxy proxy)
        {
            this.proxy = proxy;
            this.currents = new Dictionary<Region, TextCue>();
        }

        protected override void OnInit()
        {
            base.OnInit();

            Project.Regions.ItemAdded += Regions_ItemAdded;
            Project.Regions.ItemRemoved += Regions_ItemRemoved;
        }

        /// <summary>
        /// Builds the window for each output that already exists at this point.
        /// </summary>
        internal override void OnPostCreate()
        {
            foreach(var kvp in Outputs)
                ((VideoOutput)kvp.Value).CreateView();
        }

        /// <summary>
        /// Only VideoOutput entries are disposed, and clearing afterwards leaves later loops
        /// nothing to visit.
        /// </summary>
        internal override void OnPreDispose()
        {
            foreach(var kvp in Outputs)
            {
                var output = kvp.Value as VideoOutput;

                if(output != null) output.Dispose();
            }
            
            Outputs.Clear();
        }

        protected override void OnDispose()
        {
            Project.Regions.ItemAdded -= Regions_ItemAdded;
            Project.Regions.ItemRemoved -= Regions_ItemRemoved;
        }

        /// <summary>
        /// Returns the cue already showing in the same region, or null if the region is free. For
        /// example, playing cue B in region R while A is shown there returns A.
        /// </summary>
        public override Cue CueToStop(Cue cue)
        {
            var region = ((TextCue) cue).Region;

            return !currents.ContainsKey(region) ? null : currents[region];
        }

        protected override Output OnAddOutput(Language language)
        {
            return new VideoOutput(language, Project);
        }

        protected override void OnRemoveOutput(Output output)
        {
            output.Dispose();
        }

        protected override void OnCreateView(Output output)
        {
            ((VideoOutput)output).CreateView();
        }

        protected override void OnShowViews()
        {
            foreach(var kvp in Outputs)
                ((VideoOutput)kvp.Value).ShowView();
        }

        public override bool IsSupported(Cue cue)
        {
            return cue is TextCue;
        }

        protected override int OnGetPosition(Cue cue)
        {
            return 0;
        }

        protected override void OnPlay(Cue cue)
        {
            var tcue = (TextCue) cue;
            var region = tcue.Region;

            // The old entry has to be removed first, because Dictionary.Add throws on a duplicate
            // key. RemoveContent also clears the old text from every output.
            if(currents.ContainsKey(region))
            {
                Outputs.Values.Cast<VideoOutput>().ToList().ForEach(t => t.RemoveContent(region));

                currents.Remove(region);
            }

            currents.Add(region, tcue);
            
            foreach(var kvp in Outputs)
            {
                var output = (VideoOutput) kvp.Value;
                // Each output gets the cue's content for its own key, so every language window
                // shows its own text.
                var content = (TextContent) tcue.GetContent(kvp.Key);

                output.AddContent(region, content);
            }
        }

        protected override void OnPause(Cue cue)
        {
        }

        protected override void OnResume(Cue cue)
        {
        }

        protected override void OnStop(Cue cue)
        {
            var tcue = (TextCue) cue;
            var region = tcue.Region;

            if(!currents.ContainsKey(region)) return;
            
            var value = currents[region];

            // Reference check: if A is stopped after B has taken the region, B stays on screen and
            // in currents.
            if(cue != value) return;
            
            Outputs.Values.Cast<VideoOutput>().ToList().ForEach(t => t.RemoveContent(region));

            currents.Remove(region);
        }

        protected override void OnReplay(Cue cue)
        {
        }

        private void Regions_ItemAdded(object s, StateEventArgs e)
        {
            // Items that are not Region are ignored.
            var region = e.Item as Region;

            if(region == null) return;
            foreach(var kvp in Outputs)
                ((VideoOutput)kvp.Value).AddRegion(region);
        }

        private void Regions_ItemRemoved(object s, StateEventArgs e)
        {
            var region = e.Item as Region;

            if(region == null) return;
            foreach(var kvp in Outputs)
                ((VideoOutput)kvp.Value).RemoveRegion(region);
        }
        
        /// <summary>
        /// Passes the toggle on to every output's window.
        /// </summary>
        public void ShowRegions(bool @checked)
        {
            foreach(var kvp in Outputs)
                ((VideoOutput)kvp.Value).AddOrRemoveRegions(@checked);
        }

        public void ShowBorder(bool @checked)
        {
            foreach(var kvp in Outputs)
                ((VideoOutput)kvp.Value).AddOrRemoveBorders(@checked);
        }
    }
}
