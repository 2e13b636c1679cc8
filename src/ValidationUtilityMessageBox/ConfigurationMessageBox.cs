using System;
using System.Windows.Forms;

namespace ValidationUtilityMessageBox
{
    public enum ConfigurationMessageBoxButtons
    {
        OK,
        YesNo,
        YesNoCancel
    }

    public enum ConfigurationMessageBoxIcon
    {
        Error,
        Exclamation,
        Information
    }

    public enum ConfigurationMessageDefaultAction
    {
        Button1,
        Button2,
        Button3
    }

    /// <summary>
    /// The message box that the configuration utility and its library show, over MessageBox.Show.
    /// Each overload returns the button the user pressed.
    /// </summary>
    public static class ConfigurationMessageBox
    {
        public static DialogResult ShowMsg(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult ShowMsg(string text, string caption, ConfigurationMessageBoxButtons buttons, ConfigurationMessageBoxIcon icon)
        {
            return ShowMsg(text, caption, buttons, icon, ConfigurationMessageDefaultAction.Button1);
        }

        public static DialogResult ShowMsg(string text, string caption, ConfigurationMessageBoxButtons buttons, ConfigurationMessageBoxIcon icon, ConfigurationMessageDefaultAction defaultAction)
        {
            MessageBoxButtons[] boxButtons = { MessageBoxButtons.OK, MessageBoxButtons.YesNo, MessageBoxButtons.YesNoCancel };
            MessageBoxIcon[] boxIcons = { MessageBoxIcon.Error, MessageBoxIcon.Exclamation, MessageBoxIcon.Information };
            MessageBoxDefaultButton[] defaultButtons = { MessageBoxDefaultButton.Button1, MessageBoxDefaultButton.Button2, MessageBoxDefaultButton.Button3 };
            return MessageBox.Show(text, caption, boxButtons[(int)buttons], boxIcons[(int)icon], defaultButtons[(int)defaultAction]);
        }
    }
}
