/*
 * Round-trips settings through PelvoVikOptions by saving chosen values, overwriting the fields,
 * then loading and checking that the saved values return. It covers an enum, fractional doubles, a
 * bool, an int, a uint and a string.
 */
using PelvoVik;
using Xunit;

namespace Tests
{
    public class OptionsTests
    {
        [Fact]
        public void SettingsComeBackFromTheRegistry()
        {
            PelvoVikOptions.cable = LaserCable.Two;
            PelvoVikOptions.species_start_wavelength = 250.125;
            PelvoVikOptions.species_end_wavelength = 780.5;
            PelvoVikOptions.species_primary_line = true;
            PelvoVikOptions.flashlamp_frequency = 10;
            PelvoVikOptions.integration_delay = 150;
            PelvoVikOptions.last_units_serial = "LB-7";
            PelvoVikOptions.Save();

            // Each overwrite differs from its saved value, so an assertion passes only if Load
            // restored that field.
            PelvoVikOptions.cable = LaserCable.None;
            PelvoVikOptions.species_start_wavelength = PelvoVikOptions.species_end_wavelength = 0;
            PelvoVikOptions.species_primary_line = false;
            PelvoVikOptions.flashlamp_frequency = 20;
            PelvoVikOptions.integration_delay = 179;
            PelvoVikOptions.last_units_serial = "";
            PelvoVikOptions.Load();

            Assert.Equal(LaserCable.Two, PelvoVikOptions.cable);
            Assert.Equal(250.125, PelvoVikOptions.species_start_wavelength);
            Assert.Equal(780.5, PelvoVikOptions.species_end_wavelength);
            Assert.True(PelvoVikOptions.species_primary_line);
            Assert.Equal(10, PelvoVikOptions.flashlamp_frequency);
            Assert.Equal(150u, PelvoVikOptions.integration_delay);
            Assert.Equal("LB-7", PelvoVikOptions.last_units_serial);
        }
    }
}
