/*
 * Runs one video window for one language of a project: it places and sizes the window from four
 * integer properties, updates the window when those properties or the language change, and sends
 * user moves and resizes back as an update command. OnInit subscribes to the change events, and
 * CreateView must then run once while the status is Initialized before ShowView or any region or
 * content call. The window is null until then, so IsReady and both change handlers check it.
 * OnDispose unsubscribes and disposes the window if one was made.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Norvovex.Commands;
using Norvovex.Components.Playing.View;

namespace Norvovex.Components.Playing.Video
{
    public sealed class VideoOutput : Output
    {
        private const string ID = "norvovex.outputs.video.v1";

        internal const string TagTop = "top";
        internal const string TagLeft = "left";
        internal const string TagWidth = "width";
        internal const string TagHeight = "height";

        /// <summary>
        /// The defaults put the window at left 100 and top 100, sized 640 by 480; they are stored
        /// as strings and read back through GetInt32.
        /// </summary>
        private static readonly Dictionary<string, string> defopts = 
            new Dictionary<string, string>
                {
                    { TagTop, "100" }, 
                    { TagLeft , "100" }, 
                    { TagWidth , "640" }, 
                    { TagHeight, "480" }
                };

        /// <summary>
        /// Built on the first GetPropertiesEditor call and reused after that.
        /// </summary>
        private EditorImpl propsEditor;
        private readonly CommandManager cmdmgr;
        private VideoForm view;

        public override string Id
        {
            get { return ID; }
        }

        public override bool IsReady
        {
            // True only once the output is initialized and CreateView has built the form.
            get { return Status == OutputStatus.Initialized && view != null; }
        }

        public VideoOutput(Language language, Project project)
            : base(language, project, new PropertyCollection(ID, defopts))
        {
            cmdmgr = CommandManager.Instance;
        }

        public override PropertiesEditor GetPropertiesEditor()
        {
            return propsEditor ?? (propsEditor = new EditorImpl(Properties));
        }

        protected override bool OnInit()
        {
            Properties.StateChanged += Properties_StateChanged;
            // Both handlers are removed again in OnDispose, and they do nothing while no window
            // exists.
            Language.StateChanged += Language_StateChanged;

            return true;
        }

        /// <summary>
        /// Releasing the window is skipped when it was never created or is already disposed; it is
        /// disposed rather than closed, since a close only hides it.
        /// </summary>
        protected override void OnDispose(bool disposing)
        {
            Properties.StateChanged -= Properties_StateChanged;
            Language.StateChanged -= Language_StateChanged;

            if (view == null) return;
            
            if (!view.IsDisposed)
                view.Dispose();
        }

        /// <summary>
        /// A second call throws because view is already set, and a call before initialization
        /// throws as well.
        /// </summary>
        public void CreateView()
        {
            if (Status != OutputStatus.Initialized) 
                throw new InvalidOperationException();
            
            if (view != null) 
                throw new InvalidOperationException();
            
            view = new VideoForm();
            // Reading Handle makes WinForms create the native window now, before regions and
            // bounds are applied, without showing the form.
            var _ = view.Handle;

            view.Init(Project.Regions);

            // The window title is the language id.
            view.Text = Language.Id;
            view.Top = Properties.GetInt32(TagTop);
            view.Left = Properties.GetInt32(TagLeft);
            view.Width = Properties.GetInt32(TagWidth);
            view.Height = Properties.GetInt32(TagHeight);

            // In WinForms, ResizeEnd fires when the user finishes either a move or a resize, so
            // both end up in the properties.
            view.ResizeEnd += Form_ResizeEnd;            
        }

        /// <summary>
        /// Needs CreateView to have run first, because view is null until then.
        /// </summary>
        public void ShowView()
        {
            view.Show();
            view.BringToFront();
        }

        public void AddOrRemoveBorders(bool value)
        {
            view.ItmHideBorder_CheckedChanged(value);
        }

        public void AddOrRemoveRegions(bool value)
        {
            view.ItmShowRegions_Click(value);
        }

        /// <summary>
        /// Only the status is checked here, so the view must already exist from CreateView.
        /// </summary>
        public void AddRegion(Region region)
        {
            if (Status != OutputStatus.Initialized) 
                throw new InvalidOperationException();

            view.AddRegionControl(region);
        }

        public void RemoveRegion(Region region)
        {
            if (Status != OutputStatus.Initialized)
                throw new InvalidOperationException();
            
            view.RemoveRegionControl(region);
        }

        public void AddContent(Region region, TextContent content)
        {
            if (Status != OutputStatus.Initialized)
                throw new InvalidOperationException();
            
            // The region control is looked up by region, and the content replaces whatever that
            // control shows.
            view.GetRegionControl(region).SetContent(content);
        }

        public void RemoveContent(Region region)
        {
            if (Status != OutputStatus.Initialized)
                throw new InvalidOperationException();
            
            view.GetRegionControl(region).RemoveContent();
        }

        private void Language_StateChanged(object s, StateEventArgs e)
        {
            if (view == null) return;

            view.Text = Language.Id;
        }

        private void Properties_StateChanged(object sender, StateEventArgs e)
        {
            if (view == null) return;

            // All four values are applied on every property change, whichever one actually
            // changed.
            view.Top = Properties.GetInt32(TagTop);
            view.Left = Properties.GetInt32(TagLeft);
            view.Width = Properties.GetInt32(TagWidth);
            view.Height = Properties.GetInt32(TagHeight);
        }
    
        /// <summary>
        /// Reads the form's final bounds into a new collection. For example, a window dropped at
        /// left 200 and top 150 with size 800 by 600 writes top 150, left 200, width 800 and height
        /// 600. The old and new collections then go to the command manager as an UpdateCmd.
        /// </summary>
        private void Form_ResizeEnd(object s, EventArgs e)
        {
            var newProperties = (PropertyCollection) Properties.State;
            newProperties.SetInt32(TagTop, view.Top);
            newProperties.SetInt32(TagLeft, view.Left);
            newProperties.SetInt32(TagWidth, view.Width);
            newProperties.SetInt32(TagHeight, view.Height);

            var cmd = new UpdateCmd<Groupable>(this, Properties, newProperties);
            
            cmdmgr.Do(cmd);
        }

        /// <summary>
        /// Gives the properties editor a VideoOutputControl bound to this output's properties.
        /// </summary>
        private class EditorImpl : PropertiesEditor
        {
            public EditorImpl(PropertyCollection properties) : base(properties) { }

            protected override Control OnGetControl(PropertyCollection properties)
            {
                return new VideoOutputControl(properties);
            }
        }
    }
}
