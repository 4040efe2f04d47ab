/*
 * Loads per-user feature switches and logging levels from a registry key under HKEY_CURRENT_USER
 * into the designer's check boxes and radio buttons, and writes each change back as soon as the
 * user makes it. The constructor fills every check box through SetData and the log radios through
 * SetLog while updateUI is set, so the change events this raises write nothing back. After that,
 * each check box handler passes 0 or 1 to WriteDWord, and LogChanged packs all log radio
 * selections into one 64-bit value for WriteQWord.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;


namespace Connect.Common.Cmd.Admin
{
   public partial class FeatureFixForm : Form
   {
      /// <summary>
      /// Each member's name, via ToString, is the registry value name, so renaming a member changes
      /// which value is read or written.
      /// </summary>
      enum Values
      {
         LOG_Kind,
         LOG_Settings,
         ShowContainerTopicStores,
         ShowIncluded,
         ShowListViewTopicStores,
         ShowMergeTags,
         ShowSmartViewEx,
         ShowXPaneAddTopicButton,
         ShowXPaneMinimize,
         ShowXPaneSearchTag,
         TrimTopicPath,
         G_AddSelectTag,
         T_SearchWithStartingWildcard,
         W_ExpandToOpenFolder,
         X_NoDBLoad,
         ShowUseAsSelection,
         ShowIconPacks,
      }

      /// <summary>
      /// True while the constructor fills the controls; WriteDWord and WriteQWord return at once
      /// while it is set, since assigning Checked fires the same handlers a user click does.
      /// </summary>
      bool updateUI;

      /// <summary>
      /// Subkey path under HKEY_CURRENT_USER shared by all four read and write methods.
      /// </summary>
      const string key = "Software\\Connect4Windows\\Options";

      public FeatureFixForm()
      {
         InitializeComponent();

         updateUI = true;
         SetData(Values.ShowContainerTopicStores, checkBoxShowContainerTopicStores);
         SetData(Values.ShowIncluded, checkBoxShowIncluded);
         SetData(Values.ShowMergeTags, checkBoxShowMergeTags);
         SetData(Values.G_AddSelectTag, checkBoxGuideAddSelectTag);
         SetData(Values.T_SearchWithStartingWildcard, checkBoxSearchWithStartingWildcard);
         SetData(Values.W_ExpandToOpenFolder, checkBoxExpandToOpenFolder);
         SetData(Values.X_NoDBLoad, checkBoxNoDBLoad);
         SetData(Values.ShowSmartViewEx, checkBoxShowSmartViewEx);
         // The member name differs from the box name here and on the next line; the matching
         // handler must write the same member, or the box would load one value and save another.
         SetData(Values.ShowXPaneMinimize, checkBoxShowMinimize);
         SetData(Values.ShowXPaneSearchTag, checkBoxShowSearchTag);
         SetData(Values.ShowUseAsSelection, checkBoxUseInSelection);
         SetData(Values.ShowIconPacks, checkBoxShowIconPacks);
         SetLog();
         updateUI = false;
      }

      /// <summary>
      /// Maps the check box that raised the event to 1 when checked and 0 otherwise; an
      /// indeterminate box counts as checked.
      /// </summary>
      int GetData(Object sender)
      {
         CheckBox checkBox = (CheckBox)sender;

         if (checkBox.Checked)
         {
            return 1;
         }

         return 0;
      }

      void SetData(FeatureFixForm.Values value, CheckBox checkBox)
      {
         int data;

         // -1 marks "nothing stored", because only 0 and 1 are valid switch states.
         data = ReadDWord(value, -1);

         switch (data)
         {
            case 0:
               checkBox.Checked = false;
               break;
            case 1:
               checkBox.Checked = true;
               break;
            // A missing key, a missing value or any number other than 0 or 1 shows the box as
            // indeterminate rather than on or off.
            default:
               checkBox.CheckState = CheckState.Indeterminate;
               break;
         }
      }

      void SetLog()
      {
         long data;

         // Each group box's Tag is a bit mask and each of its radio buttons' Tag a value inside
         // that mask; with the default 139810, masking with the Basic group's 15 leaves 2, which
         // checks the radio tagged 2.
         data = ReadQWord(Values.LOG_Settings, 139810L);

         foreach (Control controlGroup in groupBoxLog.Controls)
         {
            if (controlGroup is GroupBox)
            {
               long groupValue = long.Parse(controlGroup.Tag.ToString());
               long groupValueBits = (data & groupValue);
               foreach (Control control in controlGroup.Controls)
               {
                  if (control is RadioButton)
                  {
                     long value = long.Parse(control.Tag.ToString());
                     // Off radios (Tag 0) are never set here; they start checked from the designer
                     // and are unchecked only when a sibling is checked. If a group's bits match
                     // no radio, every non-zero radio is cleared and Off stays selected.
                     if (value != 0)
                     {
                        ((RadioButton)control).Checked = groupValueBits == value;
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Each check box handler writes its box as 0 or 1 under its own Values member; during
      /// construction updateUI suppresses the write.
      /// </summary>
      private void checkBoxShowContainerTopicStores_CheckedChanged(object sender, EventArgs e)
      {
         WriteDWord(Values.ShowContainerTopicStores, GetData(sender));
      }

      private void checkBoxShowIncluded_CheckedChanged(object sender, EventArgs e)
      {
         WriteDWord(Values.ShowIncluded, GetData(sender));
      }

      private void checkBoxShowMergeTags_CheckedChanged(object sender, EventArgs e)
      {
         WriteDWord(Values.ShowMergeTags, GetData(sender));
      }

      private void checkBoxShowSearchTag_CheckedChanged(object sender, EventArgs e)
      {
         WriteDWord(Values.ShowXPaneSearchTag, GetData(sender));
      }

      private void checkBoxShowSmartViewEx_CheckedChanged(object sender, EventArgs e)
      {
         WriteDWord(Values.ShowSmartViewEx, GetData(sender));
      }

      private void checkBoxShowMinimize_CheckedChanged(object sender, EventArgs e)
      {
         WriteDWord(Values.ShowXPaneMinimize, GetData(sender));
      }

      private void checkBoxGuideAddSelectTag_CheckedChanged(object sender, EventArgs e)
      {
         WriteDWord(Values.G_AddSelectTag, GetData(sender));
      }

      private void checkBoxSearchWithStartingWildcard_CheckedChanged(object sender, EventArgs e)
      {
         WriteDWord(Values.T_SearchWithStartingWildcard, GetData(sender));
      }

      private void checkBoxExpandToOpenFolder_CheckedChanged(object sender, EventArgs e)
      {
         WriteDWord(Values.W_ExpandToOpenFolder, GetData(sender));
      }

      private void checkBoxNoDBLoad_CheckedChanged(object sender, EventArgs e)
      {
         WriteDWord(Values.X_NoDBLoad, GetData(sender));
      }

      /// <summary>
      /// Runs for every radio whose Checked changes, so one click raises it for both the old and
      /// the new selection; each run rebuilds the whole value from scratch.
      /// </summary>
      private void LogChanged(object sender, EventArgs e)
      {
         long value = 0;
         foreach (Control controlGroup in groupBoxLog.Controls)
         {
            if (controlGroup is GroupBox)
            {
               foreach (Control control in controlGroup.Controls)
               {
                  if (control is RadioButton && ((RadioButton)control).Checked)
                  {
                     // The groups' values sit in separate bit ranges, so adding them acts as a
                     // bitwise OR; for example Basic Debug (5) plus Sql Info (64) with the rest
                     // Off gives 69.
                     value += long.Parse(control.Tag.ToString());
                  }
               }
            }
         }
         WriteQWord(Values.LOG_Settings, value);
         // Written on every change; WriteQWord touches the registry only the first time, since
         // later calls find the same value.
         WriteQWord(Values.LOG_Kind, long.MaxValue);
      }

      /// <summary>
      /// Returns defaultValue when the key or the value is missing; a stored value is unboxed
      /// straight to int, which matches values written as DWord.
      /// </summary>
      int ReadDWord(Values value, int defaultValue)
      {
         RegistryKey connectClientKey;
         int result;

         connectClientKey = Registry.CurrentUser.OpenSubKey(key);

         if (connectClientKey == null)
         {
            return defaultValue;
         }

         using (connectClientKey)
         {
            object data;

            data = connectClientKey.GetValue(value.ToString());
            if (data == null)
            {
               return defaultValue;
            }

            result = (int)data;
         }

         return result;
      }

      /// <summary>
      /// Same lookup as ReadDWord, but unboxes to long, matching the QWord values WriteQWord
      /// stores.
      /// </summary>
      long ReadQWord(Values value, long defaultValue)
      {
         RegistryKey connectClientKey;

         connectClientKey = Registry.CurrentUser.OpenSubKey(key);

         if (connectClientKey == null)
         {
            return defaultValue;
         }

         using (connectClientKey)
         {
            object data;

            data = connectClientKey.GetValue(value.ToString());
            if (data != null)
            {
               return (long)data;
            }
         }

         return defaultValue;
      }

      /// <summary>
      /// Does nothing during construction; otherwise opens the key for writing, creating it when
      /// absent, and writes only if the value is missing or differs, so re-selecting the same state
      /// leaves the registry untouched.
      /// </summary>
      void WriteDWord(Values value, int data)
      {
         RegistryKey connectClientKey;
         bool forceWrite;

         if (updateUI)
         {
            return;
         }

         connectClientKey = Registry.CurrentUser.OpenSubKey(key, true);

         if (connectClientKey == null)
         {
            connectClientKey = Registry.CurrentUser.CreateSubKey(key);
         }

         using (connectClientKey)
         {
            {
               object data1;

               data1 = connectClientKey.GetValue(value.ToString());
               forceWrite = data1 == null;
               if (!forceWrite)
               {
                  if ((int)data1 != data)
                  {
                     forceWrite = true;
                  }
               }
            }

            if (forceWrite)
            {
               connectClientKey.SetValue(value.ToString(), data, RegistryValueKind.DWord);
            }
         }
      }

      /// <summary>
      /// Same flow as WriteDWord for 64-bit values, stored with RegistryValueKind.QWord so
      /// ReadQWord can unbox them as long.
      /// </summary>
      void WriteQWord(Values value, long data)
      {
         RegistryKey connectClientKey;
         bool forceWrite;

         if (updateUI)
         {
            return;
         }

         connectClientKey = Registry.CurrentUser.OpenSubKey(key, true);

         if (connectClientKey == null)
         {
            connectClientKey = Registry.CurrentUser.CreateSubKey(key);
         }

         using (connectClientKey)
         {
            {
               object data1;

               data1 = connectClientKey.GetValue(value.ToString());
               forceWrite = data1 == null;
               if (!forceWrite)
               {
                  if ((long)data1 != data)
                  {
                     forceWrite = true;
                  }
               }
            }

            if (forceWrite)
            {
               connectClientKey.SetValue(value.ToString(), data, RegistryValueKind.QWord);
            }
         }
      }

      /// <summary>
      /// Uses ShowUseAsSelection, the member the constructor reads for this box, keeping load and
      /// save on the same registry value.
      /// </summary>
      private void checkBoxUseInSelection_CheckedChanged(object sender, EventArgs e)
      {
         WriteDWord(Values.ShowUseAsSelection, GetData(sender));
      }

      private void checkBoxShowIconPacks_CheckedChanged(object sender, EventArgs e)
      {
         WriteDWord(Values.ShowIconPacks, GetData(sender));
      }
   }
}
