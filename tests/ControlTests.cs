/*
 * Shows the control docked in a window and checks that its single child is a PictureBox with an
 * image, docked to fill and exactly the size of the control's client area.
 */
using System.Windows.Forms;
using SOLTENIA;
using Xunit;

public class ControlTests
{
    [Fact]
    public void TheControlShowsItsBannerFillingIt()
    {
        using (Form window = new Form())
        {
            BELMEVEL control = new BELMEVEL { Dock = DockStyle.Fill };
            window.Controls.Add(control);
            window.Show();

            PictureBox banner = Assert.IsType<PictureBox>(Assert.Single(control.Controls));
            Assert.NotNull(banner.Image);
            Assert.Equal(DockStyle.Fill, banner.Dock);
            Assert.Equal(control.ClientSize, banner.Size);
        }
    }
}
