/*
 * Tests FrmMain's display behaviour by reaching its private controls and handlers through
 * reflection. Each test gets a fresh form and a temp file holding six bytes, both released in
 * Dispose. ShowText, the drag handlers and the copy and clear handlers are invoked directly, then
 * the result text box and the enabled state of the three buttons are checked.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Get_Hash;
using Xunit;

namespace Get_Hash.Tests
{
    /// <summary>
    /// Drives FrmMain through its own private handlers; none of these paths opens a dialog.
    /// </summary>
    public class FrmMainTests : IDisposable
    {
        private readonly FrmMain form = new FrmMain();
        private readonly string file = Path.GetTempFileName();

        public FrmMainTests()
        {
            File.WriteAllText(file, "hello\n");
        }

        public void Dispose()
        {
            form.Dispose();
            File.Delete(file);
        }

        /// <summary>
        /// Reads a private instance field by name; a misspelled name makes GetField return null and
        /// the call throw NullReferenceException.
        /// </summary>
        private T Field<T>(string name)
        {
            return (T)typeof(FrmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private void Call(string name, params object[] args)
        {
            // Exceptions thrown inside the handler arrive wrapped in TargetInvocationException.
            typeof(FrmMain).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        private string Text => Field<TextBox>("txtResult").Text;

        /// <summary>
        /// Order is clear, copy, save; the buttons start disabled and ShowText enables all three.
        /// </summary>
        private bool[] ButtonsEnabled => new[] { Field<Button>("btnClearText").Enabled, Field<Button>("btnCopyText").Enabled, Field<Button>("btnSaveText").Enabled };

        [Fact]
        public void ShowTextAppendsTheCheckedLinesAndEnablesTheButtons()
        {
            Assert.Equal(new[] { false, false, false }, ButtonsEnabled);
            // Unchecking this box is what keeps the modify-time line out of the output checked
            // below.
            Field<CheckBox>("cbModifyTime").Checked = false;

            Call("ShowText", file);

            Assert.StartsWith("文件路径：" + file + Environment.NewLine, Text);
            Assert.Contains("创建时间：", Text);
            Assert.DoesNotContain("修改时间：", Text);
            Assert.Contains("文件大小：6 字节", Text);
            Assert.Contains("MD5：B1946AC92492D2347C6235B4D2611184", Text);
            Assert.Contains("SHA1：F572D396FAE9206628714FB2CE00F72E94F2258F", Text);
            // Each file's block ends with the CRC32 line followed by an empty line.
            Assert.EndsWith("CRC32：363A3020" + Environment.NewLine + Environment.NewLine, Text);
            Assert.Equal(new[] { true, true, true }, ButtonsEnabled);
        }

        [Fact]
        public void DroppingAFileShowsItsBlock()
        {
            var data = new DataObject(DataFormats.FileDrop, new[] { file });
            var args = new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);

            // DragEnter runs first so the Link effect it sets can be asserted alongside the text
            // from DragDrop.
            Call("txtResult_DragEnter", form, args);
            Call("txtResult_DragDrop", form, args);

            Assert.Equal(DragDropEffects.Link, args.Effect);
            Assert.StartsWith("文件路径：" + file, Text);
            Assert.Contains("CRC32：363A3020", Text);
        }

        [Fact]
        public void CopyPutsTheTextOnTheClipboard()
        {
            Call("ShowText", file);

            Call("CopyText_Click", null, null);

            Assert.Equal(Text, Clipboard.GetText());
        }

        [Fact]
        public void ClearEmptiesTheTextAndDisablesTheButtons()
        {
            Call("ShowText", file);

            Call("ClearText_Click", null, null);

            Assert.Equal(string.Empty, Text);
            Assert.Equal(new[] { false, false, false }, ButtonsEnabled);
        }
    }
}
