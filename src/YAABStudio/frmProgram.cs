/*
 * Lets the user pick hex files and write them to the board's flash or EEPROM, then checks the
 * result against a CRC read back from the board. The Program buttons start ProgramThread on a
 * background thread. That thread disables the controls and, in its finally block, restarts the
 * board, disconnects it and re-enables the controls. FormClosing reads the stop/start button's
 * Enabled state to tell whether a run is in progress. Window position and the last file paths go
 * into application settings, which are saved when the form closes.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Utility;
using Flexbus;

namespace YAABStudio
{
  public partial class frmProgram : Form
  {
    /// <summary>
    /// The board handed in by the caller, shared by the button handlers, the worker thread and the
    /// close handler.
    /// </summary>
    private YAAB CurrentYAAB;

    public frmProgram(YAAB yaab, string defaultFlash, string defaultEEPROM)
    {
      InitializeComponent();

      // Turns off the cross-thread check so ProgramThread can set labels, buttons and the progress
      // bar directly from its worker thread.
      Form.CheckForIllegalCrossThreadCalls = false;

      CurrentYAAB = yaab;

      txtFileEEPROM.Text = defaultEEPROM;
      txtFileFLASH.Text = defaultFlash;
      this.lblCOMPort.Text = yaab.ftdiComPort;
    }

    private void frmProgram_Load(object sender, EventArgs e)
    {
      this.Text = "YAAB Programmer (" + CurrentYAAB.ftdiDescription + ")";

      // A saved 0 on either axis counts as no saved position, so the designer's location is kept.
      if ((YAABStudio.Properties.Settings.Default.frmProgram_X != 0)
        && (YAABStudio.Properties.Settings.Default.frmProgram_Y != 0))
      {
        this.Location = new System.Drawing.Point(
          YAABStudio.Properties.Settings.Default.frmProgram_X,
          YAABStudio.Properties.Settings.Default.frmProgram_Y);
      }
    }

    private void btnFileFLASH_Click(object sender, EventArgs e)
    {
      OpenFileDialog ofd = new OpenFileDialog();

      ofd.Title = "Select .hex file for programming FLASH";
      ofd.Filter = "Intel hex format files (*.hex)|*.hex|All files (*.*)|*.*";
      // If the text box does not hold a usable path, the exception is ignored and the dialog opens
      // at its default folder.
      try
      {
        ofd.InitialDirectory = Path.GetDirectoryName(txtFileFLASH.Text);
      }
      catch (Exception)
      {
      }

      if (ofd.ShowDialog() == DialogResult.OK)
      {
        txtFileFLASH.Text = ofd.FileName;
      }
    }

    private void btnFileEEPROM_Click(object sender, EventArgs e)
    {
      OpenFileDialog ofd = new OpenFileDialog();

      ofd.Title = "Select .hex file for programming EEPROM";
      ofd.Filter = "Intel hex format files (*.eep)|*.eep|All files (*.*)|*.*";
      try
      {
        ofd.InitialDirectory = Path.GetDirectoryName(txtFileEEPROM.Text);
      }
      catch (Exception)
      {
      }

      if (ofd.ShowDialog() == DialogResult.OK)
      {
        txtFileEEPROM.Text = ofd.FileName;
      }
    }

    /// <summary>
    /// The boxed argument selects the target: true writes EEPROM, false writes flash.
    /// </summary>
    private void ProgramThread(object _eeprom)
    {
      bool eeprom = (bool)_eeprom;

      btnStopStart.Text = "&Stop YAAB";
      btnStopStart.Enabled = false;
      txtFileEEPROM.Enabled = false;
      txtFileFLASH.Enabled = false;
      btnFileEEPROM.Enabled = false;
      btnFileFLASH.Enabled = false;
      btnProgramEEPROM.Enabled = false;
      btnProgramFLASH.Enabled = false;
      lblStatus.Text = "";

      try
      {
        try
        {
          FlexbusCRC crc = new FlexbusCRC();
          IntelHex16 hex;

          CurrentYAAB.EnterBootloader();

          int blocks = 0;
          int blockSize = 0;

          // The block size also sets how many bytes each loop pass reads from the hex stream and
          // adds to the CRC.
          blockSize = eeprom ? CurrentYAAB.eepromBlockSize : CurrentYAAB.flashBlockSize;

          if (eeprom)
          {
            hex = new IntelHex16(txtFileEEPROM.Text, CurrentYAAB.eepromSize);
            if (hex.LengthBytes > CurrentYAAB.eepromSize)
              throw new Exception("Hex file is too large to fit into the YAAB's eeprom. Maximum is " + CurrentYAAB.eepromSize + " bytes.");
            blocks = CurrentYAAB.eepromBlocks;
          }
          else
          {
            hex = new IntelHex16(txtFileFLASH.Text, CurrentYAAB.flashSize);
            if (hex.LengthBytes > CurrentYAAB.flashSize)
              throw new Exception("Hex file is too large to fit into the YAAB's flash. Maximum is " + CurrentYAAB.flashSize + " bytes.");

            // With partial updates, only the blocks that cover the hex data are sent. For example,
            // a RelativeLength of 1000 with 128-byte blocks gives ceil(7.8125) = 8 blocks.
            if (CurrentYAAB.HasPartialUpdates)
              blocks = (int) Math.Ceiling(hex.RelativeLength / (double)blockSize);
            else
              blocks = CurrentYAAB.flashBlocks;
          }

          lblStatus.Text = "Programming... Do not disconnect YAAB!";
          prgProgress.Value = 0;
          prgProgress.Maximum = blocks;

          MemoryStream ms = hex.bytes;
          ms.Seek(0, SeekOrigin.Begin);
          prgProgress.Value = 0;
          prgProgress.Maximum = blocks;

          // Flash is cleared before writing; EEPROM blocks are written without clearing first.
          if (!eeprom) CurrentYAAB.ClearFlash();

          int blocks_with_data;
          for (blocks_with_data = 0; blocks_with_data < blocks; blocks_with_data++)
          {
            // A new zeroed buffer is used for each block, so a read that runs past the end of the
            // stream leaves the tail of the block as zeros.
            byte[] buffer = new byte[blockSize];
            ms.Read(buffer, 0, blockSize);
            for (int i = 0; i < blockSize; i++)
              crc.AddByte(buffer[i]);

            CurrentYAAB.SendBlock(eeprom, blocks_with_data, buffer);

            prgProgress.Value++;
          }

          // Blocks that were not sent are still read and added to the CRC, so the local CRC spans
          // every block of the memory, not only those written.
          for (; blocks_with_data < (eeprom ? CurrentYAAB.eepromBlocks : CurrentYAAB.flashBlocks); blocks_with_data++)
          {
            byte[] buffer = new byte[blockSize];
            ms.Read(buffer, 0, blockSize);
            for (int i = 0; i < blockSize; i++)
              crc.AddByte(buffer[i]);
          }


          lblStatus.Text = "Verifying... Do not disconnect YAAB!";

          int remote;
          if (eeprom)
            remote = CurrentYAAB.GetEEPROMCRC();
          else
            remote = CurrentYAAB.GetFlashCRC();

          // A mismatch throws into the catch below, so it is shown and reported as Failed like any
          // other error.
          if (remote == crc.GetCRC())
            lblStatus.Text = "Completed!";
          else
            throw new Exception("Checksum error");

        }
        catch (Exception ex)
        {
          MessageBox.Show(
            "Error while programming: " + ex.Message,
            "YAAB Programmer",
            MessageBoxButtons.OK,
            MessageBoxIcon.Exclamation);

          prgProgress.Value = 0;
          lblStatus.Text = "Failed";
        }
      }
      finally
      {
        // Runs after success or failure. Errors here are swallowed so the controls below are
        // always re-enabled, which also lets the form close again.
        try
        {
          CurrentYAAB.RunYAAB();
          CurrentYAAB.Disconnect();
        }
        catch { }

        txtFileEEPROM.Enabled = true;
        txtFileFLASH.Enabled = true;
        btnFileEEPROM.Enabled = true;
        btnFileFLASH.Enabled = true;
        btnProgramEEPROM.Enabled = true;
        btnProgramFLASH.Enabled = true;
        btnStopStart.Enabled = true;
      }
    }

    /// <summary>
    /// The thread is a background thread, so it does not keep the process alive after the
    /// application exits.
    /// </summary>
    private void btnProgramFLASH_Click(object sender, EventArgs e)
    {
      Thread t = new Thread(new ParameterizedThreadStart(ProgramThread));
      t.IsBackground = true;
      t.Start(false);
    }

    private void btnProgramEEPROM_Click(object sender, EventArgs e)
    {
      Thread t = new Thread(new ParameterizedThreadStart(ProgramThread));
      t.IsBackground = true;
      t.Start(true);
    }

    private void btnStopStart_Click(object sender, EventArgs e)
    {
      try
      {
        // The button's text holds the stop/restart state. ProgramThread resets it to the stop text
        // because it restarts the board when it finishes.
        if (btnStopStart.Text == "&Stop YAAB")
        {
          CurrentYAAB.EnterBootloader();
          btnStopStart.Text = "Re&start YAAB";
        }
        else
        {
          CurrentYAAB.RunYAAB();
          CurrentYAAB.Disconnect();
          btnStopStart.Text = "&Stop YAAB";
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(
            "Error while stopping/restarting YAAB: " + ex.Message,
            "YAAB Studio",
            MessageBoxButtons.OK,
            MessageBoxIcon.Exclamation);
      }
    }

    private void btnErase_Click(object sender, EventArgs e)
    {
    }

    private void frmProgram_FormClosing(object sender, FormClosingEventArgs e)
    {
      // ProgramThread keeps this button disabled while it uses the board, so the window cannot
      // close and disconnect the board under it.
      if (!btnStopStart.Enabled)
        e.Cancel = true;
    }

    /// <summary>
    /// If the board was left stopped with the Stop button, it is restarted and disconnected here.
    /// </summary>
    private void frmProgram_FormClosed(object sender, FormClosedEventArgs e)
    {
      YAABStudio.Properties.Settings.Default.lastFlash = this.txtFileFLASH.Text;
      YAABStudio.Properties.Settings.Default.lastEEPROM = this.txtFileEEPROM.Text;

      YAABStudio.Properties.Settings.Default.Save();

      if (CurrentYAAB.IsConnected)
      {
        CurrentYAAB.RunYAAB();
        CurrentYAAB.Disconnect();
      }
    }

    /// <summary>
    /// Runs on every move but only updates the in-memory settings; they are written to disk by Save
    /// in FormClosed.
    /// </summary>
    private void frmProgram_Move(object sender, EventArgs e)
    {
      YAABStudio.Properties.Settings.Default.frmProgram_X = this.Location.X;
      YAABStudio.Properties.Settings.Default.frmProgram_Y = this.Location.Y;
    }
  }
}
