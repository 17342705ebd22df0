using System.Drawing;
using System.Windows.Forms;

namespace NPCScriptCommandsBible
{
    public static class RichTextBoxExtensions
    {
        /// <summary>
        /// Appends the text at the end of the box with the given background colour; Color.Empty
        /// keeps the box's own background.
        /// </summary>
        public static void HighlightText(this RichTextBox myRichTextBox, string text, Color color)
        {
            int start = myRichTextBox.TextLength;
            myRichTextBox.AppendText(text);
            myRichTextBox.Select(start, myRichTextBox.TextLength - start);
            myRichTextBox.SelectionBackColor = color.IsEmpty ? myRichTextBox.BackColor : color;
            myRichTextBox.Select(myRichTextBox.TextLength, 0);
        }
    }
}
