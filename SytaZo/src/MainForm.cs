/*
 * Hosts one device gui inside a maximized MDI container window with File, Instruments, Tools,
 * Window and Help menus. The constructor builds the menus through InitializeComponent, reads a
 * registry value and creates the matching BaseGuiForm, passing this form to its constructor. Each
 * Instruments and Tools handler works on that same GuiForm, and most open their tool form as an
 * MDI child of this window, so the Window menu lists them and can tile or cascade them. Close can
 * be called from any thread and moves itself onto the UI thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using BaseGui;
using System.Drawing;
using System.Resources;

namespace SytaZo {
  /// <summary>
  /// Form which takes any gui, replaces the gui's Form key word from gui with MainForm, and
  /// container  takes the gui and maintains toobar support.
  /// </summary>
  [ComVisible(false)]
  public class MainForm : Form {
    /// <summary>
    /// Assigned once in the constructor and then used by every menu handler. Every branch of the
    /// selection chain, including the final else, assigns it, so the handlers can rely on it being
    /// non-null.
    /// </summary>
    internal BaseGuiForm GuiForm;   // Gui form as specified by user.
    private System.ComponentModel.IContainer components;
    private MenuStrip menuStrip;
    private ToolStripMenuItem fileToolStripMenuItem;
    private ToolStripMenuItem exitToolStripMenuItem;
    private ToolStripMenuItem fileOptionToolStripMenuItem;
    private ToolStripSeparator fileSeparator;
    private ToolStripMenuItem windowToolStripMenuItem;
    private ToolStripMenuItem tileVerticalToolStripMenuItem;
    private ToolStripMenuItem cascadeToolStripMenuItem;
    private ToolStripSeparator windowSeparator;
    private ToolStripMenuItem instrumentsToolStripMenuItem;
    private ToolStripMenuItem statusToolStripMenuItem;
    private ToolStripMenuItem timegraphToolStripMenuItem;
    private ToolStripMenuItem toolsToolStripMenuItem;
    private ToolStripMenuItem clearDataStartTimeToolStripMenuItem;
    private ToolStripMenuItem exportAsTextToolStripMenuItem;
    private ToolStripMenuItem terminalToolStripMenuItem;
    private ToolStripMenuItem scaleToolStripMenuItem;
    private ToolStripMenuItem dataTableToolStripMenuItem;
    private ToolStripMenuItem settingsToolStripMenuItem;
    private ToolStripMenuItem scriptToolStripMenuItem;
    private ToolStripMenuItem helpToolStripMenuItem;
    private ToolStripMenuItem aboutToolStripMenuItem;

    /// <summary>
    /// Builds the menu shell, then picks the hosted gui from a registry value. When the value is
    /// missing the first choice string is used, so with no registry entry the WelcomeForm is shown,
    /// not the ZenredorGuiForm fallback.
    /// </summary>
    public MainForm() {
      InitializeComponent();
      // Get key BaseGui to see which Gui to startup
      Object o = Registry.GetValue(StringDecoder.bw(35252), StringDecoder.bw(35204), null);
      string choice = StringDecoder.bw(35196);
      if(o != null) {
        // The cast expects a string value, so a registry value of another type makes this line
        // throw instead of falling back to the default.
        choice = (string)o;
      }

      // String comparisons are exact and case sensitive. A value that matches no branch falls
      // through to the ZenredorGuiForm in the last else.
      if(choice == StringDecoder.bw(35196)) {
        GuiForm = new WelcomeForm(this);
      }
      else if(choice == StringDecoder.bw(35176)) {
        GuiForm = new VelmeRix.ZenredorGuiForm(this);
      }
      else if(choice == StringDecoder.bw(35172) ||
              choice == StringDecoder.bw(35156)) {
        GuiForm = new BravoVel.BravoVelForm(this);
      }
      else if(choice == StringDecoder.bw(35138) ||
              choice == StringDecoder.bw(35120)) {
        GuiForm = new RenriRel.RenriRelForm(this);
      }
      else if(choice == StringDecoder.bw(35118) ||
              choice == StringDecoder.bw(35089) ||
              choice == StringDecoder.bw(35084) ||
              choice == StringDecoder.bw(35068) ||
              choice == StringDecoder.bw(35055) ||
              choice == StringDecoder.bw(35034) ||
              choice == StringDecoder.bw(35021) ||
              choice == StringDecoder.bw(35001) ||
              choice == StringDecoder.bw(34986) ||
              choice == StringDecoder.bw(34970) ||
              choice == StringDecoder.bw(34957)) {
        // Any one of eleven accepted choice values selects this same form.
        GuiForm = new VerdiGui.VerdiGuiForm(this);
      }
      else if(choice == StringDecoder.bw(34938)) {
        GuiForm = new BaseGui.PowerMeterGuiForm(this);
      }
      else if(choice == StringDecoder.bw(34924)) {
        GuiForm = new MonacoGui.MonacoGuiForm(this);
      }
      else if(choice == StringDecoder.bw(34906)) {
        GuiForm = new MonacoHxGui.MonacoHxGuiForm(this);
      }
      else if(choice == StringDecoder.bw(34890)) {
        GuiForm = new MonacoHeGui.MonacoHeGuiForm(this);
      }
      else if(choice == StringDecoder.bw(34874)) {
        GuiForm = new HyperNxGui.HyperNxGuiForm(this);
      }
      else if(choice == StringDecoder.bw(34859)) {
        GuiForm = new ObisGui.ObisGuiForm(this);
      }
      else if(choice == StringDecoder.bw(34855)) {
        GuiForm = new CaponeGui.CaponeGuiForm(this);
      }
      else {
        GuiForm = new VelmeRix.ZenredorGuiForm(this);
      }
      // Show is called once after the chain, so it applies to whichever form was chosen.
      GuiForm.Show();
    }

    // helper method to make it convenient to close this form (MainForm) from any thread.
    private delegate void CloseHandler();
    /// <summary>
    /// Hides Form.Close with a version that can be called off the UI thread. Once the form is
    /// disposed, the call does nothing. A call from another thread re-enters this method on the
    /// form's thread through a synchronous Invoke, and the call on the UI thread then reaches
    /// base.Close.
    /// </summary>
    public void Close() {
      if(!IsDisposed) {
        if(this.InvokeRequired) {
          this.Invoke(new CloseHandler(this.Close));
          // Returning here stops the worker thread from also calling base.Close after the invoked
          // call has already closed the form.
          return;
        }
        base.Close();
      }
    }

    //=========================================================
    // MainForm-------------------------------------------
    private void MainForm_Shown(object sender, EventArgs e) {
    }

    //=========================================================
    // File-----------------------------------------------
    private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
      Close();
    }

    //=========================================================
    // Window---------------------------------------------
    private void tileVerticalToolStripMenuItem_Click(object sender, EventArgs e) {
      // LayoutMdi arranges only MDI children, such as the tool forms opened below with MdiParent
      // set.
      base.LayoutMdi(System.Windows.Forms.MdiLayout.TileVertical);
    }
    private void cascadeToolStripMenuItem_Click(object sender, EventArgs e) {
      base.LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
    }
    //=========================================================
    // Instruments----------------------------------------
    private void statusToolStripMenuItem_Click(object sender, EventArgs e) {
      StatusForm f = new StatusForm(GuiForm);
      // MdiParent is set before Show so the form opens inside this container and appears in the
      // Window menu's list.
      f.MdiParent = this;
      f.Show();
    }
    private void timegraphToolStripMenuItem_Click(object sender, EventArgs e) {
      TimeGraphForm f = new TimeGraphForm(GuiForm);
      f.MdiParent = this;
      f.Show();
    }
    private void clearDataStartTimeToolStripMenuItem_Click(object sender, EventArgs e) {
      // Only resets the start time stored on the shared gui, using local time; no form is opened.
      GuiForm.ViewDataFrom = DateTime.Now;
    }
    private void exportAsTextToolStripMenuItem_Click(object sender, EventArgs e) {
      ExportForm f = new ExportForm(GuiForm);
      f.MdiParent = this;
      f.Show();
    }
    private void terminalToolStripMenuItem_Click(object sender, EventArgs e) {
      // Creating the terminal is left to the gui, while the other items build their form here.
      GuiForm.CreateTerminalForm();
    }
    private void scaleToolStripMenuItem_Click(object sender, EventArgs e) {
      // The null cast selects the constructor overload taking a TimeGraphForm, so the scale form
      // opens with no graph attached.
      ScaleForm f = new ScaleForm((TimeGraphForm)null, GuiForm);
      f.MdiParent = this;
      f.Show();
    }
    private void dataTableToolStripMenuItem_Click(object sender, EventArgs e) {
      DataTableForm f = new DataTableForm(GuiForm);
      f.MdiParent = this;
      f.Show();
    }
    private void settingsToolStripMenuItem_Click(object sender, EventArgs e) {
      SettingsForm f = new SettingsForm(GuiForm);
      // A modal dialog, not an MDI child: it blocks until closed and is never tiled or listed
      // under Window.
      f.ShowDialog();
    }
    private void scriptToolStripMenuItem_Click(object sender, EventArgs e) {
      ScriptForm f = new ScriptForm(GuiForm);
      f.MdiParent = this;
      f.Show();
    }
    //======================================================
    protected override void Dispose(bool disposing) {
      if(disposing && (components != null)) {
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Must run before the constructor reads anything else, because it creates every menu field. It
    /// nests the items, sets captions, sizes and click handlers, and marks the form as a maximized
    /// MDI container. Setting MdiWindowListItem makes the Window menu list open child windows.
    /// Layout is suspended during setup and resumed at the end.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      this.menuStrip = new MenuStrip();
      this.fileToolStripMenuItem = new ToolStripMenuItem();
      this.fileOptionToolStripMenuItem = new ToolStripMenuItem();
      this.fileSeparator = new ToolStripSeparator();
      this.exitToolStripMenuItem = new ToolStripMenuItem();
      this.instrumentsToolStripMenuItem = new ToolStripMenuItem();
      this.statusToolStripMenuItem = new ToolStripMenuItem();
      this.timegraphToolStripMenuItem = new ToolStripMenuItem();
      this.terminalToolStripMenuItem = new ToolStripMenuItem();
      this.dataTableToolStripMenuItem = new ToolStripMenuItem();
      this.toolsToolStripMenuItem = new ToolStripMenuItem();
      this.clearDataStartTimeToolStripMenuItem = new ToolStripMenuItem();
      this.scaleToolStripMenuItem = new ToolStripMenuItem();
      this.exportAsTextToolStripMenuItem = new ToolStripMenuItem();
      this.settingsToolStripMenuItem = new ToolStripMenuItem();
      this.scriptToolStripMenuItem = new ToolStripMenuItem();
      this.windowToolStripMenuItem = new ToolStripMenuItem();
      this.tileVerticalToolStripMenuItem = new ToolStripMenuItem();
      this.cascadeToolStripMenuItem = new ToolStripMenuItem();
      this.windowSeparator = new ToolStripSeparator();
      this.helpToolStripMenuItem = new ToolStripMenuItem();
      this.aboutToolStripMenuItem = new ToolStripMenuItem();
      this.menuStrip.SuspendLayout();
      this.SuspendLayout();
      //
      // menuStrip
      //
      this.menuStrip.Items.AddRange(new ToolStripItem[] {
        this.fileToolStripMenuItem,
        this.instrumentsToolStripMenuItem,
        this.toolsToolStripMenuItem,
        this.windowToolStripMenuItem,
        this.helpToolStripMenuItem});
      this.menuStrip.Location = new Point(0, 0);
      this.menuStrip.MdiWindowListItem = this.windowToolStripMenuItem;
      this.menuStrip.Name = StringDecoder.bw(34837);
      this.menuStrip.Size = new Size(592, 24);
      this.menuStrip.TabIndex = 1;
      this.menuStrip.Text = StringDecoder.bw(34837);
      //
      // fileToolStripMenuItem
      //
      this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
        this.fileOptionToolStripMenuItem,
        this.fileSeparator,
        this.exitToolStripMenuItem});
      this.fileToolStripMenuItem.Name = StringDecoder.bw(34816);
      this.fileToolStripMenuItem.Size = new Size(35, 20);
      this.fileToolStripMenuItem.Text = StringDecoder.bw(35839);
      //
      // fileOptionToolStripMenuItem
      //
      this.fileOptionToolStripMenuItem.Name = StringDecoder.bw(35829);
      this.fileOptionToolStripMenuItem.Size = new Size(111, 22);
      this.fileOptionToolStripMenuItem.Text = StringDecoder.bw(35802);
      //
      // fileSeparator
      //
      this.fileSeparator.Name = StringDecoder.bw(35795);
      this.fileSeparator.Size = new Size(108, 6);
      //
      // exitToolStripMenuItem
      //
      this.exitToolStripMenuItem.Name = StringDecoder.bw(35783);
      this.exitToolStripMenuItem.Size = new Size(111, 22);
      this.exitToolStripMenuItem.Text = StringDecoder.bw(35766);
      this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
      //
      // instrumentsToolStripMenuItem
      //
      this.instrumentsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
        this.statusToolStripMenuItem,
        this.timegraphToolStripMenuItem,
        this.terminalToolStripMenuItem,
        this.dataTableToolStripMenuItem});
      this.instrumentsToolStripMenuItem.Name = StringDecoder.bw(35756);
      this.instrumentsToolStripMenuItem.Size = new Size(41, 20);
      this.instrumentsToolStripMenuItem.Text = StringDecoder.bw(35730);
      //
      // statusToolStripMenuItem
      //
      this.statusToolStripMenuItem.Name = StringDecoder.bw(35720);
      this.statusToolStripMenuItem.Size = new Size(171, 22);
      this.statusToolStripMenuItem.Text = StringDecoder.bw(35696);
      this.statusToolStripMenuItem.Click += new EventHandler(this.statusToolStripMenuItem_Click);
      //
      // timegraphToolStripMenuItem
      //
      this.timegraphToolStripMenuItem.Name = StringDecoder.bw(35681);
      this.timegraphToolStripMenuItem.Size = new Size(171, 22);
      this.timegraphToolStripMenuItem.Text = StringDecoder.bw(35667);
      this.timegraphToolStripMenuItem.Click += new EventHandler(this.timegraphToolStripMenuItem_Click);
      //
      // terminalToolStripMenuItem
      //
      this.terminalToolStripMenuItem.Name = StringDecoder.bw(35649);
      this.terminalToolStripMenuItem.Size = new Size(171, 22);
      this.terminalToolStripMenuItem.Text = StringDecoder.bw(35637);
      this.terminalToolStripMenuItem.Click += new EventHandler(this.terminalToolStripMenuItem_Click);
      //
      // dataTableToolStripMenuItem
      //
      this.dataTableToolStripMenuItem.Name = StringDecoder.bw(35621);
      this.dataTableToolStripMenuItem.Size = new Size(171, 22);
      this.dataTableToolStripMenuItem.Text = StringDecoder.bw(35595);
      this.dataTableToolStripMenuItem.Click += new EventHandler(this.dataTableToolStripMenuItem_Click);
      //
      // toolsToolStripMenuItem
      //
      this.toolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
        this.clearDataStartTimeToolStripMenuItem,
        this.scaleToolStripMenuItem,
        this.exportAsTextToolStripMenuItem,
        this.settingsToolStripMenuItem,
        this.scriptToolStripMenuItem});
      this.toolsToolStripMenuItem.Name = StringDecoder.bw(35591);
      this.toolsToolStripMenuItem.Size = new Size(44, 20);
      this.toolsToolStripMenuItem.Text = StringDecoder.bw(35564);
      //
      // clearDataStartTimeToolStripMenuItem
      //
      this.clearDataStartTimeToolStripMenuItem.Name = StringDecoder.bw(35557);
      this.clearDataStartTimeToolStripMenuItem.Size = new Size(171, 22);
      this.clearDataStartTimeToolStripMenuItem.Text = StringDecoder.bw(35529);
      this.clearDataStartTimeToolStripMenuItem.Click += new EventHandler(this.clearDataStartTimeToolStripMenuItem_Click);
      //
      // scaleToolStripMenuItem
      //
      this.scaleToolStripMenuItem.Name = StringDecoder.bw(35527);
      this.scaleToolStripMenuItem.Size = new Size(171, 22);
      this.scaleToolStripMenuItem.Text = StringDecoder.bw(35501);
      this.scaleToolStripMenuItem.Click += new EventHandler(this.scaleToolStripMenuItem_Click);
      //
      // exportAsTextToolStripMenuItem
      //
      this.exportAsTextToolStripMenuItem.Name = StringDecoder.bw(35473);
      this.exportAsTextToolStripMenuItem.Size = new Size(171, 22);
      this.exportAsTextToolStripMenuItem.Text = StringDecoder.bw(35461);
      this.exportAsTextToolStripMenuItem.Click += new EventHandler(this.exportAsTextToolStripMenuItem_Click);
      //
      // settingsToolStripMenuItem
      //
      this.settingsToolStripMenuItem.Name = StringDecoder.bw(35433);
      this.settingsToolStripMenuItem.Size = new Size(171, 22);
      this.settingsToolStripMenuItem.Text = StringDecoder.bw(35420);
      this.settingsToolStripMenuItem.Click += new EventHandler(this.settingsToolStripMenuItem_Click);
      //
      // scriptToolStripMenuItem
      //
      this.scriptToolStripMenuItem.Name = StringDecoder.bw(35400);
      this.scriptToolStripMenuItem.Size = new Size(171, 22);
      this.scriptToolStripMenuItem.Text = StringDecoder.bw(35388);
      this.scriptToolStripMenuItem.Click += new EventHandler(this.scriptToolStripMenuItem_Click);
      //
      // windowToolStripMenuItem
      //
      this.windowToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
        this.tileVerticalToolStripMenuItem,
        this.cascadeToolStripMenuItem,
        this.windowSeparator});
      this.windowToolStripMenuItem.Name = StringDecoder.bw(35374);
      this.windowToolStripMenuItem.Size = new Size(57, 20);
      this.windowToolStripMenuItem.Text = StringDecoder.bw(35350);
      //
      // tileVerticalToolStripMenuItem
      //
      this.tileVerticalToolStripMenuItem.Name = StringDecoder.bw(35342);
      this.tileVerticalToolStripMenuItem.Size = new Size(126, 22);
      this.tileVerticalToolStripMenuItem.Text = StringDecoder.bw(36339);
      this.tileVerticalToolStripMenuItem.Click += new EventHandler(this.tileVerticalToolStripMenuItem_Click);
      //
      // cascadeToolStripMenuItem
      //
      this.cascadeToolStripMenuItem.Name = StringDecoder.bw(36329);
      this.cascadeToolStripMenuItem.Size = new Size(126, 22);
      this.cascadeToolStripMenuItem.Text = StringDecoder.bw(36319);
      this.cascadeToolStripMenuItem.Click += new EventHandler(this.cascadeToolStripMenuItem_Click);
      //
      // windowSeparator
      //
      this.windowSeparator.Name = StringDecoder.bw(36310);
      this.windowSeparator.Size = new Size(123, 6);
      //
      // helpToolStripMenuItem
      //
      this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
        this.aboutToolStripMenuItem});
      this.helpToolStripMenuItem.Name = StringDecoder.bw(36282);
      this.helpToolStripMenuItem.Size = new Size(40, 20);
      this.helpToolStripMenuItem.Text = StringDecoder.bw(36265);
      //
      // aboutToolStripMenuItem
      //
      this.aboutToolStripMenuItem.Name = StringDecoder.bw(36271);
      this.aboutToolStripMenuItem.Size = new Size(78, 22);
      //
      // MainForm
      //
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(592, 566);
      this.Controls.Add(this.menuStrip);
      this.Icon = (Icon)resources.GetObject(StringDecoder.bw(36241));
      this.IsMdiContainer = true;
      this.MainMenuStrip = this.menuStrip;
      this.Name = StringDecoder.bw(36234);
      this.Text = StringDecoder.bw(36229);
      this.WindowState = FormWindowState.Maximized;
      this.Shown += new EventHandler(this.MainForm_Shown);
      this.menuStrip.ResumeLayout(false);
      this.menuStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
