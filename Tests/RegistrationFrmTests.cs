/*
 * Checks that the registration dialog shows a background image and four labelled fields, and that
 * it closes with OK through its accept button while keeping the entered value.
 */
using System.Windows.Forms;
using Xunit;
using ZenraVia;

namespace Tests
{
    public class RegistrationFrmTests
    {
        [Fact]
        public void DialogZeigtFelderUndSchliesstMitOk()
        {
            using (RegistrationFrm frm = new RegistrationFrm())
            {
                Assert.NotNull(frm.BackgroundImage);
                Assert.Equal(new[] { "Kundennummer", "Pkw", "Lkw", "Nutz" },
                    new[] { frm.Kdnr.Text, frm.Pkw.Text, frm.Lkw.Text, frm.Nutz.Text });
                // The Shown handler runs inside the modal loop, so it can type and click; without
                // it ShowDialog would block the test.
                frm.Shown += (s, e) => { frm.KdnrInput.Text = "4711"; frm.AcceptButton.PerformClick(); };
                Assert.Equal(DialogResult.OK, frm.ShowDialog());
                // The entered text is still readable after the dialog closes, because the form is
                // disposed only at the end of the using block.
                Assert.Equal("4711", frm.KdnrInput.Text);
            }
        }
    }
}
