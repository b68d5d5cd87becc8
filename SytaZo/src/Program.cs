using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Win32;  // required for accessing registry in windows
using System.Linq;
using BaseGui;
using System.Drawing;
using SytaZo;

/// <summary>
/// Runs a loop that opens a gui form, waits for it to close, and reopens the gui matching the
/// connected product until no restart is wanted.
/// </summary>
static class Program {
  private static BaseGuiForm gui;
  static MainForm tempForm;
  static bool connected = false;
  static bool GUImain = false;
  static bool autoConnect = false;

  /// <summary>
  /// The main entry point for the application.
  /// </summary>
  [STAThread]
  static void Main(string[] args) {
    Application.EnableVisualStyles();
    Application.SetCompatibleTextRenderingDefault(false);
    //------------------------------------------------------------------------
    // Registry installation path fix
    string loc = Assembly.GetExecutingAssembly().Location;
    // Rewritten on every start so the stored path follows the exe wherever it is run from.
    Microsoft.Win32.Registry.SetValue(StringDecoder.bw(36208),
                                      StringDecoder.bw(36160), loc, Microsoft.Win32.RegistryValueKind.String);

    //------------------------------------------------------------------------
    // special code needed to restart this app when a Verdi is connected
    if(args.Length == 2 && args[0] == StringDecoder.bw(36152)) {
      // Restart arguments pre-set the product as Verdi_V_2 and store the second argument. The next
      // two values are cleared to empty strings.
      Registry.SetValue(StringDecoder.bw(36208),
                        StringDecoder.bw(36147), (int)(SqlCeWrapper.Products.Verdi_V_2), Microsoft.Win32.RegistryValueKind.DWord);
      Registry.SetValue(StringDecoder.bw(36208),
                        StringDecoder.bw(36128), args[1], Microsoft.Win32.RegistryValueKind.String);
      Registry.SetValue(StringDecoder.bw(36208),
                        StringDecoder.bw(36124), "", Microsoft.Win32.RegistryValueKind.String);
      Registry.SetValue(StringDecoder.bw(36208),
                        StringDecoder.bw(36110), "", Microsoft.Win32.RegistryValueKind.String);
    }

    //------------------------------------------------------------------------
    // special code to get user password if one has been saved
    Object savePwd = Registry.GetValue(StringDecoder.bw(36208),
                                       StringDecoder.bw(36093), null);
    // Without a stored value no login is shown. A cancelled or failed login ends Main before any
    // gui opens.
    if(savePwd != null) {
      Form f = new NewPasswordForm(NewPasswordForm.Mode.Login, (string)savePwd, null);
      Icon icon = Icon.ExtractAssociatedIcon(Assembly.GetEntryAssembly().Location);
      f.Icon = icon;

      // just quit if the wrong password, almost as if no password required 
      if(f.ShowDialog() != DialogResult.OK)
        return;
    }

    //------------------------------------------------------------------------
    // Open the Gui to use
    for(; ; ) {
      // special code needed for embedded systems with FileShare GUI
      savePwd = Registry.GetValue(StringDecoder.bw(36208),
                                  StringDecoder.bw(36081), null);
      // The cast throws if the value is not a DWORD. Once set, GUImain stays true for the rest of
      // the loop.
      if(savePwd != null && (int)savePwd == 1)
        GUImain = true;

      // figure out which gui to open first
      savePwd = Registry.GetValue(StringDecoder.bw(36208),
                                  StringDecoder.bw(36085), null);
      string choice = StringDecoder.bw(36077);
      if(savePwd != null)
        choice = (string)savePwd;

      // In this mode MainForm picks its own gui from its registry key, and the choice read above
      // is ignored.
      if(GUImain) {   // tempForm is the real form here, everything is controlled through it
        tempForm = new MainForm();
        gui = tempForm.GuiForm;
        tempForm.GuiForm.dataLogger.connectionEvent += OnconnectionEvent;
        // Reset before each run, because the handler and getGuiChoice set it and it decides
        // whether the loop goes round again.
        connected = false; // this flag controls when we change the gui, so set to false here
        Application.Run(tempForm);
      }
      else {  // gui is the real form here

      // Same selection chain as MainForm, but the forms are built without a parent and run as the
      // top-level window.
      if(choice == StringDecoder.bw(36077)) {
        gui = new WelcomeForm();
      }
      else if(choice == StringDecoder.bw(36057)) {
        gui = new VelmeRix.ZenredorGuiForm();
      }
      else if(choice == StringDecoder.bw(36053) ||
              choice == StringDecoder.bw(36037)) {
        gui = new BravoVel.BravoVelForm();
      }
      else if(choice == StringDecoder.bw(36019) ||
              choice == StringDecoder.bw(36001)) {
        gui = new RenriRel.RenriRelForm();
      }
      else if(choice == StringDecoder.bw(35999) ||
              choice == StringDecoder.bw(35978) ||
              choice == StringDecoder.bw(35965) ||
              choice == StringDecoder.bw(35950) ||
              choice == StringDecoder.bw(35934) ||
              choice == StringDecoder.bw(35905) ||
              choice == StringDecoder.bw(35900) ||
              choice == StringDecoder.bw(35887) ||
              choice == StringDecoder.bw(35867) ||
              choice == StringDecoder.bw(35851) ||
              choice == StringDecoder.bw(36858)) {
        gui = new VerdiGui.VerdiGuiForm();
      }
      else if(choice == StringDecoder.bw(36843)) {
        gui = new BaseGui.PowerMeterGuiForm();
      }
      else if(choice == StringDecoder.bw(36829)) {
        gui = new MonacoGui.MonacoGuiForm();
      }
      else if(choice == StringDecoder.bw(36811)) {
        gui = new MonacoHxGui.MonacoHxGuiForm();
      }
      else if(choice == StringDecoder.bw(36795)) {
        gui = new MonacoHeGui.MonacoHeGuiForm();
      }
      else if(choice == StringDecoder.bw(36779)) {
        gui = new HyperNxGui.HyperNxGuiForm();
      }
      else if(choice == StringDecoder.bw(36760)) {
        gui = new ObisGui.ObisGuiForm();
      }
      else if(choice == StringDecoder.bw(36756)) {
        gui = new CaponeGui.CaponeGuiForm();
      }
      else {
        gui = new VelmeRix.ZenredorGuiForm();
      }

        gui.dataLogger.connectionEvent += OnconnectionEvent;
        connected = false;    // this flag controls when we change the gui, so set to false here

      // we got here by autoconnecting from the welcome screen, fake click the Auto Connect
      // button to get the gui to autoconnect.
      if(autoConnect) {
        // Passes on a pending auto connect once, then clears the flag so the next gui opened does
        // not auto connect again.
        gui.autoConnect = true;
        autoConnect = false;
      }
      Application.Run(gui);

      // we got here if the user clicked an autoconnect button
      if(gui.GetType().Name == StringDecoder.bw(36077)) {
        // The welcome screen only asks for a restart here. Whether the next gui auto connects
        // depends on whether a product connected.
        autoConnect = connected;

        // fool gui to restart since we know the user wants to start one
        string guiChoice = getGuiChoice(gui.dataLogger.productID);
        // Stores the matching gui as the next choice only when a restart was asked for and the
        // product maps to a real gui.
        if(gui.restartGui && guiChoice != StringDecoder.bw(36077)) {
          // set what GUI ID to open, then main loop, runs until this app exits
          Registry.SetValue(StringDecoder.bw(36208),
                            StringDecoder.bw(36085), guiChoice);
        }
       }
      }
      // Ends the loop unless a product switch or a restart was requested. A non-empty exit command
      // also ends it.
      if(!(connected || gui.restartGui))
        break;
      if(gui.executeOnExit != "")
        break;
    }

    // gui is set on every pass, so it is non-null here. With GUImain it is the form hosted by
    // MainForm.
    if(gui.executeOnExit != "") {
      // start up the specified application
      Process.Start(gui.executeOnExit);
    }
  }

  /// <summary>
  /// Runs on each connection change. A disconnect is ignored, so a gui never switches on
  /// disconnect.
  /// </summary>
  static void OnconnectionEvent(bool state, string message, int code) {
    if(!state)
      return;

    // see if the gui form had to change while it was runnning
    string newGUIchoice = getGuiChoice(gui.dataLogger.productID);
    // Compares the form's type name with the choice string, so each choice string must equal its
    // form class name for this match to work.
    bool newGUI = gui.GetType().Name != newGUIchoice;
    // Set after getGuiChoice, which also writes connected, so this assignment decides the final
    // value.
    connected = newGUI;

    // if the gui matches the product, just stay in this gui
    if(!connected)
      return;

    // the gui should change to reflect the new product
    Registry.SetValue(StringDecoder.bw(36738),
                      StringDecoder.bw(36690), newGUIchoice);

    // tempForm is the real gui
    if(GUImain) {
      // Closing ends Application.Run in Main, which then reopens with the new choice.
      // MainForm.Close marshals the call if needed.
      tempForm.Close();
      return;
    }

    // gui is the real gui
    gui.Close();
  }

  /// <summary>
  /// Maps a product to a gui choice string. As a side effect it sets connected to true for known
  /// products and false for Unknown.
  /// </summary>
  static string getGuiChoice(SqlCeWrapper.Products productInfo) {
    String newGUIchoice = StringDecoder.bw(36682);
    switch(productInfo) {
    case SqlCeWrapper.Products.Verdi_V_2:
    case SqlCeWrapper.Products.Verdi_V_5:
    case SqlCeWrapper.Products.Verdi_V_6:
    case SqlCeWrapper.Products.Verdi_V_8:
    case SqlCeWrapper.Products.Verdi_V_10:
    case SqlCeWrapper.Products.Verdi_G_18:
    case SqlCeWrapper.Products.Verdi_G_10:
    case SqlCeWrapper.Products.Verdi_G_5:
    case SqlCeWrapper.Products.Verdi_G_2:
      // The starting value never equals these targets, so these checks always pass and connected
      // is always set for a known product.
      if(newGUIchoice != StringDecoder.bw(36678)) {
        newGUIchoice = StringDecoder.bw(36678);
        connected = true;
      }
      break;
    case SqlCeWrapper.Products.Monaco_HP:
    case SqlCeWrapper.Products.Monaco_HPKL:
    case SqlCeWrapper.Products.Monaco_HPKL_1:
    case SqlCeWrapper.Products.Monaco:
    case SqlCeWrapper.Products.Monaco_CW:
    case SqlCeWrapper.Products.Monaco_CW_HP:
    case SqlCeWrapper.Products.Monaco_Q:
    case SqlCeWrapper.Products.Monaco_QD:
    case SqlCeWrapper.Products.Monaco_SpecMaster:
    case SqlCeWrapper.Products.MonacoPlus_CTH_SpecMaster:
    case SqlCeWrapper.Products.MonacoPlus_GDLD:
    case SqlCeWrapper.Products.Monaco_GD:
    case SqlCeWrapper.Products.BoundiQ:
      if(newGUIchoice != StringDecoder.bw(36658)) {
        newGUIchoice = StringDecoder.bw(36658);
        connected = true;
      }
      break;
    case SqlCeWrapper.Products.HyperRapid_HR:
    case SqlCeWrapper.Products.HyperRapid_TS:
      if(newGUIchoice != StringDecoder.bw(36640)) {
        newGUIchoice = StringDecoder.bw(36640);
        connected = true;
      }
      break;
    case SqlCeWrapper.Products.OBIS_SingleLine:
    case SqlCeWrapper.Products.OBIS_TS_SL_125:
    case SqlCeWrapper.Products.OBIS_LX_SA:
    case SqlCeWrapper.Products.OBIS_LS:
    case SqlCeWrapper.Products.OBIS_Light_Cube:
    case SqlCeWrapper.Products.OBIS_LS_VFL:
      if(newGUIchoice != StringDecoder.bw(36638)) {
        newGUIchoice = StringDecoder.bw(36638);
        connected = true;
      }
      break;
    case SqlCeWrapper.Products.Monaco_HX:
    case SqlCeWrapper.Products.Monaco_HX_OEM:
    case SqlCeWrapper.Products.Monaco_HX_SL:
      if(newGUIchoice != StringDecoder.bw(36620)) {
        newGUIchoice = StringDecoder.bw(36620);
        connected = true;
      }
      break;
    case SqlCeWrapper.Products.Monaco_HE:
    case SqlCeWrapper.Products.Monaco_HE_ABBE:
    case SqlCeWrapper.Products.Monaco_HE_MLA:
      if(newGUIchoice != StringDecoder.bw(36604)) {
        newGUIchoice = StringDecoder.bw(36604);
        connected = true;
      }
      break;
    case SqlCeWrapper.Products.Stiletto_8W:
      if(newGUIchoice != StringDecoder.bw(36588)) {
        newGUIchoice = StringDecoder.bw(36588);
        connected = true;
      }
      break;
    case SqlCeWrapper.Products.Verdi_V_18:
      if(newGUIchoice != StringDecoder.bw(36573)) {
        newGUIchoice = StringDecoder.bw(36573);
        connected = true;
      }
      break;
    case SqlCeWrapper.Products.Chameleon_Ultra:
    case SqlCeWrapper.Products.Chameleon_Compact:
    case SqlCeWrapper.Products.Chameleon_Vision_II:
    case SqlCeWrapper.Products.Chameleon_Vision_II_High_Energy:
    case SqlCeWrapper.Products.CHAMELEON_COMPACT:
      if(newGUIchoice != StringDecoder.bw(36559)) {
        newGUIchoice = StringDecoder.bw(36559);
        connected = true;
      }
      break;
    case SqlCeWrapper.Products.CAPrC_1_030:
      if(newGUIchoice != StringDecoder.bw(36539)) {
        newGUIchoice = StringDecoder.bw(36539);
        connected = true;
      }
      break;
    case SqlCeWrapper.Products.Unknown:
      // Unknown keeps the default string and clears connected, so an unrecognised device causes no
      // gui switch.
      connected = false;
      break;
    default:
      // Any product not listed falls back to this gui choice.
      if(newGUIchoice != StringDecoder.bw(36521)) {
        newGUIchoice = StringDecoder.bw(36521);
        connected = true;
      }
      break;
    }
    return newGUIchoice;  // good connect, return this connection's string
  }
}
