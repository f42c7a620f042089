/*
 * Tests the main window, the checking of typed input, the ID validator itself, and Ctrl+A in the
 * input box. Typed numbers go one per line. The log holds only the failures, or a single success
 * line when every number passes.
 */
using Soubu.Helper;
using System;
using System.Windows.Forms;
using Xunit;

namespace 身份证号校验.Tests
{
    public class InputTests
    {
        [Fact]
        public void MainWindowShowsTitleControlsAndIcon()
        {
            using (Form1 form = FormDriver.Show())
            {
                Assert.True(form.Visible);
                Assert.Equal("身份证号校验工具2018大雪纪念版", form.Text);
                Assert.Equal(13, form.Controls.Count);
                // An alpha of 0 at pixel (8,8) means the icon is transparent there.
                Assert.Equal(0, form.Icon.ToBitmap().GetPixel(8, 8).A);
            }
        }

        [Fact]
        public void TypedNumbersLogFailuresOrAllPassed()
        {
            using (Form1 form = FormDriver.Show())
            {
                FormDriver.Raise(FormDriver.Get<CheckBox>(form, "cbInput"), "OnClick", EventArgs.Empty);
                TextBox input = FormDriver.Get<TextBox>(form, "tboInput");
                // The blank line adds no log entry, and neither do the two valid numbers, one of
                // which has a leap-day birth date. The failures keep their input order and have an
                // empty middle field.
                input.Text = "11010519491231002X\n440304199001011234\n\n12345\n510107200002293019";
                Assert.Equal(new[] { "440304199001011234\t\t身份证号校验码错误", "12345\t\t身份证号长度错误" }, FormDriver.Check(form));
                input.Text = "11010519491231002X\n510107200002293019";
                // Running Check again on the same form returns only this run's result, so each run
                // starts a fresh log.
                Assert.Equal(new[] { "\t\t校验完成，全部校验通过" }, FormDriver.Check(form));
            }
        }

        [Fact]
        public void VIdCardNoGivesTheFirstReasonThatApplies()
        {
            // The expected text is the first reason in VIdCardNo's order, and an empty string
            // means valid. The future-date case is built from tomorrow, so it stays in the future
            // whenever the test runs.
            string[][] cases =
            {
                new[] { "11010519491231002X", string.Empty },
                new[] { "11010519491231002x", string.Empty },
                new[] { null, "身份证号为空" },
                new[] { "11010519491231002", "身份证号长度错误" },
                new[] { "1101051949123100A2", "身份证号含有非法字符" },
                new[] { "11010519491231002Y", "身份证号含有非法字符" },
                new[] { "990105194912310023", "身份证号地区码错误" },
                new[] { "110105194902300021", "身份证号出生日期错误" },
                new[] { "110105" + DateTime.Today.AddDays(1).ToString("yyyyMMdd") + "0010", "身份证号出生日期错误" },
                new[] { "110105194912310021", "身份证号校验码错误" },
            };
            foreach (string[] item in cases)
            {
                string message;
                bool valid = new SoubuHelper().VIdCardNo(item[0], out message);
                Assert.Equal(item[1], message);
                Assert.Equal(item[1] == string.Empty, valid);
            }
        }

        [Fact]
        public void CtrlASelectsAllTypedText()
        {
            using (Form1 form = FormDriver.Show())
            {
                TextBox input = FormDriver.Get<TextBox>(form, "tboInput");
                input.Text = "11010519491231002X";
                // (char)1 is the character that a Ctrl+A key press delivers to KeyPress.
                KeyPressEventArgs e = new KeyPressEventArgs((char)1);
                FormDriver.Raise(input, "OnKeyPress", e);
                Assert.Equal(input.Text.Length, input.SelectionLength);
                Assert.True(e.Handled);
            }
        }
    }
}
