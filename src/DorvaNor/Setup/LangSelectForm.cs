using System.Drawing;
using System.Windows.Forms;

namespace DorvaNor.Setup
{
    /// <summary>
    /// Asks for the display language on the first run.
    /// </summary>
    public class LangSelectForm : Form
    {
        private LangSelectForm()
        {
            Text = "Language";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(260, 60);

            var japaneseButton = new Button { Text = "日本語", Location = new Point(20, 15), Size = new Size(100, 30), DialogResult = DialogResult.No };
            var englishButton = new Button { Text = "English", Location = new Point(140, 15), Size = new Size(100, 30), DialogResult = DialogResult.Yes };
            Controls.Add(japaneseButton);
            Controls.Add(englishButton);
        }

        /// <summary>
        /// Shows the form modally; true only when English was chosen, false for Japanese or when it
        /// was closed.
        /// </summary>
        public static bool SelectIsEnglish()
        {
            using (var form = new LangSelectForm())
            {
                return form.ShowDialog() == DialogResult.Yes;
            }
        }
    }
}
