/*
 * Sets the integrity-failure view model's SelectedCulture to Russian and then to English, and
 * checks that the message follows it: Cyrillic letters in the first text and none in the second.
 */
using System.Globalization;
using ElveRel.ViewModel;
using Xunit;

namespace ElveRel.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void IntegrityCheckFailedMessageFollowsTheSelectedCulture()
        {
            var viewModel = new IntegrityCheckFailedViewModel();

            viewModel.SelectedCulture = new CultureInfo("ru-RU");
            string russian = viewModel.IntegrityCheckFailedMessage;
            viewModel.SelectedCulture = new CultureInfo("en-US");
            string english = viewModel.IntegrityCheckFailedMessage;

            Assert.Matches(@"\p{IsCyrillic}", russian);
            Assert.DoesNotMatch(@"\p{IsCyrillic}", english);
        }
    }
}
