/*
 * Unit tests for CommsLibrary and DraveLia helpers that the GUIs use: CRC8 framing, MyFloat
 * parsing, in-place cell editing in MyListView, and saving graph points to a file. Each test
 * builds its objects directly, with no laser. The graph tests set the save dialog's answer through
 * DialogDriver before each save.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CommsLibrary;
using DraveLia;
using Xunit;

namespace SytaZo.Tests
{
    public class LibraryJobTests
    {
        [Fact]
        public void Crc8FrameVerifiesAndAChangedOneFails()
        {
            CRC8 crc = new CRC8();
            string frame = crc.AddChecksum("RATE?:1");
            // AddChecksum keeps the message as the frame's first seven characters and appends the
            // checksum after it.
            Assert.Equal("RATE?:1", frame.Substring(0, 7));
            Assert.True(crc.VerifyChecksum(frame));
            // Changing one character of the message, E to F, makes verification fail.
            Assert.False(crc.VerifyChecksum("RATF?:1" + frame.Substring(7)));
        }

        [Fact]
        public void MyFloatParsesCommaNaNAndHex()
        {
            float f;
            // A comma is accepted as the decimal separator: "12,5" gives 12.5.
            Assert.True(MyFloat.TryParse("12,5", out f));
            Assert.Equal(12.5f, f);
            // "NaN" parses as a success but yields 0.
            Assert.True(MyFloat.TryParse("NaN", out f));
            Assert.Equal(0f, f);
            Assert.True(MyFloat.FromHex("x0000803F", out f));
            Assert.Equal(1f, f);
            // FromHex accepts a value with a 0x prefix ("0x10" gives 16) and refuses one with no
            // prefix ("12").
            Assert.True(MyFloat.FromHex("0x10", out f));
            Assert.Equal(16f, f);
            Assert.False(MyFloat.FromHex("12", out f));
        }

        /// <summary>
        /// Exposes the protected OnKeyPress so the test can send Enter and Escape to the editor.
        /// </summary>
        class Editor : TextBox
        {
            public void Press(char c) { OnKeyPress(new KeyPressEventArgs(c)); }
        }

        [Fact]
        public void ListViewCellEditCommitsUnlessCancelledAndASubItemTakesItsBackground()
        {
            MyListView list = new MyListView { View = View.Details, Size = new Size(300, 200) };
            list.Columns.Add("A", 100);
            list.Columns.Add("B", 100);
            ListViewItem item = list.Items.Add("a");
            item.SubItems.Add("old");
            List<string> ended = new List<string>();
            // Records each end of editing as subitem:text:cancel.
            list.SubItemEndEditing += (s, e) => ended.Add(e.SubItem + ":" + e.DisplayText + ":" + e.Cancel);

            Editor editor = new Editor();
            // StartEditing loads the subitem's current text into the editor.
            list.StartEditing(editor, item, 1);
            Assert.Equal("old", editor.Text);
            editor.Text = "new";
            editor.Press((char)Keys.Enter);
            Assert.Equal("new", item.SubItems[1].Text);

            list.StartEditing(editor, item, 1);
            editor.Text = "dropped";
            // Escape cancels: the subitem keeps "new", and the end event reports the kept text
            // with Cancel true.
            editor.Press((char)Keys.Escape);
            Assert.Equal("new", item.SubItems[1].Text);
            Assert.Equal(new[] { "1:new:False", "1:new:True" }, ended);

            list.AddSubItem(0, 1, "marked", Color.Black, Color.Yellow);
            Assert.Equal(Color.Yellow, item.SubItems[1].BackColor);
        }

        [Fact]
        public void GraphsSaveTheirPointsToAFile()
        {
            string graphFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv"), timeFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            GraphControl graph = new GraphControl();
            graph.SetPoints(new float[] { 1, 2 }, new float[] { 10, 20 }, GraphControl.LineStyle.Lines, Color.Red, "power");
            // Set before SaveDataToFile, so that the save dialog it opens receives this path.
            DialogDriver.AnswerFileDialog(graphFile);
            graph.SaveDataToFile();
            // The second point is written as x and y separated by a tab.
            Assert.Contains("2\t20", File.ReadAllText(graphFile));

            TimeGraphControl timeGraph = new TimeGraphControl();
            timeGraph.SetPoints(new[] { new DateTime(2026, 1, 2, 3, 4, 5) }, new float[] { 42.5f }, TimeGraphControl.LineStyle.Lines, Color.Red, "temp");
            DialogDriver.AnswerFileDialog(timeFile);
            timeGraph.SaveDataToFile();
            string text = File.ReadAllText(timeFile);
            Assert.Contains("temp", text);
            Assert.Contains("42.5", text);
        }
    }
}
