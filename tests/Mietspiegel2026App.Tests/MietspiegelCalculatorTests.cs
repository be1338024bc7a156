/*
 * Checks the rent calculator with xUnit: the base rent looked up for the rounded living area, and
 * the low, middle and high prices derived from it.
 */
using Xunit;

namespace Mietspiegel2026App.Tests
{
    public class MietspiegelCalculatorTests
    {
        [Theory]
        [InlineData(50, 10.48)]   // one-area band
        [InlineData(54.5, 10.18)] // rounded with halves up to 55
        [InlineData(15, 17.70)]   // below 20 qm
        [InlineData(200, 9.60)]   // above 170 qm
        public void GetBasismiete_FindsTheBandOfTheRoundedArea(double wohnflaeche, double erwartet)
        {
            Assert.Equal(erwartet, MietspiegelCalculator.GetBasismiete(wohnflaeche));
        }

        [Fact]
        public void BerechnePreise_AppliesPercentToBaseAndSpreadsBy23Percent()
        {
            var (unterwert, mittelwert, oberwert) = MietspiegelCalculator.BerechnePreise(50, 10);

            // The 50 qm base of 10.48 plus 10 percent gives 11.528, and the bounds below are
            // 11.528 × 0.77 and 11.528 × 1.23.
            Assert.Equal(11.528, mittelwert, 1e-9);
            Assert.Equal(8.87656, unterwert, 1e-9);
            Assert.Equal(14.17944, oberwert, 1e-9);
        }
    }
}
