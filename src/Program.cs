/*
 * Prepares shared state and wires static event links between playback, project and connection
 * components, then runs the program as a single-instance Windows Forms application. Main builds
 * the culture list, subscribes handlers to static callbacks, applies the saved caption background
 * colour and hands the raw command line to Instance. Instance's Startup handler sets the culture,
 * opens the incident log, starts the app controller loading and assigns the main form. A later
 * launch forwards its file to the running form instead of opening a second window.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;


namespace Norvovex {

    /// <summary>
    /// Entry point for the program
    /// </summary>
    internal static class Program {
        #region Entry Point

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main() {

            CultureManager.Initialize();

            // These subscriptions are static and made once before any form exists, so they stay
            // attached for the whole process.
            ProjectManager.onProjectDisposedCallback += Components.Playback.View.ImmediateForm.ClearFields;
            ProjectManager.onProjectDisposedCallback += View.SpellCheckerForm.DiscardLastSession;

            // Text changes go to both the HTTP and TCP controllers; the other playback events
            // below reach only the HTTP controller.
            Components.Playing.View.TextRegionControl.onTextContentSetCallback +=
                Components.HttpConnect.HttpConnectController.OnTextSet;

            Components.Playing.View.TextRegionControl.onTextContentSetCallback +=
                Components.TcpConnect.TcpConnectController.OnTextSet;

            Components.Playing.View.TextRegionControl.onTextContentRemovedCallback +=
                Components.HttpConnect.HttpConnectController.OnTextRemoved;

            Components.Playing.Audio.AudioPlayer.onAudioPlayCallback +=
                Components.HttpConnect.HttpConnectController.OnAudioPlay;

            Components.Playing.Audio.AudioPlayer.onAudioStopCallback +=
                Components.HttpConnect.HttpConnectController.OnAudioStop;

            Components.Playing.View.TextRegionControl.onImageContentSetCallback +=
                    Components.HttpConnect.HttpConnectController.OnImageSet;

            Components.Playing.View.TextRegionControl.onImageContentRemovedCallback +=
                Components.HttpConnect.HttpConnectController.OnImageRemoved;

            Components.Playing.Video.VideoForm.onBackgroundColorChange +=
                Components.Playback.View.BackgroundColorManager.SetBackgroundColor;

            Components.InterfaceModeController.Initialize();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Applies the saved colour once at startup; later changes arrive through the VideoForm
            // subscription above.
            Components.Playback.View.BackgroundColorManager.SetBackgroundColor(
                Properties.Settings.Default.CaptionBackgroundColor);

            // Environment.GetCommandLineArgs puts the executable path at index 0, which is why the
            // handlers below read index 1 as the file to open.
            string[] cmdArgs = Environment.GetCommandLineArgs();

            Instance instance = new Instance();
            instance.Run(cmdArgs);
        }
        #endregion

        /// <summary>
        /// Class for sigle instance WinForm application
        /// </summary>
        private class Instance : Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase {
            Utils.IncidentManager incident;

            App.AppController controller;

            public Instance() {
                // With this set, a second launch passes its command line to the running process
                // through StartupNextInstance and exits.
                IsSingleInstance = true;
                Startup += Instance_Startup;
                StartupNextInstance += Instance_StartupNextInstance;
                Shutdown += Instance_Shutdown;
            }

            /// <summary>
            /// The base class raises Startup before calling OnRun, so MainForm is already assigned
            /// when the cast below runs.
            /// </summary>
            protected override void OnRun() {
                if (CommandLineArgs.Count > 1) {
                    string filename = CommandLineArgs[1];

                
                        ((View.MainForm)MainForm).StartupFilename = filename;
                    
                }
                
                // The base implementation shows MainForm and runs the message loop until it
                // closes.
                base.OnRun();
            }

            #region Instance methods

            private void Instance_Startup(object s, Microsoft.VisualBasic.ApplicationServices.StartupEventArgs e) {

                Utils.Culture.Change();
                App.Culture.Set(Properties.Settings.Default.UI_Culture);

                // The configured incident path is taken as relative to the user's local
                // application data folder.
                var incidentLog = System.IO.Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    Properties.Settings.Default.Incident_Filepath);

                incident = Utils.IncidentManager.Instance;
                incident.Create(incidentLog);

                var info = new App.AppInfo(GetType().Assembly);
                var image = Properties.Resources.AppImage_Small;
                var name = Properties.Resources.AppName;
                controller = new App.AppController(info, image, name);
                // LoadAsync is not awaited, so MainForm is assigned while loading may still be in
                // progress.
                controller.LoadAsync();

                MainForm = View.MainForm.Instance;
            }

            private void Instance_StartupNextInstance(object s, Microsoft.VisualBasic.ApplicationServices.StartupNextInstanceEventArgs e) {
                if (e.CommandLine.Count > 1) {
                    var view = (View.MainForm)MainForm;

                    string filename = e.CommandLine[1];
                    view.OpenFile(filename);
                }

                // BringToFront brings an already running window forward after the forwarded file
                // is opened.
                if (MainForm != null) {
                    MainForm.BringToFront();
                }
            }

            /// <summary>
            /// Releases the controller and incident log created in Instance_Startup.
            /// </summary>
            private void Instance_Shutdown(object s, EventArgs e) {
                controller.DisposeAsync();
                incident.Dispose();
            }
            #endregion
        }
    }
}
