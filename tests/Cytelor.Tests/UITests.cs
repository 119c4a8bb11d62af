using System.Windows.Forms;
using Cytelor.UI;
using Xunit;

namespace Cytelor.Tests
{
    public class UITests
    {
        [Fact]
        public void RequiredFieldValidatorFollowsTheText()
        {
            TextBox box = new TextBox();
            RequiredFieldTextBoxValidator validator = new RequiredFieldTextBoxValidator();
            validator.ControlToValidate = box;
            Assert.False(validator.Validate());
            box.Text = "x";
            Assert.True(validator.IsValid);
            box.Text = "";
            Assert.False(validator.IsValid);
        }
    }
}
