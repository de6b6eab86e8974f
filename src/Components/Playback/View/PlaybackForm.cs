/*
 * Shows the loaded project's cue track in a virtual-mode grid and drives PlaybackManager from
 * buttons and keys, reflecting the manager's index, status and active handlers back into the
 * window. Manager events pass through UpdateIndex, UpdateTime, AddHandler, RemoveHandler and the
 * status switch, and each of these re-runs itself on the UI thread before touching controls. Cells
 * are produced on demand: CellValueNeeded pulls raw values from the track's cues by column
 * DataPropertyName, and CellFormatting turns them into images, time strings or trimmed text. While
 * playing or recording, a background worker polls the shared clock about ten times a second, and
 * the public Dispose waits on clockDone until that worker has ended. LoadProject supplies the
 * project that CellValueNeeded and the other-language columns read, and ClearProject removes its
 * track subscriptions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Norvovex.Playback;
using Norvovex.Properties;

namespace Norvovex.Components.Playback.View
{
  /// <summary>
  /// Playback window that mirrors PlaybackManager state. Manager events may arrive on any thread,
  /// so each handler that touches controls re-enters itself on the UI thread through Invoke.
  /// </summary>
  public class PlaybackForm : Form
  {
    /// <summary>
    /// Shared manager taken in the constructor; its four events are subscribed there and
    /// unsubscribed in Dispose(bool).
    /// </summary>
    private readonly PlaybackManager playbackmgr;

    /// <summary>
    /// Language used for the Info and main Preview columns; null after ClearProject. Other-language
    /// preview columns are built for each project language that is not reference-equal to it.
    /// </summary>
    private Language language;

    /// <summary>
    /// Non-null only while a clock worker exists: RunClockWorker creates it and
    /// ClockWorker_RunWorkerCompleted disposes and clears it.
    /// </summary>
    private BackgroundWorker clockWorker;
    /// <summary>
    /// Signalled by the worker's completion so the public Dispose can block until the polling loop
    /// has stopped.
    /// </summary>
    private readonly ManualResetEvent clockDone;

    /// <summary>
    /// Latch set by an accepted Enter KeyDown and cleared by its KeyUp.
    /// </summary>
    private bool enterPressed;

    /// <summary>
    /// Time of the last accepted PlayCurrent, compared against for the 350 ms debounce.
    /// </summary>
    private DateTime lastTime;
    /// <summary>
    /// Last non-zero index shown by UpdateIndex; Undo moves the manager back to it.
    /// </summary>
    private int lastIndex;

    /// <summary>
    /// Set by LoadProject and null before it and after ClearProject; cue lookups in CellValueNeeded
    /// and the language list for extra columns come from here.
    /// </summary>
    private Project project;
    /// <summary>
    /// Y position for the next active-cue control: the sum of the current controls' heights plus a
    /// 1 px gap each.
    /// </summary>
    private int top;

    /// <summary>
    /// Setting it only invalidates the grid; the other-language preview columns are rebuilt against
    /// the new value on the next activation.
    /// </summary>
    public Language Language
    {
      get { return language; }
      set
      {
        // Compared by reference, so a distinct but equal Language instance still forces a redraw.
        bool languageChanged = !ReferenceEquals(language, value);
        language = value;

        // Update the associated data
        if (languageChanged)
          GrdData.Invalidate();
      }
    }

    /// <summary>
    /// Selects the row at index, focuses the grid and shows the 1-based position in TbxCurrent. It
    /// is called from Track_Changed and Manager_IndexChanged, possibly off the UI thread.
    /// </summary>
    private void UpdateIndex(int index)
    {
      if (InvokeRequired)
      {
        var d = new UpdateIndexCallback(UpdateIndex);

        // Invoke blocks the calling thread until the UI thread has run the update, so the caller
        // sees it done on return.
        Invoke(d, new object[] { index });
      }
      else
      {
        // With no rows there is nothing to select; show 0 and stop before Rows[0] is touched.
        if ((index == 0) && (GrdData.RowCount == 0))
        {
          TbxCurrent.Text = index.ToString(CultureInfo.InvariantCulture);
          return;
        }

        // Skips indexes the grid has no row for yet, as when the manager's count is ahead of
        // RowCount.
        if (index >= GrdData.RowCount)
          return;

        // After the two checks above, only a negative index reaches this message.
        if (index < 0 || index > (GrdData.RowCount - 1))
          MessageBox.Show("Error: invalid index at PlaybackForm (UpdateIndex).");

        // Selecting the row raises SelectionChanged, which scrolls so the row sits three rows
        // below the top.
        GrdData.Rows[index].Selected = true;
        GrdData.CurrentCell = GrdData.Rows[index].Cells[0];
        ActiveControl = GrdData;
            
        // Index 0 is not recorded, so Undo returns to the last non-zero position.
        if (index > 0)
          lastIndex = index;

        // Shown 1-based: index 4 displays "5".
        TbxCurrent.Text = (index + 1).ToString(CultureInfo.InvariantCulture);
      }
    }

    /// <summary>
    /// Writes the shared clock's time into TbxTime. It is called from the clock worker's thread, on
    /// index changes while the clock is stopped, and once on stop.
    /// </summary>
    private void UpdateTime()
    {
      if (InvokeRequired)
      {
        var d = new UpdateTimeCallback(UpdateTime);

        Invoke(d);
      }
      else
      {
        // The long is boxed into GetTimeValue, which reads it as milliseconds.
        long time = Clock.Instance.Time;

        TbxTime.Text = GetTimeValue(time);
      }
    }

    /// <summary>
    /// Stacks a control for a newly active handler in PnlActiveCues and, while recording, redraws
    /// that cue's row.
    /// </summary>
    private void AddHandler(PlaybackHandler handler)
    {
      if (InvokeRequired)
      {
        var d = new AddHandlerCallback(AddHandler);

        Invoke(d, new object[] { handler });
      }
      else
      {
        // Placed at the running offset; PnlActiveCues_ControlAdded then advances top, so the next
        // control lands below this one.
        var c = new PlaybackHandlerControl(handler, language)
        {
            Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
            TabStop = false,
            Top = top,
            Width = PnlActiveCues.Width
            
        };
        PnlActiveCues.Controls.Add(c);

        RefreshGrid(handler.Cue.Index);
      }
    }

    /// <summary>
    /// Removes the control that shows this handler; a handler with no control is ignored, so a
    /// duplicate removal does nothing.
    /// </summary>
    private void RemoveHandler(PlaybackHandler handler)
    {
      if (InvokeRequired)
      {
        var d = new RemoveHandlerCallback(RemoveHandler);

        Invoke(d, new object[] { handler });
      }
      else
      {
        // Only PlaybackHandlerControl children are searched, and the handler is compared with ==.
        var c = PnlActiveCues.Controls.OfType<PlaybackHandlerControl>()
          .FirstOrDefault(c1 => c1.Handler == handler);
        
        if (c == null)
            return;

        // Removed before Dispose so PnlActiveCues_ControlRemoved can still read the control's Top
        // and Height to reflow the rest.
        PnlActiveCues.Controls.Remove(c);

        RefreshGrid(handler.Cue.Index);

        c.Dispose();
      }
    }

    /// <summary>
    /// Hides Form.Font without the new modifier. Reading or setting it works on the grid's cell
    /// fonts, not on the form's own font.
    /// </summary>
    public Font Font
    {
      get { return GrdData.DefaultCellStyle.Font; }
      set
      {
        // Header text uses an italic copy of the font; cells use it unchanged.
        var headerFont = new Font(value, FontStyle.Italic);

        GrdData.DefaultCellStyle.Font = value;
        GrdData.ColumnHeadersDefaultCellStyle.Font = headerFont;
        GrdData.Invalidate();
      }
    }

    /// <summary>
    /// Builds the designer layout, applies the highlight colours and header menus, then subscribes
    /// to the shared manager. No project is loaded until LoadProject.
    /// </summary>
    public PlaybackForm()
    {
      // Created first so Dispose can wait on it whatever happens later in construction.
      clockDone = new ManualResetEvent(false);

      InitializeComponent();

      // Must follow InitializeComponent because it styles buttons and grid styles that
      // InitializeComponent creates.
      InitializeButtons();

      LblDiv.Visible = true;

      enterPressed = false;
      lastIndex = 0;

      // override default column height
      GrdData.RowTemplate.MinimumHeight = 28;
        
      // Covers only designer columns; other-language columns get the menu when created.
      SetContextMenu();


      // From here on, manager events reach this form even before any project is loaded.
      playbackmgr = PlaybackManager.Instance;

      playbackmgr.IndexChanged
        += Manager_IndexChanged;

      playbackmgr.HandlerAdded
       += Manager_HandlerAdded;
      playbackmgr.HandlerRemoved
       += Manager_HandlerRemoved;
      playbackmgr.PlaybackStatusChanged
       += Manager_StatusChanged;
    }

    /// <summary>
    /// Hides Component.Dispose rather than overriding it. It asks the clock worker to cancel, then
    /// waits until ClockWorker_RunWorkerCompleted sets clockDone, and resets the event so a later
    /// worker can be waited on again. The worker's last Invoke and its completion both run on this
    /// thread, so messages are let through while waiting.
    /// </summary>
    public void Dispose()
    {
      if (clockWorker != null)
      {
        clockWorker.CancelAsync();

        // Without pumping messages, the worker's blocked Invoke in UpdateTime could not return,
        // the loop would never see the cancel, and this wait would not end.
        while (clockDone.WaitOne(10) == false)
          Application.DoEvents();
        clockDone.Reset();
      }

      // Component.Dispose() calls Dispose(true), which unsubscribes from the manager and disposes
      // the components.
      base.Dispose();
    }

    /// <summary>
    /// Rebuilds the extra preview columns from scratch. All existing ones are removed, then one is
    /// added for each project language other than the current one.
    /// </summary>
    private void UpdateOtherLanguagePreviewColumns()
    {
        bool removed;
        // Removing a column breaks the foreach enumeration, so the scan restarts after each
        // removal until none is left.
        do
        {
            removed = false;

            foreach (DataGridViewColumn column in GrdData.Columns)
                if (ColumnIsOtherLanguagePreviewColumn(column))
                {
                    GrdData.Columns.Remove(column);

                    removed = true;
                    break;
                }
        } while (removed);

        // With no project loaded, the old columns are removed and none are added.
        if (project != null)
            foreach (Language language in project.Languages)
                if (this.language != language)
                {
                    // One column per language other than the current one. Its DataPropertyName is
                    // "Preview" plus the language Id, and CellValueNeeded strips that prefix to
                    // find the language again.
                    var column = new DataGridViewImageColumn{
                        HeaderText = "Preview (" + language.Id + ")",
                        DataPropertyName = "Preview" + language.Id,
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                        FillWeight = 50,
                        ImageLayout = DataGridViewImageCellLayout.Zoom,
                        Visible = otherLanguagePreviewsToolStripMenuItem.Checked,
                    };
                    // Gives the new header the same column menu that SetContextMenu gave the
                    // designer columns.
                    column.HeaderCell.ContextMenuStrip = StpContext;

                    GrdData.Columns.Add(column);
                }
    }

    /// <summary>
    /// Paints the main Preview column and every other-language column with the current background
    /// colour; Activated calls it after the rebuild so new columns are covered too.
    /// </summary>
    private void UpdatePreviewBackgroundColor()
    {
        foreach (DataGridViewColumn column in GrdData.Columns)
            if (ColumnIsPreviewColumn(column))
                column.DefaultCellStyle.BackColor = BackgroundColorManager.CurrentColor;
        
    }

    /// <summary>
    /// Changes only the other-language columns; the main Preview column keeps whatever the context
    /// menu set.
    /// </summary>
    private void SetOtherLanguagePreviewColumnsVisible(bool visible)
    {
        foreach (DataGridViewColumn column in GrdData.Columns)
            if (ColumnIsOtherLanguagePreviewColumn(column))
                column.Visible = visible;
    }

    /// <summary>
    /// Binds the form to a project: it stores the project, takes the default language, subscribes
    /// to the track and syncs the grid. A second call without ClearProject in between subscribes
    /// the track handlers again.
    /// </summary>
    public void LoadProject(Project project)
    {
      if (project == null)
        throw new ArgumentNullException("project");

      this.project = project;

      // Assigned to the field, bypassing the setter's redraw; Track_Changed below invalidates the
      // grid anyway.
      language = project.Languages.Default;

      Track track = project.Track;
      // Added and removed items resync the whole grid, while item state changes redraw one row.
      track.ItemAdded
        += Track_Changed;
      track.ItemRemoved
        += Track_Changed;
      track.ItemStateChanged
        += Track_ItemChanged;

      // Initial sync of rows, count, button panel and position.
      Track_Changed(this, StateEventArgs.Empty);
    }

    /// <summary>
    /// Unhooks from the current project's track, empties the active-cue panel and resyncs the grid
    /// from the manager. Language is cleared even when no project was loaded.
    /// </summary>
    public void ClearProject()
    {
      language = null;

      if (project == null)
        return;

      Track track = project.Track;
      track.ItemAdded
        -= Track_Changed;
      track.ItemRemoved
        -= Track_Changed;
      track.ItemStateChanged
        -= Track_ItemChanged;

      project = null;

      // Clear removes the controls one at a time, so ControlRemoved runs for each and keeps top in
      // step.
      PnlActiveCues.Controls.Clear();

      // The resync reads the manager's Count and Index, not the project.
      Track_Changed(this, StateEventArgs.Empty);
    }

    private bool ColumnIsOtherLanguagePreviewColumn(DataGridViewColumn column)
    {
        // The bare "Preview" column belongs to the current language; any longer name with that
        // prefix belongs to another one.
        return column.DataPropertyName.StartsWith("Preview") && column.DataPropertyName != "Preview";
    }

    /// <summary>
    /// Matches the main Preview column and every other-language one.
    /// </summary>
    private bool ColumnIsPreviewColumn(DataGridViewColumn column)
    {
        return column.DataPropertyName.StartsWith("Preview");
    }

    /// <summary>
    /// Value must be a boxed bool; any other type throws at the cast.
    /// </summary>
    private static Image GetPlaybackEnabledImage(object value)
    {
      return ((bool)value == false)
        ? Resources.Error
        : Resources.Ok;
    }

    /// <summary>
    /// Same boxed-bool rule as GetPlaybackEnabledImage; false gives a blank image.
    /// </summary>
    private static Image GetMuteImage(object value)
    {
      return ((bool)value == false)
        ? Resources.Empty
        : Resources.Cue_MuteEnabled_White;
    }

    /// <summary>
    /// Same boxed-bool rule; false gives a blank image.
    /// </summary>
    private static Image GetMarkerImage(object value)
    {
      return ((bool)value == false)
        ? Resources.Empty
        : Resources.Cue_MarkerEnabled_White;
    }

    /// <summary>
    /// Value must be a boxed long of milliseconds. Example: 3723004 gives "1:02:03.004".
    /// </summary>
    private static String GetTimeValue(object value)
    {
      var val = (long)value;
      // The (int) cast keeps only the low 32 bits, so values must fit an int, about 24.8 days of
      // milliseconds.
      var timespan = new TimeSpan(0, 0, 0, 0, (int)val);

      // Hours is the hour component only, so whole days drop out: 90000000 ms (25 h) shows
      // "1:00:00.000".
      return String.Format("{0}:{1:00}:{2:00}.{3:000}", timespan.Hours,
        timespan.Minutes, timespan.Seconds, timespan.Milliseconds);
    }

    /// <summary>
    /// Exact type match, so subclasses of these cue types get the empty image.
    /// </summary>
    private static Image GetTypeImage(object value)
    {
      // Value is the cue's runtime Type, supplied by the Type case in CellValueNeeded.
      if (value.Equals(typeof(AudioCue)))
        return Resources.Audio_Inv_Small;

      if (value.Equals(typeof(TextCue)))
        return Resources.Caption_Inv_Small;

      if (value.Equals(typeof(AudioCaptureCue)))
        return Resources.AudioCapture_Inv_Small;

      if (value.Equals(typeof(ImageCue)))
        return Resources.ImageCueInverted;

      return Resources.Empty;
    }

    /// <summary>
    /// Trims text to roughly what its cell holds. It measures the text in the grid font, adds 10%,
    /// derives an average character width and cuts by that.
    /// </summary>
    private String FitInfo(object value, DataGridViewCell cell)
    {
      String info = value.ToString();
      // Empty text returns at once, which also keeps the per-character division below away from a
      // zero length.
      if (info.Length <= 0)
        return String.Empty;

      Font font = GrdData.DefaultCellStyle.Font;
      int cellWidth = cell.Size.Width;

      // Example: a 20-char info that measures 200 px gives width 220 and 11 px per char. In a 100
      // px cell, about 9 chars fit, and 1.85 × 9.09 = 16.8 < 20, so 220 ≥ 185 yields the first 16
      // chars plus "...".
      double width = TextRenderer.MeasureText(info, font).Width * 1.1;
      double charWidth = width / info.Length;
      double result = cellWidth / charWidth;

      // 1.85 acts as both the threshold and the cut factor: text narrower than 1.85 cell widths is
      // kept whole.
      var ratio = 1.85;

      // The cut length is capped at the text length so Substring cannot run past the end.
      double last = (ratio * result) > info.Length ? info.Length : ratio * result;

      return (width < ratio * cellWidth)
        ? info
        : info.Substring(0, (int)last) + "...";
    }

    private void MoveToBegin()
    {
      playbackmgr.MoveTo(0);
    }

    private void MoveToPrevious()
    {
      playbackmgr.MoveToPrevious();
    }

    private void MoveToNext()
    {
      playbackmgr.MoveToNext();
    }

    /// <summary>
    /// Moves to the row the operator selected in the grid, which can differ from the manager's
    /// index. Nothing happens with no selection.
    /// </summary>
    private void Jump()
    {
      if (GrdData.SelectedRows.Count < 1)
        return;

      // MultiSelect is off, so at most one row is selected.
      int index = GrdData.SelectedRows[0].Index;

      playbackmgr.MoveTo(index);
    }

    /// <summary>
    /// The box is 1-based. Non-numeric or out-of-range text is replaced by the current position and
    /// nothing moves.
    /// </summary>
    private void MoveToIndex()
    {
      int index;
      if (int.TryParse(TbxCurrent.Text, out index) == false)
      {
        index = playbackmgr.Index + 1;
        TbxCurrent.Text = index.ToString(CultureInfo.InvariantCulture);

        return;
      }

      // Converts the typed value to zero-based: "1" means index 0.
      --index;

      // With a count of 0, every index is out of range.
      if (index < 0 || index > (playbackmgr.Count - 1))
      {
        index = playbackmgr.Index + 1;
        TbxCurrent.Text = index.ToString(CultureInfo.InvariantCulture);

        return;
      }

      playbackmgr.MoveTo(index);
    }

    private void PlayCurrent()
    {
      DateTime time = DateTime.Now;

      // Presses within 350 ms of the last accepted one are dropped. lastTime starts at
      // DateTime.MinValue, so the first press always passes.
      if ((time - lastTime).TotalMilliseconds < 350.0)
        return;

      lastTime = time;

      playbackmgr.PlayCurrentCue();
    }

    /// <summary>
    /// Moves to lastIndex, which stays 0 until UpdateIndex has shown a non-zero index.
    /// </summary>
    private void Undo()
    {
      playbackmgr.MoveTo(this.lastIndex);
    }

    private void Reset()
    {
      playbackmgr.Reset();
    }

    private void Stop()
    {
      playbackmgr.Stop();
    }

    private void Play()
    {
      playbackmgr.Play();
    }

    private void Record()
    {
      playbackmgr.Record();
    }

    /// <summary>
    /// Also reached from the BtnStopAll click; focus goes back to the grid afterwards.
    /// </summary>
    private void StopAll()
    {
      playbackmgr.StopHandlers();

      ActiveControl = GrdData;
    }

    /// <summary>
    /// Recognised keys report handled even when their button is disabled, so they never fall
    /// through to the grid. Focus moves to the grid unless the operator is typing in TbxCurrent.
    /// </summary>
    private bool HandleControlKey(int key)
    {
      bool handled = false;

      // Runs before the switch, so every key that reaches here, recognised or not, pulls focus to
      // the grid unless the box is being typed in.
      if (TbxCurrent.Focused == false)
        GrdData.Focus();

      // The key is KeyEventArgs.KeyValue, the key code without modifiers, so Shift+Tab also
      // matches Keys.Tab.
      switch ((Keys)key)
      {
        // Confirm
        case Keys.Enter:
          {
            handled = true;

            // From the grid Enter fires the current cue; from the text box it commits the typed
            // position. Never both.
            if (BtnAction.Enabled && TbxCurrent.Focused == false)
              PlayCurrent();

            if (TbxCurrent.Focused)
              MoveToIndex();
          }
          break;

        // Previous
        case Keys.Subtract:
        // The keypad and main-keyboard variants map to the same action.
        case Keys.OemMinus:
          {
            handled = true;

            if (BtnPrevious.Enabled && TbxCurrent.Focused == false)
              MoveToPrevious();
          }
          break;

        // Next
        case Keys.Add:
        case Keys.Oemplus:
          {
            handled = true;
            
            if (BtnNext.Enabled && TbxCurrent.Focused == false)
              MoveToNext();
          }
          break;

        // Jump
        case Keys.Space:
          {
            handled = true;

            if (BtnJump.Enabled && TbxCurrent.Focused == false)
              Jump();
          }
          break;
          
        // Backspace is reported handled but has no action of its own here.
        case Keys.Back:
          handled = true;
          break;
          
        // Tab toggles focus between the position box and the grid only.
        case Keys.Tab:{
          handled = true;

          if (TbxCurrent.Focused == false)
            TbxCurrent.Focus();
          else
            GrdData.Focus();
          
          break;
        }

        // Repeat
        case Keys.Decimal:
        case Keys.OemPeriod:
          // Unlike the other actions, Undo runs even while TbxCurrent has focus and is not gated
          // on a button's Enabled state.
          handled = true;

          Undo();

          break;
      }

      return handled;
    }

    /// <summary>
    /// Digits are left to TbxCurrent while it has focus. Keys 1 to 9 stop the handler at zero-based
    /// slot digit − 1 (key 3 stops slot 2); 0 stops all handlers.
    /// </summary>
    private bool HandleNumericKey(Keys key)
    {
      if (TbxCurrent.Focused)
        return false;

      int numb;
      // D1 to D9 and NumPad1 to NumPad9 are contiguous ranges, so subtracting the first key gives
      // 0 to 8: NumPad4 gives 3.
      if (key >= Keys.D1 && key <= Keys.D9)
        numb = key - Keys.D1;
      else if (key >= Keys.NumPad1 && key <= Keys.NumPad9)
        numb = key - Keys.NumPad1;
      else
      {
        if (key == Keys.D0 || key == Keys.NumPad0)
        {
          // stop all handlers
          playbackmgr.StopHandlers();

          return true;
        }

        return false;
      }

      // The slot number is passed as is; whether such a slot exists is left to the manager.
      playbackmgr.StopHandler(numb);

      return true;
    }


    /// <summary>
    /// Gives every transport button's pressed state and the grid selection the highlight colour
    /// from settings; PlaybackForm_Activated re-reads the grid colours on each activation.
    /// </summary>
    private void InitializeButtons()
    {
      Color highlightColor = Settings.Default.UI_Highlight;

      BtnAction.FlatAppearance.MouseDownBackColor = highlightColor;
      BtnStopAll.FlatAppearance.MouseDownBackColor = highlightColor;
      BtnBegin.FlatAppearance.MouseDownBackColor = highlightColor;
      BtnPrevious.FlatAppearance.MouseDownBackColor = highlightColor;
      BtnNext.FlatAppearance.MouseDownBackColor = highlightColor;
      BtnJump.FlatAppearance.MouseDownBackColor = highlightColor;
      BtnReset.FlatAppearance.MouseDownBackColor = highlightColor;
      BtnStop.FlatAppearance.MouseDownBackColor = highlightColor;
      BtnPlay.FlatAppearance.MouseDownBackColor = highlightColor;
      BtnRecord.FlatAppearance.MouseDownBackColor = highlightColor;

      GrdData.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      GrdData.DefaultCellStyle.SelectionBackColor = highlightColor;
    }

    /// <summary>
    /// Index is the handler's cue index, used directly as a grid row.
    /// </summary>
    private void RefreshGrid(int index)
    {
      // Rows are redrawn for handler changes only while recording.
      if (playbackmgr.PlaybackStatus != PlaybackStatus.Recording)
        return;

      GrdData.InvalidateRow(index);
    }


    /// <summary>
    /// Starts the polling loop in ClockWorker_DoWork on a pool thread and hooks completion so the
    /// field is cleared and clockDone is set when the loop ends.
    /// </summary>
    private void RunClockWorker()
    {
      // At most one clock worker runs; repeated Playing/Recording events reuse it.
      if (clockWorker != null)
        return;

      clockWorker = new BackgroundWorker
      {
        WorkerSupportsCancellation = true,
        WorkerReportsProgress = false,
      };

      clockWorker.DoWork
        += ClockWorker_DoWork;

      clockWorker.RunWorkerCompleted
        += ClockWorker_RunWorkerCompleted;

      clockWorker.RunWorkerAsync();
    }

    /// <summary>
    /// Only requests cancellation; the loop notices after its current sleep and update, then
    /// completion clears the field.
    /// </summary>
    private void CancelClockWorker()
    {
      // With no worker running, one update makes the stopped display show the final time.
      if (clockWorker == null)
      {
        UpdateTime();
        return;
      }

      clockWorker.CancelAsync();
    }

    /// <summary>
    /// Gives every column currently in the grid the StpContext header menu.
    /// </summary>
    private void SetContextMenu()
    {
      foreach (DataGridViewColumn colums in GrdData.Columns)
        colums.HeaderCell.ContextMenuStrip = StpContext;
    }

    public void RefreshInterfaceMode()
    {
      // Designer columns are reset to visible before the controller applies its mode, while
      // other-language columns keep the visibility set by their menu item.
      foreach (DataGridViewColumn columns in GrdData.Columns)
        if (ColumnIsOtherLanguagePreviewColumn(columns) == false)
            columns.Visible = true;

      InterfaceModeController.Refresh(GrdData, StpContext, false);
    }

    private void Form_FormClosing(object s, FormClosingEventArgs e)
    {
      // Closing by the user only hides the form so it can be shown again with its state; it is
      // released through an explicit Dispose, or closed by an application exit or Windows shutdown.
      if (e.CloseReason != CloseReason.UserClosing)
        return;
      e.Cancel = true;
      Hide();
    }

    /// <summary>
    /// The designer sets KeyPreview, so this sees keys before the focused control does.
    /// </summary>
    private void Form_KeyDown(object s, KeyEventArgs e)
    {
      // Enter acts once per physical press: auto-repeat KeyDowns are swallowed until Form_KeyUp
      // clears enterPressed, so holding Enter cannot fire cue after cue.
      if (e.KeyCode == Keys.Enter)
      {
        if (enterPressed == false)
        {
          enterPressed = true;

          e.Handled = HandleControlKey(e.KeyValue);
          
        }
        else
        {
          e.SuppressKeyPress = true;
        }

        return;
      }

      // A digit that HandleNumericKey declines, as while TbxCurrent has focus, is left unhandled
      // so the text box receives it.
      if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) ||
        (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9))
      {
        e.Handled = HandleNumericKey(e.KeyCode);
        return;
      }

      e.Handled = HandleControlKey(e.KeyValue);
    }

    /// <summary>
    /// Clears the Enter latch whatever control has focus, since the form previews keys.
    /// </summary>
    private void Form_KeyUp(object s, KeyEventArgs e)
    {
      if (e.KeyValue != (int)Keys.Enter)
        return;

      e.Handled = true;
      enterPressed = false;
    }

    /// <summary>
    /// Runs on a pool thread. The cancel flag is read before each sleep, so a cancel takes effect
    /// within about one sleep plus one update.
    /// </summary>
    private void ClockWorker_DoWork(object s, DoWorkEventArgs e)
    {
      while (clockWorker.CancellationPending == false)
      {
        // About ten updates a second. UpdateTime waits on the UI thread through Invoke.
        Thread.Sleep(99);

        UpdateTime();
      }
    }

    private void ClockWorker_RunWorkerCompleted(object s, RunWorkerCompletedEventArgs e)
    {
      // Clearing the field lets RunClockWorker start a fresh worker; Set releases a waiting
      // Dispose.
      if (clockWorker == null)
        return;

      clockWorker.Dispose();
      clockWorker = null;

      clockDone.Set();
    }

    private void Manager_IndexChanged(object s, EventArgs e)
    {
      // Force updates time if the clock isn't running
      if (Clock.Instance.IsRunning == false)
        UpdateTime();

      // May run on any thread; UpdateIndex marshals itself.
      UpdateIndex(playbackmgr.Index);
    }

    private void Track_Changed(object s, StateEventArgs e)
    {
      // In virtual mode, RowCount drives how many rows ask CellValueNeeded for values.
      bool hasCues = (playbackmgr.Count > 0);

      GrdData.Invalidate();
      PnlButtons.Enabled = hasCues;
      GrdData.RowCount = playbackmgr.Count;

      TbxCount.Text = playbackmgr.Count.ToString(CultureInfo.InvariantCulture);

      // Reselects the manager's position now that the row count matches.
      UpdateIndex(playbackmgr.Index);
    }

    /// <summary>
    /// e.Index is used as the grid row, so track order and row order must match.
    /// </summary>
    private void Track_ItemChanged(object s, StateEventArgs e)
    {
      GrdData.InvalidateRow(e.Index);
    }

    /// <summary>
    /// The sender is the handler itself; any other sender is ignored.
    /// </summary>
    private void Manager_HandlerAdded(object s, EventArgs e)
    {
      var handler = s as PlaybackHandler;
      if (handler == null)
        return;

      AddHandler(handler);
    }

    private void Manager_HandlerRemoved(object s, EventArgs e)
    {
      var handler = s as PlaybackHandler;
      if (handler == null)
        return;

      RemoveHandler(handler);
    }

    /// <summary>
    /// Re-runs itself synchronously on the UI thread with the same sender and args, then starts or
    /// stops the clock worker and recolours Play and Record. Any other status value falls through
    /// the switch with no change.
    /// </summary>
    private void Manager_StatusChanged(object s, EventArgs e)
    {
      if (InvokeRequired)
      {
        Invoke(new EventHandler<EventArgs>(Manager_StatusChanged), s, e);
        return;
      }

      switch (playbackmgr.PlaybackStatus)
      {
        case PlaybackStatus.Stopped:
          // update the time, the iteration may never update the time since
          // the method is called when the cancelling request is made, but 
          // after the last update...
          CancelClockWorker();

          BtnPlay.BackColor = Color.Black;
          BtnRecord.BackColor = Color.Black;
          break;

        // Playing and Recording both start the worker; RunClockWorker ignores a second start, so
        // switching between them keeps a single loop.
        case PlaybackStatus.Playing:
          RunClockWorker();

          BtnPlay.BackColor = Settings.Default.UI_Highlight;
          BtnRecord.BackColor = Color.Black;
          break;

        case PlaybackStatus.Recording:
          RunClockWorker();

          BtnPlay.BackColor = Color.Black;
          BtnRecord.BackColor = Settings.Default.UI_Highlight;
          break;
      }
    }

    private void PnlActiveCues_ControlAdded(object s, ControlEventArgs e)
    {
      // The extra 1 px is the gap between stacked controls.
      top += (e.Control.Height + 1);
    }

    /// <summary>
    /// Restacks, in collection order, every control at or below the removed one's old Top, starting
    /// from that position; controls above it keep their place. Example: removing a 40 px control at
    /// Top 41 moves 40 px controls at 82 and 123 to 41 and 82.
    /// </summary>
    private void PnlActiveCues_ControlRemoved(object s, ControlEventArgs e)
    {
      // Keeps top equal to the stacked height after the removal.
      top -= (e.Control.Height + 1);

      // rearrange controls
      int offset = e.Control.Top;
      int last = offset;
      foreach (Control c in PnlActiveCues.Controls)
      {
        if (c.Top < offset)
          continue;

        c.Top = last;
        last += (c.Height + 1);
      }
    }

    private void BtnStopAll_Click(object s, EventArgs e)
    {
      StopAll();
    }

    /// <summary>
    /// Supplies raw values for the virtual grid. Other-language previews are found by language Id,
    /// a few named properties are read directly, and any other column goes through cue.GetProperty
    /// with its DataPropertyName.
    /// </summary>
    private void GrdData_CellValueNeeded(object s, DataGridViewCellValueEventArgs e)
    {
        if (playbackmgr.Count < 1)
            return;

        // Rows past the manager's count get no value.
        if ((playbackmgr.Count - 1) < e.RowIndex)
            return;

        // Only visible rows are computed; off-screen cells stay empty until scrolled into view.
        if (GrdData.Rows[e.RowIndex].Displayed == false)
            return;

        // The row index is used directly as the track index.
        Cue cue = project.Track[e.RowIndex];

        string property = GrdData.Columns[e.ColumnIndex].DataPropertyName;

        if (property.StartsWith("Preview") && property != "Preview")
        {
            // A column named "Preview" plus an Id, such as "PreviewX", passes "X" to Find.
            e.Value = cue.GetPreview(project.Languages.Find(property.Substring("Preview".Length)));

            return;
        }

        switch (property)
        {
            case "Type":
                // The runtime Type, which CellFormatting turns into an icon through GetTypeImage.
                e.Value = cue.GetType();
                break;

            case "Info":
                e.Value = cue.GetInfo(language);
                break;

            case "Index":
                // Index column is 1-based, matching TbxCurrent.
                e.Value = e.RowIndex + 1;
                break;

            case "Preview":
                e.Value = cue.GetPreview(language);
                break;

            default:
                // Enabled, Mute, Marker, Start and End arrive through here and are turned into
                // display values in CellFormatting.
                e.Value = cue.GetProperty(property);
                break;
        }
    }

    /// <summary>
    /// Converts raw values into display values by column property. Preview columns only get their
    /// selection colour, and the grid gets a raised border.
    /// </summary>
    private void GrdData_CellFormatting(object s, DataGridViewCellFormattingEventArgs e)
    {
      if (playbackmgr.Count < 1)
        return;

      if ((playbackmgr.Count - 1) < e.RowIndex)
        return;

      if (GrdData.Rows[e.RowIndex].Displayed == false)
        return;

      // Reads the cue through ProjectManager.Instance.Project; only the End case below uses it.
      Cue cue = ProjectManager.Instance.Project.Track[e.RowIndex];

      string property = GrdData.Columns[e.ColumnIndex].DataPropertyName;
        
        if (property.StartsWith("Preview"))
        {
            e.CellStyle.SelectionBackColor = Settings.Default.UI_CaptionHighlight;
            // Sets the border style for the whole grid, not just this cell.
            GrdData.CellBorderStyle = DataGridViewCellBorderStyle.Raised;

            return;
        }

      switch (property)
      {
        case "Enabled":
          e.Value = GetPlaybackEnabledImage(e.Value);
          break;

        case "Mute":
          e.Value = GetMuteImage(e.Value);
          e.FormattingApplied = true;
          break;

        case "Marker":
          e.Value = GetMarkerImage(e.Value);
          e.FormattingApplied = true;
          break;

        case "Type":
          e.Value = GetTypeImage(e.Value);
          e.FormattingApplied = true;
          break;

        case "Start":
          e.Value = GetTimeValue(e.Value);
          e.FormattingApplied = true;
          break;

        case "End":
          // A dynamic cue whose end is still 0 shows "---" instead of a time.
          e.Value = (cue.IsDynamic == true && cue.End == 0)
            ? "---"
            : GetTimeValue(e.Value);
          e.FormattingApplied = true;
          break;

        case "Info":
            {
                // The Info column wraps per its designer style, so trimmed text may still take
                // several lines.
                e.Value = FitInfo(e.Value, GrdData[e.ColumnIndex, e.RowIndex]);

                break;
            }

        case "Index":
            // Index values are ints; FitInfo works on their string form.
            e.Value = FitInfo(e.Value, GrdData[e.ColumnIndex, e.RowIndex]);
            e.FormattingApplied = true;
            break;
          
      }
    }

    private void GrdData_SelectionChanged(object s, EventArgs e)
    {
      if (GrdData.SelectedRows.Count == 0)
        return;

      // Keeps three rows of context above the selection. Selecting row 10 scrolls row 7 to the
      // top; rows 0 to 2 scroll to 0.
      int index = GrdData.SelectedRows[0].Index - 3;
      GrdData.FirstDisplayedScrollingRowIndex
        = index < 0 ? 0 : index;
    }

    /// <summary>
    /// Commits the typed position when Enter's carriage return arrives, using the same parse,
    /// 1-based conversion and range rules as MoveToIndex.
    /// </summary>
    private void TbxCurrent_KeyPress(object s, KeyPressEventArgs e)
    {
      if (e.KeyChar != '\r')
        return;

      int index;
      if (int.TryParse(TbxCurrent.Text, out index) == false)
      {
        TbxCurrent.Text
            = (playbackmgr.Index + 1).ToString(CultureInfo.InvariantCulture);

        return;
      }

      --index;

      if (index < 0 || index > (playbackmgr.Count - 1))
      {
        TbxCurrent.Text
            = (playbackmgr.Index + 1).ToString(CultureInfo.InvariantCulture);

        return;
      }

      playbackmgr.MoveTo(index);
    }

    /// <summary>
    /// Uncommitted text is discarded; leaving the box always shows the manager's position.
    /// </summary>
    private void TbxCurrent_Leave(object s, EventArgs e)
    {
      int index = playbackmgr.Index + 1;
      TbxCurrent.Text = index.ToString(CultureInfo.InvariantCulture);
    }

    private void BtnBegin_Click(object s, EventArgs e)
    {
      MoveToBegin();
    }

    private void BtnPrevious_Click(object s, EventArgs e)
    {
      MoveToPrevious();
    }

    private void BtnJump_Click(object s, EventArgs e)
    {
      Jump();
    }

    private void BtnNext_Click(object s, EventArgs e)
    {
      MoveToNext();
    }

    /// <summary>
    /// Clicks share PlayCurrent's 350 ms debounce with the Enter key.
    /// </summary>
    private void BtnAction_Click(object s, EventArgs e)
    {
      PlayCurrent();
    }

    private void BtnReset_Click(object s, EventArgs e)
    {
      Reset();
    }

    private void BtnStop_Click(object s, EventArgs e)
    {
      Stop();
    }

    private void BtnPlay_Click(object s, EventArgs e)
    {
      Play();
    }

    private void BtnRecord_Click(object s, EventArgs e)
    {
      Record();
    }

    private void StpContextItm_Click(object sender, EventArgs e)
    {
      var menuItem = sender as ToolStripMenuItem;
      if (menuItem == null)
        return;
      // The item's position in StpContext tells the controller which column to toggle.
      InterfaceModeController.ColumnVisibilityChange(GrdData, StpContext,
        StpContext.Items.IndexOf(menuItem), false);
    }

    private void PlaybackForm_Activated(object sender, EventArgs e)
    {
        GrdData.DefaultCellStyle.SelectionBackColor = Settings.Default.UI_Highlight;
        GrdData.RowHeadersDefaultCellStyle.SelectionBackColor = Settings.Default.UI_Highlight;

        // Columns are rebuilt on every activation so they follow language and background color
        // changes made while the window was inactive.
        UpdateOtherLanguagePreviewColumns();
        UpdatePreviewBackgroundColor();
    }

    private void otherLanguagePreviewsToolStripMenuItem_Click(object sender, EventArgs e)
    {
        var menuItem = sender as ToolStripMenuItem;

        // Toggled by hand, then applied to every other-language column.
        menuItem.Checked = !menuItem.Checked;

        SetOtherLanguagePreviewColumnsVisible(menuItem.Checked);
    }

    /// <summary>
    /// Both menu handlers delegate to the main window's single instance.
    /// </summary>
    private void showDisplayWindowsToolStripMenuItem_Click(object sender, EventArgs e)
    {
        Norvovex.View.MainForm.Instance.ShowDisplayWindows();
    }

    private void inmediatoToolStripMenuItem_Click(object sender, EventArgs e)
    {
        Norvovex.View.MainForm.Instance.ShowImmediateWindow();
    }

    #region Designer Code

    /// <summary>
    /// Delegate types for Invoke, used to re-enter AddHandler, RemoveHandler, UpdateIndex and
    /// UpdateTime on the UI thread.
    /// </summary>
    private delegate void AddHandlerCallback(PlaybackHandler handler);

    private delegate void RemoveHandlerCallback(PlaybackHandler handler);

    private delegate void UpdateIndexCallback(int index);

    private delegate void UpdateTimeCallback();
    #endregion

    /// <summary>
    /// Manager unsubscription and component disposal happen only when disposing is true; the public
    /// Dispose reaches this through base.Dispose().
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // The manager outlives the window.
        if (disposing) {
            playbackmgr.IndexChanged -= Manager_IndexChanged;
            playbackmgr.HandlerAdded -= Manager_HandlerAdded;
            playbackmgr.HandlerRemoved -= Manager_HandlerRemoved;
            playbackmgr.PlaybackStatusChanged -= Manager_StatusChanged;
        }
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code


    ///<summary> Required designer variable. </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Virtual-mode grid; the cell handlers match its columns by DataPropertyName, not by column
    /// name.
    /// </summary>
    private System.Windows.Forms.DataGridView GrdData;
    private System.Windows.Forms.Panel PnlButtons;
    private System.Windows.Forms.Button BtnBegin;
    private System.Windows.Forms.TextBox TbxCount;
    private System.Windows.Forms.Button BtnPrevious;
    private System.Windows.Forms.Label LblDiv;
    private System.Windows.Forms.Button BtnJump;
    /// <summary>
    /// Editable 1-based position box: KeyPress commits on Enter and Leave restores the manager's
    /// position.
    /// </summary>
    private System.Windows.Forms.TextBox TbxCurrent;
    private System.Windows.Forms.Button BtnNext;
    private System.Windows.Forms.TextBox TbxTime;
    private System.Windows.Forms.Button BtnPlay;
    private System.Windows.Forms.Button BtnStop;
    private System.Windows.Forms.Button BtnRecord;

    private System.Windows.Forms.Button BtnAction;
    private System.Windows.Forms.SplitContainer SplMain;
    private System.Windows.Forms.Panel PnlCueList;
    private System.Windows.Forms.Panel PnlCueControl;
    private System.Windows.Forms.Button BtnStopAll;
    private System.Windows.Forms.Panel PnlOuter;
    private System.Windows.Forms.Panel PnlInner;
    private System.Windows.Forms.Panel PnlPanel1Title;
    private System.Windows.Forms.Label LblPanel1Title;
    /// <summary>
    /// Holds one PlaybackHandlerControl per active handler, stacked using the top field.
    /// </summary>
    private System.Windows.Forms.Panel PnlActiveCues;
    private System.Windows.Forms.Button BtnReset;
    /// <summary>
    /// Header menu; an item's position in it is passed to InterfaceModeController as the column to
    /// toggle.
    /// </summary>
    private System.Windows.Forms.ContextMenuStrip StpContext;
    private System.Windows.Forms.ToolStripMenuItem ItmStart;
    private System.Windows.Forms.ToolStripMenuItem ItmEnd;
    private System.Windows.Forms.ToolStripMenuItem ItmInfo;
    private System.Windows.Forms.ToolStripMenuItem ItmPreview;
    private ToolStripMenuItem otherLanguagePreviewsToolStripMenuItem;
    private MenuStrip mainMenuStrip;
    private ToolStripMenuItem mostrarVentanasToolStripMenuItem;
    private ToolStripMenuItem showDisplayWindowsToolStripMenuItem;
    private ToolStripMenuItem inmediatoToolStripMenuItem;
    private DataGridViewTextBoxColumn PbxIndex;
    private ToolStripMenuItem checkToolstripItem;
    private ToolStripMenuItem markerToolstripItem;
    private ToolStripMenuItem muteToolStripItem;
    private DataGridViewImageColumn PbxEnabled;
    private DataGridViewImageColumn PbxMarker;
    private DataGridViewImageColumn PbxMute;
    private DataGridViewImageColumn PbxType;
    private DataGridViewTextBoxColumn TbxStart;
    private DataGridViewTextBoxColumn TbxEnd;
    private DataGridViewTextBoxColumn TbxInfo;
    private DataGridViewImageColumn PbxPreview;

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlaybackForm));
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
        this.SplMain = new System.Windows.Forms.SplitContainer();
        this.PnlCueList = new System.Windows.Forms.Panel();
        this.PnlPanel1Title = new System.Windows.Forms.Panel();
        this.LblPanel1Title = new System.Windows.Forms.Label();
        this.PnlActiveCues = new System.Windows.Forms.Panel();
        this.PnlCueControl = new System.Windows.Forms.Panel();
        this.BtnStopAll = new System.Windows.Forms.Button();
        this.GrdData = new System.Windows.Forms.DataGridView();
        this.PnlButtons = new System.Windows.Forms.Panel();
        this.PnlOuter = new System.Windows.Forms.Panel();
        this.PnlInner = new System.Windows.Forms.Panel();
        this.TbxCount = new System.Windows.Forms.TextBox();
        this.BtnAction = new System.Windows.Forms.Button();
        this.BtnBegin = new System.Windows.Forms.Button();
        this.BtnPrevious = new System.Windows.Forms.Button();
        this.BtnJump = new System.Windows.Forms.Button();
        this.BtnNext = new System.Windows.Forms.Button();
        this.TbxCurrent = new System.Windows.Forms.TextBox();
        this.LblDiv = new System.Windows.Forms.Label();
        this.BtnReset = new System.Windows.Forms.Button();
        this.BtnStop = new System.Windows.Forms.Button();
        this.BtnPlay = new System.Windows.Forms.Button();
        this.BtnRecord = new System.Windows.Forms.Button();
        this.TbxTime = new System.Windows.Forms.TextBox();
        this.StpContext = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.checkToolstripItem = new System.Windows.Forms.ToolStripMenuItem();
        this.markerToolstripItem = new System.Windows.Forms.ToolStripMenuItem();
        this.muteToolStripItem = new System.Windows.Forms.ToolStripMenuItem();
        this.ItmStart = new System.Windows.Forms.ToolStripMenuItem();
        this.ItmEnd = new System.Windows.Forms.ToolStripMenuItem();
        this.ItmInfo = new System.Windows.Forms.ToolStripMenuItem();
        this.ItmPreview = new System.Windows.Forms.ToolStripMenuItem();
        this.otherLanguagePreviewsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
        this.mostrarVentanasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showDisplayWindowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.inmediatoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.PbxIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.PbxEnabled = new System.Windows.Forms.DataGridViewImageColumn();
        this.PbxMarker = new System.Windows.Forms.DataGridViewImageColumn();
        this.PbxMute = new System.Windows.Forms.DataGridViewImageColumn();
        this.PbxType = new System.Windows.Forms.DataGridViewImageColumn();
        this.TbxStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.TbxEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.TbxInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.PbxPreview = new System.Windows.Forms.DataGridViewImageColumn();
        ((System.ComponentModel.ISupportInitialize)(this.SplMain)).BeginInit();
        this.SplMain.Panel1.SuspendLayout();
        this.SplMain.Panel2.SuspendLayout();
        this.SplMain.SuspendLayout();
        this.PnlCueList.SuspendLayout();
        this.PnlPanel1Title.SuspendLayout();
        this.PnlCueControl.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.GrdData)).BeginInit();
        this.PnlButtons.SuspendLayout();
        this.PnlOuter.SuspendLayout();
        this.PnlInner.SuspendLayout();
        this.StpContext.SuspendLayout();
        this.mainMenuStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // SplMain
        // 
        resources.ApplyResources(this.SplMain, "SplMain");
        this.SplMain.BackColor = System.Drawing.Color.White;
        this.SplMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
        this.SplMain.Name = "SplMain";
        // 
        // SplMain.Panel1
        // 
        resources.ApplyResources(this.SplMain.Panel1, "SplMain.Panel1");
        this.SplMain.Panel1.BackColor = System.Drawing.Color.White;
        this.SplMain.Panel1.Controls.Add(this.PnlCueList);
        this.SplMain.Panel1.Controls.Add(this.PnlCueControl);
        // 
        // SplMain.Panel2
        // 
        resources.ApplyResources(this.SplMain.Panel2, "SplMain.Panel2");
        this.SplMain.Panel2.BackColor = System.Drawing.Color.White;
        this.SplMain.Panel2.Controls.Add(this.GrdData);
        this.SplMain.Panel2.Controls.Add(this.PnlButtons);
        // 
        // PnlCueList
        // 
        resources.ApplyResources(this.PnlCueList, "PnlCueList");
        this.PnlCueList.BackColor = System.Drawing.Color.Black;
        this.PnlCueList.Controls.Add(this.PnlPanel1Title);
        this.PnlCueList.Controls.Add(this.PnlActiveCues);
        this.PnlCueList.Name = "PnlCueList";
        // 
        // PnlPanel1Title
        // 
        resources.ApplyResources(this.PnlPanel1Title, "PnlPanel1Title");
        this.PnlPanel1Title.BackColor = System.Drawing.Color.White;
        this.PnlPanel1Title.Controls.Add(this.LblPanel1Title);
        this.PnlPanel1Title.Name = "PnlPanel1Title";
        // 
        // LblPanel1Title
        // 
        resources.ApplyResources(this.LblPanel1Title, "LblPanel1Title");
        this.LblPanel1Title.BackColor = System.Drawing.Color.Black;
        this.LblPanel1Title.ForeColor = System.Drawing.Color.White;
        this.LblPanel1Title.Name = "LblPanel1Title";
        // 
        // PnlActiveCues
        // 
        resources.ApplyResources(this.PnlActiveCues, "PnlActiveCues");
        this.PnlActiveCues.Name = "PnlActiveCues";
        this.PnlActiveCues.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.PnlActiveCues_ControlAdded);
        this.PnlActiveCues.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.PnlActiveCues_ControlRemoved);
        // 
        // PnlCueControl
        // 
        resources.ApplyResources(this.PnlCueControl, "PnlCueControl");
        this.PnlCueControl.BackColor = System.Drawing.Color.Black;
        this.PnlCueControl.Controls.Add(this.BtnStopAll);
        this.PnlCueControl.Name = "PnlCueControl";
        // 
        // BtnStopAll
        // 
        resources.ApplyResources(this.BtnStopAll, "BtnStopAll");
        this.BtnStopAll.FlatAppearance.BorderColor = System.Drawing.Color.White;
        this.BtnStopAll.Image = global::Norvovex.Properties.Resources.StopAll_Inv;
        this.BtnStopAll.Name = "BtnStopAll";
        this.BtnStopAll.TabStop = false;
        this.BtnStopAll.UseVisualStyleBackColor = true;
        this.BtnStopAll.Click += new System.EventHandler(this.BtnStopAll_Click);
        // 
        // GrdData
        // 
        resources.ApplyResources(this.GrdData, "GrdData");
        this.GrdData.AllowUserToAddRows = false;
        this.GrdData.AllowUserToDeleteRows = false;
        this.GrdData.AllowUserToResizeColumns = false;
        this.GrdData.AllowUserToResizeRows = false;
        this.GrdData.BackgroundColor = System.Drawing.Color.Black;
        this.GrdData.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
        this.GrdData.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle1.BackColor = System.Drawing.Color.Black;
        dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.GrdData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        this.GrdData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        this.GrdData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.PbxIndex,
        this.PbxEnabled,
        this.PbxMarker,
        this.PbxMute,
        this.PbxType,
        this.TbxStart,
        this.TbxEnd,
        this.TbxInfo,
        this.PbxPreview});
        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
        dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.GrdData.DefaultCellStyle = dataGridViewCellStyle2;
        this.GrdData.EnableHeadersVisualStyles = false;
        this.GrdData.GridColor = System.Drawing.Color.White;
        this.GrdData.MultiSelect = false;
        this.GrdData.Name = "GrdData";
        this.GrdData.ReadOnly = true;
        this.GrdData.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
        this.GrdData.RowHeadersVisible = false;
        this.GrdData.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        this.GrdData.RowTemplate.Height = 64;
        this.GrdData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.GrdData.VirtualMode = true;
        this.GrdData.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.GrdData_CellFormatting);
        this.GrdData.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.GrdData_CellValueNeeded);
        this.GrdData.SelectionChanged += new System.EventHandler(this.GrdData_SelectionChanged);
        // 
        // PnlButtons
        // 
        resources.ApplyResources(this.PnlButtons, "PnlButtons");
        this.PnlButtons.BackColor = System.Drawing.Color.Black;
        this.PnlButtons.Controls.Add(this.PnlOuter);
        this.PnlButtons.Name = "PnlButtons";
        // 
        // PnlOuter
        // 
        resources.ApplyResources(this.PnlOuter, "PnlOuter");
        this.PnlOuter.BackColor = System.Drawing.Color.White;
        this.PnlOuter.Controls.Add(this.PnlInner);
        this.PnlOuter.Name = "PnlOuter";
        // 
        // PnlInner
        // 
        resources.ApplyResources(this.PnlInner, "PnlInner");
        this.PnlInner.BackColor = System.Drawing.Color.Black;
        this.PnlInner.Controls.Add(this.TbxCount);
        this.PnlInner.Controls.Add(this.BtnAction);
        this.PnlInner.Controls.Add(this.BtnBegin);
        this.PnlInner.Controls.Add(this.BtnPrevious);
        this.PnlInner.Controls.Add(this.BtnJump);
        this.PnlInner.Controls.Add(this.BtnNext);
        this.PnlInner.Controls.Add(this.TbxCurrent);
        this.PnlInner.Controls.Add(this.LblDiv);
        this.PnlInner.Controls.Add(this.BtnReset);
        this.PnlInner.Controls.Add(this.BtnStop);
        this.PnlInner.Controls.Add(this.BtnPlay);
        this.PnlInner.Controls.Add(this.BtnRecord);
        this.PnlInner.Controls.Add(this.TbxTime);
        this.PnlInner.Name = "PnlInner";
        // 
        // TbxCount
        // 
        resources.ApplyResources(this.TbxCount, "TbxCount");
        this.TbxCount.BackColor = System.Drawing.Color.Black;
        this.TbxCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.TbxCount.ForeColor = System.Drawing.Color.White;
        this.TbxCount.Name = "TbxCount";
        this.TbxCount.ReadOnly = true;
        this.TbxCount.TabStop = false;
        // 
        // BtnAction
        // 
        resources.ApplyResources(this.BtnAction, "BtnAction");
        this.BtnAction.FlatAppearance.BorderColor = System.Drawing.Color.White;
        this.BtnAction.Image = global::Norvovex.Properties.Resources.Action_Inv;
        this.BtnAction.Name = "BtnAction";
        this.BtnAction.TabStop = false;
        this.BtnAction.UseVisualStyleBackColor = true;
        this.BtnAction.Click += new System.EventHandler(this.BtnAction_Click);
        // 
        // BtnBegin
        // 
        resources.ApplyResources(this.BtnBegin, "BtnBegin");
        this.BtnBegin.FlatAppearance.BorderColor = System.Drawing.Color.White;
        this.BtnBegin.Image = global::Norvovex.Properties.Resources.Begin_Inv;
        this.BtnBegin.Name = "BtnBegin";
        this.BtnBegin.TabStop = false;
        this.BtnBegin.UseVisualStyleBackColor = true;
        this.BtnBegin.Click += new System.EventHandler(this.BtnBegin_Click);
        // 
        // BtnPrevious
        // 
        resources.ApplyResources(this.BtnPrevious, "BtnPrevious");
        this.BtnPrevious.FlatAppearance.BorderColor = System.Drawing.Color.White;
        this.BtnPrevious.Image = global::Norvovex.Properties.Resources.Previous_Inv;
        this.BtnPrevious.Name = "BtnPrevious";
        this.BtnPrevious.TabStop = false;
        this.BtnPrevious.UseVisualStyleBackColor = true;
        this.BtnPrevious.Click += new System.EventHandler(this.BtnPrevious_Click);
        // 
        // BtnJump
        // 
        resources.ApplyResources(this.BtnJump, "BtnJump");
        this.BtnJump.FlatAppearance.BorderColor = System.Drawing.Color.White;
        this.BtnJump.Image = global::Norvovex.Properties.Resources.Jump_Inv;
        this.BtnJump.Name = "BtnJump";
        this.BtnJump.TabStop = false;
        this.BtnJump.UseVisualStyleBackColor = true;
        this.BtnJump.Click += new System.EventHandler(this.BtnJump_Click);
        // 
        // BtnNext
        // 
        resources.ApplyResources(this.BtnNext, "BtnNext");
        this.BtnNext.FlatAppearance.BorderColor = System.Drawing.Color.White;
        this.BtnNext.Image = global::Norvovex.Properties.Resources.Next_Inv;
        this.BtnNext.Name = "BtnNext";
        this.BtnNext.TabStop = false;
        this.BtnNext.UseVisualStyleBackColor = true;
        this.BtnNext.Click += new System.EventHandler(this.BtnNext_Click);
        // 
        // TbxCurrent
        // 
        resources.ApplyResources(this.TbxCurrent, "TbxCurrent");
        this.TbxCurrent.BackColor = System.Drawing.Color.Black;
        this.TbxCurrent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.TbxCurrent.ForeColor = System.Drawing.Color.White;
        this.TbxCurrent.Name = "TbxCurrent";
        this.TbxCurrent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TbxCurrent_KeyPress);
        this.TbxCurrent.Leave += new System.EventHandler(this.TbxCurrent_Leave);
        // 
        // LblDiv
        // 
        resources.ApplyResources(this.LblDiv, "LblDiv");
        this.LblDiv.ForeColor = System.Drawing.Color.White;
        this.LblDiv.Name = "LblDiv";
        // 
        // BtnReset
        // 
        resources.ApplyResources(this.BtnReset, "BtnReset");
        this.BtnReset.FlatAppearance.BorderColor = System.Drawing.Color.White;
        this.BtnReset.Image = global::Norvovex.Properties.Resources.Reset_Inv;
        this.BtnReset.Name = "BtnReset";
        this.BtnReset.TabStop = false;
        this.BtnReset.UseVisualStyleBackColor = true;
        this.BtnReset.Click += new System.EventHandler(this.BtnReset_Click);
        // 
        // BtnStop
        // 
        resources.ApplyResources(this.BtnStop, "BtnStop");
        this.BtnStop.FlatAppearance.BorderColor = System.Drawing.Color.White;
        this.BtnStop.Image = global::Norvovex.Properties.Resources.Stop_Inv;
        this.BtnStop.Name = "BtnStop";
        this.BtnStop.TabStop = false;
        this.BtnStop.UseVisualStyleBackColor = true;
        this.BtnStop.Click += new System.EventHandler(this.BtnStop_Click);
        // 
        // BtnPlay
        // 
        resources.ApplyResources(this.BtnPlay, "BtnPlay");
        this.BtnPlay.FlatAppearance.BorderColor = System.Drawing.Color.White;
        this.BtnPlay.Image = global::Norvovex.Properties.Resources.Play_Inv;
        this.BtnPlay.Name = "BtnPlay";
        this.BtnPlay.TabStop = false;
        this.BtnPlay.UseVisualStyleBackColor = true;
        this.BtnPlay.Click += new System.EventHandler(this.BtnPlay_Click);
        // 
        // BtnRecord
        // 
        resources.ApplyResources(this.BtnRecord, "BtnRecord");
        this.BtnRecord.FlatAppearance.BorderColor = System.Drawing.Color.White;
        this.BtnRecord.Image = global::Norvovex.Properties.Resources.Record;
        this.BtnRecord.Name = "BtnRecord";
        this.BtnRecord.TabStop = false;
        this.BtnRecord.UseVisualStyleBackColor = true;
        this.BtnRecord.Click += new System.EventHandler(this.BtnRecord_Click);
        // 
        // TbxTime
        // 
        resources.ApplyResources(this.TbxTime, "TbxTime");
        this.TbxTime.BackColor = System.Drawing.Color.Black;
        this.TbxTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.TbxTime.ForeColor = System.Drawing.Color.White;
        this.TbxTime.Name = "TbxTime";
        this.TbxTime.ReadOnly = true;
        this.TbxTime.TabStop = false;
        // 
        // StpContext
        // 
        resources.ApplyResources(this.StpContext, "StpContext");
        this.StpContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.checkToolstripItem,
        this.markerToolstripItem,
        this.muteToolStripItem,
        this.ItmStart,
        this.ItmEnd,
        this.ItmInfo,
        this.ItmPreview,
        this.otherLanguagePreviewsToolStripMenuItem});
        this.StpContext.Name = "StpContext";
        // 
        // checkToolstripItem
        // 
        resources.ApplyResources(this.checkToolstripItem, "checkToolstripItem");
        this.checkToolstripItem.Name = "checkToolstripItem";
        this.checkToolstripItem.Tag = "PbxEnabled";
        this.checkToolstripItem.Click += new System.EventHandler(this.StpContextItm_Click);
        // 
        // markerToolstripItem
        // 
        resources.ApplyResources(this.markerToolstripItem, "markerToolstripItem");
        this.markerToolstripItem.Name = "markerToolstripItem";
        this.markerToolstripItem.Tag = "PbxMarker";
        this.markerToolstripItem.Click += new System.EventHandler(this.StpContextItm_Click);
        // 
        // muteToolStripItem
        // 
        resources.ApplyResources(this.muteToolStripItem, "muteToolStripItem");
        this.muteToolStripItem.Name = "muteToolStripItem";
        this.muteToolStripItem.Tag = "PbxMute";
        this.muteToolStripItem.Click += new System.EventHandler(this.StpContextItm_Click);
        // 
        // ItmStart
        // 
        resources.ApplyResources(this.ItmStart, "ItmStart");
        this.ItmStart.Checked = true;
        this.ItmStart.CheckState = System.Windows.Forms.CheckState.Checked;
        this.ItmStart.Name = "ItmStart";
        this.ItmStart.Tag = "TbxStart";
        this.ItmStart.Click += new System.EventHandler(this.StpContextItm_Click);
        // 
        // ItmEnd
        // 
        resources.ApplyResources(this.ItmEnd, "ItmEnd");
        this.ItmEnd.Checked = true;
        this.ItmEnd.CheckState = System.Windows.Forms.CheckState.Checked;
        this.ItmEnd.Name = "ItmEnd";
        this.ItmEnd.Tag = "TbxEnd";
        this.ItmEnd.Click += new System.EventHandler(this.StpContextItm_Click);
        // 
        // ItmInfo
        // 
        resources.ApplyResources(this.ItmInfo, "ItmInfo");
        this.ItmInfo.Checked = true;
        this.ItmInfo.CheckState = System.Windows.Forms.CheckState.Checked;
        this.ItmInfo.Name = "ItmInfo";
        this.ItmInfo.Tag = "TbxInfo";
        this.ItmInfo.Click += new System.EventHandler(this.StpContextItm_Click);
        // 
        // ItmPreview
        // 
        resources.ApplyResources(this.ItmPreview, "ItmPreview");
        this.ItmPreview.Checked = true;
        this.ItmPreview.CheckState = System.Windows.Forms.CheckState.Checked;
        this.ItmPreview.Name = "ItmPreview";
        this.ItmPreview.Tag = "PbxPreview";
        this.ItmPreview.Click += new System.EventHandler(this.StpContextItm_Click);
        // 
        // otherLanguagePreviewsToolStripMenuItem
        // 
        resources.ApplyResources(this.otherLanguagePreviewsToolStripMenuItem, "otherLanguagePreviewsToolStripMenuItem");
        this.otherLanguagePreviewsToolStripMenuItem.Name = "otherLanguagePreviewsToolStripMenuItem";
        this.otherLanguagePreviewsToolStripMenuItem.Click += new System.EventHandler(this.otherLanguagePreviewsToolStripMenuItem_Click);
        // 
        // mainMenuStrip
        // 
        resources.ApplyResources(this.mainMenuStrip, "mainMenuStrip");
        this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.mostrarVentanasToolStripMenuItem});
        this.mainMenuStrip.Name = "mainMenuStrip";
        // 
        // mostrarVentanasToolStripMenuItem
        // 
        resources.ApplyResources(this.mostrarVentanasToolStripMenuItem, "mostrarVentanasToolStripMenuItem");
        this.mostrarVentanasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.showDisplayWindowsToolStripMenuItem,
        this.inmediatoToolStripMenuItem});
        this.mostrarVentanasToolStripMenuItem.Name = "mostrarVentanasToolStripMenuItem";
        // 
        // showDisplayWindowsToolStripMenuItem
        // 
        resources.ApplyResources(this.showDisplayWindowsToolStripMenuItem, "showDisplayWindowsToolStripMenuItem");
        this.showDisplayWindowsToolStripMenuItem.Name = "showDisplayWindowsToolStripMenuItem";
        this.showDisplayWindowsToolStripMenuItem.Click += new System.EventHandler(this.showDisplayWindowsToolStripMenuItem_Click);
        // 
        // inmediatoToolStripMenuItem
        // 
        resources.ApplyResources(this.inmediatoToolStripMenuItem, "inmediatoToolStripMenuItem");
        this.inmediatoToolStripMenuItem.Name = "inmediatoToolStripMenuItem";
        this.inmediatoToolStripMenuItem.Click += new System.EventHandler(this.inmediatoToolStripMenuItem_Click);
        // 
        // PbxIndex
        // 
        this.PbxIndex.DataPropertyName = "Index";
        resources.ApplyResources(this.PbxIndex, "PbxIndex");
        this.PbxIndex.Name = "PbxIndex";
        this.PbxIndex.ReadOnly = true;
        // 
        // PbxEnabled
        // 
        this.PbxEnabled.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        this.PbxEnabled.DataPropertyName = "Enabled";
        resources.ApplyResources(this.PbxEnabled, "PbxEnabled");
        this.PbxEnabled.Name = "PbxEnabled";
        this.PbxEnabled.ReadOnly = true;
        // 
        // PbxMarker
        // 
        this.PbxMarker.DataPropertyName = "Marker";
        resources.ApplyResources(this.PbxMarker, "PbxMarker");
        this.PbxMarker.Name = "PbxMarker";
        this.PbxMarker.ReadOnly = true;
        this.PbxMarker.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
        // 
        // PbxMute
        // 
        this.PbxMute.DataPropertyName = "Mute";
        resources.ApplyResources(this.PbxMute, "PbxMute");
        this.PbxMute.Name = "PbxMute";
        this.PbxMute.ReadOnly = true;
        this.PbxMute.Resizable = System.Windows.Forms.DataGridViewTriState.True;
        this.PbxMute.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
        // 
        // PbxType
        // 
        this.PbxType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        this.PbxType.DataPropertyName = "Type";
        resources.ApplyResources(this.PbxType, "PbxType");
        this.PbxType.Name = "PbxType";
        this.PbxType.ReadOnly = true;
        // 
        // TbxStart
        // 
        this.TbxStart.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        this.TbxStart.DataPropertyName = "Start";
        dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        this.TbxStart.DefaultCellStyle = dataGridViewCellStyle3;
        resources.ApplyResources(this.TbxStart, "TbxStart");
        this.TbxStart.Name = "TbxStart";
        this.TbxStart.ReadOnly = true;
        this.TbxStart.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.TbxStart.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // TbxEnd
        // 
        this.TbxEnd.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        this.TbxEnd.DataPropertyName = "End";
        dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        this.TbxEnd.DefaultCellStyle = dataGridViewCellStyle4;
        resources.ApplyResources(this.TbxEnd, "TbxEnd");
        this.TbxEnd.Name = "TbxEnd";
        this.TbxEnd.ReadOnly = true;
        this.TbxEnd.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.TbxEnd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // TbxInfo
        // 
        this.TbxInfo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.TbxInfo.DataPropertyName = "Info";
        dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.TbxInfo.DefaultCellStyle = dataGridViewCellStyle5;
        this.TbxInfo.FillWeight = 20F;
        resources.ApplyResources(this.TbxInfo, "TbxInfo");
        this.TbxInfo.Name = "TbxInfo";
        this.TbxInfo.ReadOnly = true;
        this.TbxInfo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.TbxInfo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // PbxPreview
        // 
        this.PbxPreview.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.PbxPreview.DataPropertyName = "Preview";
        this.PbxPreview.FillWeight = 50F;
        resources.ApplyResources(this.PbxPreview, "PbxPreview");
        this.PbxPreview.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
        this.PbxPreview.Name = "PbxPreview";
        this.PbxPreview.ReadOnly = true;
        // 
        // PlaybackForm
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.mainMenuStrip);
        this.Controls.Add(this.SplMain);
        this.KeyPreview = true;
        this.MainMenuStrip = this.mainMenuStrip;
        this.Name = "PlaybackForm";
        this.Activated += new System.EventHandler(this.PlaybackForm_Activated);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
        this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Form_KeyUp);
        this.SplMain.Panel1.ResumeLayout(false);
        this.SplMain.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.SplMain)).EndInit();
        this.SplMain.ResumeLayout(false);
        this.PnlCueList.ResumeLayout(false);
        this.PnlPanel1Title.ResumeLayout(false);
        this.PnlCueControl.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.GrdData)).EndInit();
        this.PnlButtons.ResumeLayout(false);
        this.PnlOuter.ResumeLayout(false);
        this.PnlInner.ResumeLayout(false);
        this.PnlInner.PerformLayout();
        this.StpContext.ResumeLayout(false);
        this.mainMenuStrip.ResumeLayout(false);
        this.mainMenuStrip.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion
  }
}
