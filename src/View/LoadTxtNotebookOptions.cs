/*
 * Shows a fixed dialog that pushes each change to its number selectors and checkboxes straight to
 * caller-supplied callbacks. Values are not read back when it closes. The constructor stores five
 * delegates, then builds the controls, and each change handler converts its value and calls the
 * matching delegate. A master checkbox also shows or hides four ending checkboxes and their label,
 * and each of those reports its ending string with its new state.
 */
using System;
using System.Windows.Forms;

namespace Norvovex.View
{
  public partial class LoadTxtNotebookOptions : Form
  {
    public LoadTxtNotebookOptions(
      OnSetMaxLines onSetMaxLines,
      OnSetMaxChars onSetMaxChars,
      OnSetSmartCueEndEnabled onSetSmartCueEndEnabled,
      OnSetFillWithEmptyLinesEnabled onSetFillWithEmptyLinesEnabled,
      OnSetSmartDetectionOption onSetSmartDetectionOption
    )
    {
      // Stored before InitializeComponent, which sets the defaults (37, 2, checked boxes) before
      // subscribing the handlers, so those defaults never reach the callbacks.
      this.onSetMaxLines = onSetMaxLines;
      this.onSetMaxChars = onSetMaxChars;
      this.onSetSmartCueEndEnabled = onSetSmartCueEndEnabled;
      this.onSetFillWithEmptyLinesEnabled = onSetFillWithEmptyLinesEnabled;
      this.onSetSmartDetectionOption = onSetSmartDetectionOption;

      InitializeComponent();
    }

    public delegate void OnSetMaxChars(int newValue);
    private readonly OnSetMaxChars onSetMaxChars;

    public delegate void OnSetMaxLines(int newValue);
    private readonly OnSetMaxLines onSetMaxLines;

    public delegate void OnSetSmartCueEndEnabled(bool newValue);
    private readonly OnSetSmartCueEndEnabled onSetSmartCueEndEnabled;

    public delegate void OnSetFillWithEmptyLinesEnabled(bool newValue);
    private readonly OnSetFillWithEmptyLinesEnabled onSetFillWithEmptyLinesEnabled;

    private readonly OnSetSmartDetectionOption onSetSmartDetectionOption;
    public delegate void OnSetSmartDetectionOption(string option, bool newValue);

    private void acceptButton_Click(object sender, EventArgs e)
    {
      // OK carries no values; callers receive them only through the callbacks.
      DialogResult = DialogResult.OK;
      Close();
    }

    private void cancelButton_Click(object sender, EventArgs e)
    {
      // Changes were already pushed to the callbacks, so Cancel does not undo them.
      DialogResult = DialogResult.Cancel;
      Close();
    }

    private void maxCharsPerLineNumberSelector_ValueChanged(object sender, EventArgs e)
    {
      // The decimal Value is cast to int, and the callback runs on every step the user takes.
      onSetMaxChars((int)maxCharsPerLineNumberSelector.Value);
    }

    private void maxLinesPerTextCueNumberSelector_ValueChanged(object sender, EventArgs e)
    {
      onSetMaxLines((int)maxLinesPerTextCueNumberSelector.Value);
    }

    private void fillWithEmptyLinesCheckbox_CheckedChanged(object sender, EventArgs e)
    {
      onSetFillWithEmptyLinesEnabled(fillWithEmptyLinesCheckbox.Checked);
    }

    private void smartCueEndCheckbox_CheckedChanged(object sender, EventArgs e)
    {
      onSetSmartCueEndEnabled(smartCueEndCheckbox.Checked);
      // Unchecking only hides the four ending boxes and the label; their Checked states stay and
      // no detection-option callback fires.
      this.checkboxDotEnding.Visible =
      this.checkboxExclamationMarkEnding.Visible =
      this.checkboxQuestionMarkEnding.Visible =
      this.smartDetectionOptionsLabel.Visible =
      this.checkboxDotdotdotEnding.Visible = smartCueEndCheckbox.Checked;
    }

    private void checkboxDotEnding_CheckedChanged(object sender, EventArgs e)
    {
      // sender is the box this handler is wired to, and the option key is the literal ending
      // string.
      onSetSmartDetectionOption(
        ".",
        (sender as CheckBox).Checked
      );
    }

    private void checkboxQuestionMarkEnding_CheckedChanged(object sender, EventArgs e)
    {
      onSetSmartDetectionOption(
          "?",
          (sender as CheckBox).Checked
      );
    }

    private void checkboxExclamationMarkEnding_CheckedChanged(object sender, EventArgs e)
    {
      onSetSmartDetectionOption(
        "!",
        (sender as CheckBox).Checked
      );
    }

    private void checkboxDotdotdotEnding_CheckedChanged(object sender, EventArgs e)
    {
      onSetSmartDetectionOption(
        "...",
        (sender as CheckBox).Checked
      );

    }
  }
}
