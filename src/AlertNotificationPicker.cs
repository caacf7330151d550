/*
 * Provides a control for choosing how an alert notifies the user: a message, a sound, or both,
 * where the sound is either a numbered built-in sound or a custom WAV file. The SoundPath getter
 * encodes the controls as null, "res:N" or a file path, and the setter decodes such a value back
 * into them. Check, radio and text handlers call prepareSoundControls to enable the dependent
 * controls and updateValidity to recompute IsValid. IsValid raises ValidityChanged when it flips.
 * The Test button alternates between raising TestAlert and cancelling through Helper.CancelAlert.
 */
namespace BitMeter2 {
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  public class AlertNotificationPicker : System.Windows.Forms.UserControl {

    /// <summary>
    /// Raised with the current sound path and either ". . ." or null as the message text.
    /// </summary>
    public event TestAlertDelegate TestAlert;
    /// <summary>
    /// Raised only when IsValid actually changes, carrying the matching invalidMsg.
    /// </summary>
    public event ValidityChangedDelegate ValidityChanged;

    private bool isValid;
    private string invalidMsg;

    /// <summary>
    /// True while the Test button is in its stop state, so the next click cancels the test.
    /// </summary>
    private bool testingAlert = false;

    private System.Windows.Forms.CheckBox chkShowMessage;
    private System.Windows.Forms.CheckBox chkPlaySound;
    private System.Windows.Forms.RadioButton rdbPlayResSound;
    private System.Windows.Forms.RadioButton rdbPlayCustomSound;
    private System.Windows.Forms.ComboBox cmbAlert;
    private System.Windows.Forms.Button btnAlert;
    private System.Windows.Forms.Button btnTest;
    private System.Windows.Forms.OpenFileDialog dialogWav;
    private System.Windows.Forms.TextBox txtFileName;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    public AlertNotificationPicker() {
      // This call is required by the designer.
      InitializeComponent();
    }

    public bool ShowMessage {
      get { return chkShowMessage.Checked; }
      set { chkShowMessage.Checked = value; }
    }

    public string SoundPath {
      // Combo index 0 yields "res:1"; a custom sound returns the text box as typed, possibly "".
      get {
        if (chkPlaySound.Checked) {
          if (rdbPlayCustomSound.Checked) {
            return txtFileName.Text;
          } else {
            return Alert.RESOURCE_PREFIX + (cmbAlert.SelectedIndex + 1);
          }
        } else {
          return null;
        }
      }
      // The number after the prefix becomes the combo selection; unparsable text or a number above
      // the item count falls back to 1, e.g. "res:7" with four sounds selects the first. The combo
      // or text box is set before its radio button, so the radio handler, which assigns SoundPath
      // again from the controls, rebuilds the same value.
      set {
        soundPath = value;
        chkPlaySound.Checked = (value != null);
        if (value != null) {
          if (value.StartsWith(Alert.RESOURCE_PREFIX)) {
            int soundNumber;
            try {
              soundNumber = int.Parse(value.Substring(Alert.RESOURCE_PREFIX.Length));
            } catch {
              soundNumber = 1;
            }
            if (soundNumber > cmbAlert.Items.Count) {
              soundNumber = 1;
            }
            cmbAlert.SelectedIndex = soundNumber - 1;
            rdbPlayResSound.Checked = true;
          } else {
            txtFileName.Text = value;
            rdbPlayCustomSound.Checked = true;
          }
        }
        prepareSoundControls();
      }
    }

    public bool IsValid {
      get { return isValid; }
      // Acts only on a change, so invalidMsg must be assigned before IsValid for listeners to
      // receive the message that matches.
      set {
        if (value != IsValid) {
          isValid = value;
          if (ValidityChanged != null) {
            ValidityChanged(value, invalidMsg);
          }
        }
      }
    }

    private string soundPath;

    /// <summary>
    /// Chooses the resource or custom mode from the SoundPath property, which reflects the current
    /// controls.
    /// </summary>
    private void prepareSoundPathControls(string soundPath) {
      if (SoundPath != null && SoundPath.StartsWith(Alert.RESOURCE_PREFIX)) {
        setSoundToResource(true);
      } else {
        setSoundToResource(false);
        txtFileName.Text = SoundPath;
      }
    }

    /// <summary>
    /// The combo is usable only for built-in sounds, and the file box and browse button only for a
    /// custom sound.
    /// </summary>
    private void setSoundToResource(bool isResource) {
      rdbPlayResSound.Checked = isResource;
      txtFileName.Enabled = !isResource;
      btnAlert.Enabled = !isResource;
      cmbAlert.Enabled = isResource;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.chkShowMessage = new System.Windows.Forms.CheckBox();
      this.chkPlaySound = new System.Windows.Forms.CheckBox();
      this.rdbPlayResSound = new System.Windows.Forms.RadioButton();
      this.rdbPlayCustomSound = new System.Windows.Forms.RadioButton();
      this.cmbAlert = new System.Windows.Forms.ComboBox();
      this.btnAlert = new System.Windows.Forms.Button();
      this.btnTest = new System.Windows.Forms.Button();
      this.dialogWav = new System.Windows.Forms.OpenFileDialog();
      this.txtFileName = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // chkShowMessage
      // 
      this.chkShowMessage.Location = new System.Drawing.Point(0, 0);
      this.chkShowMessage.Name = "chkShowMessage";
      this.chkShowMessage.Size = new System.Drawing.Size(256, 16);
      this.chkShowMessage.TabIndex = 0;
      this.chkShowMessage.Text = "Display a Message";
      this.chkShowMessage.CheckedChanged += new System.EventHandler(this.chkShowMessage_CheckedChanged);
      // 
      // chkPlaySound
      // 
      this.chkPlaySound.Location = new System.Drawing.Point(0, 24);
      this.chkPlaySound.Name = "chkPlaySound";
      this.chkPlaySound.Size = new System.Drawing.Size(256, 16);
      this.chkPlaySound.TabIndex = 1;
      this.chkPlaySound.Text = "Play a Sound";
      this.chkPlaySound.CheckedChanged += new System.EventHandler(this.chkPlaySound_CheckedChanged);
      // 
      // rdbPlayResSound
      // 
      this.rdbPlayResSound.Location = new System.Drawing.Point(8, 48);
      this.rdbPlayResSound.Name = "rdbPlayResSound";
      this.rdbPlayResSound.Size = new System.Drawing.Size(120, 16);
      this.rdbPlayResSound.TabIndex = 2;
      this.rdbPlayResSound.Text = "Bitmeter Alert";
      this.rdbPlayResSound.CheckedChanged += new System.EventHandler(this.rdbPlayResSound_CheckedChanged);
      // 
      // rdbPlayCustomSound
      // 
      this.rdbPlayCustomSound.Location = new System.Drawing.Point(8, 72);
      this.rdbPlayCustomSound.Name = "rdbPlayCustomSound";
      this.rdbPlayCustomSound.Size = new System.Drawing.Size(120, 16);
      this.rdbPlayCustomSound.TabIndex = 3;
      this.rdbPlayCustomSound.Text = "Custom Sound";
      this.rdbPlayCustomSound.CheckedChanged += new System.EventHandler(this.rdbPlayCustomSound_CheckedChanged);
      // 
      // cmbAlert
      // 
      this.cmbAlert.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbAlert.Items.AddRange(new object[] {
            "Red Alert",
            "Magrathea Alarm",
            "Cloister Bell",
            "Abandon Ship!"});
      this.cmbAlert.Location = new System.Drawing.Point(168, 48);
      this.cmbAlert.Name = "cmbAlert";
      this.cmbAlert.Size = new System.Drawing.Size(104, 21);
      this.cmbAlert.TabIndex = 4;
      // 
      // btnAlert
      // 
      this.btnAlert.Location = new System.Drawing.Point(136, 72);
      this.btnAlert.Name = "btnAlert";
      this.btnAlert.Size = new System.Drawing.Size(24, 24);
      this.btnAlert.TabIndex = 5;
      this.btnAlert.Text = "...";
      this.btnAlert.Click += new System.EventHandler(this.btnAlert_Click);
      // 
      // btnTest
      // 
      this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.btnTest.Location = new System.Drawing.Point(80, 104);
      this.btnTest.Name = "btnTest";
      this.btnTest.Size = new System.Drawing.Size(128, 23);
      this.btnTest.TabIndex = 6;
      this.btnTest.Text = "Test!";
      this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
      // 
      // dialogWav
      // 
      this.dialogWav.DefaultExt = "wav";
      this.dialogWav.Filter = "WAV Files (*.wav)|*.wav";
      this.dialogWav.Title = "Pick a file...";
      // 
      // txtFileName
      // 
      this.txtFileName.Location = new System.Drawing.Point(168, 72);
      this.txtFileName.Name = "txtFileName";
      this.txtFileName.Size = new System.Drawing.Size(104, 20);
      this.txtFileName.TabIndex = 7;
      this.txtFileName.Text = "";
      this.txtFileName.TextChanged += new System.EventHandler(this.txtFileName_TextChanged);
      // 
      // AlertNotificationPicker
      // 
      this.Controls.Add(this.txtFileName);
      this.Controls.Add(this.btnTest);
      this.Controls.Add(this.btnAlert);
      this.Controls.Add(this.cmbAlert);
      this.Controls.Add(this.rdbPlayCustomSound);
      this.Controls.Add(this.rdbPlayResSound);
      this.Controls.Add(this.chkPlaySound);
      this.Controls.Add(this.chkShowMessage);
      this.Name = "AlertNotificationPicker";
      this.Size = new System.Drawing.Size(280, 128);
      this.Load += new System.EventHandler(this.AlertNotificationPicker_Load);
      this.ResumeLayout(false);

    }
    #endregion

    private void chkPlaySound_CheckedChanged(object sender, System.EventArgs e) {
      try {
        prepareSoundControls();
        updateValidity();
      } catch (Exception except) {
        Helper.ShowErrMsg(except);
      }
    }

    /// <summary>
    /// Nothing checked gives the "alnp.select" message. A checked sound set to custom with an empty
    /// path gives "alnp.specify". A message alone with an empty file box is still valid, because
    /// the path matters only for a custom sound.
    /// </summary>
    private void updateValidity () {
      bool anythingSelected = chkPlaySound.Checked || chkShowMessage.Checked;
      bool usingCustomSound = chkPlaySound.Checked && rdbPlayCustomSound.Checked;
      bool providedSoundPath = txtFileName.Text.Length > 0;
      if (!anythingSelected) {
        invalidMsg = Helper.getString("alnp.select");
        IsValid = false;
      } else if (usingCustomSound && !providedSoundPath) {
        invalidMsg = Helper.getString("alnp.specify");
        IsValid = false;
      } else {
        invalidMsg = "";
        IsValid = true;
      }
      btnTest.Enabled = IsValid;
    }

    /// <summary>
    /// With sound unchecked every sound control is disabled. The Test button mirrors the IsValid
    /// value from before the handler's own updateValidity call, which sets it again.
    /// </summary>
    private void prepareSoundControls() {
      bool playSound = chkPlaySound.Checked;
      rdbPlayCustomSound.Enabled = playSound;
      rdbPlayResSound.Enabled = playSound;
      if (playSound) {
        prepareSoundPathControls(SoundPath);
      } else {
        rdbPlayCustomSound.Enabled = false;
        rdbPlayResSound.Enabled = false;
        txtFileName.Enabled = false;
        btnAlert.Enabled = false;
        cmbAlert.Enabled = false;
      }
      btnTest.Enabled = IsValid;
    }


    private void chkShowMessage_CheckedChanged(object sender, System.EventArgs e) {
      try {
        updateValidity();
      } catch (Exception except) {
        Helper.ShowErrMsg(except);
      }
    }

    private void btnAlert_Click (object sender, EventArgs e) {
      try {
        if (dialogWav.ShowDialog() == DialogResult.OK) {
          txtFileName.Text = dialogWav.FileName;
        }
      } catch (Exception except) {
        Helper.ShowErrMsg(except);
      }
    }

    /// <summary>
    /// Each click flips the mode: the first raises TestAlert and relabels the button to stop, and
    /// the next cancels and restores the label.
    /// </summary>
    private void btnTest_Click (object sender, EventArgs e) {
      try {
        if (testingAlert) {
          btnTest.Text = Helper.getString("alnp.test"); // "Test!";
          Helper.CancelAlert();
          testingAlert = false;
        } else {
          btnTest.Text = Helper.getString("alnp.stop.test");
          TestAlert(SoundPath, ShowMessage ? ". . ." : null);
          testingAlert = true;
        }
      } catch (Exception except) {
        Helper.ShowErrMsg(except);
      }
    }

    private void AlertNotificationPicker_Load (object sender, EventArgs e) {
      try {
        // Selecting the first sound here makes the SoundPath getter yield "res:1" before the user
        // picks one. The remaining lines replace the designer labels with localized strings.
        cmbAlert.SelectedIndex = 0;
        dialogWav.Filter = Helper.getString("alnp.wav.files") + " (*.wav)|*.wav"; // "WAV Files (*.wav)";
        chkShowMessage.Text = Helper.getString("alnp.display.message"); // "Display a Message"
        chkPlaySound.Text = Helper.getString("alert.play.sound");  // "Play a Sound"
        rdbPlayResSound.Text = Helper.getString("alnp.bitmeter.alert"); // "Bitmeter Alert"
        rdbPlayCustomSound.Text = Helper.getString("alnp.custom.sound"); // "Custom Sound"
        btnTest.Text = Helper.getString("alnp.test"); // "Test!"
        dialogWav.Filter = Helper.getString("alnp.wav.files") + "(*.wav)|*.wav";
        dialogWav.Title = Helper.getString("alnp.pick.file");
      } catch (Exception except) {
        Helper.ShowErrMsg(except);
      }
    }

    private void rdbPlayCustomSound_CheckedChanged(object sender, EventArgs e) {
      try {
        if (rdbPlayCustomSound.Checked) {
          soundTypeSelected (false);
          // Assigning through the setter keeps the sound box checked and re-enables the
          // custom-path controls.
          SoundPath = txtFileName.Text; 
          updateValidity();
        }
      } catch (Exception except) {
        Helper.ShowErrMsg(except);
      }
    }

    private void rdbPlayResSound_CheckedChanged (object sender, EventArgs e) {
      try {
        if (rdbPlayResSound.Checked) {
          soundTypeSelected(true);
          // Rebuilds the code from the combo, e.g. index 2 gives "res:3".
          SoundPath = Alert.RESOURCE_PREFIX + (cmbAlert.SelectedIndex + 1);
          updateValidity();
        }
      } catch (Exception except) {
        Helper.ShowErrMsg(except);
      }
    }

    private void soundTypeSelected(bool isRes) {
      cmbAlert.Enabled = isRes;
      btnAlert.Enabled = !isRes;
      txtFileName.Enabled = !isRes;
    }

    /// <summary>
    /// Validity is rechecked on each edit, so clearing a custom path disables Test at once.
    /// </summary>
    private void txtFileName_TextChanged(object sender, EventArgs e) {
      try {
        updateValidity();
      } catch (Exception except) {
        Helper.ShowErrMsg(except);
      }
    }

  }
}
