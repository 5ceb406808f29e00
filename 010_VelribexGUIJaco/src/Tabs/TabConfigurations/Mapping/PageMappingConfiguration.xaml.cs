/*
 * Lets a user view and edit, in memory, which function each joystick direction and button event
 * triggers in each mapping chart, then send every chart back to the arm in one call. The charts
 * object is read once when the window is built; the chart combo's index selects an entry of
 * ControlMapping, and the modes combo lists that chart's A modes first and its B modes after them
 * in one flat list, so every handler splits the flat index against ModeAQuantity. Choosing a mode
 * rebuilds the tree with one row per stick direction or button event, and each row carries a menu
 * whose pick OnMenuItemClick writes back by reading the row's own labels. The add, remove,
 * diagonal-lock and active-mode handlers write straight into the same object, and nothing reaches
 * the arm until Send is confirmed. Every handler expects InitializeData to have filled
 * m_ControlMappingCharts, and a worker loop can recolour rows from live joystick readings through
 * the tree's dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Velribex.DLL.Data.Jaco;
using System.Threading;
using Velribex.GUI.Jaco.Communication;
using System.Windows.Threading;
using Velribex.DLL.Data.Jaco.Config;

namespace Velribex.GUI.Jaco.Tabs.TabConfigurations.Mapping
{
	/// <summary>
	/// Interaction logic for PageMappingConfiguration.xaml
	/// </summary>
	public partial class PageMappingConfiguration : Window
	{
		/// <summary>
		/// Chart names shown in the chart combo; their declaration order is the combo order, and
		/// the combo index is used directly as the index into ControlMapping, so the order must
		/// match the arm's chart order (for example, picking the third entry, ApiInterface, reads
		/// ControlMapping[2]).
		/// </summary>
		private enum MappingChartsNames
		{
			/// <summary>
			/// Index 0 in the chart combo and in ControlMapping.
			/// </summary>
			Joystick3axis,
			Joystick2axis,
			ApiInterface,
			EasyRiderInterface,
			UniversalInterface,
                        /// <summary>
                        /// Last entry, index 5; a chart added here appears in the combo with no
                        /// other change to the code.
                        /// </summary>
                        GeneralInterface
		}

		/// <summary>
		/// The in-memory copy of every chart read from the arm; all edits in this window change
		/// this object, and Send pushes it whole.
		/// </summary>
		private Velribex.DLL.Data.Jaco.Config.CControlMappingCharts m_ControlMappingCharts;
		/// <summary>
		/// Rebuilt empty by ClearControlModeMapData on every tree refresh; LookUp and the tree
		/// selection handler look up the selected tree item in it by position.
		/// </summary>
		private List<CMappingStackPanel> m_MappingStackPanelItems;
		/// <summary>
		/// Latest joystick reading, written by UpdateInfo while it holds syncLock.
		/// </summary>
		private CJoystickValue m_ActualJoystickValue = new CJoystickValue();

		/// <summary>
		/// When true, the tree shows a row for every event, including unassigned ones, so they can
		/// be given a function; when false, only events with a nonzero value get a row.
		/// </summary>
		private bool m_EditModeEnabled;
		/// <summary>
		/// Worker thread meant to run UpdateInfo.
		/// </summary>
		Thread m_UpdateThread;
        /// <summary>
        /// Loop condition for UpdateInfo; Window_Closing clears it so the loop stops at its next
        /// check.
        /// </summary>
        public bool m_UpdateInfoFlag = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="PageMappingConfiguration"/> class.
		/// </summary>
		public PageMappingConfiguration()
		{
			// The list is created before the XAML is loaded so it exists before any tree handler
			// can read it.
			m_MappingStackPanelItems = new List<CMappingStackPanel>();
			// Must run before InitializeData, which fills and selects the named controls that this
			// call creates.
			InitializeComponent();
			// Reads the charts from the arm and selects the active chart, which cascades into
			// filling the modes and the tree.
			InitializeData();
		}

		/// <summary>
		/// Initializes the data.
		/// </summary>
		public void InitializeData()
		{
			// Any failure while reading from the arm leaves the window open with its editing
			// controls disabled instead of raising the error.
			try
			{
				// The charts are only read when the arm reports ready; otherwise
				// m_ControlMappingCharts stays null and the controls stay disabled.
				if (CConnectionManager.Instance.JacoArm.JacoIsReady())
				{
					// A single read; every later edit changes this object, not the arm, until
					// Send.
					m_ControlMappingCharts = CConnectionManager.Instance.JacoArm.ConfigurationsManager.GetControlMappingCharts();
					// Enum names give the combo entries in declaration order, matching the
					// ControlMapping indexes.
					string[] namesMappingChart = Enum.GetNames(typeof(MappingChartsNames));

					foreach (string name in namesMappingChart)
					{
						// One combo entry per chart name.
						this.comboBoxMappingChartsSelector.Items.Add(name);
					}

					// Setting the index raises SelectionChanged, which fills the modes combo;
					// selecting a mode there in turn builds the tree, so the window opens on the
					// arm's active chart and mode.
					this.comboBoxMappingChartsSelector.SelectedIndex = m_ControlMappingCharts.ActualControlMapping;
					// Controls are enabled only after the data and the selections above are in
					// place.
					EnableInterface(true);
				}
				else
				{
					// Arm not ready: editing controls stay disabled.
					EnableInterface(false);
				}
			}
			catch (Exception)
			{
				// Same inert state when any step of the read or the selection throws.
				EnableInterface(false);
			}
		}

		/// <summary>
		/// Enables or disables the interface
		/// </summary>
		/// <param name="enable"></param>
		private void EnableInterface(bool enable)
		{
			// Switches every control that reads or writes m_ControlMappingCharts; the tree, the
			// read-only count boxes and the modifications checkbox are left as they are.
			this.labelCharts.IsEnabled = enable;
			// The chart selector is enabled or disabled along with the labels around it.
			this.comboBoxMappingChartsSelector.IsEnabled = enable;
			this.comboBoxMappingChartsSelector.IsEnabled = enable;
			this.labelModes.IsEnabled = enable;
			this.comboBoxModes.IsEnabled = enable;
			this.checkBoxIsActiveChart.IsEnabled = enable;
			this.checkBoxIsActiveMode.IsEnabled = enable;
			this.labelNbModeA.IsEnabled = enable;
			this.labelNbModeB.IsEnabled = enable;

			// Add and remove buttons follow the same state, since they change mode counts in the
			// charts.
			this.buttonAddModeA.IsEnabled = enable;
			this.buttonAddModeB.IsEnabled = enable;
			this.buttonRemoveModeA.IsEnabled = enable;
			this.buttonRemoveModeB.IsEnabled = enable;


			// Diagonal lock and Send also follow it, as both depend on the loaded charts.
			this.checkBoxDiagonalsLocked.IsEnabled = enable;
			this.buttonSendMappingCharts.IsEnabled = enable;
	
		}

		/// <summary>
		/// Event raised when the user select a chart in the combobox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBoxMappingChartsSelector_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Any exception here is swallowed, for example when a chart index is out of range; the
			// modes list may then stay partly filled.
			try
			{
				// Clear the existing items
				this.comboBoxModes.Items.Clear();
				// The chart combo index is the index into ControlMapping.
				int nbModeA = m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ModeAQuantity;
				// B modes are counted separately; they follow the A modes in the combo.
				int nbModeB = m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ModeBQuantity;
				//Update the quantity of mode A and B for this mapping chart
				this.textBoxNbModeA.Text = nbModeA.ToString();
				// Count boxes are read-only displays, changed only through the add and remove
				// buttons.
				this.textBoxNbModeB.Text = nbModeB.ToString();

				// Create a list for the Modes
				for (int i = 0; i < nbModeA; i++)
				{
					// A modes are listed as A0, A1 and so on, taking flat indexes 0 to nbModeA -
					// 1.
					this.comboBoxModes.Items.Add("A" + i.ToString());
				}

				// Create a list for the modes
				for (int i = 0; i < nbModeB; i++)
				{
					// B modes follow, so with 2 A modes and 3 B modes the list is A0, A1, B0, B1,
					// B2 and flat index 3 is B1.
					this.comboBoxModes.Items.Add("B" + i.ToString());
				}

				// ActualModeA of -1 means the active mode is a B mode; otherwise the active A mode
				// is selected directly.
				if (m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ActualModeA != -1)
				{
					// Selecting a mode raises the mode handler, which rebuilds the tree for that
					// mode.
					this.comboBoxModes.SelectedIndex = m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ActualModeA;
				}
				else
				{
					// B modes sit after the A modes, so with nbModeA = 2 and ActualModeB = 1 the
					// selected flat index is 3.
					this.comboBoxModes.SelectedIndex = nbModeA + m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ActualModeB;
				}

				// The Active chart box reflects whether the shown chart is the arm's current one.
				if (m_ControlMappingCharts.ActualControlMapping == this.comboBoxMappingChartsSelector.SelectedIndex)
				{
					// The shown chart is the active one.
					this.checkBoxIsActiveChart.IsChecked = true;
				}
				else
				{
					// The shown chart is not the active one.
					this.checkBoxIsActiveChart.IsChecked = false;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Handles a pick in any row's menu; it is attached to each row's top item, so sender is
		/// that top item and OriginalSource is the leaf that was clicked. The chart and mode come
		/// from the combos, the function and event come from the row's labels, and the leaf header
		/// is converted and stored in the matching stick or button slot. The four timed holds and
		/// HoldDown of one button are kept mutually exclusive.
		/// </summary>
		private void OnMenuItemClick(object sender, RoutedEventArgs e)
		{

			// The leaf whose header names the chosen function.
			MenuItem menuItem = e.OriginalSource as MenuItem;
			// The row's top item, the one that shows the current function.
			MenuItem menuItem1 = (MenuItem)sender;

			// The row now shows the new choice without a rebuild.
			menuItem1.Header = menuItem.Header;
			// Holds 0 when the selected mode is an A mode and 1 when it is a B mode.
			int stickOrButton = 0;
                       // Slot code taken from the event name: 0 Minus or OneClick, 1 Plus or
                       // TwoClick, 2 to 5 the one- to four-second holds, 6 HoldDown.
                       int InNegOrPos = 0;// InStickNeg = 0, InStickPos =1, OnClick =0, TwoClick =1, hold<1,2,3,4,5 sec>
                      
        
                       // Chart index, the same as the chart combo index.
                       int numActionConfig = 0;

			
		        // Index within ModeControlsA or ModeControlsB after the flat index is split.
		        int numModeConfigTmp = 0;
			// Index into ControlSticks or ControlButtons, chosen from the function name.
			int numFunc = 0;
			// 0 for a stick event, 1 for a button event.
			int numEvent = 0;
			// Set when choosing a hold slot empties another hold slot that had a function, so the
			// tree must be rebuilt to show it.
			bool miseAJourNecessaire = false;
			// Get the number of the currently selected chart
			numActionConfig = this.comboBoxMappingChartsSelector.SelectedIndex;

			// Is the chart in mode A or mode B
			int modeAQuantity = m_ControlMappingCharts.ControlMapping[numActionConfig].ModeAQuantity;
			// Flat index split: with ModeAQuantity = 2, flat index 1 is A mode 1, and flat index 3
			// is B mode 1.
			if (this.comboBoxModes.SelectedIndex < modeAQuantity)
			{
				// A mode, used as its own index.
				stickOrButton = 0;// Mode A = 0
				numModeConfigTmp = this.comboBoxModes.SelectedIndex;
			}
			else
			{
				// B mode; subtracting the A count gives its position in ModeControlsB.
				stickOrButton = 1;// Mode B = 1
				numModeConfigTmp = this.comboBoxModes.SelectedIndex - modeAQuantity;
			}

			//The code name of the selected function
			string functionName = ((Label)((StackPanel)((Menu)menuItem1.Parent).Parent).Children[1]).Content.ToString();
			//The code name of the selected event
			string eventName = ((Label)((StackPanel)((Menu)menuItem1.Parent).Parent).Children[3]).Content.ToString();

			// The names come from the row built by CreateJoystickEvent, whose children are spacer,
			// function label, spacer, event label, spacer, menu; the menu's parent is that panel,
			// so Children[1] is the function and Children[3] is the event. A hidden function label
			// still holds its text, so every row yields its function name.
			switch (eventName)
			{
				// Stick directions share numEvent 0 and differ only in the slot code.
				case "Minus":
					InNegOrPos = 0;
					numEvent = 0;
					break;
				case "Plus":
					InNegOrPos = 1;
					numEvent = 0;
					break;
				// Button clicks use numEvent 1 with slot codes 0 and 1.
				case "OneClick":
					InNegOrPos = 0;
					numEvent = 1;
					break;
				case "TwoClick":
					InNegOrPos = 1;
					numEvent = 1;
					break;
				// Timed holds take slot codes 2 to 5 in order of their duration.
				case "HoldOneSec":
					InNegOrPos = 2;
					numEvent = 1;
					break;
				case "HoldTwoSec":
					InNegOrPos = 3;
					numEvent = 1;
					break;
				case "HoldThreeSec":
					InNegOrPos = 4;
					numEvent = 1;
					break;
				case "HoldFourSec":
					InNegOrPos = 5;
					numEvent = 1;
					break;
				// HoldDown takes slot code 6; it lands in the final else branch of the button
				// code.
				case "HoldDown":
					InNegOrPos = 6;
					numEvent = 1;
					break;
			}

			// Stick names map to 0 to 5 in ControlSticks and button names to 0 to 25 in
			// ControlButtons; the ranges overlap, and numEvent decides which array the number
			// indexes. An unmatched name leaves numFunc at 0.
			switch (functionName)
			{
				// Stick functions, in the same order as the stick entries the tree walks.
				case "InclineLR":
					numFunc = 0;
					break;
				case "InclineFB":
					numFunc = 1;
					break;
				case "Rotation":
					numFunc = 2;
					break;
                                case "MoveLR":
					numFunc = 3;
					break;
				case "MoveFB":
					numFunc = 4;
					break;
				case "PushPull":
					numFunc = 5;
					break;
				// Numbered buttons start at 0, so BUTTON_1 is ControlButtons[0].
				case "BUTTON_1":
					numFunc = 0;
					break;
				case "BUTTON_2":
					numFunc = 1;
					break;
				case "BUTTON_3":
					numFunc = 2;
					break;
				case "BUTTON_4":
					numFunc = 3;
					break;
				case "BUTTON_5":
					numFunc = 4;
					break;
				case "BUTTON_6":
					numFunc = 5;
					break;
				case "BUTTON_7":
					numFunc = 6;
					break;
				case "BUTTON_8":
					numFunc = 7;
					break;
				case "BUTTON_9":
					numFunc = 8;
					break;
				case "BUTTON_10":
					numFunc = 9;
					break;
				case "BUTTON_11":
					numFunc = 10;
					break;
				case "BUTTON_12":
					numFunc = 11;
					break;
				case "BUTTON_13":
					numFunc = 12;
					break;
				case "BUTTON_14":
					numFunc = 13;
					break;
				case "BUTTON_15":
					numFunc = 14;
					break;
				case "BUTTON_16":
					numFunc = 15;
					break;

				// Lettered buttons follow the sixteen numbered ones, so BUTTON_A is
				// ControlButtons[16] and BUTTON_J is 25.
				case "BUTTON_A":
					numFunc = 16;
					break;
				case "BUTTON_B":
					numFunc = 17;
					break;
				case "BUTTON_C":
					numFunc = 18;
					break;
				case "BUTTON_D":
					numFunc = 19;
					break;
				case "BUTTON_E":
					numFunc = 20;
					break;
				case "BUTTON_F":
					numFunc = 21;
					break;
				case "BUTTON_G":
					numFunc = 22;
					break;
				case "BUTTON_H":
					numFunc = 23;
					break;
				case "BUTTON_I":
					numFunc = 24;
					break;
				case "BUTTON_J":
					numFunc = 25;
					break;
			}

			///////////// SI PRESENTEMENT le HOLD<rien,1,2,3,4>  du meme bouton contient une valeur on déclenche un clear RECURSIF APRES avoir ajouter le nouveau..
			miseAJourNecessaire = false;
			
			// Stick event: only the Minus or Plus slot of the chosen stick changes.
			if (numEvent == 0)
			{
			// A mode branch for sticks.
			if (stickOrButton == 0) /// on touche l'onglet ModeA
			{
				// Slot code 0 is the Minus direction.
				if (InNegOrPos == 0)
				{
					////numFunc = define numero du stick... config en mode entier = mode simple car on touche pas booléen de double Click
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlSticks[numFunc].Minus = CUtils.StringToControlFunctionality(menuItem.Header.ToString());
				}
				else
				{
                            // Any other slot code for a stick is taken as Plus.
                            m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlSticks[numFunc].Plus = CUtils.StringToControlFunctionality(menuItem.Header.ToString());
				}


			}
			else  //// on touche l'onglet ModeB
			{
				// The same Minus or Plus write, applied to a B mode.
				if (InNegOrPos == 0)
				{
					////numFunc = define numero du stick... config en mode entier = mode simple car on touche pas booléen de double Click
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlSticks[numFunc].Minus = CUtils.StringToControlFunctionality(menuItem.Header.ToString());
				}
				else
				{
					// Plus direction in a B mode.
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlSticks[numFunc].Plus =  CUtils.StringToControlFunctionality(menuItem.Header.ToString());
				}
			}
			}
			else
			{
			///// Legacy bouton selon le tableau
			if (stickOrButton == 0) /// on touche l'onglet ModeA
			{
				// Button event in an A mode; OneClick and TwoClick are written alone and never
				// clear the hold slots.
				if (InNegOrPos == 0)
				{
					////numFunc = define numero du bouton
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].OneClick = CUtils.StringToControlFunctionality(menuItem.Header.ToString());
				}
				else if (InNegOrPos == 1)
				{
					// TwoClick slot.
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].TwoClick = CUtils.StringToControlFunctionality(menuItem.Header.ToString());

				}
				else if (InNegOrPos == 2)
				{
					// Before HoldOneSec is written, a function in any other hold slot or in
					// HoldDown means that slot will be cleared, so a rebuild is requested; the
					// test compares each slot's text with NoFunctionality.
					if( (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldDown.ToString() !="NoFunctionality")||
					     ( m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldTwoSec.ToString() !="NoFunctionality")||
					     (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldThreeSec.ToString() !="NoFunctionality")||
					     (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldFourSec.ToString() !="NoFunctionality"))miseAJourNecessaire=true;

					// The chosen function goes into HoldOneSec and the other four slots are
					// emptied, so a button keeps at most one hold-type function. For example, with
					// HoldTwoSec set to a function and HoldOneSec chosen, HoldTwoSec is cleared,
					// the flag is set, and the rebuild shows it as NoFunctionality.
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldOneSec = CUtils.StringToControlFunctionality(menuItem.Header.ToString());
					// Emptying is done by storing the value converted from the text
					// NoFunctionality.
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldTwoSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldThreeSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldFourSec = CUtils.StringToControlFunctionality("NoFunctionality");
                                        m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldDown = CUtils.StringToControlFunctionality("NoFunctionality");

				}
				else if (InNegOrPos == 3)
				{
					// Same check for a HoldTwoSec pick: any other hold slot in use triggers a
					// rebuild.
					if ((m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldOneSec.ToString() != "NoFunctionality") ||
					     (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldDown.ToString() !="NoFunctionality")||
					     (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldThreeSec.ToString() !="NoFunctionality")||
					     (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldFourSec.ToString() != "NoFunctionality"))miseAJourNecessaire=true;

					// HoldTwoSec takes the pick and the other hold slots are emptied.
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldTwoSec = CUtils.StringToControlFunctionality(menuItem.Header.ToString());
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldOneSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldThreeSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldFourSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldDown = CUtils.StringToControlFunctionality("NoFunctionality");


                                    }
				else if (InNegOrPos == 4)
				{
					// Same check for a HoldThreeSec pick.
					if((m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldOneSec.ToString() !="NoFunctionality")||
					    (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldTwoSec.ToString() !="NoFunctionality")||
					    (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldDown.ToString() !="NoFunctionality")||
													(m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldFourSec.ToString() !="NoFunctionality"))miseAJourNecessaire=true;

					// HoldThreeSec takes the pick; the other four hold slots are emptied.
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldThreeSec = CUtils.StringToControlFunctionality(menuItem.Header.ToString());
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldOneSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldTwoSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldFourSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldDown = CUtils.StringToControlFunctionality("NoFunctionality");
                                     

				}
				else if (InNegOrPos == 5)
				{
					// Same check for a HoldFourSec pick.
					if ((m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldOneSec.ToString() != "NoFunctionality") ||
					       (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldTwoSec.ToString() != "NoFunctionality") ||
					       (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldThreeSec.ToString() != "NoFunctionality") ||
                        (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldDown.ToString() != "NoFunctionality"))miseAJourNecessaire=true;		
				        

					// HoldFourSec takes the pick; the others are emptied.
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldFourSec = CUtils.StringToControlFunctionality(menuItem.Header.ToString());
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldOneSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldTwoSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldThreeSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldDown = CUtils.StringToControlFunctionality("NoFunctionality");
				}
				else
				{
                                        // The remaining slot code, 6, is HoldDown; here the four
                                        // timed slots are checked.
                                        if((m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldOneSec.ToString() !="NoFunctionality")||
					      (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldTwoSec.ToString() !="NoFunctionality")||
					      (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldThreeSec.ToString() !="NoFunctionality")||
													(m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldFourSec.ToString() !="NoFunctionality"))miseAJourNecessaire=true;		

					// HoldDown takes the pick and all four timed slots are emptied.
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldDown = CUtils.StringToControlFunctionality(menuItem.Header.ToString());
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldOneSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldTwoSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldThreeSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfigTmp].ControlButtons[numFunc].HoldFourSec = CUtils.StringToControlFunctionality("NoFunctionality");
					                                 

				}



			}
			else  //// on touche l'onglet ModeB
			{
				// B mode button branch; it mirrors the A mode branch slot for slot, writing into
				// ModeControlsB.
				if (InNegOrPos == 0)
				{
					////numFunc = define numero du bouton
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].OneClick = CUtils.StringToControlFunctionality(menuItem.Header.ToString());
				}
				else if (InNegOrPos == 1)
				{
					// TwoClick in a B mode.
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].TwoClick = CUtils.StringToControlFunctionality(menuItem.Header.ToString());

				}
				else if (InNegOrPos == 2)
				{
					// HoldOneSec pick in a B mode: any other hold slot in use triggers a rebuild.
					if ((m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldDown.ToString() != "NoFunctionality") ||
					     (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldTwoSec.ToString() != "NoFunctionality") ||
					     (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldThreeSec.ToString() != "NoFunctionality") ||
					     (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldFourSec.ToString() !="NoFunctionality"))miseAJourNecessaire=true;		


					// HoldOneSec takes the pick; the other hold slots are emptied.
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldOneSec = CUtils.StringToControlFunctionality(menuItem.Header.ToString());
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldTwoSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldThreeSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldFourSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldDown = CUtils.StringToControlFunctionality("NoFunctionality");

				}
				else if (InNegOrPos == 3)
				{
					// HoldTwoSec pick in a B mode: same check.
					if ((m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldOneSec.ToString() != "NoFunctionality") ||
					     (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldDown.ToString() !="NoFunctionality")||
					     (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldThreeSec.ToString() !="NoFunctionality")||
					     (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldFourSec.ToString() != "NoFunctionality"))miseAJourNecessaire=true;		



					// HoldTwoSec takes the pick; the others are emptied.
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldTwoSec = CUtils.StringToControlFunctionality(menuItem.Header.ToString());
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldOneSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldThreeSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldFourSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldDown = CUtils.StringToControlFunctionality("NoFunctionality");



				}
				else if (InNegOrPos == 4)
				{
					// HoldThreeSec pick in a B mode: same check.
					if ((m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldOneSec.ToString() != "NoFunctionality") ||
					     (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldTwoSec.ToString() !="NoFunctionality")||
					     (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldDown.ToString() !="NoFunctionality")||
					     (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldFourSec.ToString() != "NoFunctionality"))miseAJourNecessaire=true;		


					// HoldThreeSec takes the pick; the others are emptied.
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldThreeSec = CUtils.StringToControlFunctionality(menuItem.Header.ToString());
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldOneSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldTwoSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldFourSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldDown = CUtils.StringToControlFunctionality("NoFunctionality");



				}
				else if (InNegOrPos == 5)
				{
					// HoldFourSec pick in a B mode: same check.
					if ((m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldOneSec.ToString() != "NoFunctionality") ||
					    (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldTwoSec.ToString() !="NoFunctionality")||
					    (       m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldThreeSec.ToString() !="NoFunctionality")||
													(m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldDown.ToString() != "NoFunctionality"))miseAJourNecessaire=true;		


					// HoldFourSec takes the pick; the others are emptied.
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldFourSec = CUtils.StringToControlFunctionality(menuItem.Header.ToString());
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldOneSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldTwoSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldThreeSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldDown = CUtils.StringToControlFunctionality("NoFunctionality");

				}
				else
				{
                                         // HoldDown pick in a B mode: the four timed slots are
                                         // checked.
                                         if((m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldOneSec.ToString() !="NoFunctionality")||
					      (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldTwoSec.ToString() !="NoFunctionality")||
					      (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldThreeSec.ToString() !="NoFunctionality")||
					      (m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldFourSec.ToString() !="NoFunctionality"))miseAJourNecessaire=true;		


					// HoldDown takes the pick; the timed slots are emptied.
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldDown = CUtils.StringToControlFunctionality(menuItem.Header.ToString());
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldOneSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldTwoSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldThreeSec = CUtils.StringToControlFunctionality("NoFunctionality");
					m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfigTmp].ControlButtons[numFunc].HoldFourSec = CUtils.StringToControlFunctionality("NoFunctionality");

				}
			}
			}

			// Without a rebuild, rows for the emptied slots would still show their old function in
			// their headers.
			if (miseAJourNecessaire)
			{
				// The mode handler is called directly; it reads only the combos, so null arguments
				// are enough.
				comboBoxActiveMode_SelectionChanged(null, null);
			}
			
		}

		/// <summary>
		/// Creates the joystick event.
		/// </summary>
		/// <param name="Func">The func.</param>
		/// <param name="Event">The event.</param>
		/// <param name="Stick">The stick.</param>
		/// <param name="flagName">if set to <c>true</c> [flag name].</param>
		/// <param name="EventName">Name of the event.</param>
		private void CreateJoystickEvent(string Func, string Event, int Stick, bool flagName, string EventName)
		{

			// Builds one tree row: a function label, an event label and a menu whose top item
			// shows the current function. Stick is a row kind set by the caller, 1 for stick
			// directions, 2 for OneClick, 3 for the timed holds and 4 for HoldDown, and it decides
			// which functions the menu offers. flagName hides the function label, and EventName is
			// the current function's name.
			Menu menu = new Menu();

			// Top item of the menu; its header is what the row displays.
			MenuItem menuItem = new MenuItem();                 //définition du menu

			menuItem.Width = 300;
			// Shows the function currently stored for this event.
			menuItem.Header = EventName;
			// Category submenus; whether each one is attached depends on the row kind.
			MenuItem menuItemBasic = new MenuItem();     // définition du sous-menu
			menuItemBasic.Header = "Basic";
			menuItemBasic.Width = 300;
			MenuItem menuItemMotion = new MenuItem();             //déclaration d'un autre sous-menu
			menuItemMotion.Header = "Motion";
			menuItemMotion.Width = 300;
			MenuItem menuItemGoto = new MenuItem();
			menuItemGoto.Header = "Goto";
			menuItemGoto.Width = 300;
			MenuItem menuItemConfig = new MenuItem();
			menuItemConfig.Header = "Configuration";
			menuItemConfig.Width = 300;

			// Basic
			
			MenuItem menuItemNoFunctionality = new MenuItem();
			// Offered on every row, so any event can be cleared.
			menuItemNoFunctionality.Header = "NoFunctionality";
			MenuItem menuItemDisableMode = new MenuItem();
			// The entries below are created for every row but attached only when the row kind
			// allows them.
			menuItemDisableMode.Header = "Disable_EnableJoystick";
			MenuItem menuItemReadyToUse = new MenuItem();
			menuItemReadyToUse.Header = "Retract_ReadyToUse";
			MenuItem menuItemSwitchTwoThreeAxis = new MenuItem();
			menuItemSwitchTwoThreeAxis.Header = "Change_TwoAxis_ThreeAxis";
			MenuItem menuItemChangeDrinkingMode = new MenuItem();
			menuItemChangeDrinkingMode.Header = "Change_DrinkingMode";
			MenuItem menuItemChangeModeA = new MenuItem();
			menuItemChangeModeA.Header = "ChangeModeA";
			MenuItem menuItemChangeModeB = new MenuItem();
			menuItemChangeModeB.Header = "ChangeModeB";
			MenuItem menuItemSlow = new MenuItem();
			menuItemSlow.Header = "DecreaseSpeed";
			MenuItem menuItemRapid = new MenuItem();
			menuItemRapid.Header = "IncreaseSpeed";

			//Goto
			MenuItem menuItemGotoPosition1 = new MenuItem();
			menuItemGotoPosition1.Header = "Goto_Position1";
			MenuItem menuItemGotoPosition2 = new MenuItem();
			menuItemGotoPosition2.Header = "Goto_Position2";
			MenuItem menuItemGotoPosition3 = new MenuItem();
			menuItemGotoPosition3.Header = "Goto_Position3";
			MenuItem menuItemGotoPosition4 = new MenuItem();
			menuItemGotoPosition4.Header = "Goto_Position4";
			MenuItem menuItemGotoPosition5 = new MenuItem();
			menuItemGotoPosition5.Header = "Goto_Position5";
			MenuItem menuItemRecordPosition1 = new MenuItem();
			menuItemRecordPosition1.Header = "RecordPosition1";
			MenuItem menuItemRecordPosition2 = new MenuItem();
			menuItemRecordPosition2.Header = "RecordPosition2";
			MenuItem menuItemRecordPosition3 = new MenuItem();
			menuItemRecordPosition3.Header = "RecordPosition3";
			MenuItem menuItemRecordPosition4 = new MenuItem();
			menuItemRecordPosition4.Header = "RecordPosition4";
			MenuItem menuItemRecordPosition5 = new MenuItem();
			menuItemRecordPosition5.Header = "RecordPosition5";
			// Cartesian and rotation directions, placed under Motion further down.
			MenuItem menuItemXPlus = new MenuItem();
			menuItemXPlus.Header = "X_Plus";
			MenuItem menuItemXMinus = new MenuItem();
			menuItemXMinus.Header = "X_Minus";
			MenuItem menuItemYPlus = new MenuItem();
			menuItemYPlus.Header = "Y_Plus";
			MenuItem menuItemYMinus = new MenuItem();
			menuItemYMinus.Header = "Y_Minus";
			MenuItem menuItemZPlus = new MenuItem();
			menuItemZPlus.Header = "Z_Plus";
			MenuItem menuItemZMinus = new MenuItem();
			menuItemZMinus.Header = "Z_Minus";
			MenuItem menuItemXThetaPlus = new MenuItem();
			menuItemXThetaPlus.Header = "Xtheta_Plus";
			MenuItem menuItemXThetaMinus = new MenuItem();
			menuItemXThetaMinus.Header = "Xtheta_Minus";

			MenuItem menuItemYThetaPlus = new MenuItem();
			menuItemYThetaPlus.Header = "Ytheta_Plus";
			MenuItem menuItemYThetaMinus = new MenuItem();
			menuItemYThetaMinus.Header = "Ytheta_Minus";

			MenuItem menuItemZThetaPlus = new MenuItem();
			menuItemZThetaPlus.Header = "Ztheta_Plus";
			MenuItem menuItemZThetaMinus = new MenuItem();
			menuItemZThetaMinus.Header = "Ztheta_Minus";

			// Finger open and close entries, also placed under Motion.
			MenuItem menuItemOpenHandOneFingers = new MenuItem();
			menuItemOpenHandOneFingers.Header = "OpenHandOneFingers";
			MenuItem menuItemCloseHandOneFingers = new MenuItem();
			menuItemCloseHandOneFingers.Header = "CloseHandOneFingers";
			MenuItem menuItemOpenHandTwoFingers = new MenuItem();
			menuItemOpenHandTwoFingers.Header = "OpenHandTwoFingers";
			MenuItem menuItemCloseHandTwoFingers = new MenuItem();
			menuItemCloseHandTwoFingers.Header = "CloseHandTwoFingers";
			MenuItem menuItemOpenHandThreeFingers = new MenuItem();
			menuItemOpenHandThreeFingers.Header = "OpenHandThreeFingers";
			MenuItem menuItemCloseHandThreeFingers = new MenuItem();
			menuItemCloseHandThreeFingers.Header = "CloseHandThreeFingers";

			// Automatic orientation entries, placed under Goto.
			MenuItem menuItemAOXPlus = new MenuItem();
			menuItemAOXPlus.Header = "AutomaticOrientationXPlus";
			MenuItem menuItemAOXMinus = new MenuItem();
			menuItemAOXMinus.Header = "AutomaticOrientationXMinus";
			MenuItem menuItemAOYPlus = new MenuItem();
			menuItemAOYPlus.Header = "AutomaticOrientationYPlus";
			MenuItem menuItemAOYMinus = new MenuItem();
			menuItemAOYMinus.Header = "AutomaticOrientationYMinus";
			MenuItem menuItemAOZPlus = new MenuItem();
			menuItemAOZPlus.Header = "AutomaticOrientationZPlus";
			MenuItem menuItemAOZMinus = new MenuItem();
			menuItemAOZMinus.Header = "AutomaticOrientationZMinus";

			// Advanced goto entries with run, add and clear forms for five slots.
			MenuItem menuItemAdvanceGoto_1 = new MenuItem();
			menuItemAdvanceGoto_1.Header = "AdvanceGOTO_1";
			MenuItem menuItemAdvanceGoto_2 = new MenuItem();
			menuItemAdvanceGoto_2.Header = "AdvanceGOTO_2";
			MenuItem menuItemAdvanceGoto_3 = new MenuItem();
			menuItemAdvanceGoto_3.Header = "AdvanceGOTO_3";
			MenuItem menuItemAdvanceGoto_4 = new MenuItem();
			menuItemAdvanceGoto_4.Header = "AdvanceGOTO_4";
			MenuItem menuItemAdvanceGoto_5 = new MenuItem();
			menuItemAdvanceGoto_5.Header = "AdvanceGOTO_5";
			MenuItem menuItemAdvanceGoto_Add_1 = new MenuItem();
			menuItemAdvanceGoto_Add_1.Header = "AdvanceGOTO_add_1";
			MenuItem menuItemAdvanceGoto_Add_2 = new MenuItem();
			menuItemAdvanceGoto_Add_2.Header = "AdvanceGOTO_add_2";
			MenuItem menuItemAdvanceGoto_Add_3 = new MenuItem();
			menuItemAdvanceGoto_Add_3.Header = "AdvanceGOTO_add_3";
			MenuItem menuItemAdvanceGoto_Add_4 = new MenuItem();
			menuItemAdvanceGoto_Add_4.Header = "AdvanceGOTO_add_4";
			MenuItem menuItemAdvanceGoto_Add_5 = new MenuItem();
			menuItemAdvanceGoto_Add_5.Header = "AdvanceGOTO_add_5";
			MenuItem menuItemAdvanceGoto_Clear_1 = new MenuItem();
			menuItemAdvanceGoto_Clear_1.Header = "AdvanceGOTO_Clear_1";
			MenuItem menuItemAdvanceGoto_Clear_2 = new MenuItem();
			menuItemAdvanceGoto_Clear_2.Header = "AdvanceGOTO_Clear_2";
			MenuItem menuItemAdvanceGoto_Clear_3 = new MenuItem();
			menuItemAdvanceGoto_Clear_3.Header = "AdvanceGOTO_Clear_3";
			MenuItem menuItemAdvanceGoto_Clear_4 = new MenuItem();
			menuItemAdvanceGoto_Clear_4.Header = "AdvanceGOTO_Clear_4";
			MenuItem menuItemAdvanceGoto_Clear_5 = new MenuItem();
			menuItemAdvanceGoto_Clear_5.Header = "AdvanceGOTO_Clear_5";

			//device configuration

			MenuItem menuItemSpasmLevelPlus = new MenuItem();
			// Spasm level entries, placed under Configuration.
			menuItemSpasmLevelPlus.Header = "IncreaseSpasmLevel";
			MenuItem menuItemSpasmLevelMinus = new MenuItem();
			menuItemSpasmLevelMinus.Header = "DecreaseSpasmLevel";

			// NoFunctionality comes first, followed by the Basic category, on every row.
			menuItem.Items.Add(menuItemNoFunctionality);
			menuItem.Items.Add(menuItemBasic);

			// Motion is offered only to stick directions (1) and HoldDown (4).
			if (Stick == 1 || Stick == 4) menuItem.Items.Add(menuItemMotion);
			// Goto is always attached, but its content differs by row kind.
			menuItem.Items.Add(menuItemGoto);

			// Configuration is offered to stick directions, OneClick and timed holds, not to
			// HoldDown.
			if (Stick == 1 || Stick == 2 || Stick == 3) menuItem.Items.Add(menuItemConfig);



			// Retract_ReadyToUse is offered to the same kinds as Motion.
			if ((Stick == 1 || Stick == 4)) menuItemBasic.Items.Add(menuItemReadyToUse);

			// Mode changes are offered to the same kinds as Configuration.
			if (Stick == 1 || Stick == 2 || Stick == 3) menuItemBasic.Items.Add(menuItemChangeModeA);
			if (Stick == 1 || Stick == 2 || Stick == 3) menuItemBasic.Items.Add(menuItemChangeModeB);
#region Motion

			// Every Motion entry shares the same condition as the Motion category itself.
			if ((Stick == 1 || Stick == 4)) menuItemMotion.Items.Add(menuItemXPlus);
			if ((Stick == 1 || Stick == 4)) menuItemMotion.Items.Add(menuItemXMinus);
			if ((Stick == 1 || Stick == 4)) menuItemMotion.Items.Add(menuItemYPlus);
			if ((Stick == 1 || Stick == 4)) menuItemMotion.Items.Add(menuItemYMinus);
			if ((Stick == 1 || Stick == 4)) menuItemMotion.Items.Add(menuItemZPlus);
			if ((Stick == 1 || Stick == 4)) menuItemMotion.Items.Add(menuItemZMinus);
			if ((Stick == 1 || Stick == 4)) menuItemMotion.Items.Add(menuItemXThetaPlus);
			if ((Stick == 1 || Stick == 4)) menuItemMotion.Items.Add(menuItemXThetaMinus);
			if ((Stick == 1 || Stick == 4)) menuItemMotion.Items.Add(menuItemYThetaPlus);
			if ((Stick == 1 || Stick == 4)) menuItemMotion.Items.Add(menuItemYThetaMinus);
			if ((Stick == 1 || Stick == 4)) menuItemMotion.Items.Add(menuItemZThetaPlus);
			if ((Stick == 1 || Stick == 4)) menuItemMotion.Items.Add(menuItemZThetaMinus);
			if ((Stick == 1 || Stick == 4)) menuItemMotion.Items.Add(menuItemOpenHandOneFingers);
			if ((Stick == 1 || Stick == 4)) menuItemMotion.Items.Add(menuItemCloseHandOneFingers);
			if ((Stick == 1 || Stick == 4)) menuItemMotion.Items.Add(menuItemOpenHandTwoFingers);
			if ((Stick == 1 || Stick == 4)) menuItemMotion.Items.Add(menuItemCloseHandTwoFingers);
			if ((Stick == 1 || Stick == 4)) menuItemMotion.Items.Add(menuItemOpenHandThreeFingers);
			if ((Stick == 1 || Stick == 4)) menuItemMotion.Items.Add(menuItemCloseHandThreeFingers);
#endregion

#region Goto

			// Direct goto moves go to kinds 1 and 4.
			if ((Stick == 1 || Stick == 4)) menuItemGoto.Items.Add(menuItemGotoPosition1);
			if ((Stick == 1 || Stick == 4)) menuItemGoto.Items.Add(menuItemGotoPosition2);
			if ((Stick == 1 || Stick == 4)) menuItemGoto.Items.Add(menuItemGotoPosition3);
			if ((Stick == 1 || Stick == 4)) menuItemGoto.Items.Add(menuItemGotoPosition4);
			if ((Stick == 1 || Stick == 4)) menuItemGoto.Items.Add(menuItemGotoPosition5);
			// Recording, and adding to or clearing advanced goto slots, go to kinds 1 to 3; a
			// stick row (1) gets both sets.
			if ((Stick == 1 || Stick == 2 || Stick == 3)) menuItemGoto.Items.Add(menuItemRecordPosition1);
			if ((Stick == 1 || Stick == 2 || Stick == 3)) menuItemGoto.Items.Add(menuItemRecordPosition2);
			if ((Stick == 1 || Stick == 2 || Stick == 3)) menuItemGoto.Items.Add(menuItemRecordPosition3);
			if ((Stick == 1 || Stick == 2 || Stick == 3)) menuItemGoto.Items.Add(menuItemRecordPosition4);
			if ((Stick == 1 || Stick == 2 || Stick == 3)) menuItemGoto.Items.Add(menuItemRecordPosition5);
			// Running an advanced goto goes to kinds 1 and 4.
			if ((Stick == 1 || Stick == 4)) menuItemGoto.Items.Add(menuItemAdvanceGoto_1);
			if ((Stick == 1 || Stick == 4)) menuItemGoto.Items.Add(menuItemAdvanceGoto_2);
			if ((Stick == 1 || Stick == 4)) menuItemGoto.Items.Add(menuItemAdvanceGoto_3);
			if ((Stick == 1 || Stick == 4)) menuItemGoto.Items.Add(menuItemAdvanceGoto_4);
			if ((Stick == 1 || Stick == 4)) menuItemGoto.Items.Add(menuItemAdvanceGoto_5);
			if ((Stick == 1 || Stick == 2 || Stick == 3)) menuItemGoto.Items.Add(menuItemAdvanceGoto_Add_1);
			if ((Stick == 1 || Stick == 2 || Stick == 3)) menuItemGoto.Items.Add(menuItemAdvanceGoto_Add_2);
			if ((Stick == 1 || Stick == 2 || Stick == 3)) menuItemGoto.Items.Add(menuItemAdvanceGoto_Add_3);
			if ((Stick == 1 || Stick == 2 || Stick == 3)) menuItemGoto.Items.Add(menuItemAdvanceGoto_Add_4);
			if ((Stick == 1 || Stick == 2 || Stick == 3)) menuItemGoto.Items.Add(menuItemAdvanceGoto_Add_5);
			if ((Stick == 1 || Stick == 2 || Stick == 3)) menuItemGoto.Items.Add(menuItemAdvanceGoto_Clear_1);
			if ((Stick == 1 || Stick == 2 || Stick == 3)) menuItemGoto.Items.Add(menuItemAdvanceGoto_Clear_2);
			if ((Stick == 1 || Stick == 2 || Stick == 3)) menuItemGoto.Items.Add(menuItemAdvanceGoto_Clear_3);
			if ((Stick == 1 || Stick == 2 || Stick == 3)) menuItemGoto.Items.Add(menuItemAdvanceGoto_Clear_4);
			if ((Stick == 1 || Stick == 2 || Stick == 3)) menuItemGoto.Items.Add(menuItemAdvanceGoto_Clear_5);
			// Automatic orientation goes to kinds 1 and 4.
			if ((Stick == 1 || Stick == 4)) menuItemGoto.Items.Add(menuItemAOXPlus);
			if ((Stick == 1 || Stick == 4)) menuItemGoto.Items.Add(menuItemAOXMinus);
			if ((Stick == 1 || Stick == 4)) menuItemGoto.Items.Add(menuItemAOYPlus);
			if ((Stick == 1 || Stick == 4)) menuItemGoto.Items.Add(menuItemAOYMinus);
			if ((Stick == 1 || Stick == 4)) menuItemGoto.Items.Add(menuItemAOZPlus);
			if ((Stick == 1 || Stick == 4)) menuItemGoto.Items.Add(menuItemAOZMinus);

#endregion

#region Configuration
			// Every Configuration entry uses the category's own condition, kinds 1 to 3.
			if ((Stick == 1 || Stick == 2 || Stick == 3)) menuItemConfig.Items.Add(menuItemDisableMode);
			if ((Stick == 1 || Stick == 2 || Stick == 3)) menuItemConfig.Items.Add(menuItemSwitchTwoThreeAxis);
			if ((Stick == 1 || Stick == 2 || Stick == 3)) menuItemConfig.Items.Add(menuItemChangeDrinkingMode);
			if ((Stick == 1 || Stick == 2 || Stick == 3)) menuItemConfig.Items.Add(menuItemSlow);
			if ((Stick == 1 || Stick == 2 || Stick == 3)) menuItemConfig.Items.Add(menuItemRapid);
			if ((Stick == 1 || Stick == 2 || Stick == 3)) menuItemConfig.Items.Add(menuItemSpasmLevelMinus);
			if ((Stick == 1 || Stick == 2 || Stick == 3)) menuItemConfig.Items.Add(menuItemSpasmLevelPlus);
#endregion

			// The menu holds a single top item.
			menu.Items.Add(menuItem);
			// Click bubbles up from the chosen leaf to this top item, which is what lets
			// OnMenuItemClick tell the row (sender) from the pick (OriginalSource).
			menuItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(OnMenuItemClick));

			// The row panel; the order in which its children are added is relied on by
			// OnMenuItemClick and UpdateInfo.
			StackPanel StackPanel1 = new StackPanel();
			Label Label1 = new Label();
			// The function name, read back from this label when a pick is stored.
			Label1.Content = Func;

			//Default for special cases
			if (Func == "InclineFB")
			{
				// InclineFB rows get the panel name INC.
				StackPanel1.Name = "INC";

			}


			// Second and later rows of the same stick or button hide the name so it appears once
			// per group; the text stays in place for lookups.
			if ((flagName == true))
			{
				Label1.Visibility = System.Windows.Visibility.Hidden;
			}

			Label1.FontWeight = FontWeights.Bold;
			// Fixed widths keep the columns aligned across rows.
			Label1.Width = 75;

			Label Label2 = new Label();
			// The event name, read back as Children[3].
			Label2.Content = Event;
			Label2.Width = 85;
			menu.Width = 200;


			Label Label3 = new Label();
			// Empty labels act as spacers; they take children positions 0, 2 and 4.
			Label3.Width = 25;

			Label Label4 = new Label();
			Label4.Width = 25;

			Label Label5 = new Label();
			Label5.Width = 20;

			// Final order: spacer, function, spacer, event, spacer, menu, which puts the function
			// at index 1 and the event at index 3.
			StackPanel1.Children.Add(Label5);
			StackPanel1.Children.Add(Label1);
			StackPanel1.Children.Add(Label3);
			StackPanel1.Children.Add(Label2);
			StackPanel1.Children.Add(Label4);
			StackPanel1.Children.Add(menu);
			StackPanel1.Orientation = Orientation.Horizontal;

			// Rows are added flat to the tree, not nested under the headings.
			treeViewMappingData.Items.Add(StackPanel1);

		}

		/// <summary>
		/// Event raised when the user select a new mode in the combobox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBoxActiveMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Rebuilds the tree for the selected mode and syncs the Active mode and Diagonals
			// locked boxes; besides the combo event, it is called with nulls whenever a full
			// refresh is needed.
			Velribex.DLL.Data.Jaco.Config.CControlsModeMap controlModeMap;

			// The A count splits the flat mode index below.
			int nbModeA = m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ModeAQuantity;
			// Position in ControlSticks, then in ControlButtons, turned into a display name by an
			// enum cast.
			int eventIndex = 0;

			// The tree is emptied first so the rebuild replaces rows instead of adding to them.
			ClearControlModeMapData();
			// -1 occurs while the modes combo is cleared or has no entries; the tree is then left
			// empty.
			if (this.comboBoxModes.SelectedIndex != -1)
			{
				// Is the selected mode A or mode B ?
				if (this.comboBoxModes.SelectedIndex < nbModeA)
				{
					// A mode: the flat index is the position in ModeControlsA.
					controlModeMap = m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ModeControlsA[this.comboBoxModes.SelectedIndex];
					// The box is checked only when this mode is the chart's active A mode; setting
					// it raises the Checked handler, which stores the same mode again.
					if (m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ActualModeA == this.comboBoxModes.SelectedIndex)
					{
						this.checkBoxIsActiveMode.IsChecked = true;
					}
					else
					{
						this.checkBoxIsActiveMode.IsChecked = false;
					}

				}
				else
				{
					// B mode: subtract the A count, so with 2 A modes, flat index 2 is
					// ModeControlsB[0].
					controlModeMap = m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ModeControlsB[this.comboBoxModes.SelectedIndex - nbModeA];
					// The same active check against ActualModeB.
					if (m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ActualModeB == this.comboBoxModes.SelectedIndex - nbModeA)
					{
						this.checkBoxIsActiveMode.IsChecked = true;
					}
					else
					{
						this.checkBoxIsActiveMode.IsChecked = false;
					}
				}

				// DiagonalsLocked is stored as 1 for locked; setting the box raises its handler,
				// which writes the same value back to this mode.
				if (controlModeMap.DiagonalsLocked == 1)
				{
					this.checkBoxDiagonalsLocked.IsChecked = true;
				}
				else this.checkBoxDiagonalsLocked.IsChecked = false;

				

				// Blank labels used as spacing rows.
				Label toAddEndStick = new Label();
				Label toAddEndButton = new Label();

				// Blank row at the top of the tree.
				treeViewMappingData.Items.Add(toAddEndStick);

				Label labelStick = new Label();
				// Heading row; its text is not in a StackPanel, so the row loops in UpdateInfo
				// skip it through their catch.
				labelStick.Name = "ControlStickEvents";
				labelStick.Content = "CONTROL STICK EVENTS";
				labelStick.Foreground = new SolidColorBrush(Color.FromArgb(255, 18, 122, 177));
				labelStick.FontWeight = FontWeights.Bold;
				treeViewMappingData.Items.Add(labelStick);

				// Passed as flagName: false for the first row shown for a stick, true afterwards,
				// so only the first row of a group shows the function name.
				bool enable;
				// Array order must match the ControlStickValues enum order, because the index is
				// cast to that enum to get the name OnMenuItemClick later matches.
				foreach (Velribex.DLL.Data.Jaco.Config.CStickEvents elem in controlModeMap.ControlSticks)
				{

			
					// Reset per stick so each stick's first visible row shows its name.
					enable = false;
					// A zero value means unassigned and is shown only in edit mode; for example,
					// outside edit mode with Minus 0 and Plus set, only the Plus row appears, and
					// it shows the name.
					if (m_EditModeEnabled || elem.Minus != 0)
					{
                                                
						// Row kind 1: stick direction.
						CreateJoystickEvent(((CJacoStructures.ControlStickValues)(eventIndex)).ToString(), "Minus", 1, enable, elem.Minus.ToString());
						enable = true;
					}
					// Plus row; its name is hidden if a Minus row was already shown for the same
					// stick.
					if (m_EditModeEnabled || elem.Plus != 0)
					{
                                                
						// Row kind 1 again, with the Plus event.
						CreateJoystickEvent(((CJacoStructures.ControlStickValues)(eventIndex)).ToString(), "Plus", 1, enable, elem.Plus.ToString());
						enable = true;
					}
					// Advances in step with the stick array.
					eventIndex++;
				}

				// Restarts the count for ControlButtons.
				eventIndex = 0;
				bool enableButton;
				// Control Buttons Events
				 
                                {	Label toAddButton = new Label();
					// Two blank rows separate the button section from the stick rows.
					Label toEnableButton = new Label();
                                    treeViewMappingData.Items.Add(toAddButton);
                                    treeViewMappingData.Items.Add(toEnableButton);
                                                                              
                                         Label labelButton = new Label();
                                           // Heading row for the button section.
                                           labelButton.Name = "ControlButtonEvents";
		                        labelButton.Content = "CONTROL BUTTON EVENTS";
                                        labelButton.Foreground = new SolidColorBrush(Color.FromArgb(255, 18, 122, 177));
			                labelButton.FontWeight = FontWeights.Bold;
					labelButton.FontWeight = FontWeights.Bold;
			                treeViewMappingData.Items.Add(labelButton);


                                        // Rows are made for OneClick, the four timed holds and
                                        // HoldDown; TwoClick gets no row in this list.
                                        foreach (Velribex.DLL.Data.Jaco.Config.CButtonsEvents elem in controlModeMap.ControlButtons)
					{
                                            // Reset per button so its first visible row shows the
                                            // button name.
                                            enableButton = false;
                                            // OneClick is listed first for each button.
                                            if (m_EditModeEnabled || elem.OneClick != 0)
						{
                                                    
							// Row kind 2: OneClick.
							CreateJoystickEvent((( CJacoStructures.ControlButtonsValues)(eventIndex)).ToString(), "OneClick", 2, enableButton, elem.OneClick.ToString());
							enableButton = true;
						}
						// Timed holds follow, each shown when set or when in edit mode.
						if (m_EditModeEnabled || elem.HoldOneSec != 0)
						{
                                                  // Row kind 3: timed hold.
                                                  CreateJoystickEvent((( CJacoStructures.ControlButtonsValues)(eventIndex)).ToString(), "HoldOneSec", 3, enableButton, elem.HoldOneSec.ToString());
				                    enableButton = true;
						}
						if (m_EditModeEnabled || elem.HoldTwoSec != 0)
						{
							
                                                               // Row kind 3 for HoldTwoSec.
                                                               CreateJoystickEvent((( CJacoStructures.ControlButtonsValues)(eventIndex)).ToString(), "HoldTwoSec", 3, enableButton, elem.HoldTwoSec.ToString());
				                    enableButton = true;
						}
						if (m_EditModeEnabled || elem.HoldThreeSec != 0)
						{
                                                   // Row kind 3 for HoldThreeSec.
                                                   CreateJoystickEvent((( CJacoStructures.ControlButtonsValues)(eventIndex)).ToString(), "HoldThreeSec", 3, enableButton, elem.HoldThreeSec.ToString());
                                                    enableButton = true;
						}
						if (m_EditModeEnabled || elem.HoldFourSec != 0)
						{
                                                       // Row kind 3 for HoldFourSec.
                                                       CreateJoystickEvent((( CJacoStructures.ControlButtonsValues)(eventIndex)).ToString(), "HoldFourSec", 3, enableButton, elem.HoldFourSec.ToString());
                                                       enableButton = true;
						}
						// HoldDown is listed last for each button.
						if (m_EditModeEnabled || elem.HoldDown != 0)
						{	
							// Row kind 4: HoldDown, which gets the Motion menu but no
							// Configuration menu.
							CreateJoystickEvent((( CJacoStructures.ControlButtonsValues)(eventIndex)).ToString(), "HoldDown", 4, enableButton, elem.HoldDown.ToString());
							enableButton = true;
						}
						// Advances in step with the button array.
						eventIndex++;
					}
				}

				
			
			}
		}

		/// <summary>
		/// Formats the combo boxes in stack item.
		/// </summary>
		/// <param name="stackItem">The stack item.</param>
		private void FormatComboBoxesInStackItem(ref CMappingStackPanel stackItem)
		{
			((ComboBox)stackItem.Children[2]).IsEnabled = false;
			((ComboBox)stackItem.Children[4]).IsEnabled = false;
		}

		/// <summary>
		/// Clears the mapping data.
		/// </summary>
		private void ClearControlModeMapData()
		{
			// Errors while clearing are swallowed so a refresh never stops the caller.
			try
			{
				// The check skips the clear when it runs before these named controls are assigned.
				if (this.checkBoxDiagonalsLocked != null && this.treeViewMappingData != null)
				{
					// The panel list and the tree are emptied together so their positions stay in
					// step.
					m_MappingStackPanelItems = new List<CMappingStackPanel>();
                                        treeViewMappingData.Items.Clear();
				}
			}
			catch (Exception e)
			{
				// The exception text is taken and not used further.
				string m = e.ToString();
			}
		}

		/// <summary>
		/// Looks up for a combobox having a new selection and modifies the corresponding data.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void LookUp(object sender, SelectionChangedEventArgs e)
		{
			// Finds the selected tree item's position in m_MappingStackPanelItems.
			int indexOfSender = m_MappingStackPanelItems.IndexOf((CMappingStackPanel)treeViewMappingData.SelectedItem);
  
			CMappingStackPanel mappingStackPanelItem = m_MappingStackPanelItems[indexOfSender];
					// Marks that item as changed.
					m_MappingStackPanelItems[indexOfSender].UpdateNeeded = true;

			// Send becomes available after a change.
			this.buttonSendMappingCharts.IsEnabled = true;
		}

		/// <summary>
		/// Event raised when the current selected item has changed in the TreeView.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void treeViewMappingData_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			// Any failure, such as a selected row that is not a CMappingStackPanel or is not in
			// the list, is swallowed and leaves the enabled states as they were.
			try
			{
				// Stick Modifications
				foreach (CMappingStackPanel stackItem in m_MappingStackPanelItems)
				{
					// Every mapping panel with children has its combos at children 2 and 4
					// disabled before the selected one is re-enabled.
					if (stackItem.Type != CMappingStackPanel.StackMapppingType.Other && stackItem.Children != null && stackItem.Children.Count > 1)
					{
						((ComboBox)stackItem.Children[2]).IsEnabled = false;
						((ComboBox)stackItem.Children[4]).IsEnabled = false;
					}
				}

				// Position of the selected item in the panel list; the cast throws for any other
				// kind of row.
				int index = m_MappingStackPanelItems.IndexOf((CMappingStackPanel)treeViewMappingData.SelectedItem);
				// The selected panel is enabled and given a white background.
				m_MappingStackPanelItems[index].IsEnabled = true;
				m_MappingStackPanelItems[index].Background = Brushes.White;
				// Only the combo at child 4 is re-enabled for the selected panel.
				if (m_MappingStackPanelItems[index].Children != null && m_MappingStackPanelItems[index].Children.Count > 2) ((ComboBox)m_MappingStackPanelItems[index].Children[4]).IsEnabled = true;

			}
			catch (Exception er)
			{
				er.ToString();
			}
		}

		/// <summary>
		/// Event raised when the user turns the modification mode on or off.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBoxEnableModifications_Checked(object sender, RoutedEventArgs e)
		{
			// Wired to both Checked and Unchecked, so it reads the current state rather than
			// assuming it.
			m_EditModeEnabled = this.checkBoxEnableModifications.IsChecked.Value;
			// Rebuilds the tree so unassigned events appear or disappear at once, when charts were
			// read.
			if (m_ControlMappingCharts != null)
				this.comboBoxActiveMode_SelectionChanged(null, null);
		}

		/// <summary>
		/// Event raised when the user click on the Add Mode A button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonAddModeA_Click(object sender, RoutedEventArgs e)
		{
			// Adds an empty A mode to the selected chart, up to six.
			int nbModeA = m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ModeAQuantity;

			// The cap is six A modes; at six, the click does nothing.
			if (nbModeA < CControlMapping.MODE_MAP_QUANTITY)
			{
				// For example, with 2 A modes the count becomes 3 and the new mode goes to
				// ModeControlsA[2].
				nbModeA++;
				// Count box updated ahead of the refresh below.
				this.textBoxNbModeA.Text = nbModeA.ToString();

				// Fresh, empty mode map for the new slot.
				Velribex.DLL.Data.Jaco.Config.CControlsModeMap tmp = new Velribex.DLL.Data.Jaco.Config.CControlsModeMap();
				// The chart's own count is raised, so the new mode is included when the charts are
				// sent.
				m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ModeAQuantity++;
				// nbModeA - 1 is the last position now counted.
				m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ModeControlsA[nbModeA-1]=tmp;
				// Refills the modes combo and reselects the active mode; the new mode is not
				// selected.
				comboBoxMappingChartsSelector_SelectionChanged(null, null);
			}

		}

		/// <summary>
		/// Event raised when the user click on the Add Mode B button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonAddModeB_Click(object sender, RoutedEventArgs e)
		{
			
			// Same as adding an A mode, for the B list.
			int nbModeB = m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ModeBQuantity;

			// The cap is six B modes.
			if (nbModeB < CControlMapping.MODE_MAP_QUANTITY)
			{
				nbModeB++;
				// Count box updated ahead of the refresh below.
				this.textBoxNbModeB.Text = nbModeB.ToString();

				// Fresh, empty mode map for the new slot.
				Velribex.DLL.Data.Jaco.Config.CControlsModeMap tmp = new Velribex.DLL.Data.Jaco.Config.CControlsModeMap();
				// The chart's B count is raised.
				m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ModeBQuantity++;
				// Stored at the last counted position, so with 1 B mode the new map goes to
				// ModeControlsB[1].
				m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ModeControlsB[nbModeB-1] = tmp;
				// The modes combo is refilled, with the new B entry last.
				comboBoxMappingChartsSelector_SelectionChanged(null, null);
			}

		}

		/// <summary>
		/// Event raised when the user click on the remove Mode A button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonRemoveModeA_Click(object sender, RoutedEventArgs e)
		{
			// Removal only lowers the count, so the last A mode drops out of the list; its map
			// stays in the array.
			int nbModeA = m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ModeAQuantity;

			// The count never goes below zero.
			if (nbModeA > 0)
			{
				nbModeA--;
				// Count box updated ahead of the refresh below.
				this.textBoxNbModeA.Text = nbModeA.ToString();
				// The chart's own A count is lowered.
				m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ModeAQuantity--;
				// An active A mode that no longer exists moves to the last remaining A mode, or to
				// the first B mode when no A mode is left.
				if (m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ActualModeA >= nbModeA)
				{
					m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ActualModeA = nbModeA - 1;
					if (nbModeA == 0) m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ActualModeB = 0;
				}
				// The modes combo is refilled without the removed entry.
				comboBoxMappingChartsSelector_SelectionChanged(null, null);
			}
		}

		/// <summary>
		/// Event raised when the user click on the remove Mode B button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonRemoveModeB_Click(object sender, RoutedEventArgs e)
		{
			
			// Same as removing an A mode, for the B list.
			int nbModeB = m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ModeBQuantity;

			// At zero B modes the click does nothing.
			if (nbModeB >0)
			{
				nbModeB--;
				// Count box updated ahead of the refresh below.
				this.textBoxNbModeB.Text = nbModeB.ToString();
				// The chart's own B count is lowered.
				m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ModeBQuantity--;
				// An active B mode that no longer exists moves to the last remaining B mode, or to
				// the first A mode when no B mode is left.
				if (m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ActualModeB >= nbModeB)
				{
					m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ActualModeB = nbModeB - 1;
					if (nbModeB == 0) m_ControlMappingCharts.ControlMapping[this.comboBoxMappingChartsSelector.SelectedIndex].ActualModeA = 0;
				}
				// The modes combo is refilled without the removed entry.
				comboBoxMappingChartsSelector_SelectionChanged(null, null);
			}
		}

		/// <summary>
		/// Event raised when the user click on Send Button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonSendMappingCharts_Click(object sender, RoutedEventArgs e)
		{
			// The outer catch swallows failures outside the send itself, such as a missing message
			// resource.
			try
			{
			// Ask the user to confirm sending the mapping charts
			MessageBoxResult msgBoxRes = MessageBox.Show((String)FindResource("PopupMessageBackupDataToJacoQuestion"), (String)FindResource("PopupMessageQuestion"), MessageBoxButton.YesNo, MessageBoxImage.Question);

			// Nothing is sent unless the user answers Yes.
			if (msgBoxRes == MessageBoxResult.Yes)
			{

				// A failed send shows the failure message; the in-memory edits are kept.
				try
				{
					// Sends every chart, not only the one on screen, as one object; syncLock keeps the
					// joystick reading of UpdateInfo out of the transfer.
					lock (syncLock)
						CConnectionManager.Instance.JacoArm.ConfigurationsManager.SetControlMappingCharts(this.m_ControlMappingCharts);
					// Shown only when the call above returned without throwing.
					MessageBox.Show((String)FindResource("PopupMessageRetractPositionpdatedPass"), (String)FindResource("PopupMessageInformation"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
					// A second notice asks for a reboot.
					MessageBox.Show("Reboot your Jaco !", (String)FindResource("PopupMessageInformation"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
				}
				catch (Exception)
				{
					// Shown when the send, or one of the success messages, throws.
					MessageBox.Show((String)FindResource("PopupMessageRetractPositionpdatedFail"), (String)FindResource("PopupMessageAttention"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
				}

				
			}
			}
			catch (Exception)
			{
			}

		
		}

		/// <summary>
		/// Event raised when the checkBoxDiagonalsLocked is checked by the user
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBoxDiagonalsLocked_Checked(object sender, RoutedEventArgs e)
		{
			// Sets DiagonalsLocked to 1 on the selected mode after splitting the flat index;
			// programmatic checks during a tree rebuild also land here.
			int numActionConfig = this.comboBoxMappingChartsSelector.SelectedIndex;
			int numModeConfig = 0;

			int nbModeA = m_ControlMappingCharts.ControlMapping[numActionConfig].ModeAQuantity;
			// For example, with 2 A modes, flat index 4 resolves to ModeControlsB[2].
			if (this.comboBoxModes.SelectedIndex < nbModeA)
			{
				numModeConfig = this.comboBoxModes.SelectedIndex;
				// 1 is the locked value that the tree rebuild tests for.
				m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfig].DiagonalsLocked = 1;

			}
			else
			{
				numModeConfig = this.comboBoxModes.SelectedIndex - nbModeA;
				// B mode write.
				m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfig].DiagonalsLocked = 1;
			}
		}

		/// <summary>
		/// Event raised when the checkBoxDiagonalsLocked is unchecked by the user
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBoxDiagonalsLocked_Unchecked(object sender, RoutedEventArgs e)
		{
			// Mirror of the Checked handler that writes 0.
			int numActionConfig = this.comboBoxMappingChartsSelector.SelectedIndex;
			int numModeConfig = 0;

			int nbModeA = m_ControlMappingCharts.ControlMapping[numActionConfig].ModeAQuantity;
			// Same flat index split.
			if (this.comboBoxModes.SelectedIndex < nbModeA)
			{
				numModeConfig = this.comboBoxModes.SelectedIndex;
				// 0 is read back as unlocked.
				m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsA[numModeConfig].DiagonalsLocked = 0;

			}
			else
			{
				numModeConfig = this.comboBoxModes.SelectedIndex - nbModeA;
				// B mode write.
				m_ControlMappingCharts.ControlMapping[numActionConfig].ModeControlsB[numModeConfig].DiagonalsLocked = 0;
			}
		}

		/// <summary>
		/// Event raised when the checkBoxIsActiveMode is checked by the user
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBoxIsActiveMode_Checked(object sender, RoutedEventArgs e)
		{
			// Makes the selected mode the chart's active one; only Checked is wired, so unchecking
			// the box changes nothing.
			int numActionConfig = this.comboBoxMappingChartsSelector.SelectedIndex;
			int nbModeA = m_ControlMappingCharts.ControlMapping[numActionConfig].ModeAQuantity;
			int numModeConfig = 0;

			// A chart has one active mode across both lists, so one of the two fields is always
			// set to -1.
			if (this.comboBoxModes.SelectedIndex < nbModeA)
			{
				numModeConfig = this.comboBoxModes.SelectedIndex;
				// A mode becomes active, for example ActualModeA = 1 and ActualModeB = -1.
				m_ControlMappingCharts.ControlMapping[numActionConfig].ActualModeA = numModeConfig;
				m_ControlMappingCharts.ControlMapping[numActionConfig].ActualModeB = -1;
			}
			else
			{
				numModeConfig = this.comboBoxModes.SelectedIndex - nbModeA;
				// B mode becomes active, clearing the A side.
				m_ControlMappingCharts.ControlMapping[numActionConfig].ActualModeA = -1;
				m_ControlMappingCharts.ControlMapping[numActionConfig].ActualModeB = numModeConfig;
			}
		}


		//fonction couleur
		public void  ResetControlLabelColor()
		{

			// Casts every tree item to a StackPanel and its second child to a Label.
			for (int i = 0; i < treeViewMappingData.Items.Count; i++)
			{
				
				((Label)(((StackPanel)treeViewMappingData.Items[i]).Children[1])).Foreground = Brushes.Black;
			}
		}

		/// <summary>
		/// Static, so it is shared by every instance of this window.
		/// </summary>
		private static object syncLock = new object();
		/// <summary>
		/// Polling loop: reads the live joystick value, then posts work to the tree's dispatcher,
		/// because only the UI thread may touch the tree. Each pass first blackens all labels, then
		/// turns InclineFB rows red while InclineFB is positive. It runs until m_UpdateInfoFlag is
		/// cleared or an exception ends it.
		/// </summary>
		private void UpdateInfo()
		{
			// Any exception ends the loop and is written to the console.
			try
			{
				// Re-checked after each pause, so clearing the flag stops the loop within one
				// cycle.
				while (m_UpdateInfoFlag)
				{
					// Guards m_ActualJoystickValue while it is replaced.
					lock (syncLock)
					{
					
					
						// A fresh reading from the arm on each pass.
						m_ActualJoystickValue = CConnectionManager.Instance.JacoArm.DiagnosticManager.DataManager.GetPositionLogLiveFromJaco().JoystickValue;
								
								
				
						int length = treeViewMappingData.Items.Count;
						// The tree's dispatcher runs the queued work on the UI thread.
						var treeViewDispatcher = treeViewMappingData.Dispatcher;
					// Queued asynchronously; the reset is posted before the highlight below at the
					// same priority, so the UI thread runs them in that order.
					treeViewDispatcher.BeginInvoke(new Action(() =>
						{
							// Blanks and headings are plain Labels, so the casts fail for them;
							// the per-row catch skips those rows.
							for (int i = 0; i < treeViewMappingData.Items.Count; i++)
							{
							
								// Each row is guarded on its own so one failed cast does not stop
								// the rest.
								try
								{
									((Label)(((StackPanel)treeViewMappingData.Items[i]).Children[1])).Foreground = Brushes.Black;
									((Label)(((StackPanel)treeViewMappingData.Items[i]).Children[3])).Foreground = Brushes.Black;
									
								}
								catch (Exception)
								{
								}
							}
						}));
							///////////// DYNAMIC CHANGES
							if (m_ActualJoystickValue.InclineFB > 0)
                                                        {


                                                            // Only the positive InclineFB direction is
                                                            // highlighted; with InclineFB at 1, every InclineFB
                                                            // row's function label turns red, and the Plus row's
                                                            // event label as well.
                                                            try
                                                            {
                                                                // Same dispatcher as the reset above.
                                                                var treeViewDispatcher2 = treeViewMappingData.Dispatcher;
                                                                // The highlight is queued after the reset.
                                                                treeViewDispatcher2.BeginInvoke(new Action(() =>
                                                                {
                                                                    // Walks every row again on the UI thread.
                                                                    for (int i = 0; i < treeViewMappingData.Items.Count; i++)
                                                                    {
                                                                        // Per-row guard, for the same reason as above.
                                                                        try
                                                                        {
                                                                            // Matches by the function label's text, which is
                                                                            // present even when the label is hidden.
                                                                            if (((Label)(((StackPanel)treeViewMappingData.Items[i]).Children[1])).Content.ToString() == "InclineFB")
                                                                            {
                                                                                ((Label)(((StackPanel)treeViewMappingData.Items[i]).Children[1])).Foreground = Brushes.Red;

                                                                                // Only the Plus row gets a red event label.
                                                                                if (((Label)(((StackPanel)treeViewMappingData.Items[i]).Children[3])).Content.ToString() == "Plus")
                                                                                {
                                                                                    ((Label)(((StackPanel)treeViewMappingData.Items[i]).Children[3])).Foreground = Brushes.Red;
                                                                                }

                                                                            }
                                                                        }
                                                                        catch (Exception)
                                                                        {
                                                                        }
                                                                    }
                                                                }));


                                                            }
                                                            catch (Exception ex1)
                                                            {
                                                                // Failures while posting are written out, and the
                                                                // loop continues.
                                                                Console.WriteLine(ex1.Message);
                                                            }


                                                        }
                                                    }
						// About ten refreshes per second.
						Thread.Sleep(100);
				}
			}
			catch (Exception e)
			{
				// Reports the exception that ended the loop.
				Console.WriteLine("Exception = " + e.Message); 
				
			}
	}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// The loop flag is raised before the thread is set up.
			m_UpdateInfoFlag = true;
			try
			{
				// setup thread
				m_UpdateThread = new Thread(UpdateInfo);
				// Highest priority for the polling thread.
				m_UpdateThread.Priority = ThreadPriority.Highest;
				// A background thread does not keep the process running after the windows close.
				m_UpdateThread.IsBackground = true;
				// The name identifies the thread while debugging.
				m_UpdateThread.Name = "Thread - Talvinia - Mapping - Update";
				m_UpdateThread.Start();
			}

			catch (Exception)
			{

			}


		}

		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Clearing the flag ends UpdateInfo's loop at its next check.
			m_UpdateInfoFlag = false;
		}
	}
}
